using System.Windows.Forms;
using ST3;

namespace ST3LE {
	public partial class SpritesForm : Form {
		/// <summary>
		/// Fills the terrain pick list. Each piece sits in a grid cell 38 units wide and 44 units
		/// tall. Columns run 4, 42, 80, 118, 156, 194, 232, 270, 308, 346, so column n is at 4 +
		/// 38n. Rows run Height-36, Height-80, Height-124 and so on, so row r is at Height - (36 +
		/// 44r).
		/// </summary>
		void CreateOverworldObjectsPanel() {
			// water
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex00, SpriteValue.ST3_spr_008e_water_00));
			// Y is measured back from objectsOpenGL.Height, so row 1 hugs the far edge of the
			// control and later rows step away from it. The height is read once here, so a later
			// resize of the control does not move pieces already added.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex01, SpriteValue.ST3_spr_008e_water_01));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(80, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex02, SpriteValue.ST3_spr_008e_water_02));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(118, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex03, SpriteValue.ST3_spr_008e_water_03));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(156, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex04, SpriteValue.ST3_spr_008e_water_04));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(194, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex05, SpriteValue.ST3_spr_008e_water_05));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(232, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex06, SpriteValue.ST3_spr_008e_water_06));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(270, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex07, SpriteValue.ST3_spr_008e_water_07));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(308, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_008e_tex08, SpriteValue.ST3_spr_008e_water_08));
			// Only nine columns fit before wrapping. The tenth and eleventh water pieces start a
			// second row at x = 4 and 42.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 80), TextureValue.ST3_spr_008e_tex09, SpriteValue.ST3_spr_008e_water_09));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 80), TextureValue.ST3_spr_008e_tex0a, SpriteValue.ST3_spr_008e_water_0a));
			// docks
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(80, this.objectsOpenGL.Height - 80), TextureValue.ST3_spr_0196_tex0b, SpriteValue.ST3_spr_0196_dock_s));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(118, this.objectsOpenGL.Height - 80), TextureValue.ST3_spr_0196_tex0c, SpriteValue.ST3_spr_0196_dock_w));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(156, this.objectsOpenGL.Height - 80), TextureValue.ST3_spr_0196_tex0d, SpriteValue.ST3_spr_0196_dock_n));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(194, this.objectsOpenGL.Height - 80), TextureValue.ST3_spr_0196_tex0e, SpriteValue.ST3_spr_0196_dock_e));
			// more water
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex00, SpriteValue.ST3_spr_008e_water_15));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex01, SpriteValue.ST3_spr_008e_water_16));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(80, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex02, SpriteValue.ST3_spr_008e_water_17));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(118, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex03, SpriteValue.ST3_spr_008e_water_18));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(156, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex04, SpriteValue.ST3_spr_008e_water_19));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(194, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex05, SpriteValue.ST3_spr_008e_water_1a));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(232, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex06, SpriteValue.ST3_spr_008e_water_1b));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(270, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex07, SpriteValue.ST3_spr_008e_water_1c));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(308, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_008e_tex08, SpriteValue.ST3_spr_008e_water_1d));
			// These two carry sprite values from the 0196 set, with textures from the 008e set.
			// The pairing is kept as written.
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_008e_tex0a, SpriteValue.ST3_spr_0196_water_1e));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_008e_tex0b, SpriteValue.ST3_spr_0196_water_1f));
			// water (dive)
			this.objectsTabOverworldObjects.waterDiveList.Add(new OWWaterDive(new PointF(118, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_008e_tex00, SpriteValue.ST3_spr_008e_waterDive_03));
			this.objectsTabOverworldObjects.waterDiveList.Add(new OWWaterDive(new PointF(156, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_008e_tex03, SpriteValue.ST3_spr_008e_waterDive_06));
			this.objectsTabOverworldObjects.waterDiveList.Add(new OWWaterDive(new PointF(194, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_008e_tex04, SpriteValue.ST3_spr_008e_waterDive_07));
			this.objectsTabOverworldObjects.waterDiveList.Add(new OWWaterDive(new PointF(232, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_008e_tex05, SpriteValue.ST3_spr_008e_waterDive_08));
			this.objectsTabOverworldObjects.waterDiveList.Add(new OWWaterDive(new PointF(270, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_008e_tex06, SpriteValue.ST3_spr_008e_waterDive_09));
			this.objectsTabOverworldObjects.waterDiveList.Add(new OWWaterDive(new PointF(308, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_008e_tex0a, SpriteValue.ST3_spr_008e_waterDive_0d));
			// more water
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(4, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex00, SpriteValue.ST3_spr_0196_water_21));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(42, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex01, SpriteValue.ST3_spr_0196_water_22));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(80, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex02, SpriteValue.ST3_spr_008e_water_23));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(118, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex03, SpriteValue.ST3_spr_008e_water_24));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(156, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex04, SpriteValue.ST3_spr_008e_water_25));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(194, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex05, SpriteValue.ST3_spr_008e_water_26));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(232, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex06, SpriteValue.ST3_spr_008e_water_27));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(270, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex07, SpriteValue.ST3_spr_008e_water_28));
			this.objectsTabOverworldObjects.waterList.Add(new OWWater(new PointF(308, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_008e_tex08, SpriteValue.ST3_spr_008e_water_29));
			// more docks
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(4, this.objectsOpenGL.Height - 256), TextureValue.ST3_spr_0196_tex00, SpriteValue.ST3_spr_008e_dock_30));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(42, this.objectsOpenGL.Height - 256), TextureValue.ST3_spr_0196_tex01, SpriteValue.ST3_spr_0196_dock_31));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(80, this.objectsOpenGL.Height - 256), TextureValue.ST3_spr_0196_tex02, SpriteValue.ST3_spr_0196_dock_32));
			this.objectsTabOverworldObjects.dockList.Add(new OWDock(new PointF(118, this.objectsOpenGL.Height - 256), TextureValue.ST3_spr_0196_tex03, SpriteValue.ST3_spr_0196_dock_33));
			// water rock
			this.objectsTabOverworldObjects.waterRockList.Add(new OWWaterRock(new PointF(156, this.objectsOpenGL.Height - 256), TextureValue.ST3_spr_0196_tex04, SpriteValue.ST3_spr_0196_waterRock_34));
			// ground
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(4, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex00, SpriteValue.ST3_spr_0196_ground_37));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(42, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex01, SpriteValue.ST3_spr_0196_ground_38));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(80, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex02, SpriteValue.ST3_spr_0196_ground_39));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(118, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex03, SpriteValue.ST3_spr_0196_ground_3a));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(156, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex04, SpriteValue.ST3_spr_0196_ground_3b));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(194, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex05, SpriteValue.ST3_spr_0196_ground_3c));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(232, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex06, SpriteValue.ST3_spr_0196_ground_3d));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(270, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex07, SpriteValue.ST3_spr_0196_ground_3e));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(308, this.objectsOpenGL.Height - 300), TextureValue.ST3_spr_0196_tex08, SpriteValue.ST3_spr_0196_ground_3f));
			// This row stops after six columns. Columns 232 and beyond are left empty.
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(4, this.objectsOpenGL.Height - 344), TextureValue.ST3_spr_0196_tex09, SpriteValue.ST3_spr_0196_ground_40));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(42, this.objectsOpenGL.Height - 344), TextureValue.ST3_spr_0196_tex0a, SpriteValue.ST3_spr_0196_ground_41));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(80, this.objectsOpenGL.Height - 344), TextureValue.ST3_spr_0196_tex0b, SpriteValue.ST3_spr_0196_ground_42));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(118, this.objectsOpenGL.Height - 344), TextureValue.ST3_spr_0196_tex0c, SpriteValue.ST3_spr_0196_ground_43));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(156, this.objectsOpenGL.Height - 344), TextureValue.ST3_spr_0196_tex0d, SpriteValue.ST3_spr_0196_ground_44));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(194, this.objectsOpenGL.Height - 344), TextureValue.ST3_spr_0196_tex0e, SpriteValue.ST3_spr_0196_ground_45));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(4, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex00, SpriteValue.ST3_spr_0196_ground_46));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(42, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex01, SpriteValue.ST3_spr_0196_ground_47));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(80, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex02, SpriteValue.ST3_spr_0196_ground_48));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(118, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex03, SpriteValue.ST3_spr_0196_ground_49));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(156, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex04, SpriteValue.ST3_spr_0196_ground_4a));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(194, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex05, SpriteValue.ST3_spr_0196_ground_4b));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(232, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex06, SpriteValue.ST3_spr_0196_ground_4c));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(270, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex07, SpriteValue.ST3_spr_0196_ground_4d));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(308, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex08, SpriteValue.ST3_spr_0196_ground_4e));
			// This is the only terrain cell in column 10, at x = 4 + 38*9 = 346.
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(346, this.objectsOpenGL.Height - 388), TextureValue.ST3_spr_0196_tex09, SpriteValue.ST3_spr_0196_ground_4f));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(4, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex00, SpriteValue.ST3_spr_0196_ground_50));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(42, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex01, SpriteValue.ST3_spr_0196_ground_51));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(80, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex02, SpriteValue.ST3_spr_0196_ground_52));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(118, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex03, SpriteValue.ST3_spr_0196_ground_53));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(156, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex04, SpriteValue.ST3_spr_0196_ground_54));
			// The groundAlt pieces start at x = 232, leaving the cell at x = 194 empty. They reuse
			// textures tex0a to tex0d from the ground row above.
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(232, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex0a, SpriteValue.ST3_spr_0196_groundAlt_40));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(270, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex0b, SpriteValue.ST3_spr_0196_groundAlt_41));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(308, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex0c, SpriteValue.ST3_spr_0196_groundAlt_42));
			this.objectsTabOverworldObjects.groundList.Add(new OWGround(new PointF(346, this.objectsOpenGL.Height - 432), TextureValue.ST3_spr_0196_tex0d, SpriteValue.ST3_spr_0196_groundAlt_43));
			// trees and rocks
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_0196_tex05, SpriteValue.ST3_spr_0196_ground_55));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_0196_tex06, SpriteValue.ST3_spr_0196_ground_56));
			// cliff
			this.objectsTabOverworldObjects.cliffList.Add(new OWCliff(new PointF(80, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_0196_tex07, SpriteValue.ST3_spr_0196_ground_57));
			// stairs
			this.objectsTabOverworldObjects.stairsList.Add(new OWStairs(new PointF(118, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_0196_tex09, SpriteValue.ST3_spr_0196_ground_59));
			this.objectsTabOverworldObjects.stairsList.Add(new OWStairs(new PointF(156, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_0196_tex0a, SpriteValue.ST3_spr_0196_ground_5a));
			// This piece is placed between the stairs and the trees in the row, but it is added to
			// treeAndRockList, not stairsList.
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(194, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_0196_tex0b, SpriteValue.ST3_spr_0196_ground_5b));
			// trees
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(270, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_04de_tex07, SpriteValue.ST3_spr_menu_tree_2b4));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(308, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_04de_tex08, SpriteValue.ST3_spr_menu_tree_2b5));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(346, this.objectsOpenGL.Height - 476), TextureValue.ST3_spr_04de_tex09, SpriteValue.ST3_spr_menu_tree_2b6));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(270, this.objectsOpenGL.Height - 520), TextureValue.ST3_spr_04de_tex0a, SpriteValue.ST3_spr_menu_tree_2b7));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(308, this.objectsOpenGL.Height - 520), TextureValue.ST3_spr_04de_tex0b, SpriteValue.ST3_spr_menu_tree_2b8));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(346, this.objectsOpenGL.Height - 520), TextureValue.ST3_spr_04de_tex0c, SpriteValue.ST3_spr_menu_tree_2b9));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(270, this.objectsOpenGL.Height - 564), TextureValue.ST3_spr_04de_tex0d, SpriteValue.ST3_spr_menu_tree_2ba));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(308, this.objectsOpenGL.Height - 564), TextureValue.ST3_spr_04de_tex0e, SpriteValue.ST3_spr_menu_tree_2bb));
			this.objectsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(346, this.objectsOpenGL.Height - 564), TextureValue.ST3_spr_04de_tex0f, SpriteValue.ST3_spr_menu_tree_2bc));
		}

		/// <summary>
		/// Fills the item pick list. It uses the same grid as the terrain panel: x = 4 + 38n and y
		/// = Height - (36 + 44r). Y is taken from objectsOpenGL.Height, the same control the
		/// terrain panel uses.
		/// </summary>
		void CreateOverworldItemsPanel() {
			// row 1: villages
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(4, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex00, SpriteValue.ST3_spr_026c_tex00_tileA_village_35c));
			// The first row holds ten villages across all columns, tex00 to tex09. The last one
			// lands at x = 346.
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(42, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex01, SpriteValue.ST3_spr_026c_tex01_tileB_village_35d));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(80, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex02, SpriteValue.ST3_spr_026c_tex02_tileC_village_35e));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(118, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex03, SpriteValue.ST3_spr_026c_tex03_tileD_village_35f));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(156, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex04, SpriteValue.ST3_spr_026c_tex04_tileE_village_360));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(194, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex05, SpriteValue.ST3_spr_026c_tex05_tileF_village_361));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(232, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex06, SpriteValue.ST3_spr_026c_tex06_tileG_village_362));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(270, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex07, SpriteValue.ST3_spr_026c_tex07_tileH_village_363));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(308, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex08, SpriteValue.ST3_spr_026c_tex08_tile00_village_364));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(346, this.objectsOpenGL.Height - 36), TextureValue.ST3_spr_026c_tex09, SpriteValue.ST3_spr_026c_tex09_tile01_village_365));
			// row 2: villages
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(4, this.objectsOpenGL.Height - 80), TextureValue.ST3_spr_026c_tex0b, SpriteValue.ST3_spr_026c_tex0b_tile03_village_367));
			this.itemsTabOverworldObjects.villageList.Add(new OWVillage(new PointF(346, this.objectsOpenGL.Height - 80), TextureValue.ST3_spr_026c_tex0a, SpriteValue.ST3_spr_026c_tex0a_tile02_village_366));
			// UFO spaceships, balloons and a fireball
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_04de_tex08, SpriteValue.ST3_spr_04df_tex08_tile05_ufo_while_3bb));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_04de_tex09, SpriteValue.ST3_spr_04df_tex09_tile06_ufo_down_3bc));
			// This balloon uses the same texture, tex0c, as the one at Height-212 but a different
			// sprite value. Both are separate entries in the list.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(80, this.objectsOpenGL.Height - 124), TextureValue.ST3_spr_04de_tex0c, SpriteValue.ST3_spr_04df_tex0c_tile09_balloon_a_3c7));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_04de_tex0a, SpriteValue.ST3_spr_04df_tex0a_tile07_ufo_right_3bd));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_04de_tex0b, SpriteValue.ST3_spr_04df_tex0b_tile08_ufo_large_3be));
			// This pairs with the balloon at Height-212, x = 42: same texture tex0d, different
			// sprite value.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(80, this.objectsOpenGL.Height - 168), TextureValue.ST3_spr_04de_tex0d, SpriteValue.ST3_spr_04df_tex0d_tile0a_balloon_b_3c8));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_04de_tex0c, SpriteValue.ST3_spr_04df_tex0c_tile09_balloon_a_3bf));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_04de_tex0d, SpriteValue.ST3_spr_04df_tex0d_tile0a_balloon_b_3c0));
			// The transform UFO appears twice, here and at Height-256, x = 4. The two entries
			// share texture tex0e and differ only in sprite value.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(80, this.objectsOpenGL.Height - 212), TextureValue.ST3_spr_04de_tex0e, SpriteValue.ST3_spr_04df_tex0e_tile0b_ufo_transform_3c9));
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(4, this.objectsOpenGL.Height - 256), TextureValue.ST3_spr_04de_tex0e, SpriteValue.ST3_spr_04df_tex0e_tile0b_ufo_transform_3c1));
			// The fireball is the last item. The cells after it in this row stay empty.
			this.itemsTabOverworldObjects.treeAndRockList.Add(new OWTreeAndRock(new PointF(42, this.objectsOpenGL.Height - 256), TextureValue.ST3_spr_04de_tex0f, SpriteValue.ST3_spr_04df_tex0f_tile0c_fireball_3c2));
			// area trigger
			this.overworldAreaTrigger = new AreaTrigger(new PointF(4, this.objectsOpenGL.Height - 388), TextureValue.None, SpriteValue.ST3_spr_areaTrigger);
		}
	}
}
