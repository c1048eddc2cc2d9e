/*
 * Rebuilds the runtime contents of one room of the current area from its stored grids. LoadRoom
 * first replaces the room's five object containers. It then walks objectArray and itemArray
 * together, cell by cell, and turns each SpriteValue code into a wall, tile, enemy, item, door,
 * person or scenery object at a pixel position computed from the cell index. Game.gameState picks
 * the mapping: one table set for dungeons, one for the overworld, and a village set for every
 * other state. Afterwards it adds treasure chests from a location list, gives earthquake tiles
 * their explosion order and positions the room's existing area triggers.
 */
using System;
using System.Windows.Forms;

namespace ST3
{
	public partial class Main : Form
	{
		/// <summary>
		/// Fills the room at roomIndex inside Game.areas[Game.currentArea].rooms in place and
		/// returns nothing. The area comes from Game.currentArea and the mapping tables from
		/// Game.gameState, so both must hold the target values before the call. roomIndex must be a
		/// valid index into rooms. The room's objectArray, itemArray, treasureChestLocations,
		/// earthquakeTileOrder and areaTriggers are only read, except that each area trigger gets a
		/// new Location.
		/// </summary>
		public static void LoadRoom(int roomIndex)
		{
			// Fresh containers replace whatever an earlier load built, so calling this again for
			// the same room rebuilds it instead of appending duplicates. All five are recreated in
			// every game state, although the grid loop fills only the ones that match the state.
			// The chest loop at the end adds to dungeonObjects in every state, so chests in a
			// village or overworld room land in this new dungeon container.
			Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects = new DungeonObjects();
			// Receives the dungeon enemies from itemArray and also one BreakableWall for each
			// breakable wall cell in objectArray. This list can therefore gain entries from both
			// grids.
			Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies = new DungeonEnemies();
			// Only dungeon pickups from itemArray are added here; the overworld and village tables
			// never touch this container.
			Game.areas[Game.currentArea].rooms[roomIndex].items = new Items();
			// The overworld and village containers are rebuilt too. A room loaded in one state is
			// left with the other states' containers empty rather than holding objects from an
			// earlier load.
			Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects = new OverworldObjects();
			Game.areas[Game.currentArea].rooms[roomIndex].villageObjects = new VillageObjects();
			// Cells per row. A flat index i splits into column i % 32 and row i / 32, so index 40
			// is column 8 of row 1. The chest loop below reuses this variable, but the area
			// trigger loop writes the literal 32, so both places must change together if the width
			// changes.
			int roomWidth = 32;
			int roomHeight = 16;
			// roomHeight never counts rows. It is only subtracted in the y formula, which makes it
			// a pixel offset: 16 in dungeons, 32 in the overworld and in any other state. A
			// non-dungeon cell therefore gets a y value 16 smaller than the dungeon cell with the
			// same index.
			if (Game.gameState != GameState.Dungeon)
			{
				roomHeight = 32;
			}
			// The number of cells visited comes from room 0's objectArray, whatever roomIndex is,
			// while objectArray and itemArray of roomIndex are both indexed with i. Each of those
			// two arrays must be at least that long, or the indexing throws. Cells are processed
			// in ascending index order, so every list receives its objects row by row, column 0
			// first. The earthquake ordering after the loop depends on that order.
			for (ushort i = 0; i < Game.areas[Game.currentArea].rooms[0].objectArray.Length; i++)
			{
				// Column times tile size. For i = 37, 37 % 32 = 5, so tempX = 160. Every object,
				// enemy, item and person built in this loop takes its x from this value unchanged.
				int tempX = ((i % roomWidth) * 32);
				// Each row is 32 less than the one before, starting from 464 - roomHeight. In a
				// dungeon, i = 37 is row 1, so tempY = 464 - 16 - 32 = 416; outside dungeons the
				// same cell gives 464 - 32 - 32 = 400. Integer division drops the column before
				// the multiply, so all 32 cells of a row share one y.
				int tempY = 464 - roomHeight - (i / roomWidth)*32;
				// There are three branches: Dungeon, Overworld, and default, which covers every
				// other GameState value with the village tables. Each branch reads objectArray
				// first and then itemArray for the same cell. One cell can therefore yield both a
				// terrain object and something placed on top of it.
				switch (Game.gameState)
				{
					// In a dungeon, objectArray supplies terrain such as walls, water, ground,
					// special tiles and stairs. itemArray supplies enemies, pickups, doors and
					// trigger tiles.
					case GameState.Dungeon:
						// The stored cell value is cast straight to SpriteValue. C# allows a value
						// that names no enum member; such a value, like any value without a case
						// here, reaches the default and adds no terrain.
						switch ((SpriteValue)Game.areas[Game.currentArea].rooms[roomIndex].objectArray[i])
						{
							// Plain walls go to wallList. The texture member has the same name as
							// the sprite member, and the last argument is false. The exploding and
							// breakable walls further down pass true instead, so this flag is what
							// differs between the two groups when they are built.
							case SpriteValue.wall_empty: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.wall_empty, false)); break;
							case SpriteValue.wall_up: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.wall_up, false)); break;
							case SpriteValue.wall_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.wall_left, false)); break;
							case SpriteValue.wall_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.wall_right, false)); break;
							case SpriteValue.wall_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.wall_upper_left, false)); break;
							case SpriteValue.wall_upper_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.wall_upper_right, false)); break;
							case SpriteValue.wall_lower_left_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.wall_lower_left_corner, false)); break;
							case SpriteValue.wall_lower_right_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.wall_lower_right_corner, false)); break;
							case SpriteValue.wall_lower_left_full: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.wall_lower_left_full, false)); break;
							case SpriteValue.wall_lower_right_full: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_lower_right_full,SpriteValue.wall_lower_right_full, false)); break;
							case SpriteValue.wall_down_full: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.wall_down_full, false)); break;
							case SpriteValue.wall_full: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_full,SpriteValue.wall_full, false)); break;
							case SpriteValue.wall_broken_top_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_broken_top_left,SpriteValue.wall_broken_top_left, false)); break;
							case SpriteValue.wall_broken_top_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_broken_top_right,SpriteValue.wall_broken_top_right, false)); break;
							case SpriteValue.wall_broken_bottom_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_broken_bottom_left,SpriteValue.wall_broken_bottom_left, false)); break;
							case SpriteValue.wall_broken_bottom_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_broken_bottom_right,SpriteValue.wall_broken_bottom_right, false)); break;
							case SpriteValue.wall_up_and_down: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_up_and_down,SpriteValue.wall_up_and_down, false)); break;
							case SpriteValue.wall_left_and_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_left_and_right,SpriteValue.wall_left_and_right, false)); break;
							// Water cells go to waterList. Unlike the walls above, the texture
							// member is not named after the sprite: these cases reuse wall_*
							// texture members in turn (wall_empty, wall_up, wall_left and so on),
							// and the sprite argument carries the water variant. Both values are
							// passed to the constructor unchanged.
							case SpriteValue.water_normal: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.water_normal)); break;
							case SpriteValue.water_shadow: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.water_shadow)); break;
							case SpriteValue.water_pit: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.water_pit)); break;
							case SpriteValue.water_pit_grass: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.water_pit_grass)); break;
							case SpriteValue.water_skull_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.water_skull_left)); break;
							case SpriteValue.water_skull_middle: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.water_skull_middle)); break;
							case SpriteValue.water_skull_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.water_skull_right)); break;
							case SpriteValue.water_bone: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.water_bone)); break;
							// Ground cells go to groundList and reuse the wall_* texture members
							// the same way, starting again at wall_empty for ground_normal. The
							// Ground constructor takes no trailing flag, unlike Wall.
							case SpriteValue.ground_normal: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.ground_normal)); break;
							case SpriteValue.ground_black_up: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.ground_black_up)); break;
							case SpriteValue.ground_black_down: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.ground_black_down)); break;
							case SpriteValue.ground_black_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.ground_black_left)); break;
							case SpriteValue.ground_black_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.ground_black_right)); break;
							case SpriteValue.ground_black_lower_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_upper_right, SpriteValue.ground_black_lower_left)); break;
							case SpriteValue.ground_black_lower_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.ground_black_lower_right)); break;
							case SpriteValue.ground_black: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_lower_right_full, SpriteValue.ground_black)); break;
							case SpriteValue.ground_brown: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.ground_brown)); break;
							case SpriteValue.ground_brown_up: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_up_and_down,SpriteValue.ground_brown_up)); break;
							case SpriteValue.ground_brown_down: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_left_and_right, SpriteValue.ground_brown_down)); break;
							case SpriteValue.ground_brown_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_full, SpriteValue.ground_brown_left)); break;
							case SpriteValue.ground_brown_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_broken_top_left, SpriteValue.ground_brown_right)); break;
							// A visible left passage yields two objects at the same position: a
							// Ground tile with the passage sprite, and a Passage carrying
							// Direction.Left. The invisible passage values handled in the
							// itemArray switch create only the Passage, with no Ground under it.
							case SpriteValue.ground_passage_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner, SpriteValue.ground_passage_left)); Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.passageList.Add(new Passage(new PointF(tempX, tempY), Direction.Left)); break;
							// Mirror of the left case: one Ground plus one Passage, here with
							// Direction.Right. Both are appended at the same cell position.
							case SpriteValue.ground_passage_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.ground_passage_right)); Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.passageList.Add(new Passage(new PointF(tempX, tempY), Direction.Right)); break;
							// Plain floor tiles go to tileList. Each special tile kind below goes
							// to its own collection on dungeonObjects (triggerStepList,
							// lightSwitchList, sinkingTileList and so on) instead of sharing one
							// list.
							case SpriteValue.tile_normal: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.tileList.Add(new Tile(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.tile_normal)); break;
							// A step tile is built as a TriggerStep and stored in triggerStepList,
							// not in tileList, even though its sprite is a tile value.
							case SpriteValue.tile_step: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggerStepList.Add(new TriggerStep(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.tile_step)); break;
							case SpriteValue.tile_light: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.lightSwitchList.Add(new LightSwitch(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.tile_light)); break;
							// A single sinking tile has its own class and list, separate from the
							// timed variants below.
							case SpriteValue.tile_sinking: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.sinkingTileList.Add(new SinkingTile(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.tile_sinking)); break;
							// The three timed sinking variants share one class, one list and one
							// texture member. Only the sprite argument tells them apart when they
							// are built.
							case SpriteValue.tile_sinking_timed_1: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.tile_sinking_timed_1)); break;
							case SpriteValue.tile_sinking_timed_2: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.tile_sinking_timed_2)); break;
							case SpriteValue.tile_sinking_timed_3: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.tile_sinking_timed_3)); break;
							// Earthquake tiles are appended in cell order. After the grid loop,
							// the k-th tile added here receives the k-th entry of
							// earthquakeTileOrder. Moving an earthquake tile to a cell with a
							// lower or higher index can therefore change which order value it
							// gets.
							case SpriteValue.earthquake_tile: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.earthquakeTileList.Add(new EarthquakeTile(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.earthquake_tile)); break;
							// Cracked tiles are collected separately in crackedTileList and built
							// with the wall_full texture member.
							case SpriteValue.tile_cracked: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.crackedTileList.Add(new CrackedTile(new PointF(tempX, tempY), TextureValue.wall_full,SpriteValue.tile_cracked)); break;
							// Tunnel bricks, light here and dark below, are walls with the flag
							// false. Tunnel entrances and exits are placed as Ground. This whole
							// tunnel set passes the texture member that has the sprite's own name.
							case SpriteValue.tunnel_bricks_light: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.tunnel_bricks_light, SpriteValue.tunnel_bricks_light, false)); break;
							case SpriteValue.tunnel_entrance_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.tunnel_entrance_left, SpriteValue.tunnel_entrance_left)); break;
							case SpriteValue.tunnel_entrance_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.tunnel_entrance_right, SpriteValue.tunnel_entrance_right)); break;
							case SpriteValue.tunnel_bricks_dark: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.tunnel_bricks_dark, SpriteValue.tunnel_bricks_dark, false)); break;
							case SpriteValue.tunnel_exit_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.tunnel_exit_left,SpriteValue.tunnel_exit_left)); break;
							case SpriteValue.tunnel_exit_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.tunnel_exit_right,SpriteValue.tunnel_exit_right)); break;
							// Spiked walls are built like plain walls, with the flag false and a
							// texture member of the same name.
							case SpriteValue.wall_spike: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_spike, SpriteValue.wall_spike, false)); break;
							// All three stairs variants are built from objectArray into
							// stairsList. The same three values are skipped in the itemArray
							// switch, so stairs written into itemArray produce nothing.
							case SpriteValue.stairs_down: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.stairsList.Add(new Stairs(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.stairs_down)); break;
							case SpriteValue.stairs_up_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.stairsList.Add(new Stairs(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.stairs_up_left)); break;
							case SpriteValue.stairs_up_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.stairsList.Add(new Stairs(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.stairs_up_right)); break;
							// Exploding walls pass true as the last Wall argument. They reuse the
							// plain wall texture members wall_up, wall_left, wall_right and
							// wall_full, and differ from those plain walls only in sprite and
							// flag.
							case SpriteValue.wall_exploding_top: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.wall_exploding_top, true)); break;
							case SpriteValue.wall_exploding_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.wall_exploding_left, true)); break;
							case SpriteValue.wall_exploding_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.wall_exploding_right, true)); break;
							case SpriteValue.wall_exploding_full: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_full,SpriteValue.wall_exploding_full, true)); break;
							// A breakable wall is built in two parts at one position. First a Wall
							// with the flag true gets explodeOnWeaponContact set before it is
							// added; then a BreakableWall goes into the enemy list. All switch
							// sections share one scope in C#, so the name tempWall cannot be
							// declared again in any other case of this switch.
							case SpriteValue.wall_breakable: Wall tempWall = new Wall(new PointF(tempX, tempY), TextureValue.wall_breakable,SpriteValue.wall_breakable, true); tempWall.explodeOnWeaponContact = true; Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(tempWall); Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new BreakableWall(new PointF(tempX, tempY), TextureValue.wall_breakable,SpriteValue.wall_breakable)); break;
							// The walkway and the blue pipe pieces below are Ground, not Wall,
							// each with its own texture member picked per case.
							case SpriteValue.ground_walkway: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_upper_right_corner,SpriteValue.ground_walkway)); break;
							case SpriteValue.ground_blue_pipes_vertical: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_broken_top_right,SpriteValue.ground_blue_pipes_vertical)); break;
							case SpriteValue.ground_blue_pipes_horiztonal: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_broken_bottom_left,SpriteValue.ground_blue_pipes_horiztonal)); break;
							case SpriteValue.ground_blue_pipes_up_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_broken_bottom_right,SpriteValue.ground_blue_pipes_up_corner)); break;
							case SpriteValue.ground_blue_pipes_down_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_broken_left,SpriteValue.ground_blue_pipes_down_corner)); break;
							case SpriteValue.ground_blue_pipes_left_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_broken_right,SpriteValue.ground_blue_pipes_left_corner)); break;
							case SpriteValue.ground_blue_pipes_right_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_broken_down_full_left,SpriteValue.ground_blue_pipes_right_corner)); break;
							case SpriteValue.ground_blue_pipes_upper_left_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_broken_down_full_right,SpriteValue.ground_blue_pipes_upper_left_corner)); break;
							case SpriteValue.ground_blue_pipes_upper_right_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_breakable,SpriteValue.ground_blue_pipes_upper_right_corner)); break;
							case SpriteValue.ground_blue_pipes_lower_left_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_full_different,SpriteValue.ground_blue_pipes_lower_left_corner)); break;
							case SpriteValue.ground_blue_pipes_lower_right_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_beams_horizontal,SpriteValue.ground_blue_pipes_lower_right_corner)); break;
							case SpriteValue.ground_ladder_top: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_beams_vertical,SpriteValue.ground_ladder_top)); break;
							case SpriteValue.ground_ladder_bottom: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.groundList.Add(new Ground(new PointF(tempX, tempY), TextureValue.wall_upper_left_corner,SpriteValue.ground_ladder_bottom)); break;
							// These later wall kinds pass the texture member named like the
							// sprite, as the first wall group does, and also pass false.
							case SpriteValue.wall_full_different: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_full_different,SpriteValue.wall_full_different, false)); break;
							case SpriteValue.wall_beams_horizontal: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_beams_horizontal,SpriteValue.wall_beams_horizontal, false)); break;
							case SpriteValue.wall_beams_vertical: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_beams_vertical,SpriteValue.wall_beams_vertical, false)); break;
							case SpriteValue.wall_upper_left_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_upper_left_corner,SpriteValue.wall_upper_left_corner, false)); break;
							case SpriteValue.wall_upper_right_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_upper_right_corner,SpriteValue.wall_upper_right_corner, false)); break;
							// Green pipe pieces are walls, while the blue pipe pieces above are
							// ground. The pipe colour therefore decides which list a pipe cell
							// joins.
							case SpriteValue.wall_green_pipes_vertical: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_vertical,SpriteValue.wall_green_pipes_vertical, false)); break;
							case SpriteValue.wall_green_pipes_horizontal: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_horizontal,SpriteValue.wall_green_pipes_horizontal, false)); break;
							case SpriteValue.wall_green_pipes_up_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_up_corner,SpriteValue.wall_green_pipes_up_corner, false)); break;
							case SpriteValue.wall_green_pipes_down_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_down_corner,SpriteValue.wall_green_pipes_down_corner, false)); break;
							case SpriteValue.wall_green_pipes_left_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_left_corner,SpriteValue.wall_green_pipes_left_corner, false)); break;
							case SpriteValue.wall_green_pipes_right_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_right_corner,SpriteValue.wall_green_pipes_right_corner, false)); break;
							case SpriteValue.wall_green_pipes_upper_left_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_upper_left_corner,SpriteValue.wall_green_pipes_upper_left_corner, false)); break;
							case SpriteValue.wall_green_pipes_upper_right_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_upper_right_corner,SpriteValue.wall_green_pipes_upper_right_corner, false)); break;
							case SpriteValue.wall_green_pipes_lower_left_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_lower_left_corner,SpriteValue.wall_green_pipes_lower_left_corner, false)); break;
							case SpriteValue.wall_green_pipes_lower_right_corner: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_green_pipes_lower_right_corner,SpriteValue.wall_green_pipes_lower_right_corner, false)); break;
							// Panel pieces, including the window and shadow variants, are plain
							// walls with matching texture names and the flag false.
							case SpriteValue.wall_panel_numbers: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_panel_numbers,SpriteValue.wall_panel_numbers, false)); break;
							case SpriteValue.wall_panel_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_panel_left,SpriteValue.wall_panel_left, false)); break;
							case SpriteValue.wall_panel_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_panel_right,SpriteValue.wall_panel_right, false)); break;
							case SpriteValue.wall_panel_lower_left: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_panel_lower_left,SpriteValue.wall_panel_lower_left, false)); break;
							case SpriteValue.wall_panel_lower_right: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_panel_lower_right,SpriteValue.wall_panel_lower_right, false)); break;
							case SpriteValue.wall_panel_shadow: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_panel_shadow,SpriteValue.wall_panel_shadow, false)); break;
							case SpriteValue.wall_panel_window: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Add(new Wall(new PointF(tempX, tempY), TextureValue.wall_panel_window,SpriteValue.wall_panel_window, false)); break;
							// The broken tile water variants share one body. Stacked case labels
							// with nothing between them are allowed in C#, and every one of these
							// values runs the two statements after the last label.
							case SpriteValue.broken_tile_water_top:
							case SpriteValue.broken_tile_water_bottom:
							case SpriteValue.broken_tile_water_left:
							case SpriteValue.broken_tile_water_right:
							case SpriteValue.broken_tile_water_upper_left:
							case SpriteValue.broken_tile_water_upper_right:
							case SpriteValue.broken_tile_water_lower_left:
							case SpriteValue.broken_tile_water_lower_right:
							case SpriteValue.broken_tile_water_vertical:
							case SpriteValue.broken_tile_water_horizontal:
							case SpriteValue.broken_tile_water_corners_up:
							case SpriteValue.broken_tile_water_corners_down:
							case SpriteValue.broken_tile_water_corners_left:
							case SpriteValue.broken_tile_water_corners_right:
							case SpriteValue.broken_tile_water_3_corners_upper_left:
							case SpriteValue.broken_tile_water_3_corners_upper_right:
							case SpriteValue.broken_tile_water_3_corners_lower_left:
							case SpriteValue.broken_tile_water_3_corners_lower_right:
							case SpriteValue.broken_tile_water_4_corners:
								// Here the texture is looked up by name instead of being written
								// out. The SpriteValue is turned into its member name, and
								// Enum.Parse finds the TextureValue with exactly that name, so
								// broken_tile_water_top yields TextureValue.broken_tile_water_top.
								// Enum.Parse is case-sensitive by default and throws
								// ArgumentException when no member matches, so a label added to
								// this group needs an identically spelled TextureValue member.
								TextureValue tempTextureV = (TextureValue)Enum.Parse(typeof(TextureValue), ((SpriteValue)Game.areas[Game.currentArea].rooms[roomIndex].objectArray[i]).ToString());
								// The cell value is cast again to pass the original sprite. The
								// resulting Water goes into the same waterList as the plain water
								// variants.
								Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), tempTextureV, (SpriteValue)Game.areas[Game.currentArea].rooms[roomIndex].objectArray[i])); break;
							// Any other value adds no terrain. Control then moves on to the
							// itemArray switch for the same cell.
							default: break;
						}
						// The second switch reads itemArray at the same index, so each cell can
						// hold one entry here in addition to its terrain. No statement follows the
						// gameState switch inside the loop body, so continue here has the same
						// effect as leaving both switches with break.
						switch ((SpriteValue)Game.areas[Game.currentArea].rooms[roomIndex].itemArray[i])
						{
							//break can be used instead of continue to show overflow of objectArray array across itemArray array
							case SpriteValue.nothing: continue;
							// Stairs and the exploding and breakable walls are built from
							// objectArray above. When one of these values appears in itemArray,
							// nothing is created.
							case SpriteValue.stairs_down: continue;
							case SpriteValue.stairs_up_left: continue;
							case SpriteValue.stairs_up_right: continue;
							case SpriteValue.wall_exploding_top: continue;
							case SpriteValue.wall_exploding_left: continue;
							case SpriteValue.wall_exploding_right: continue;
							case SpriteValue.wall_exploding_full: continue;
							case SpriteValue.wall_breakable: continue;
							// Chests are not created from the grid. They come from
							// treasureChestLocations after the loop, so this value is skipped
							// here.
							case SpriteValue.treasure_chest: continue;
							// Earthquake tiles are built from objectArray and ordered after the
							// loop, so this value is ignored in itemArray.
							case SpriteValue.earthquake_tile: continue;
							// Enemies keep the cell's x and add 8 to its y. For i = 37 in a
							// dungeon that gives (160, 424). Every enemy case uses this +8 shift
							// except windowTrooper. The texture member is again chosen per case
							// and does not follow the enemy's name.
							case SpriteValue.jelly: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Jelly(new PointF(tempX, tempY+8), TextureValue.wall_up,SpriteValue.jelly)); continue;
							case SpriteValue.noctoBlue: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new NoctoBlue(new PointF(tempX, tempY+8), TextureValue.wall_up, SpriteValue.noctoBlue)); continue;
							case SpriteValue.noctoRed: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new NoctoRed(new PointF(tempX, tempY+8), TextureValue.wall_up,SpriteValue.noctoRed)); continue;
							case SpriteValue.rattus: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Rattus(new PointF(tempX, tempY+8), TextureValue.wall_up, SpriteValue.rattus)); continue;
							case SpriteValue.looperOrange: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new LooperOrange(new PointF(tempX, tempY+8), TextureValue.wall_left,SpriteValue.looperOrange)); continue;
							case SpriteValue.looperGreen: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new LooperGreen(new PointF(tempX, tempY+8), TextureValue.wall_right, SpriteValue.looperGreen)); continue;
							case SpriteValue.looperPurple: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new LooperPurple(new PointF(tempX, tempY+8), TextureValue.wall_upper_left, SpriteValue.looperPurple)); continue;
							case SpriteValue.octot: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Octot(new PointF(tempX, tempY+8), TextureValue.wall_left, SpriteValue.octot)); continue;
							case SpriteValue.spinistar: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Spinistar(new PointF(tempX, tempY+8), TextureValue.wall_right,SpriteValue.spinistar)); continue;
							case SpriteValue.mudOFish: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new MudOFish(new PointF(tempX, tempY+8), TextureValue.wall_upper_right,SpriteValue.mudOFish)); continue;
							case SpriteValue.dodo: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Dodo(new PointF(tempX, tempY+8), TextureValue.wall_lower_right_corner, SpriteValue.dodo)); continue;
							case SpriteValue.ninjaMonkey: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new NinjaMonkey(new PointF(tempX, tempY+8), TextureValue.wall_upper_left, SpriteValue.ninjaMonkey)); continue;
							case SpriteValue.bonedog: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Bonedog(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_full, SpriteValue.bonedog)); continue;
							case SpriteValue.skull: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Skull(new PointF(tempX, tempY+8), TextureValue.wall_left, SpriteValue.skull)); continue;
							case SpriteValue.mini: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Minie(new PointF(tempX, tempY+8), TextureValue.wall_right,SpriteValue.mini)); continue;
							// Gray and blue muumu share the Muumu class and differ only in texture
							// member and sprite. Pink has its own class, MuumuPink.
							case SpriteValue.muumuGray: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Muumu(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_full, SpriteValue.muumuGray)); continue;
							case SpriteValue.muumuBlue: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Muumu(new PointF(tempX, tempY+8), TextureValue.wall_down_full, SpriteValue.muumuBlue)); continue;
							case SpriteValue.muumuPink: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new MuumuPink(new PointF(tempX, tempY+8), TextureValue.wall_left_and_right,SpriteValue.muumuPink)); continue;
							case SpriteValue.bigBully: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new BigBully(new PointF(tempX, tempY+8), TextureValue.wall_broken_top_left, SpriteValue.bigBully)); continue;
							case SpriteValue.squido: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Squido(new PointF(tempX, tempY+8), TextureValue.wall_lower_right_full,SpriteValue.squido)); continue;
							case SpriteValue.biter: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Biter(new PointF(tempX, tempY+8), TextureValue.wall_down_full,SpriteValue.biter)); continue;
							case SpriteValue.spinnerGray: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SpinnerGray(new PointF(tempX, tempY+8), TextureValue.wall_upper_right, SpriteValue.spinnerGray)); continue;
							case SpriteValue.armet: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Armet(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_corner, SpriteValue.armet)); continue;
							case SpriteValue.gadflyBrown: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new GadflyBrown(new PointF(tempX, tempY+8), TextureValue.wall_upper_right, SpriteValue.gadflyBrown)); continue;
							case SpriteValue.gadflyGray: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new GadflyGray(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_corner, SpriteValue.gadflyGray)); continue;
							case SpriteValue.bonehead: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Bonehead(new PointF(tempX, tempY+8), TextureValue.wall_left,SpriteValue.bonehead)); continue;
							case SpriteValue.gogglin: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Gogglin(new PointF(tempX, tempY+8), TextureValue.wall_lower_right_corner, SpriteValue.gogglin)); continue;
							case SpriteValue.froppa: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Froppa(new PointF(tempX, tempY+8), TextureValue.wall_broken_left, SpriteValue.froppa)); continue;
							case SpriteValue.silverBall: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SilverBall(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_full, SpriteValue.silverBall)); continue;
							case SpriteValue.urchin: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Urchin(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_full, SpriteValue.urchin)); continue;
							case SpriteValue.fuzz: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Fuzz(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_full, SpriteValue.fuzz)); continue;
							case SpriteValue.rockyPurple: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new RockyPurple(new PointF(tempX, tempY+8), TextureValue.wall_down_full,SpriteValue.rockyPurple)); continue;
							case SpriteValue.arrow: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Arrow(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_corner, SpriteValue.arrow)); continue;
							case SpriteValue.stake: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Stake(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_corner,SpriteValue.stake)); continue;
							case SpriteValue.blade: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Blade(new PointF(tempX, tempY+8), TextureValue.wall_upper_left,SpriteValue.blade)); continue;
							// In the same way, megatonBlue and megatonGreen both build Megaton,
							// while megatonRed builds MegatonRed.
							case SpriteValue.megatonBlue: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Megaton(new PointF(tempX, tempY+8), TextureValue.wall_left,SpriteValue.megatonBlue)); continue;
							case SpriteValue.megatonGreen: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Megaton(new PointF(tempX, tempY+8), TextureValue.wall_upper_left,SpriteValue.megatonGreen)); continue;
							case SpriteValue.megatonRed: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new MegatonRed(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_corner,SpriteValue.megatonRed)); continue;
							case SpriteValue.heatTile: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new HeatTile(new PointF(tempX, tempY+8), TextureValue.wall_right,SpriteValue.heatTile)); continue;
							case SpriteValue.electricity: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Electricity(new PointF(tempX, tempY+8), TextureValue.wall_upper_left,SpriteValue.electricity)); continue;
							case SpriteValue.spaceRider: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SpaceRider(new PointF(tempX, tempY+8), TextureValue.wall_left_and_right, SpriteValue.spaceRider)); continue;
							case SpriteValue.zodaSpawn: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new ZodaSpawn(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_full,SpriteValue.zodaSpawn)); continue;
							case SpriteValue.puff: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Puff(new PointF(tempX, tempY+8), TextureValue.wall_broken_bottom_left,SpriteValue.puff)); continue;
							case SpriteValue.madMuddyRed: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new MadMuddyRed(new PointF(tempX, tempY+8), TextureValue.wall_left_and_right, SpriteValue.madMuddyRed)); continue;
							case SpriteValue.madMuddyGreen: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new MadMuddyGreen(new PointF(tempX, tempY+8), TextureValue.wall_broken_top_left,SpriteValue.madMuddyGreen)); continue;
							case SpriteValue.volcanos: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Volcanos(new PointF(tempX, tempY+8), TextureValue.wall_left_and_right,SpriteValue.volcanos)); continue;
							case SpriteValue.shooter: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Shooter(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_corner,SpriteValue.shooter)); continue;
							case SpriteValue.rockyBrown: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new RockyBrown(new PointF(tempX, tempY+8), TextureValue.wall_down_full,SpriteValue.rockyBrown)); continue;
							case SpriteValue.hoodooDoll: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new HoodooDoll(new PointF(tempX, tempY+8), TextureValue.wall_broken_bottom_left,SpriteValue.hoodooDoll)); continue;
							case SpriteValue.mrArmstrong: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new MrArmstrong(new PointF(tempX, tempY+8), TextureValue.wall_broken_left,SpriteValue.mrArmstrong)); continue;
							case SpriteValue.dimhag: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Dimhag(new PointF(tempX, tempY+8), TextureValue.wall_broken_top_left,SpriteValue.dimhag)); continue;
							case SpriteValue.pirateGhoul: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new PirateGhoul(new PointF(tempX, tempY+8), TextureValue.wall_broken_bottom_left,SpriteValue.pirateGhoul)); continue;
							case SpriteValue.spinnerRed: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SpinnerRed(new PointF(tempX, tempY+8), TextureValue.wall_upper_right,SpriteValue.spinnerRed)); continue;
							// A turret cell also gets a Water object with sprite turretBase at the
							// unshifted cell position. It is added to waterList before the Turret
							// enemy is added at tempY + 8, so this base sits among the terrain
							// objects although it came from itemArray.
							case SpriteValue.turret: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_panel_window, SpriteValue.turretBase)); Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new Turret(new PointF(tempX, tempY+8), TextureValue.wall_broken_down_full_right,SpriteValue.turret)); continue;
							case SpriteValue.mobilizedTurret: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new MobilizedTurret(new PointF(tempX, tempY+8), TextureValue.wall_lower_right_corner,SpriteValue.mobilizedTurret)); continue;
							// Death discs follow the turret pattern. A Water base with sprite
							// deathDiscBase goes in first, then the hub enemy. The red and gold
							// discs use different hub classes but the same base sprite.
							case SpriteValue.deathDiscRed: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_panel_window, SpriteValue.deathDiscBase));Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new DeathDiscRedHub(new PointF(tempX, tempY+8), TextureValue.wall_broken_right,SpriteValue.deathDiscRed)); continue;
							case SpriteValue.deathDiscGold: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.waterList.Add(new Water(new PointF(tempX, tempY), TextureValue.wall_panel_window, SpriteValue.deathDiscBase)); Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new DeathDiscGoldHub(new PointF(tempX, tempY+8), TextureValue.wall_broken_down_full_left, SpriteValue.deathDiscGold)); continue;
							case SpriteValue.spaceTrooperYellow: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SpaceTrooperYellow(new PointF(tempX, tempY+8), TextureValue.wall_broken_down_full_left, SpriteValue.spaceTrooperYellow)); continue;
							case SpriteValue.spaceTrooperGreen: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SpaceTrooperGreen(new PointF(tempX, tempY+8), TextureValue.wall_breakable, SpriteValue.spaceTrooperGreen)); continue;
							case SpriteValue.spaceTrooperGold: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SpaceTrooperGold(new PointF(tempX, tempY+8), TextureValue.wall_beams_horizontal, SpriteValue.spaceTrooperGold)); continue;
							case SpriteValue.jetPackJumperSilver: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new JetPackJumperSilver(new PointF(tempX, tempY+8), TextureValue.wall_breakable, SpriteValue.jetPackJumperSilver)); continue;
							case SpriteValue.jetPackJumperGold: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new JetPackJumperGold(new PointF(tempX, tempY+8), TextureValue.wall_broken_down_full_left, SpriteValue.jetPackJumperGold)); continue;
							// windowTrooper is the one enemy shifted the other way, to tempY - 6.
							// For i = 37 in a dungeon it sits at y 410 instead of 424.
							case SpriteValue.windowTrooper: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new WindowTrooper(new PointF(tempX, tempY - 6), TextureValue.wall_broken_left, SpriteValue.windowTrooper)); continue;
							case SpriteValue.wildBoar: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new WildBoar(new PointF(tempX, tempY + 8), TextureValue.wall_beams_vertical, SpriteValue.wildBoar)); continue;
							case SpriteValue.skullBug: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SkullBug(new PointF(tempX, tempY + 8), TextureValue.wall_upper_left_corner, SpriteValue.skullBug)); continue;
							case SpriteValue.fireEnemy: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new FireEnemy(new PointF(tempX, tempY + 8), TextureValue.wall_beams_horizontal, SpriteValue.fireEnemy)); continue;
							case SpriteValue.jellyfishWhite: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new JellyfishWhite(new PointF(tempX, tempY + 8), TextureValue.wall_beams_vertical, SpriteValue.jellyfishWhite)); continue;
							case SpriteValue.jellyfishOrange: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new JellyfishOrange(new PointF(tempX, tempY + 8), TextureValue.wall_beams_vertical, SpriteValue.jellyfishOrange)); continue;
							case SpriteValue.miniMonster: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new MiniMonster(new PointF(tempX, tempY + 8), TextureValue.wall_upper_right_corner, SpriteValue.miniMonster)); continue;
							case SpriteValue.spiderGray: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SpiderGray(new PointF(tempX, tempY + 8), TextureValue.wall_panel_lower_left, SpriteValue.spiderGray)); continue;
							case SpriteValue.spiderGreen: Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Add(new SpiderGreen(new PointF(tempX, tempY + 8), TextureValue.wall_panel_lower_right, SpriteValue.spiderGreen)); continue;
							// Pickups go to items.itemList with the same tempY + 8 shift as
							// enemies. A cell's itemArray holds one value, so one cell yields at
							// most one enemy or one pickup from this switch.
							case SpriteValue.red_potion: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new RedPotionItem(new PointF(tempX, tempY+8),TextureValue.wall_upper_left,SpriteValue.red_potion)); continue;
							case SpriteValue.fireStick: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new FireStickItem(new PointF(tempX, tempY+8), TextureValue.wall_empty,SpriteValue.fireStick)); continue;
							case SpriteValue.heart_double: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new HeartDoubleItem(new PointF(tempX, tempY+8), TextureValue.wall_up,SpriteValue.heart_double)); continue;
							case SpriteValue.heart_quad: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new HeartQuadItem(new PointF(tempX, tempY+8), TextureValue.wall_left,SpriteValue.heart_quad)); continue;
							case SpriteValue.bola: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new BolaItem(new PointF(tempX, tempY+8), TextureValue.wall_up,SpriteValue.bola)); continue;
							case SpriteValue.slingshot: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new SlingshotItem(new PointF(tempX, tempY+8), TextureValue.wall_left,SpriteValue.slingshot)); continue;
							case SpriteValue.baseballBat: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new BaseballBatItem(new PointF(tempX, tempY+8), TextureValue.wall_right, SpriteValue.baseballBat)); continue;
							case SpriteValue.horseHide: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new HorseHideItem(new PointF(tempX, tempY+8), TextureValue.wall_upper_left, SpriteValue.horseHide)); continue;
							case SpriteValue.mirror: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new MirrorItem(new PointF(tempX, tempY + 8), TextureValue.wall_upper_right, SpriteValue.mirror)); continue;
							case SpriteValue.rodOfSight: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new RodOfSightItem(new PointF(tempX, tempY + 8), TextureValue.wall_lower_left_corner, SpriteValue.rodOfSight)); continue;
							case SpriteValue.lantern: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new LanternItem(new PointF(tempX, tempY + 8), TextureValue.wall_lower_right_corner, SpriteValue.lantern)); continue;
							case SpriteValue.asterisk: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new AsteriskItem(new PointF(tempX, tempY + 8), TextureValue.wall_lower_left_corner, SpriteValue.asterisk)); continue;
							case SpriteValue.spikedShoes: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new SpikedShoesItem(new PointF(tempX, tempY + 8), TextureValue.wall_lower_right_corner,SpriteValue.spikedShoes)); continue;
							case SpriteValue.rayGun: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new RayGunItem(new PointF(tempX, tempY + 8), TextureValue.wall_empty,SpriteValue.rayGun)); continue;
							case SpriteValue.laserGun: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new LaserGunItem(new PointF(tempX, tempY + 8), TextureValue.wall_up,SpriteValue.laserGun)); continue;
							case SpriteValue.tryYourLuckSign: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new TryYourLuckSignItem(new PointF(tempX, tempY + 8), TextureValue.wall_left, SpriteValue.tryYourLuckSign)); continue;
							case SpriteValue.anklet: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new AnkletItem(new PointF(tempX, tempY + 8), TextureValue.wall_upper_right, SpriteValue.anklet)); continue;
							case SpriteValue.vitaminX: Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Add(new VitaminXItem(new PointF(tempX, tempY + 8), TextureValue.wall_right, SpriteValue.vitaminX)); continue;
							// Doors are placed at the plain cell position with no y shift. They go
							// to doorList on dungeonObjects, not to the enemy or item containers.
							case SpriteValue.door_bottom: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList.Add(new Door(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.door_bottom)); continue;
							case SpriteValue.door_top_1: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList.Add(new Door(new PointF(tempX, tempY), TextureValue.wall_up, SpriteValue.door_top_1)); continue;
							case SpriteValue.door_top_2: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList.Add(new Door(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.door_top_2)); continue;
							case SpriteValue.door_left_1: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList.Add(new Door(new PointF(tempX, tempY), TextureValue.wall_right, SpriteValue.door_left_1)); continue;
							case SpriteValue.door_left_2: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList.Add(new Door(new PointF(tempX, tempY), TextureValue.wall_upper_left, SpriteValue.door_left_2)); continue;
							case SpriteValue.door_right_1: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList.Add(new Door(new PointF(tempX, tempY), TextureValue.wall_upper_right, SpriteValue.door_right_1)); continue;
							case SpriteValue.door_right_2: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList.Add(new Door(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.door_right_2)); continue;
							// Triggered tiles and tile switches come from itemArray, not
							// objectArray. They go to their own lists at the unshifted cell
							// position.
							case SpriteValue.triggered_tile: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggeredTileList.Add(new TriggeredTile(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.triggered_tile)); continue;
							case SpriteValue.tile_switch: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggerSwitchList.Add(new TriggerSwitch(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.tile_switch)); continue;
							// Invisible tiles get their own list, built with the wall_empty
							// texture member.
							case SpriteValue.invisible_tile: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.invisibleTileList.Add(new InvisibleTile(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.invisible_tile)); continue;
							// Quicksand is built from its position alone, with no texture or
							// sprite argument.
							case SpriteValue.quicksand: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.quicksandList.Add(new Quicksand(new PointF(tempX, tempY))); continue;
							// The invisible passage values create only a Passage, with the
							// matching Direction and no Ground object.
							case SpriteValue.ground_passage_left_invisible: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.passageList.Add(new Passage(new PointF(tempX, tempY), Direction.Left)); continue;
							case SpriteValue.ground_passage_right_invisible: Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.passageList.Add(new Passage(new PointF(tempX, tempY), Direction.Right)); continue;
							// Unknown itemArray values end up here. The break below then leaves
							// the gameState switch, and the loop moves to the next cell.
							default: break;
						}
						break;
					// In the overworld roomHeight is 32, so row 0 sits at y 432. No overworld
					// object is shifted from its cell position, including the ones read from
					// itemArray.
					case GameState.Overworld:
						// The overworld terrain switch fills overworldObjects lists. The dungeon
						// containers created above stay empty until the chest loop.
						switch ((SpriteValue)Game.areas[Game.currentArea].rooms[roomIndex].objectArray[i])
						{
							// Deep water pieces become OWWater in waterList. They use the wall_*
							// texture members in turn, as the dungeon water does.
							case SpriteValue.overworld_water_normal: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.overworld_water_normal)); break;
							case SpriteValue.overworld_water_up: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.overworld_water_up)); break;
							case SpriteValue.overworld_water_down: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.overworld_water_down)); break;
							case SpriteValue.overworld_water_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.overworld_water_left)); break;
							case SpriteValue.overworld_water_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.overworld_water_right)); break;
							case SpriteValue.overworld_water_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.overworld_water_upper_left)); break;
							case SpriteValue.overworld_water_upper_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.overworld_water_upper_right)); break;
							case SpriteValue.overworld_water_lower_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.overworld_water_lower_left)); break;
							case SpriteValue.overworld_water_lower_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.overworld_water_lower_right)); break;
							case SpriteValue.overworld_water_up_and_down: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_right_full,SpriteValue.overworld_water_up_and_down)); break;
							case SpriteValue.overworld_water_left_and_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.overworld_water_left_and_right)); break;
							// The three-sided water pieces go to dockList as OWDock, not to
							// waterList, so they are stored with the docks below. Only the shallow
							// three_sides_top variant further down is built as OWWater.
							case SpriteValue.overworld_water_three_sides_top: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.dockList.Add(new OWDock(new PointF(tempX, tempY), TextureValue.wall_up_and_down,SpriteValue.overworld_water_three_sides_top)); break;
							case SpriteValue.overworld_water_three_sides_bottom: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.dockList.Add(new OWDock(new PointF(tempX, tempY), TextureValue.wall_left_and_right,SpriteValue.overworld_water_three_sides_bottom)); break;
							case SpriteValue.overworld_water_three_sides_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.dockList.Add(new OWDock(new PointF(tempX, tempY), TextureValue.wall_full,SpriteValue.overworld_water_three_sides_left)); break;
							case SpriteValue.overworld_water_three_sides_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.dockList.Add(new OWDock(new PointF(tempX, tempY), TextureValue.wall_broken_top_left,SpriteValue.overworld_water_three_sides_right)); break;
							// The shallow water set starts its texture members again at
							// wall_empty. Its pieces, along with the dive and pond sets below, all
							// end up as OWWater in the same waterList.
							case SpriteValue.overworld_water_shallow_normal: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.overworld_water_shallow_normal)); break;
							case SpriteValue.overworld_water_shallow_up: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.overworld_water_shallow_up)); break;
							case SpriteValue.overworld_water_shallow_down: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.overworld_water_shallow_down)); break;
							case SpriteValue.overworld_water_shallow_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.overworld_water_shallow_left)); break;
							case SpriteValue.overworld_water_shallow_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.overworld_water_shallow_right)); break;
							case SpriteValue.overworld_water_shallow_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.overworld_water_shallow_upper_left)); break;
							case SpriteValue.overworld_water_shallow_upper_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.overworld_water_shallow_upper_right)); break;
							case SpriteValue.overworld_water_shallow_lower_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.overworld_water_shallow_lower_left)); break;
							case SpriteValue.overworld_water_shallow_lower_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.overworld_water_shallow_lower_right)); break;
							case SpriteValue.overworld_water_shallow_left_and_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.overworld_water_shallow_left_and_right)); break;
							case SpriteValue.overworld_water_shallow_three_sides_top: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_up_and_down, SpriteValue.overworld_water_shallow_three_sides_top)); break;
							// The dive set covers fewer shapes than the deep set and reuses the
							// same texture members for matching shapes, such as wall_right for the
							// left edge.
							case SpriteValue.overworld_water_dive_normal: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.overworld_water_dive_normal)); break;
							case SpriteValue.overworld_water_dive_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.overworld_water_dive_left)); break;
							case SpriteValue.overworld_water_dive_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.overworld_water_dive_right)); break;
							case SpriteValue.overworld_water_dive_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.overworld_water_dive_upper_left)); break;
							case SpriteValue.overworld_water_dive_upper_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.overworld_water_dive_upper_right)); break;
							case SpriteValue.overworld_water_dive_left_and_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.overworld_water_dive_left_and_right)); break;
							// The pond set follows the same pattern: each piece is an OWWater in
							// waterList with a texture member picked per case.
							case SpriteValue.overworld_water_pond_normal: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.overworld_water_pond_normal)); break;
							case SpriteValue.overworld_water_pond_up: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.overworld_water_pond_up)); break;
							case SpriteValue.overworld_water_pond_down: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.overworld_water_pond_down)); break;
							case SpriteValue.overworld_water_pond_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.overworld_water_pond_left)); break;
							case SpriteValue.overworld_water_pond_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_upper_left, SpriteValue.overworld_water_pond_right)); break;
							case SpriteValue.overworld_water_pond_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_upper_right, SpriteValue.overworld_water_pond_upper_left)); break;
							case SpriteValue.overworld_water_pond_upper_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.overworld_water_pond_upper_right)); break;
							case SpriteValue.overworld_water_pond_lower_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner, SpriteValue.overworld_water_pond_lower_left)); break;
							case SpriteValue.overworld_water_pond_lower_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterList.Add(new OWWater(new PointF(tempX, tempY), TextureValue.wall_lower_left_full, SpriteValue.overworld_water_pond_lower_right)); break;
							// Docks in all four directions become OWDock in dockList, next to the
							// three-sided water pieces above.
							case SpriteValue.overworld_dock_up: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.dockList.Add(new OWDock(new PointF(tempX, tempY), TextureValue.wall_empty, SpriteValue.overworld_dock_up)); break;
							case SpriteValue.overworld_dock_down: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.dockList.Add(new OWDock(new PointF(tempX, tempY), TextureValue.wall_up, SpriteValue.overworld_dock_down)); break;
							case SpriteValue.overworld_dock_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.dockList.Add(new OWDock(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.overworld_dock_left)); break;
							case SpriteValue.overworld_dock_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.dockList.Add(new OWDock(new PointF(tempX, tempY), TextureValue.wall_right, SpriteValue.overworld_dock_right)); break;
							// Rocks standing in water have their own list of OWWaterRock objects,
							// apart from the land rocks below.
							case SpriteValue.overworld_water_rocks: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.waterRockList.Add(new OWWaterRock(new PointF(tempX, tempY),TextureValue.wall_upper_left,SpriteValue.overworld_water_rocks)); break;

							// Land ground pieces become OWGround in groundList. The texture member
							// sequence again starts from wall_empty.
							case SpriteValue.overworld_ground_normal: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.overworld_ground_normal)); break;
							case SpriteValue.overworld_ground_up: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.overworld_ground_up)); break;
							case SpriteValue.overworld_ground_down: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.overworld_ground_down)); break;
							case SpriteValue.overworld_ground_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.overworld_ground_left)); break;
							case SpriteValue.overworld_ground_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.overworld_ground_right)); break;
							case SpriteValue.overworld_ground_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.overworld_ground_upper_left)); break;
							case SpriteValue.overworld_ground_upper_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.overworld_ground_upper_right)); break;
							case SpriteValue.overworld_ground_lower_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.overworld_ground_lower_left)); break;
							case SpriteValue.overworld_ground_lower_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.overworld_ground_lower_right)); break;
							case SpriteValue.overworld_ground_up_and_down: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_lower_right_full,SpriteValue.overworld_ground_up_and_down)); break;
							case SpriteValue.overworld_ground_left_and_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.overworld_ground_left_and_right)); break;
							case SpriteValue.overworld_ground_three_sides_top: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_up_and_down, SpriteValue.overworld_ground_three_sides_top)); break;
							case SpriteValue.overworld_ground_three_sides_bottom: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_left_and_right, SpriteValue.overworld_ground_three_sides_bottom)); break;
							case SpriteValue.overworld_ground_three_sides_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_full, SpriteValue.overworld_ground_three_sides_left)); break;
							case SpriteValue.overworld_ground_three_sides_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_broken_top_left, SpriteValue.overworld_ground_three_sides_right)); break;
							// The sandy ground and plain sand pieces also become OWGround in the
							// same groundList as the regular ground.
							case SpriteValue.overworld_ground_sandy_normal: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_empty, SpriteValue.overworld_ground_sandy_normal)); break;
							case SpriteValue.overworld_ground_sandy_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_up, SpriteValue.overworld_ground_sandy_upper_left)); break;
							case SpriteValue.overworld_ground_sandy_upper_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.overworld_ground_sandy_upper_right)); break;
							case SpriteValue.overworld_ground_sandy_lower_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_right, SpriteValue.overworld_ground_sandy_lower_left)); break;
							case SpriteValue.overworld_ground_sandy_lower_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_upper_left, SpriteValue.overworld_ground_sandy_lower_right)); break;
							case SpriteValue.overworld_sand_normal: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.overworld_sand_normal)); break;
							case SpriteValue.overworld_sand_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.overworld_sand_upper_left)); break;
							case SpriteValue.overworld_sand_upper_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.overworld_sand_upper_right)); break;
							case SpriteValue.overworld_sand_lower_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_lower_left_full,SpriteValue.overworld_sand_lower_left)); break;
							case SpriteValue.overworld_sand_lower_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_lower_right_full,SpriteValue.overworld_sand_lower_right)); break;
							case SpriteValue.overworld_sand_up: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.overworld_sand_up)); break;
							case SpriteValue.overworld_sand_down: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_up_and_down,SpriteValue.overworld_sand_down)); break;
							case SpriteValue.overworld_sand_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_left_and_right,SpriteValue.overworld_sand_left)); break;
							case SpriteValue.overworld_sand_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_full,SpriteValue.overworld_sand_right)); break;
							// Grass, the ladder, dark ground and the helicopter pad are all
							// OWGround too, so groundList mixes every walkable surface kind.
							case SpriteValue.overworld_grass_full: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.overworld_grass_full)); break;
							case SpriteValue.overworld_grass_upper_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.overworld_grass_upper_left)); break;
							case SpriteValue.overworld_ladder: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.overworld_ladder)); break;
							case SpriteValue.overworld_ground_dark: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.overworld_ground_dark)); break;
							case SpriteValue.overworld_helicopter_pad: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.groundList.Add(new OWGround(new PointF(tempX, tempY), TextureValue.wall_upper_left, SpriteValue.overworld_helicopter_pad)); break;

							// Trees, rocks, burnt trees and the crater pieces below share
							// treeAndRockList. The mountain and tree part values read from
							// itemArray further down go into the same list.
							case SpriteValue.overworld_tree: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.overworld_tree)); break;
							case SpriteValue.overworld_rock: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.overworld_rock)); break;

							// Cliffs have their own list of OWCliff objects.
							case SpriteValue.overworld_cliff: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.cliffList.Add(new OWCliff(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner, SpriteValue.overworld_cliff)); break;

							// Light and dark stairs both become OWStairs in stairsList. They
							// differ only in texture member and sprite.
							case SpriteValue.overworld_stairs_light: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.stairsList.Add(new OWStairs(new PointF(tempX, tempY), TextureValue.wall_lower_right_full,SpriteValue.overworld_stairs_light)); break;

							case SpriteValue.overworld_stairs_dark: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.stairsList.Add(new OWStairs(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.overworld_stairs_dark)); break;

							case SpriteValue.overworld_tree_burnt: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_up_and_down,SpriteValue.overworld_tree_burnt)); break;

							// Craters are built from separate left, middle and right pieces in
							// three sets. Each piece is one OWTreeAndRock at its own cell.
							case SpriteValue.overworld_crater_left_one: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner, SpriteValue.overworld_crater_left_one)); break;
							case SpriteValue.overworld_crater_middle_one: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_lower_left_full, SpriteValue.overworld_crater_middle_one)); break;
							case SpriteValue.overworld_crater_right_one: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_lower_right_full, SpriteValue.overworld_crater_right_one)); break;

							case SpriteValue.overworld_crater_left_two: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_down_full, SpriteValue.overworld_crater_left_two)); break;
							case SpriteValue.overworld_crater_middle_two: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_up_and_down, SpriteValue.overworld_crater_middle_two)); break;
							case SpriteValue.overworld_crater_right_two: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_left_and_right, SpriteValue.overworld_crater_right_two)); break;

							case SpriteValue.overworld_crater_left_three: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_full, SpriteValue.overworld_crater_left_three)); break;
							case SpriteValue.overworld_crater_middle_three: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_broken_top_left, SpriteValue.overworld_crater_middle_three)); break;
							case SpriteValue.overworld_crater_right_three: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_broken_top_right, SpriteValue.overworld_crater_right_three)); break;
							// These values are listed but add nothing, exactly like the default.
							// An overworld passage or cliff tunnel in objectArray therefore
							// creates no object in this method.
							case SpriteValue.nothing: break;
							case SpriteValue.overworld_passage_water_left: break;
							case SpriteValue.overworld_passage_water_right: break;
							case SpriteValue.overworld_sand_passage_left: break;
							case SpriteValue.overworld_cliff_tunnel: break;
							default: break;
						}
						// Overworld itemArray values carry buildings and tall scenery that sit on
						// top of the terrain at the same cell.
						switch ((SpriteValue)Game.areas[Game.currentArea].rooms[roomIndex].itemArray[i])
						{
							// An empty cell moves straight on to the next index.
							case SpriteValue.nothing: continue;
							// Villages, the lab, the castle, the organ tower, the lighthouse and
							// the cave all become OWVillage in villageList. Multi-cell buildings
							// use a separate value for each piece.
							case SpriteValue.overworld_village: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_empty, SpriteValue.overworld_village)); continue;
							case SpriteValue.overworld_village_large_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_up, SpriteValue.overworld_village_large_left)); continue;
							case SpriteValue.overworld_village_large_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.overworld_village_large_right)); continue;
							case SpriteValue.overworld_lab_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_right, SpriteValue.overworld_lab_left)); continue;
							case SpriteValue.overworld_lab_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_upper_left, SpriteValue.overworld_lab_right)); continue;
							case SpriteValue.overworld_village_dark: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_upper_right, SpriteValue.overworld_village_dark)); continue;
							case SpriteValue.overworld_castle_left: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.overworld_castle_left)); continue;
							case SpriteValue.overworld_castle_right: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner, SpriteValue.overworld_castle_right)); continue;
							case SpriteValue.overworld_organ_tower: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_lower_left_full, SpriteValue.overworld_organ_tower)); continue;
							case SpriteValue.overworld_lighthouse_top: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_lower_right_full,SpriteValue.overworld_lighthouse_top)); continue;
							case SpriteValue.overworld_lighthouse_bottom: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_down_full,SpriteValue.overworld_lighthouse_bottom)); continue;
							case SpriteValue.overworld_cave: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.villageList.Add(new OWVillage(new PointF(tempX, tempY), TextureValue.wall_up_and_down,SpriteValue.overworld_cave)); continue;

							// Mountain pieces, in left and right halves over four levels, are
							// OWTreeAndRock in the same list as the terrain trees and rocks.
							case SpriteValue.overworld_mountain_left_one: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_lower_left_full, SpriteValue.overworld_mountain_left_one)); continue;
							case SpriteValue.overworld_mountain_right_one: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_lower_right_full, SpriteValue.overworld_mountain_right_one)); continue;
							case SpriteValue.overworld_mountain_left_two: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_down_full, SpriteValue.overworld_mountain_left_two)); continue;
							case SpriteValue.overworld_mountain_right_two: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_up_and_down, SpriteValue.overworld_mountain_right_two)); continue;
							case SpriteValue.overworld_mountain_left_three: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_left_and_right, SpriteValue.overworld_mountain_left_three)); continue;
							case SpriteValue.overworld_mountain_right_three: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_full, SpriteValue.overworld_mountain_right_three)); continue;
							case SpriteValue.overworld_mountain_left_four: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_broken_top_left, SpriteValue.overworld_mountain_left_four)); continue;
							case SpriteValue.overworld_mountain_right_four: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_broken_top_right, SpriteValue.overworld_mountain_right_four)); continue;
							// Tall trees are stacked from top, middle and bottom pieces, each one
							// OWTreeAndRock at its own cell.
							case SpriteValue.overworld_tree_top: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_left_and_right, SpriteValue.overworld_tree_top)); continue;
							case SpriteValue.overworld_tree_middle: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_full, SpriteValue.overworld_tree_middle)); continue;
							case SpriteValue.overworld_tree_bottom: Game.areas[Game.currentArea].rooms[roomIndex].overworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(tempX, tempY), TextureValue.wall_broken_top_left, SpriteValue.overworld_tree_bottom)); continue;
							// Unlisted itemArray values create nothing. The break below leaves the
							// gameState switch.
							default: break;
						}
						break;
					// Every game state other than Dungeon and Overworld uses these village tables.
					// Their results go to villageObjects.
					default:
						// Village terrain is read from objectArray. The last constructor argument
						// is true for the first group of cases and false from the hut pieces on.
						switch ((SpriteValue)Game.areas[Game.currentArea].rooms[roomIndex].objectArray[i])
						{
							// Outdoor ground kinds become VGround in groundList with the flag
							// true.
							case SpriteValue.village_ground_normal: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.village_ground_normal, true)); break;
							case SpriteValue.village_grass: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.village_grass, true)); break;
							case SpriteValue.village_grass_full: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.village_grass_full, true)); break;
							case SpriteValue.village_ground_dense: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.village_ground_dense, true)); break;
							case SpriteValue.village_ground_dirt: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.village_ground_dirt, true)); break;
							// Trees, both water kinds, the light, dark and shield walls and
							// tombstones are all VWall in wallList with the flag true. Village
							// water is therefore stored among the walls, not in a water list.
							case SpriteValue.village_tree: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.village_tree, true)); break;
							case SpriteValue.village_water: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner,SpriteValue.village_water, true)); break;
							case SpriteValue.village_water_shadow: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.village_water_shadow, true)); break;
							case SpriteValue.village_wall_light: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.village_wall_light, true)); break;
							case SpriteValue.village_wall_light_and_dark: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.village_wall_light_and_dark, true)); break;
							case SpriteValue.village_wall_dark: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.village_wall_dark, true)); break;
							case SpriteValue.village_wall_shield: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_upper_right,SpriteValue.village_wall_shield, true)); break;
							case SpriteValue.village_tombstone: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner,SpriteValue.village_tombstone, true)); break;
							// Both stairs directions become VStairs with the flag true.
							case SpriteValue.village_stairs_down: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.stairsList.Add(new VStairs(new PointF(tempX, tempY), TextureValue.wall_empty,SpriteValue.village_stairs_down, true)); break;
							case SpriteValue.village_stairs_up: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.stairsList.Add(new VStairs(new PointF(tempX, tempY), TextureValue.wall_up,SpriteValue.village_stairs_up, true)); break;

							// From here on, every village terrain object passes false as the last
							// argument.
							case SpriteValue.village_hut_wall: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_empty, SpriteValue.village_hut_wall, false)); break;
							case SpriteValue.village_hut_wall_bottom: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_up, SpriteValue.village_hut_wall_bottom, false)); break;
							case SpriteValue.village_roof_top: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.village_roof_top, false)); break;
							case SpriteValue.village_roof_bottom: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_right, SpriteValue.village_roof_bottom, false)); break;
							// The hut floor, the chief's floors and the later floor pieces are
							// VGround. Fish, stumps and pits are VWall.
							case SpriteValue.village_hut_floor: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_upper_left, SpriteValue.village_hut_floor, false)); break;
							case SpriteValue.village_fish: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner, SpriteValue.village_fish, false)); break;
							case SpriteValue.village_stump: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_empty, SpriteValue.village_stump, false)); break;
							case SpriteValue.village_stump_tops: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_up, SpriteValue.village_stump_tops, false)); break;
							case SpriteValue.village_chiefs_floor_red: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_left,SpriteValue.village_chiefs_floor_red, false)); break;
							case SpriteValue.village_chiefs_floor_blue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.village_chiefs_floor_blue, false)); break;
							case SpriteValue.village_pit_dirt: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_right,SpriteValue.village_pit_dirt, false)); break;
							case SpriteValue.village_pit: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_upper_left,SpriteValue.village_pit, false)); break;
							// The floor and fire stand pieces in this set are VGround, while its
							// roof is a VWall.
							case SpriteValue.village_shecola_floor_blue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_empty, SpriteValue.village_shecola_floor_blue, false)); break;
							case SpriteValue.village_shecola_fire_stand: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_up, SpriteValue.village_shecola_fire_stand, false)); break;
							case SpriteValue.village_shecola_floor_aqua: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.village_shecola_floor_aqua, false)); break;
							case SpriteValue.village_shecola_floor_squares: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_right, SpriteValue.village_shecola_floor_squares, false)); break;
							case SpriteValue.village_shecola_roof: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_upper_left, SpriteValue.village_shecola_roof, false)); break;
							case SpriteValue.village_lighthouse_floor: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_upper_right, SpriteValue.village_lighthouse_floor, false)); break;
							case SpriteValue.village_mirror: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_empty, SpriteValue.village_mirror, false)); break;
							// Decorations and the tree, statue and pillar parts are listed but
							// build nothing here. They are built from itemArray below, so a
							// decoration placed in objectArray produces nothing.
							case SpriteValue.nothing: break;
							case SpriteValue.village_chair: break;
							case SpriteValue.village_table: break;
							case SpriteValue.village_jug: break;
							case SpriteValue.village_stump_table: break;
							case SpriteValue.village_bones: break;
							case SpriteValue.village_statue_top: break;
							case SpriteValue.village_tree_top: break;
							case SpriteValue.village_tree_middle: break;
							case SpriteValue.village_tree_bottom: break;
							case SpriteValue.village_fire: break;
							case SpriteValue.village_statue_bottom: break;
							case SpriteValue.village_pillar_top: break;
							case SpriteValue.village_pillar_bottom: break;
							default: break;
						}
						// Village itemArray values carry furniture, decorations and people on top
						// of the terrain.
						switch ((SpriteValue)Game.areas[Game.currentArea].rooms[roomIndex].itemArray[i])
						{
							case SpriteValue.nothing: continue;
							// A chair becomes ground, not wall, while the table and the other
							// decorations below become VWall.
							case SpriteValue.village_chair: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.groundList.Add(new VGround(new PointF(tempX, tempY), TextureValue.wall_upper_right, SpriteValue.village_chair, false)); continue;
							case SpriteValue.village_table: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.village_table, false)); continue;
							// These values are built from objectArray, so in itemArray they are
							// skipped.
							case SpriteValue.village_fish: continue;
							case SpriteValue.village_stump: continue;
							case SpriteValue.village_stump_tops: continue;
							case SpriteValue.village_chiefs_floor_red: continue;
							case SpriteValue.village_chiefs_floor_blue: continue;
							case SpriteValue.village_jug: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_upper_left, SpriteValue.village_jug, false)); continue;
							case SpriteValue.village_stump_table: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_upper_right, SpriteValue.village_stump_table, false)); continue;
							case SpriteValue.village_bones: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.village_bones, false)); continue;
							// The statue top passes a texture member named after its sprite,
							// unlike the other decorations around it.
							case SpriteValue.village_statue_top: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.village_statue_top, SpriteValue.village_statue_top, false)); continue;
							// Village tree parts from itemArray are VWall. The single-cell
							// village_tree in objectArray is a VWall with the flag true; these
							// parts pass false.
							case SpriteValue.village_tree_top: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_empty, SpriteValue.village_tree_top, false)); continue;
							case SpriteValue.village_tree_middle: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_up, SpriteValue.village_tree_middle, false)); continue;
							case SpriteValue.village_tree_bottom: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.village_tree_bottom, false)); continue;
							case SpriteValue.village_fire: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_upper_right, SpriteValue.village_fire, false)); continue;
							case SpriteValue.village_statue_bottom: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner, SpriteValue.village_statue_bottom, false)); continue;

							// Pillar top and bottom are separate VWall pieces, each at its own
							// cell.
							case SpriteValue.village_pillar_top: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_left_corner, SpriteValue.village_pillar_top, false)); continue;
							case SpriteValue.village_pillar_bottom: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.wallList.Add(new VWall(new PointF(tempX, tempY), TextureValue.wall_lower_right_corner, SpriteValue.village_pillar_bottom, false)); continue;
							// Village people all go to peopleList as VPeople, with the same +8
							// shift on y that dungeon enemies get. The texture member is again
							// chosen per case.
							case SpriteValue.drJones: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_left,SpriteValue.drJones)); continue;
							case SpriteValue.boyLightBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_right,SpriteValue.boyLightBlue)); continue;
							case SpriteValue.boyRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_upper_left, SpriteValue.boyRed)); continue;
							case SpriteValue.boyBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_upper_right, SpriteValue.boyBlue)); continue;
							case SpriteValue.boyGreen: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_corner, SpriteValue.boyGreen)); continue;
							case SpriteValue.fishermanLightBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_up_and_down,SpriteValue.fishermanLightBlue)); continue;
							case SpriteValue.fishermanRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_left_and_right,SpriteValue.fishermanRed)); continue;
							case SpriteValue.fishermanBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_full, SpriteValue.fishermanBlue)); continue;
							case SpriteValue.fishermanGreen: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_broken_top_left,SpriteValue.fishermanGreen)); continue;
							case SpriteValue.blackBoyLightBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_lower_right_corner, SpriteValue.blackBoyLightBlue)); continue;
							case SpriteValue.blackBoyRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_lower_left_full,SpriteValue.blackBoyRed)); continue;
							case SpriteValue.blackBoyBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_lower_right_full, SpriteValue.blackBoyBlue)); continue;
							case SpriteValue.blackBoyGreen: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_down_full,SpriteValue.blackBoyGreen)); continue;
							case SpriteValue.blackFishermanLightBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_broken_top_right,SpriteValue.blackFishermanLightBlue)); continue;
							case SpriteValue.blackFishermanRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_broken_bottom_left,SpriteValue.blackFishermanRed)); continue;
							case SpriteValue.blackFishermanBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_broken_bottom_right,SpriteValue.blackFishermanBlue)); continue;
							case SpriteValue.blackFishermanGreen: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_broken_left,SpriteValue.blackFishermanGreen)); continue;
							case SpriteValue.girlPink: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_broken_right,SpriteValue.girlPink)); continue;
							case SpriteValue.girlRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_broken_down_full_left,SpriteValue.girlRed)); continue;
							case SpriteValue.girlBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_broken_down_full_right,SpriteValue.girlBlue)); continue;
							case SpriteValue.girlPurple: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_breakable, SpriteValue.girlPurple)); continue;
							case SpriteValue.womanPink: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_upper_right_corner,SpriteValue.womanPink)); continue;
							case SpriteValue.womanRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_panel_lower_left,SpriteValue.womanRed)); continue;
							case SpriteValue.womanBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_panel_lower_right,SpriteValue.womanBlue)); continue;
							case SpriteValue.womanPurple: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_panel_shadow,SpriteValue.womanPurple)); continue;
							case SpriteValue.blackGirlPink: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_full_different,SpriteValue.blackGirlPink)); continue;
							case SpriteValue.blackGirlRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_beams_horizontal,SpriteValue.blackGirlRed)); continue;
							case SpriteValue.blackGirlBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_beams_vertical,SpriteValue.blackGirlBlue)); continue;
							case SpriteValue.blackGirlPurple: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_upper_left_corner, SpriteValue.blackGirlPurple)); continue;
							case SpriteValue.blackWomanPink: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.wall_panel_window,SpriteValue.blackWomanPink)); continue;
							// From this case on, the texture member shares the person's sprite
							// name instead of reusing a wall_* member.
							case SpriteValue.blackWomanRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.blackWomanRed,SpriteValue.blackWomanRed)); continue;
							case SpriteValue.blackWomanBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.blackWomanBlue, SpriteValue.blackWomanBlue)); continue;
							case SpriteValue.blackWomanPurple: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.blackWomanPurple, SpriteValue.blackWomanPurple)); continue;
							case SpriteValue.manBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.manBlue,SpriteValue.manBlue)); continue;
							case SpriteValue.manRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.manRed,SpriteValue.manRed)); continue;
							case SpriteValue.manRobedBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.manRobedBlue, SpriteValue.manRobedBlue)); continue;
							case SpriteValue.manRobedRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.manRobedRed,SpriteValue.manRobedRed)); continue;
							case SpriteValue.oldLady: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.oldLady,SpriteValue.oldLady)); continue;
							case SpriteValue.greeterBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.greeterBlue,SpriteValue.greeterBlue)); continue;
							case SpriteValue.greeterRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.greeterRed,SpriteValue.greeterRed)); continue;
							case SpriteValue.pig: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY+8), TextureValue.pig, SpriteValue.pig)); continue;
							case SpriteValue.chief: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY + 8), TextureValue.chief, SpriteValue.chief)); continue;
							case SpriteValue.guardBlue: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY + 8), TextureValue.guardBlue, SpriteValue.guardBlue)); continue;
							case SpriteValue.guardRed: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY + 8), TextureValue.guardRed, SpriteValue.guardRed)); continue;
							case SpriteValue.baboo: Game.areas[Game.currentArea].rooms[roomIndex].villageObjects.peopleList.Add(new VPeople(new PointF(tempX, tempY + 8), TextureValue.baboo, SpriteValue.baboo)); continue;
							// Unlisted values build nothing, and the break below ends this cell's
							// processing.
							default: break;
						}
						break;
				}
			}
			// Chests are placed in every game state, from a list of flat cell indices rather than
			// from the grids. They always go to dungeonObjects.treasureChestList.
			for(int i=0;i< Game.areas[Game.currentArea].rooms[roomIndex].treasureChestLocations.Count;i++)
			{
				// Same column math as the grid. Location 70 gives 70 % 32 = 6, so x = 192.
				int tempX = Game.areas[Game.currentArea].rooms[roomIndex].treasureChestLocations[i] % roomWidth * 32;
				// The base 448 equals the dungeon row formula 464 - 16 for every state. Location
				// 70 is row 2, so y = 448 - 64 = 384. Division comes before the multiply, so the
				// column part is dropped.
				int tempY = 448 - Game.areas[Game.currentArea].rooms[roomIndex].treasureChestLocations[i] / roomWidth*32;
				// Every chest uses the same texture member and the treasure_chest sprite, and is
				// appended in list order.
				Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.treasureChestList.Add(new TreasureChest(new PointF(tempX, tempY), TextureValue.wall_left, SpriteValue.treasure_chest));
			}
			// Runs once for each earthquake tile built from the grid, in the order they were
			// appended. earthquakeTileOrder must have at least that many entries, or the indexing
			// fails.
			for (int i = 0; i < Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.earthquakeTileList.Count; i++)
			{
				// The value at position i belongs to the i-th earthquake tile found in cell order.
				// Tile and order entry are paired by position, not by cell index.
				int tempValue = Game.areas[Game.currentArea].rooms[roomIndex].earthquakeTileOrder[i];
				// Each tile receives its index through setExplosionIndex; the tile object itself
				// is not replaced.
				Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.earthquakeTileList[i].setExplosionIndex(tempValue);
			}
			// Area triggers are not rebuilt like the other containers. The existing objects only
			// get their Location recomputed, so repeated loads leave the same trigger instances in
			// place.
			for (int i = 0; i < Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers.Count; i++)
			{
				// Same column math, with the literal 32 as the row width. tileLocation 100 gives
				// 100 % 32 = 4, so x = 128.
				int tempX = Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[i].tileLocation % 32 * 32;
				// 480 - 32 equals the 448 base used for chests. tileLocation 100 is row 3, so y =
				// 448 - 96 = 352.
				int tempY = 480 - 32 - Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[i].tileLocation / 32 * 32;
				// Replaces the trigger's Location with the computed point, overwriting any earlier
				// value.
				Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[i].Location = new PointF(tempX, tempY);
			}
		}
	}
}
