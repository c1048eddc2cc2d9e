/*
 * Builds the overworld piece palettes for two tabs. One method fills the objects tab's water,
 * dock, water-rock, ground, tree-and-rock, cliff and stairs lists. The other fills the items tab's
 * village and tree-and-rock lists and sets the lone area trigger. Each piece gets a grid position,
 * a TextureValue and a SpriteValue, and the grid is measured back from objectsOpenGL's Height at
 * the moment of the call. Both methods only append, so a second call adds a second copy of every
 * piece, and nothing here recomputes the points if the height later changes.
 */
using System.Windows.Forms;
using ST3;

namespace ST3LE {
	public partial class SpritesForm : Form {
		/// <summary>
		/// Columns sit at x = 4 + 38 * column and rows at y = Height - (36 + 44 * row), so column 9
		/// gives x = 346 and row 12 gives Height - 564. Inside a group the textures advance through
		/// one fixed run: wall_empty, wall_up, wall_left, wall_right, wall_upper_left,
		/// wall_upper_right, wall_lower_left_corner, wall_lower_right_corner, wall_lower_left_full,
		/// wall_lower_right_full, wall_down_full, wall_up_and_down, wall_left_and_right, wall_full,
		/// wall_broken_top_left. The next group mostly starts again at wall_empty.
		/// </summary>
		void CreateOverworldObjectsPanel() {
			// water
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 36), TextureValue.wall_empty, SpriteValue.overworld_water_normal));
			// The texture follows the piece's place in that run, not its name: overworld_water_up
			// gets wall_up, but overworld_water_down gets wall_left and overworld_water_left gets
			// wall_right. The shallow, dive, pond and ground sets below give each shape the same
			// texture it gets here.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 36), TextureValue.wall_up, SpriteValue.overworld_water_up));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(80, this.objectsOpenGL.Height - 36), TextureValue.wall_left, SpriteValue.overworld_water_down));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(118, this.objectsOpenGL.Height - 36), TextureValue.wall_right, SpriteValue.overworld_water_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(156, this.objectsOpenGL.Height - 36), TextureValue.wall_upper_left, SpriteValue.overworld_water_right));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(194, this.objectsOpenGL.Height - 36), TextureValue.wall_upper_right, SpriteValue.overworld_water_upper_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(232, this.objectsOpenGL.Height - 36), TextureValue.wall_lower_left_corner, SpriteValue.overworld_water_upper_right));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(270, this.objectsOpenGL.Height - 36), TextureValue.wall_lower_right_corner, SpriteValue.overworld_water_lower_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(308, this.objectsOpenGL.Height - 36), TextureValue.wall_lower_left_full, SpriteValue.overworld_water_lower_right));
			// Nine pieces fill columns x = 4 to 308 of the first row. The tenth and eleventh wrap
			// to x = 4 and 42 at Height - 80 and carry the run on to wall_lower_right_full and
			// wall_down_full.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 80), TextureValue.wall_lower_right_full, SpriteValue.overworld_water_up_and_down));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 80), TextureValue.wall_down_full, SpriteValue.overworld_water_left_and_right));
			// docks
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(80, this.objectsOpenGL.Height - 80), TextureValue.wall_up_and_down, SpriteValue.overworld_water_three_sides_top));
			// These four entries go into dockList although their sprites are the three-sided water
			// pieces. Their textures continue from the two water pieces before them,
			// wall_up_and_down to wall_broken_top_left, so the deep-water shapes take fifteen
			// consecutive textures split across waterList and dockList.
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(118, this.objectsOpenGL.Height - 80), TextureValue.wall_left_and_right, SpriteValue.overworld_water_three_sides_bottom));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(156, this.objectsOpenGL.Height - 80), TextureValue.wall_full, SpriteValue.overworld_water_three_sides_left));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(194, this.objectsOpenGL.Height - 80), TextureValue.wall_broken_top_left, SpriteValue.overworld_water_three_sides_right));
			// more water
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 124), TextureValue.wall_empty, SpriteValue.overworld_water_shallow_normal));
			// The shallow row at Height - 124 restarts the run at wall_empty and pairs each
			// shallow shape with its deep counterpart's texture, so shallow_down gets wall_left
			// just as water_down does.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 124), TextureValue.wall_up, SpriteValue.overworld_water_shallow_up));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(80, this.objectsOpenGL.Height - 124), TextureValue.wall_left, SpriteValue.overworld_water_shallow_down));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(118, this.objectsOpenGL.Height - 124), TextureValue.wall_right, SpriteValue.overworld_water_shallow_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(156, this.objectsOpenGL.Height - 124), TextureValue.wall_upper_left, SpriteValue.overworld_water_shallow_right));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(194, this.objectsOpenGL.Height - 124), TextureValue.wall_upper_right, SpriteValue.overworld_water_shallow_upper_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(232, this.objectsOpenGL.Height - 124), TextureValue.wall_lower_left_corner, SpriteValue.overworld_water_shallow_upper_right));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(270, this.objectsOpenGL.Height - 124), TextureValue.wall_lower_right_corner, SpriteValue.overworld_water_shallow_lower_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(308, this.objectsOpenGL.Height - 124), TextureValue.wall_lower_left_full, SpriteValue.overworld_water_shallow_lower_right));
			// These two end the shallow water codes that the nine pieces of the row above begin.
			// Their textures follow on from that row's, as LoadRoom pairs them.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 168), TextureValue.wall_down_full, SpriteValue.overworld_water_shallow_left_and_right));
			// shallow_three_sides_top gets wall_up_and_down, like the deep three-sided top in
			// dockList. No other shallow three-sided piece is added, and the cell at x = 80 stays
			// empty before the dive set begins at x = 118.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 168), TextureValue.wall_up_and_down, SpriteValue.overworld_water_shallow_three_sides_top));
			// water (dive)
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(118, this.objectsOpenGL.Height - 168), TextureValue.wall_empty, SpriteValue.overworld_water_dive_normal));
			// The six dive pieces skip the up and down shapes but keep each shape's texture, so
			// the run has gaps. After wall_empty comes wall_right for dive_left, and
			// dive_left_and_right at x = 308 jumps from wall_lower_left_corner to wall_down_full.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(156, this.objectsOpenGL.Height - 168), TextureValue.wall_right, SpriteValue.overworld_water_dive_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(194, this.objectsOpenGL.Height - 168), TextureValue.wall_upper_left, SpriteValue.overworld_water_dive_right));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(232, this.objectsOpenGL.Height - 168), TextureValue.wall_upper_right, SpriteValue.overworld_water_dive_upper_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(270, this.objectsOpenGL.Height - 168), TextureValue.wall_lower_left_corner, SpriteValue.overworld_water_dive_upper_right));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(308, this.objectsOpenGL.Height - 168), TextureValue.wall_down_full, SpriteValue.overworld_water_dive_left_and_right));
			// more water
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 212), TextureValue.wall_empty, SpriteValue.overworld_water_pond_normal));
			// The pond row at Height - 212 has nine pieces, normal through lower_right, which take
			// the first nine textures across x = 4 to 308. Unlike the deep and shallow sets, it
			// has no two-way or three-sided pieces.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 212), TextureValue.wall_up, SpriteValue.overworld_water_pond_up));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(80, this.objectsOpenGL.Height - 212), TextureValue.wall_left, SpriteValue.overworld_water_pond_down));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(118, this.objectsOpenGL.Height - 212), TextureValue.wall_right, SpriteValue.overworld_water_pond_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(156, this.objectsOpenGL.Height - 212), TextureValue.wall_upper_left, SpriteValue.overworld_water_pond_right));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(194, this.objectsOpenGL.Height - 212), TextureValue.wall_upper_right, SpriteValue.overworld_water_pond_upper_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(232, this.objectsOpenGL.Height - 212), TextureValue.wall_lower_left_corner, SpriteValue.overworld_water_pond_upper_right));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(270, this.objectsOpenGL.Height - 212), TextureValue.wall_lower_right_corner, SpriteValue.overworld_water_pond_lower_left));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(308, this.objectsOpenGL.Height - 212), TextureValue.wall_lower_left_full, SpriteValue.overworld_water_pond_lower_right));
			// more docks
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(4, this.objectsOpenGL.Height - 256), TextureValue.wall_empty, SpriteValue.overworld_dock_up));
			// The dock row at Height - 256 starts its own run, so dock_up takes wall_empty and
			// dock_down takes wall_up. Here the texture follows the order of the four docks, not
			// the shape pairs the water sets use.
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(42, this.objectsOpenGL.Height - 256), TextureValue.wall_up, SpriteValue.overworld_dock_down));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(80, this.objectsOpenGL.Height - 256), TextureValue.wall_left, SpriteValue.overworld_dock_left));
			// After this last dock, x = 156 in the same row holds the single water rock. It goes
			// into waterRockList with wall_upper_left, the fifth texture, which matches its
			// column.
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(118, this.objectsOpenGL.Height - 256), TextureValue.wall_right, SpriteValue.overworld_dock_right));
			// water rock
			this.objectsTabOverworldObjects.waterRockList.Add(new OWWaterRock(new PointF(156, this.objectsOpenGL.Height - 256), TextureValue.wall_upper_left, SpriteValue.overworld_water_rocks));
			// ground
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(4, this.objectsOpenGL.Height - 300), TextureValue.wall_empty, SpriteValue.overworld_ground_normal));
			// The ground set repeats the deep-water layout: fifteen pieces over Height - 300 and
			// Height - 344 with the same shape-to-texture pairs. Here, though, the three-sided
			// pieces stay in groundList instead of going to a separate list.
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(42, this.objectsOpenGL.Height - 300), TextureValue.wall_up, SpriteValue.overworld_ground_up));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(80, this.objectsOpenGL.Height - 300), TextureValue.wall_left, SpriteValue.overworld_ground_down));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(118, this.objectsOpenGL.Height - 300), TextureValue.wall_right, SpriteValue.overworld_ground_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(156, this.objectsOpenGL.Height - 300), TextureValue.wall_upper_left, SpriteValue.overworld_ground_right));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(194, this.objectsOpenGL.Height - 300), TextureValue.wall_upper_right, SpriteValue.overworld_ground_upper_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(232, this.objectsOpenGL.Height - 300), TextureValue.wall_lower_left_corner, SpriteValue.overworld_ground_upper_right));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(270, this.objectsOpenGL.Height - 300), TextureValue.wall_lower_right_corner, SpriteValue.overworld_ground_lower_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(308, this.objectsOpenGL.Height - 300), TextureValue.wall_lower_left_full, SpriteValue.overworld_ground_lower_right));
			// As with deep water, the tenth ground piece wraps to x = 4 one row down, and that row
			// ends at x = 194 with wall_broken_top_left.
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(4, this.objectsOpenGL.Height - 344), TextureValue.wall_lower_right_full, SpriteValue.overworld_ground_up_and_down));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(42, this.objectsOpenGL.Height - 344), TextureValue.wall_down_full, SpriteValue.overworld_ground_left_and_right));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(80, this.objectsOpenGL.Height - 344), TextureValue.wall_up_and_down, SpriteValue.overworld_ground_three_sides_top));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(118, this.objectsOpenGL.Height - 344), TextureValue.wall_left_and_right, SpriteValue.overworld_ground_three_sides_bottom));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(156, this.objectsOpenGL.Height - 344), TextureValue.wall_full, SpriteValue.overworld_ground_three_sides_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(194, this.objectsOpenGL.Height - 344), TextureValue.wall_broken_top_left, SpriteValue.overworld_ground_three_sides_right));
			// The third ground row, at Height - 388, restarts at wall_empty and runs all ten
			// columns to x = 346. It mixes sandy-ground corners and plain sand in one run, so
			// overworld_sand_normal in column 5 (x = 194) takes wall_upper_right, the sixth
			// texture, not wall_empty.
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(4, this.objectsOpenGL.Height - 388), TextureValue.wall_empty, SpriteValue.overworld_ground_sandy_normal));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(42, this.objectsOpenGL.Height - 388), TextureValue.wall_up, SpriteValue.overworld_ground_sandy_upper_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(80, this.objectsOpenGL.Height - 388), TextureValue.wall_left, SpriteValue.overworld_ground_sandy_upper_right));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(118, this.objectsOpenGL.Height - 388), TextureValue.wall_right, SpriteValue.overworld_ground_sandy_lower_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(156, this.objectsOpenGL.Height - 388), TextureValue.wall_upper_left, SpriteValue.overworld_ground_sandy_lower_right));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(194, this.objectsOpenGL.Height - 388), TextureValue.wall_upper_right, SpriteValue.overworld_sand_normal));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(232, this.objectsOpenGL.Height - 388), TextureValue.wall_lower_left_corner, SpriteValue.overworld_sand_upper_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(270, this.objectsOpenGL.Height - 388), TextureValue.wall_lower_right_corner, SpriteValue.overworld_sand_upper_right));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(308, this.objectsOpenGL.Height - 388), TextureValue.wall_lower_left_full, SpriteValue.overworld_sand_lower_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(346, this.objectsOpenGL.Height - 388), TextureValue.wall_lower_right_full, SpriteValue.overworld_sand_lower_right));
			// The fourth ground row also restarts at wall_empty, but it puts pieces with unrelated
			// names (grass, ladder, dark ground and helicopter pad) into groundList with the first
			// five textures.
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(4, this.objectsOpenGL.Height - 432), TextureValue.wall_empty, SpriteValue.overworld_grass_full));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(42, this.objectsOpenGL.Height - 432), TextureValue.wall_up, SpriteValue.overworld_grass_upper_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(80, this.objectsOpenGL.Height - 432), TextureValue.wall_left, SpriteValue.overworld_ladder));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(118, this.objectsOpenGL.Height - 432), TextureValue.wall_right, SpriteValue.overworld_ground_dark));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(156, this.objectsOpenGL.Height - 432), TextureValue.wall_upper_left, SpriteValue.overworld_helicopter_pad));
			// The sand edge pieces start at x = 232, leaving the cell at x = 194 empty. They reuse
			// textures wall_down_full to wall_full from the second ground row.
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(232, this.objectsOpenGL.Height - 432), TextureValue.wall_down_full, SpriteValue.overworld_sand_up));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(270, this.objectsOpenGL.Height - 432), TextureValue.wall_up_and_down, SpriteValue.overworld_sand_down));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(308, this.objectsOpenGL.Height - 432), TextureValue.wall_left_and_right, SpriteValue.overworld_sand_left));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(346, this.objectsOpenGL.Height - 432), TextureValue.wall_full, SpriteValue.overworld_sand_right));
			// trees and rocks
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 476), TextureValue.wall_upper_right, SpriteValue.overworld_tree));
			// The tree and rock start mid-run at wall_upper_right and wall_lower_left_corner, and
			// the row at Height - 476 keeps stepping across three lists. The cliff takes
			// wall_lower_right_corner, wall_lower_left_full is passed over, and the light stairs
			// take wall_lower_right_full.
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 476), TextureValue.wall_lower_left_corner, SpriteValue.overworld_rock));
			// cliff
			this.objectsTabOverworldObjects.cliffList.Add(new OWCliff(new PointF(80, this.objectsOpenGL.Height - 476), TextureValue.wall_lower_right_corner, SpriteValue.overworld_cliff));
			// stairs
			this.objectsTabOverworldObjects.stairsList.Add(new OWStairs(new PointF(118, this.objectsOpenGL.Height - 476), TextureValue.wall_lower_right_full, SpriteValue.overworld_stairs_light));
			// The dark stairs take wall_down_full and the burnt tree after them takes
			// wall_up_and_down. The cell at x = 232 in this row is then left empty before the
			// craters.
			this.objectsTabOverworldObjects.stairsList.Add(new OWStairs(new PointF(156, this.objectsOpenGL.Height - 476), TextureValue.wall_down_full, SpriteValue.overworld_stairs_dark));
			// This piece is placed between the stairs and the craters in the row, but it is added to
			// treeAndRockList, not stairsList.
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(194, this.objectsOpenGL.Height - 476), TextureValue.wall_up_and_down, SpriteValue.overworld_tree_burnt));
			// craters
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(270, this.objectsOpenGL.Height - 476), TextureValue.wall_lower_right_corner, SpriteValue.overworld_crater_left_one));
			// The nine crater pieces form a 3-by-3 block in columns x = 270, 308 and 346 over
			// Height - 476, - 520 and - 564, with one, two and three naming the rows. Their
			// textures run from wall_lower_right_corner to wall_broken_top_right, so
			// crater_left_one shares the cliff's texture, though the two sit in different lists.
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(308, this.objectsOpenGL.Height - 476), TextureValue.wall_lower_left_full, SpriteValue.overworld_crater_middle_one));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(346, this.objectsOpenGL.Height - 476), TextureValue.wall_lower_right_full, SpriteValue.overworld_crater_right_one));
			// Rows Height - 520 and Height - 564 hold nothing but craters; columns x = 4 to 232
			// stay empty there.
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(270, this.objectsOpenGL.Height - 520), TextureValue.wall_down_full, SpriteValue.overworld_crater_left_two));
			// crater_middle_two takes wall_up_and_down, the texture the burnt tree already has in
			// this same treeAndRockList, so the two entries differ only in sprite and position.
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(308, this.objectsOpenGL.Height - 520), TextureValue.wall_up_and_down, SpriteValue.overworld_crater_middle_two));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(346, this.objectsOpenGL.Height - 520), TextureValue.wall_left_and_right, SpriteValue.overworld_crater_right_two));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(270, this.objectsOpenGL.Height - 564), TextureValue.wall_full, SpriteValue.overworld_crater_left_three));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(308, this.objectsOpenGL.Height - 564), TextureValue.wall_broken_top_left, SpriteValue.overworld_crater_middle_three));
			// crater_right_three is the only objects-panel entry with wall_broken_top_right, the
			// step after wall_broken_top_left. At Height - 564 it is also the deepest placement in
			// either method.
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(346, this.objectsOpenGL.Height - 564), TextureValue.wall_broken_top_right, SpriteValue.overworld_crater_right_three));
		}

		/// <summary>
		/// Fills the items tab on the same grid as the objects tab, also measuring rows from
		/// objectsOpenGL.Height, so both tabs depend on that one control's size. It appends
		/// buildings to villageList and mountain and tree pieces to treeAndRockList, then replaces
		/// overworldAreaTrigger with a new instance on each call.
		/// </summary>
		void CreateOverworldItemsPanel() {
			// row 1: villages
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(4, this.objectsOpenGL.Height - 36), TextureValue.wall_empty, SpriteValue.overworld_village));
			// The first row holds ten buildings across all columns, overworld_village to
			// overworld_lighthouse_top. The last one lands at x = 346.
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(42, this.objectsOpenGL.Height - 36), TextureValue.wall_up, SpriteValue.overworld_village_large_left));
			// Wide buildings sit as left and right halves in adjacent columns: the large village
			// at x = 42 and 80, the lab at 118 and 156, and the castle at 232 and 270. Each half
			// takes the next texture in the run by column.
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(80, this.objectsOpenGL.Height - 36), TextureValue.wall_left, SpriteValue.overworld_village_large_right));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(118, this.objectsOpenGL.Height - 36), TextureValue.wall_right, SpriteValue.overworld_lab_left));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(156, this.objectsOpenGL.Height - 36), TextureValue.wall_upper_left, SpriteValue.overworld_lab_right));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(194, this.objectsOpenGL.Height - 36), TextureValue.wall_upper_right, SpriteValue.overworld_village_dark));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(232, this.objectsOpenGL.Height - 36), TextureValue.wall_lower_left_corner, SpriteValue.overworld_castle_left));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(270, this.objectsOpenGL.Height - 36), TextureValue.wall_lower_right_corner, SpriteValue.overworld_castle_right));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(308, this.objectsOpenGL.Height - 36), TextureValue.wall_lower_left_full, SpriteValue.overworld_organ_tower));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(346, this.objectsOpenGL.Height - 36), TextureValue.wall_lower_right_full, SpriteValue.overworld_lighthouse_top));
			// row 2: villages
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(4, this.objectsOpenGL.Height - 80), TextureValue.wall_up_and_down, SpriteValue.overworld_cave));
			// Row two uses only x = 4 and 346, with the lighthouse bottom directly below its top.
			// The cave, added first, takes wall_up_and_down, the twelfth texture, while the
			// lighthouse bottom takes wall_down_full, the eleventh, so here the run follows
			// neither add order nor column.
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(346, this.objectsOpenGL.Height - 80), TextureValue.wall_down_full, SpriteValue.overworld_lighthouse_bottom));
			// mountain pieces and a tree
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 124), TextureValue.wall_lower_left_full, SpriteValue.overworld_mountain_left_one));
			// Mountains are built from left and right halves in columns x = 4 and 42 over four
			// rows, Height - 124 to - 256, and the tree stands in column x = 80 over three of
			// those rows. The mountain textures start mid-run at wall_lower_left_full and advance
			// two per row.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 124), TextureValue.wall_lower_right_full, SpriteValue.overworld_mountain_right_one));
			// The tree top uses the same texture, wall_left_and_right, as the mountain piece at
			// Height-212 but a different sprite value. Both are separate entries in the list.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(80, this.objectsOpenGL.Height - 124), TextureValue.wall_left_and_right, SpriteValue.overworld_tree_top));
			// Row two of the mountain takes wall_down_full and wall_up_and_down, carrying straight
			// on from row one's pair.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 168), TextureValue.wall_down_full, SpriteValue.overworld_mountain_left_two));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 168), TextureValue.wall_up_and_down, SpriteValue.overworld_mountain_right_two));
			// This pairs with the mountain piece at Height-212, x = 42: same texture wall_full,
			// different sprite value.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(80, this.objectsOpenGL.Height - 168), TextureValue.wall_full, SpriteValue.overworld_tree_middle));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 212), TextureValue.wall_left_and_right, SpriteValue.overworld_mountain_left_three));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 212), TextureValue.wall_full, SpriteValue.overworld_mountain_right_three));
			// The tree bottom here and the mountain piece at Height-256, x = 4, share texture
			// wall_broken_top_left and differ only in sprite value.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(80, this.objectsOpenGL.Height - 212), TextureValue.wall_broken_top_left, SpriteValue.overworld_tree_bottom));
			// The fourth row closes the mountain with wall_broken_top_left and
			// wall_broken_top_right, the end of the run. Rows Height - 300 and Height - 344 are
			// then passed over, and the area trigger goes at x = 4, Height - 388. It is stored in
			// its own field rather than a list and uses TextureValue.none instead of a run
			// texture.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 256), TextureValue.wall_broken_top_left, SpriteValue.overworld_mountain_left_four));
			// This mountain piece is the last item. The cells after it in this row stay empty.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 256), TextureValue.wall_broken_top_right, SpriteValue.overworld_mountain_right_four));
			// area trigger
			this.overworldAreaTrigger = new AreaTrigger(new PointF(4, this.objectsOpenGL.Height - 388), TextureValue.none, SpriteValue.area_trigger);
		}
	}
}
