using System.Windows.Forms;
using System.IO.Compression;
using ST3;
using Tao.Platform.Windows.Controls;
using Tao.OpenGl;

namespace ST3LE
{
    public partial class SpritesForm : Form
    {
        /// <summary>
        /// Fills the objects palette. Each entry sits in its own cell of a grid with 10 columns: x
        /// = 4 + 38 * column, so the columns run 4, 42, 80 and so on up to 346. Rows are 44 apart
        /// and measured down from the top edge: y = objectsOpenGL.Height - (36 + 44 * row). For
        /// example, row 2 gives Height - 124. Every call appends to the lists and nothing is
        /// cleared here, so a second call would place a duplicate on top of each entry.
        /// </summary>
        private void CreateObjectsPanel()
        {
            // Positions are read from objectsOpenGL.Height only at the moment of this call. If the
            // control's height changes afterwards, these positions are not updated here. Y is
            // subtracted from Height so that the first row lands at the top, because OpenGL's y
            // axis grows upward.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_BLOCK, SpriteValue.OBJ_BLOCK, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_BLOCK_BROKEN, SpriteValue.OBJ_BLOCK_BROKEN, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_BLOCK_GOLD, SpriteValue.OBJ_BLOCK_GOLD, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_BARREL, SpriteValue.OBJ_BARREL, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_CACTUS, SpriteValue.OBJ_CACTUS, false));
            // The order in the list does not follow the order on screen. The dock is added before
            // the bones, yet it sits one column further right (232 against 194). Code that finds
            // an entry by its position in the list must not assume that it matches the column.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_DOCK, SpriteValue.OBJ_DOCK, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_BONES, SpriteValue.OBJ_BONES, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(270.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_COCONUTS, SpriteValue.OBJ_COCONUTS, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(308.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_CRATE, SpriteValue.OBJ_CRATE, false));
            // The texture and sprite values here are not the same pair, unlike most entries. Keep
            // each argument as written when editing.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(346.0F, objectsOpenGL.Height - 36.0F), TextureValue.OBJ_SHIP_ROCK_BROKEN, SpriteValue.OBJ_SHIP_ROCK, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_RIVER_ROCK, SpriteValue.OBJ_RIVER_ROCK, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_RIVER_ROCK_BROKEN, SpriteValue.OBJ_RIVER_ROCK_BROKEN, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_RIVER_ROCK_RUBBLE, SpriteValue.OBJ_RIVER_ROCK_RUBBLE, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_RIVER_TREE, SpriteValue.OBJ_RIVER_TREE, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_RIVER_MUSHROOMS, SpriteValue.OBJ_RIVER_MUSHROOMS, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_RIVER_GRAVE, SpriteValue.OBJ_RIVER_GRAVE, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_INSIDE_CACTUS, SpriteValue.OBJ_INSIDE_CACTUS, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(270.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_INSIDE_CACTUS_SMALL, SpriteValue.OBJ_INSIDE_CACTUS_SMALL, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(308.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_INSIDE_CACTUS_WILTED, SpriteValue.OBJ_INSIDE_CACTUS_WILTED, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(346.0F, objectsOpenGL.Height - 80.0F), TextureValue.OBJ_RIVER_ROCK_BIG, SpriteValue.OBJ_RIVER_ROCK_BIG, false));

            // The list an entry goes into sets its object type. Its row on screen does not, so a
            // single row can mix Wall, Ground and other types, as rows 6 and 8 do.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(4.0F, objectsOpenGL.Height - 124.0F), TextureValue.OBJ_LAVA, SpriteValue.OBJ_LAVA));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(42.0F, objectsOpenGL.Height - 124.0F), TextureValue.OBJ_BIG_RUBBLE, SpriteValue.OBJ_BIG_RUBBLE));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 124.0F), TextureValue.OBJ_PRESSURE_TILE, SpriteValue.OBJ_PRESSURE_TILE));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(118.0F, objectsOpenGL.Height - 124.0F), TextureValue.OBJ_NEKITSA_TILE, SpriteValue.OBJ_NEKITSA_TILE));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(156.0F, objectsOpenGL.Height - 124.0F), TextureValue.OBJ_TREE_GROUND, SpriteValue.OBJ_TREE_GROUND));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(194.0F, objectsOpenGL.Height - 124.0F), TextureValue.OBJ_BONES_GROUND, SpriteValue.OBJ_BONES_GROUND));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(232.0F, objectsOpenGL.Height - 124.0F), TextureValue.OBJ_BIG_RUBBLE_GROUND, SpriteValue.OBJ_BIG_RUBBLE_GROUND));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(270.0F, objectsOpenGL.Height - 124.0F), TextureValue.OBJ_INSIDE_PLANTS, SpriteValue.OBJ_INSIDE_PLANTS));

            // Rows 2 and 3 both hold ground pieces. Row 3 starts again at column 0 rather than
            // continuing row 2, so row 2 keeps two empty cells at 308 and 346.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(4.0F, objectsOpenGL.Height - 168.0F), TextureValue.OBJ_INSIDE_HASH15, SpriteValue.OBJ_INSIDE_HASH15));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(42.0F, objectsOpenGL.Height - 168.0F), TextureValue.OBJ_INSIDE_GRATE, SpriteValue.OBJ_INSIDE_GRATE));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 168.0F), TextureValue.OBJ_INSIDE_DIRT, SpriteValue.OBJ_INSIDE_DIRT));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(118.0F, objectsOpenGL.Height - 168.0F), TextureValue.OBJ_INSIDE_RUBBLE, SpriteValue.OBJ_INSIDE_RUBBLE));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(156.0F, objectsOpenGL.Height - 168.0F), TextureValue.OBJ_INSIDE_HASH11, SpriteValue.OBJ_INSIDE_HASH11));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(194.0F, objectsOpenGL.Height - 168.0F), TextureValue.OBJ_INSIDE_GRATE_BROKEN, SpriteValue.OBJ_INSIDE_GRATE_BROKEN));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(232.0F, objectsOpenGL.Height - 168.0F), TextureValue.OBJ_INSIDE_GRAVE, SpriteValue.OBJ_INSIDE_GRAVE));


            // The water edge pieces share row 4 in the order centre, top-left, top, top-right,
            // left, right, bottom-left, bottom. There are eight of them, so cells 308 and 346 stay
            // empty.
            objectsTabAllObjects.waterList.Add(new Water(new PointF(4.0F, objectsOpenGL.Height - 212.0F), TextureValue.OBJ_WATER, SpriteValue.OBJ_WATER));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(42.0F, objectsOpenGL.Height - 212.0F), TextureValue.OBJ_WATER_TOP_LEFT, SpriteValue.OBJ_WATER_TOP_LEFT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(80.0F, objectsOpenGL.Height - 212.0F), TextureValue.OBJ_WATER_TOP, SpriteValue.OBJ_WATER_TOP));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(118.0F, objectsOpenGL.Height - 212.0F), TextureValue.OBJ_WATER_TOP_RIGHT, SpriteValue.OBJ_WATER_TOP_RIGHT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(156.0F, objectsOpenGL.Height - 212.0F), TextureValue.OBJ_WATER_LEFT, SpriteValue.OBJ_WATER_LEFT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(194.0F, objectsOpenGL.Height - 212.0F), TextureValue.OBJ_WATER_RIGHT, SpriteValue.OBJ_WATER_RIGHT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(232.0F, objectsOpenGL.Height - 212.0F), TextureValue.OBJ_WATER_BOTTOM_LEFT, SpriteValue.OBJ_WATER_BOTTOM_LEFT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(270.0F, objectsOpenGL.Height - 212.0F), TextureValue.OBJ_WATER_BOTTOM, SpriteValue.OBJ_WATER_BOTTOM));


            // Row 5 holds one entry each for several special tile types, and every type goes into
            // its own list. Adding a new special type means adding a list for it on
            // objectsTabAllObjects, not just a new cell.
            objectsTabAllObjects.tileList.Add(new Tile(new PointF(4.0F, objectsOpenGL.Height - 256.0F), TextureValue.TILE_1, SpriteValue.TILE_1));
            objectsTabAllObjects.triggerStepList.Add(new TriggerStep(new PointF(42.0F, objectsOpenGL.Height - 256.0F), TextureValue.TRIGGER_STEP, SpriteValue.TRIGGER_STEP));
            objectsTabAllObjects.lightSwitchList.Add(new LightSwitch(new PointF(80.0F, objectsOpenGL.Height - 256.0F), TextureValue.LIGHT_SWITCH, SpriteValue.LIGHT_SWITCH));
            // This sinking tile uses the SINKING_TIMED_TRIGGER texture and sprite, yet it goes
            // into sinkingTileList, not sinkingTimedTileList.
            objectsTabAllObjects.sinkingTileList.Add(new SinkingTile(new PointF(118.0F, objectsOpenGL.Height - 256.0F), TextureValue.SINKING_TIMED_TRIGGER, SpriteValue.SINKING_TIMED_TRIGGER));
            // The three timed sinking tiles share the SINKING_TIMED_START texture, and only their
            // sprite value differs (start, PART2, PART3). Changing the texture on one of them
            // breaks that shared value.
            objectsTabAllObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(156.0F, objectsOpenGL.Height - 256.0F), TextureValue.SINKING_TIMED_START, SpriteValue.SINKING_TIMED_START));
            objectsTabAllObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(194.0F, objectsOpenGL.Height - 256.0F), TextureValue.SINKING_TIMED_START, SpriteValue.SINKING_TIMED_PART2));
            objectsTabAllObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(232.0F, objectsOpenGL.Height - 256.0F), TextureValue.SINKING_TIMED_START, SpriteValue.SINKING_TIMED_PART3));
            objectsTabAllObjects.earthquakeTileList.Add(new EarthquakeTile(new PointF(270.0F, objectsOpenGL.Height - 256.0F), TextureValue.EARTHQUAKE_TILE, SpriteValue.EARTHQUAKE_TILE));
            objectsTabAllObjects.crackedTileList.Add(new CrackedTile(new PointF(308.0F, objectsOpenGL.Height - 256.0F), TextureValue.CRACKED_TILE, SpriteValue.CRACKED_TILE));

            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 300.0F), TextureValue.SKELETON, SpriteValue.SKELETON, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 300.0F), TextureValue.SKELSTONE, SpriteValue.SKELSTONE, false));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 300.0F), TextureValue.SKELETON_GROUND, SpriteValue.SKELETON_GROUND));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(118.0F, objectsOpenGL.Height - 300.0F), TextureValue.SKELSTONE_GROUND, SpriteValue.SKELSTONE_GROUND));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(156.0F, objectsOpenGL.Height - 300.0F), TextureValue.SKELSTONE_GROUND_RUBBLE, SpriteValue.SKELSTONE_GROUND_RUBBLE));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(194.0F, objectsOpenGL.Height - 300.0F), TextureValue.SKELSTONE_GROUND_GRATE, SpriteValue.SKELSTONE_GROUND_GRATE));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 300.0F), TextureValue.BUSH, SpriteValue.BUSH, false));

            // The walls in this row pass true as the last argument, whereas every other wall
            // passes false. The first one pairs the SKELETON_ANIM texture with the
            // SKELETON_ANIM_PART1 sprite.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 344.0F), TextureValue.SKELETON_ANIM, SpriteValue.SKELETON_ANIM_PART1, true));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 344.0F), TextureValue.SKELETON_ANIM_PART2, SpriteValue.SKELETON_ANIM_PART2, true));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 344.0F), TextureValue.SKELSTONE_ANIM, SpriteValue.SKELSTONE_ANIM, true));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 344.0F), TextureValue.SKELSTONE_GRATE_ANIM, SpriteValue.SKELSTONE_GRATE_ANIM, true));
            // The stairs pieces sit in the same row as the animated walls but go into stairsList.
            // They pair the SKEL_STAIRS textures with their part sprites.
            objectsTabAllObjects.stairsList.Add(new Stairs(new PointF(156.0F, objectsOpenGL.Height - 344.0F), TextureValue.SKEL_STAIRS, SpriteValue.SKEL_STAIRS_PART1));
            objectsTabAllObjects.stairsList.Add(new Stairs(new PointF(194.0F, objectsOpenGL.Height - 344.0F), TextureValue.SKEL_STAIRS_PART2, SpriteValue.SKEL_STAIRS_PART2));
            objectsTabAllObjects.stairsList.Add(new Stairs(new PointF(232.0F, objectsOpenGL.Height - 344.0F), TextureValue.SKEL_STAIRS_PART3, SpriteValue.SKEL_STAIRS_PART3));
            // This wall belongs to the animated group and passes true, like the ones before it. It
            // comes after the stairs in both the list and the column order.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(270.0F, objectsOpenGL.Height - 344.0F), TextureValue.SKELSTONE_GRATE_ANIM_PART2, SpriteValue.SKELSTONE_GRATE_ANIM_PART2, true));

            // This row mixes Ground and Wall entries. Each goes into the list that matches its
            // constructor, whatever its neighbours are.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(4.0F, objectsOpenGL.Height - 388.0F), TextureValue.THANKYOU, SpriteValue.THANKYOU));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(42.0F, objectsOpenGL.Height - 388.0F), TextureValue.LETTERS, SpriteValue.LETTERS));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 388.0F), TextureValue.GAMEOVER, SpriteValue.GAMEOVER));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 388.0F), TextureValue.INSIDE_WALL_BRICKS, SpriteValue.INSIDE_WALL_BRICKS, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 388.0F), TextureValue.INSIDE_WALL_BRICKS_MOLD, SpriteValue.INSIDE_WALL_BRICKS_MOLD, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 388.0F), TextureValue.INSIDE_WALL_BRICKS_MOLD_BROKEN, SpriteValue.INSIDE_WALL_BRICKS_MOLD_BROKEN, false));
            // Row 9 follows row 8 with no gap in the code, but it starts a new row at Height -
            // 432, 44 below row 8.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(4.0F, objectsOpenGL.Height - 432.0F), TextureValue.OBJECT_TILE21, SpriteValue.OBJECT_TILE21));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(42.0F, objectsOpenGL.Height - 432.0F), TextureValue.OBJECT_TILE22, SpriteValue.OBJECT_TILE22));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 432.0F), TextureValue.OBJECT_TILE23, SpriteValue.OBJECT_TILE23));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(118.0F, objectsOpenGL.Height - 432.0F), TextureValue.OBJECT_TILE24, SpriteValue.OBJECT_TILE24));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(156.0F, objectsOpenGL.Height - 432.0F), TextureValue.GROUND_CRACKED_DIRT, SpriteValue.GROUND_CRACKED_DIRT));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(194.0F, objectsOpenGL.Height - 432.0F), TextureValue.GROUND_CRACKED_NEKISTA, SpriteValue.GROUND_CRACKED_NEKISTA));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(232.0F, objectsOpenGL.Height - 432.0F), TextureValue.OBJECT_TILE28, SpriteValue.OBJECT_TILE28));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(270.0F, objectsOpenGL.Height - 432.0F), TextureValue.OBJECT_TILE29, SpriteValue.OBJECT_TILE29));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(308.0F, objectsOpenGL.Height - 432.0F), TextureValue.OBJECT_TILE30, SpriteValue.OBJECT_TILE30));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(346.0F, objectsOpenGL.Height - 432.0F), TextureValue.OBJECT_TILE31, SpriteValue.OBJECT_TILE31));

            // These entries come in pairs with earlier ones. The texture usually has the same name
            // as the sprite, but this first one uses TILE_ROCK_GLIPZ as its sprite.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 476.0F), TextureValue.ROCK_GLIPZ, SpriteValue.TILE_ROCK_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 476.0F), TextureValue.SEAGULL_GLIPZ, SpriteValue.SEAGULL_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 476.0F), TextureValue.CRATE_RUBBLE_GLIPZ, SpriteValue.CRATE_RUBBLE_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 476.0F), TextureValue.CRATE_GLIPZ, SpriteValue.CRATE_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 476.0F), TextureValue.SHIP_ROCK_GLIPZ, SpriteValue.SHIP_ROCK_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 476.0F), TextureValue.BIG_FREESTANDING_ROCK_GLIPZ, SpriteValue.BIG_FREESTANDING_ROCK_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 476.0F), TextureValue.DEAD_TREE_GLIPZ, SpriteValue.DEAD_TREE_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(270.0F, objectsOpenGL.Height - 476.0F), TextureValue.ROCK_CRYSTALS_GLIPZ, SpriteValue.ROCK_CRYSTALS_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(308.0F, objectsOpenGL.Height - 476.0F), TextureValue.INSIDE_CACTUS_GLIPZ, SpriteValue.INSIDE_CACTUS_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(346.0F, objectsOpenGL.Height - 476.0F), TextureValue.INSIDE_CACTUS_WILTED_GLIPZ, SpriteValue.INSIDE_CACTUS_WILTED_GLIPZ, false));
            // Row 11 continues the same group of walls after row 10 filled all 10 columns.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 520.0F), TextureValue.INSIDE_WALL_BRICKS_GLIPZ, SpriteValue.INSIDE_WALL_BRICKS_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 520.0F), TextureValue.INSIDE_WALL_BRICKS_MOLD_GLIPZ, SpriteValue.INSIDE_WALL_BRICKS_MOLD_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 520.0F), TextureValue.INSIDE_WALL_BRICKS_MOLD_BROKEN_GLIPZ, SpriteValue.INSIDE_WALL_BRICKS_MOLD_BROKEN_GLIPZ, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 520.0F), TextureValue.GRAVE_1, SpriteValue.GRAVE_1, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 520.0F), TextureValue.GRAVE_2, SpriteValue.GRAVE_2, false));
            // As with the dock earlier, the list order here differs from the screen order.
            // BIG_SKULL_1 sits at 232 while BIG_SKULL_2, which is added after it, sits at 194. The
            // cell at 270 stays empty.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 520.0F), TextureValue.BIG_SKULL_1, SpriteValue.BIG_SKULL_1, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 520.0F), TextureValue.BIG_SKULL_2, SpriteValue.BIG_SKULL_2, false));

            // Candles and acorns go into waterList even though they are not water. Code that
            // treats every waterList entry in the same way will apply that treatment to them as
            // well.
            objectsTabAllObjects.waterList.Add(new Water(new PointF(4.0F, objectsOpenGL.Height - 564.0F), TextureValue.CANDLE, SpriteValue.CANDLE));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(42.0F, objectsOpenGL.Height - 564.0F), TextureValue.CANDLE_TOP_RIGHT, SpriteValue.CANDLE_TOP_RIGHT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(80.0F, objectsOpenGL.Height - 564.0F), TextureValue.CANDLE_TOP_LEFT, SpriteValue.CANDLE_TOP_LEFT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(118.0F, objectsOpenGL.Height - 564.0F), TextureValue.ACORN, SpriteValue.ACORN));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(156.0F, objectsOpenGL.Height - 564.0F), TextureValue.ACORN_LEFT_RIGHT, SpriteValue.ACORN_LEFT_RIGHT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(194.0F, objectsOpenGL.Height - 564.0F), TextureValue.ACORN_LEFT, SpriteValue.ACORN_LEFT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(232.0F, objectsOpenGL.Height - 564.0F), TextureValue.ACORN_RIGHT, SpriteValue.ACORN_RIGHT));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(270.0F, objectsOpenGL.Height - 564.0F), TextureValue.ACORN_UP_DOWN, SpriteValue.ACORN_UP_DOWN));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(308.0F, objectsOpenGL.Height - 564.0F), TextureValue.ACORN_UP, SpriteValue.ACORN_UP));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(346.0F, objectsOpenGL.Height - 564.0F), TextureValue.ACORN_DOWN, SpriteValue.ACORN_DOWN));

            // Row 13 is the last row, at Height - 608. It needs at least 608 plus one cell of
            // control height to show fully. Anything shorter pushes this row below y = 0.
            objectsTabAllObjects.waterList.Add(new Water(new PointF(4.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_TILE1, SpriteValue.ACORN_TILE1));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(42.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_TILE2, SpriteValue.ACORN_TILE2));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(80.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_TILE3, SpriteValue.ACORN_TILE3));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(118.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_TILE4, SpriteValue.ACORN_TILE4));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(156.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_TILE5, SpriteValue.ACORN_TILE5));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(194.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_TILE6, SpriteValue.ACORN_TILE6));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(232.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_TILE7, SpriteValue.ACORN_TILE7));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(270.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_TILE8, SpriteValue.ACORN_TILE8));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(308.0F, objectsOpenGL.Height - 608.0F), TextureValue.ACORN_BUSH, SpriteValue.ACORN_BUSH));
        }
    }
}
