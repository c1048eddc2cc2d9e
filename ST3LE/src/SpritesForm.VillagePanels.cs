/*
 * Fills the two village palettes of the sprite form. One method appends terrain pieces (ground,
 * walls and stairs) to objectsTabVillageObjects. The other appends furnishings and people to
 * itemsTabVillageObjects and builds the single villageAreaTrigger. Every slot sits on one grid:
 * columns start at x = 4 and step by 38, and rows are measured down from objectsOpenGL.Height in
 * steps of 44. Positions are computed once when each method runs, so a later change of that height
 * does not move them. Both methods only append and never clear a list, so each call adds a full
 * new set. Dispose releases the designer components when the form goes away.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Tao.OpenGl;
using Tao.Platform.Windows.Controls;
using ST3;

namespace ST3LE
{
    public partial class SpritesForm : Form
    {
        #region Private Methods

        /// <summary>
        /// Appends the terrain palette. Ground pieces go to groundList, solid pieces to wallList
        /// and the two stairs to stairsList, so each kind is found by its list. Order inside a list
        /// follows the order of the Add calls, not the grid position. Entries in the first two rows
        /// pass true as the last constructor argument, and every entry from the third row on passes
        /// false.
        /// </summary>
        private void CreateVillageObjectsPanel()
        {
            // First row, at y = Height - 36, which is 444 for Height = 480. Ground takes columns
            // 4, 42, 80, 118 and 156, and walls carry on at 194, 232 and 270, eight slots in all.
            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                4, objectsOpenGL.Height - 36f), TextureValue.wall_empty,
                SpriteValue.village_ground_normal, true));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                42, objectsOpenGL.Height - 36f), TextureValue.wall_up,
                SpriteValue.village_grass, true));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                80, objectsOpenGL.Height - 36f), TextureValue.wall_left,
                SpriteValue.village_grass_full, true));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                118, objectsOpenGL.Height - 36f), TextureValue.wall_right,
                SpriteValue.village_ground_dense, true));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                156, objectsOpenGL.Height - 36f), TextureValue.wall_upper_left,
                SpriteValue.village_ground_dirt, true));


            // The first row continues in wallList from x = 194, so this row spans two lists;
            // groundList gets only its first five slots.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                194, objectsOpenGL.Height - 36f), TextureValue.wall_upper_right,
                SpriteValue.village_tree, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 36f), TextureValue.wall_lower_right_corner,
                SpriteValue.village_water, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 36f), TextureValue.wall_lower_left_corner,
                SpriteValue.village_water_shadow, true));

            // Second row, 44 pixels lower at Height - 80, which is 400 for Height = 480. The five
            // walls fill x = 4 to 156, and x = 194 is left empty.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                4, objectsOpenGL.Height - 80f), TextureValue.wall_left,
                SpriteValue.village_wall_light, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                42, objectsOpenGL.Height - 80f), TextureValue.wall_right,
                SpriteValue.village_wall_light_and_dark, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                80, objectsOpenGL.Height - 80f), TextureValue.wall_upper_left,
                SpriteValue.village_wall_dark, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                118, objectsOpenGL.Height - 80f), TextureValue.wall_upper_right,
                SpriteValue.village_wall_shield, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                156, objectsOpenGL.Height - 80f), TextureValue.wall_lower_left_corner,
                SpriteValue.village_tombstone, true));

            // The stairs take x = 232 and 270 of the second row and are the only entries in
            // stairsList; down is added before up, so it comes first in the list.
            objectsTabVillageObjects.stairsList.Add(new VStairs(new ST3.PointF(
                232, objectsOpenGL.Height - 80f), TextureValue.wall_empty,
                SpriteValue.village_stairs_down, true));
            objectsTabVillageObjects.stairsList.Add(new VStairs(new ST3.PointF(
                270, objectsOpenGL.Height - 80f), TextureValue.wall_up,
                SpriteValue.village_stairs_up, true));


            // Third row at Height - 124, which is 356 for Height = 480. From here on every entry
            // passes false as its last argument.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                4, objectsOpenGL.Height - 124f), TextureValue.wall_empty,
                SpriteValue.village_hut_wall, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                42, objectsOpenGL.Height - 124f), TextureValue.wall_up,
                SpriteValue.village_hut_wall_bottom, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                80, objectsOpenGL.Height - 124f), TextureValue.wall_left,
                SpriteValue.village_roof_top, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                118, objectsOpenGL.Height - 124f), TextureValue.wall_right,
                SpriteValue.village_roof_bottom, false));

            // The hut floor goes into groundList while the rest of its row goes into wallList.
            // Its slot at x = 156 follows the same 38-pixel step as the others.
            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                156, objectsOpenGL.Height - 124f), TextureValue.wall_upper_left,
                SpriteValue.village_hut_floor, false));

            // x = 194 and 232 stay empty in this row, so the fish sits in the last column, 270.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 124f), TextureValue.wall_lower_right_corner,
                SpriteValue.village_fish, false));


            // Fourth row at Height - 168, which is 312 for Height = 480. The stumps take x = 4 and
            // 42, and x = 80 and 194 are left empty.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                4, objectsOpenGL.Height - 168f), TextureValue.wall_empty,
                SpriteValue.village_stump, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                42, objectsOpenGL.Height - 168f), TextureValue.wall_up,
                SpriteValue.village_stump_tops, false));

            // The two chiefs floors go to groundList at x = 118 and 156, between wall entries of
            // the same row; in groundList they follow the hut floor.
            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                118, objectsOpenGL.Height - 168f), TextureValue.wall_left,
                SpriteValue.village_chiefs_floor_red, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                156, objectsOpenGL.Height - 168f), TextureValue.wall_right,
                SpriteValue.village_chiefs_floor_blue, false));

            // The pit pieces close the row at x = 232 and 270, both in wallList.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 168f), TextureValue.wall_right,
                SpriteValue.village_pit_dirt, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 168f), TextureValue.wall_upper_left,
                SpriteValue.village_pit, false));


            // Fifth row, at Height - 212. With Height = 480 it sits at y = 268. The four shecola
            // ground pieces take the first four columns in order.
            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                4, objectsOpenGL.Height - 212f), TextureValue.wall_empty,
                SpriteValue.village_shecola_floor_blue, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                42, objectsOpenGL.Height - 212f), TextureValue.wall_up,
                SpriteValue.village_shecola_fire_stand, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                80, objectsOpenGL.Height - 212f), TextureValue.wall_left,
                SpriteValue.village_shecola_floor_aqua, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                118, objectsOpenGL.Height - 212f), TextureValue.wall_right,
                SpriteValue.village_shecola_floor_squares, false));

            // The shecola roof is the only wall among the first five columns of the fifth row. It
            // sits after the four shecola ground pieces, which keeps the roof out of groundList.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                156, objectsOpenGL.Height - 212f), TextureValue.wall_upper_left,
                SpriteValue.village_shecola_roof, false));

            // The lighthouse floor is the last groundList entry, at x = 194. The mirror then ends
            // the row at 232, and 270 stays empty.
            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                194, objectsOpenGL.Height - 212f), TextureValue.wall_upper_right,
                SpriteValue.village_lighthouse_floor, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 212f), TextureValue.wall_empty,
                SpriteValue.village_mirror, false));
        }

        /// <summary>
        /// Appends the item palette. Furniture and stacked pieces go to wallList, the chair alone
        /// goes to groundList, and every character goes to peopleList, built from only a position,
        /// a texture and a sprite. Rows are again measured from objectsOpenGL.Height. No entry uses
        /// the row at Height - 168, so the people block begins one row lower, at Height - 212.
        /// </summary>
        private void CreateVillageItemsPanel()
        {
            // The first row uses nine columns, x = 4 up to 308, one more than any terrain row.
            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                4, objectsOpenGL.Height - 36f), TextureValue.wall_upper_right,
                SpriteValue.village_stump_table, false));

            // The chair is the only groundList entry in this panel, though it shares a row with
            // wall entries.
            itemsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                42, objectsOpenGL.Height - 36f), TextureValue.wall_upper_right,
                SpriteValue.village_chair, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                80, objectsOpenGL.Height - 36f), TextureValue.wall_lower_left_corner,
                SpriteValue.village_table, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                118, objectsOpenGL.Height - 36f), TextureValue.wall_upper_left,
                SpriteValue.village_jug, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                156, objectsOpenGL.Height - 36f), TextureValue.wall_upper_right,
                SpriteValue.village_fire, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                194, objectsOpenGL.Height - 36f), TextureValue.wall_lower_left_corner,
                SpriteValue.village_bones, false));

            // The last three columns begin stacked pieces: the tree at 232, the statue at 270 and
            // the pillar at 308. Each stack continues in the rows below at the same x, so moving
            // one piece means moving its whole column.
            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 36f), TextureValue.wall_empty,
                SpriteValue.village_tree_top, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 36f), TextureValue.village_statue_top,
                SpriteValue.village_statue_top, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                308, objectsOpenGL.Height - 36f), TextureValue.wall_lower_left_corner,
                SpriteValue.village_pillar_top, false));


            // The second row (Height - 80) holds only the middles and bottoms of the stacks,
            // leaving x = 4 to 194 empty.
            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 80f), TextureValue.wall_up,
                SpriteValue.village_tree_middle, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 80f), TextureValue.wall_lower_right_corner,
                SpriteValue.village_statue_bottom, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                308, objectsOpenGL.Height - 80f), TextureValue.wall_lower_right_corner,
                SpriteValue.village_pillar_bottom, false));


            // The tree gets a third piece at Height - 124, one row below the statue and pillar
            // bottoms. For Height = 480 the tree spans y = 444, 400 and 356.
            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 124f), TextureValue.wall_left,
                SpriteValue.village_tree_bottom, false));

            // The area trigger is held in its own field, not in any list. It takes the slot at x =
            // 4 in the Height - 124 row, so no list entry may use that slot. It passes
            // TextureValue.none and no trailing flag, unlike the other entries.
            villageAreaTrigger = new AreaTrigger(new ST3.PointF(4, objectsOpenGL.Height - 124f), TextureValue.none,
                SpriteValue.area_trigger);


            // The people block has eight entries per row at x = 4 to 270, with rows 44 apart from
            // Height - 212 down to Height - 432. For Height = 480 these rows sit at y = 268, 224,
            // 180, 136, 92 and 48.
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 212f),
                TextureValue.wall_right, SpriteValue.boyLightBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 212f),
                TextureValue.wall_upper_left, SpriteValue.boyRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 212f),
                TextureValue.wall_upper_right, SpriteValue.boyBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 212f),
                TextureValue.wall_lower_left_corner, SpriteValue.boyGreen));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 212f),
                TextureValue.wall_up_and_down, SpriteValue.fishermanLightBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 212f),
                TextureValue.wall_left_and_right, SpriteValue.fishermanRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 212f),
                TextureValue.wall_full, SpriteValue.fishermanBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 212f),
                TextureValue.wall_broken_top_left, SpriteValue.fishermanGreen));


            // Second people row, at Height - 256, with the same eight columns as the row above.
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 256f),
                TextureValue.wall_lower_right_corner, SpriteValue.blackBoyLightBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 256f),
                TextureValue.wall_lower_left_full, SpriteValue.blackBoyRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 256f),
                TextureValue.wall_lower_right_full, SpriteValue.blackBoyBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 256f),
                TextureValue.wall_down_full, SpriteValue.blackBoyGreen));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 256f),
                TextureValue.wall_broken_top_right, SpriteValue.blackFishermanLightBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 256f),
                TextureValue.wall_broken_bottom_left, SpriteValue.blackFishermanRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 256f),
                TextureValue.wall_broken_bottom_right, SpriteValue.blackFishermanBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 256f),
                TextureValue.wall_broken_left, SpriteValue.blackFishermanGreen));


            // Third people row, at Height - 300 (180 for Height = 480).
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 300f),
                TextureValue.wall_broken_right, SpriteValue.girlPink));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 300f),
                TextureValue.wall_broken_down_full_left, SpriteValue.girlRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 300f),
                TextureValue.wall_broken_down_full_right, SpriteValue.girlBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 300f),
                TextureValue.wall_breakable, SpriteValue.girlPurple));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 300f),
                TextureValue.wall_upper_right_corner, SpriteValue.womanPink));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 300f),
                TextureValue.wall_panel_lower_left, SpriteValue.womanRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 300f),
                TextureValue.wall_panel_lower_right, SpriteValue.womanBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 300f),
                TextureValue.wall_panel_shadow, SpriteValue.womanPurple));


            // Fourth people row, at Height - 344 (136 for Height = 480).
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 344f),
                TextureValue.wall_full_different, SpriteValue.blackGirlPink));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 344f),
                TextureValue.wall_beams_horizontal, SpriteValue.blackGirlRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 344f),
                TextureValue.wall_beams_vertical, SpriteValue.blackGirlBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 344f),
                TextureValue.wall_upper_left_corner, SpriteValue.blackGirlPurple));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 344f),
                TextureValue.wall_panel_window, SpriteValue.blackWomanPink));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 344f),
                TextureValue.blackWomanRed, SpriteValue.blackWomanRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 344f),
                TextureValue.blackWomanBlue, SpriteValue.blackWomanBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 344f),
                TextureValue.blackWomanPurple, SpriteValue.blackWomanPurple));


            // Fifth people row, at Height - 388 (92 for Height = 480). From here the texture value
            // mostly carries the same name as the sprite.
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 388f),
                TextureValue.manBlue, SpriteValue.manBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 388f),
                TextureValue.manRed, SpriteValue.manRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 388f),
                TextureValue.manRobedBlue, SpriteValue.manRobedBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 388f),
                TextureValue.manRobedRed, SpriteValue.manRobedRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 388f),
                TextureValue.oldLady, SpriteValue.oldLady));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 388f),
                TextureValue.greeterBlue, SpriteValue.greeterBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 388f),
                TextureValue.greeterRed, SpriteValue.greeterRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 388f),
                TextureValue.pig, SpriteValue.pig));

            // The chief takes a ninth column at x = 308, making this the only people row with more
            // than eight entries.
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                308, objectsOpenGL.Height - 388f),
                TextureValue.chief, SpriteValue.chief));


            // The last row holds four entries at x = 4 to 118. For Height = 480 it sits at y = 48,
            // the lowest slot in either palette.
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 432f), TextureValue.guardBlue, SpriteValue.guardBlue));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 432f), TextureValue.guardRed, SpriteValue.guardRed));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 432f), TextureValue.wall_left, SpriteValue.drJones));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 432f), TextureValue.baboo, SpriteValue.baboo));
        }

        #endregion Private Methods

        #region Protected Methods

        // Clean up any resources being used.
        protected override void Dispose(Boolean disposing)
        {
            // components is disposed only on the explicit path, when disposing is true. On the
            // finalizer path other managed objects may already be finalized, so only the base call
            // runs. The null check covers a form whose designer created no container.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The base call runs on both paths, so Form still releases its own handle and child
            // controls.
            base.Dispose(disposing);
        }

        #endregion Protected Methods
    }
}
