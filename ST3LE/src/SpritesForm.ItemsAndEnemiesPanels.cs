/*
 * Fills the sprite pickers of SpritesForm with freshly built game objects. One method fills the
 * item list and the typed dungeon-object lists, and the other fills the single enemy list. Each
 * entry gets a fixed grid position: x comes from columns spaced 38 apart (4, 42, 80 … 346), and y
 * is enemiesOpenGL.Height minus a row offset. Both methods therefore read that shared control's
 * height at the moment they run, and the entries keep those coordinates afterwards. Most entries
 * also get a TextureValue cast from an integer and a SpriteValue, and entries that share a class
 * differ only in these arguments and their position.
 */
using System.Windows.Forms;

using ST3;
using Tao.OpenGl;
using Tao.Platform.Windows.Controls;
using GL = Tao.OpenGl.Gl;

namespace ST3LE
{
    public partial class SpritesForm : Form
    {
        /// <summary>
        /// Appends eighteen items to itemsTabAllItems.itemList in two rows, then fourteen dungeon
        /// objects to the separate typed lists of itemsTabAllObjects. Nothing here clears those
        /// collections first, and the order of the calls is the order of the entries in each list.
        /// Every y is measured from enemiesOpenGL.Height, even for these item-tab lists, so that
        /// control needs its final height before this runs or the rows will sit in the wrong place.
        /// </summary>
        private void CreateItemsPanel()
        {
            //Item area!
            //  Row 1
            itemsTabAllItems.itemList.Add(new HeartDoubleItem(new PointF(4, enemiesOpenGL.Height - 36), (TextureValue)(1), SpriteValue.heart_double));
            // Columns step by 38: the first slot is at x 4, this one at 4 + 38 = 42, the next at
            // 80. The whole first row shares y = Height - 36. A C# cast from int to an enum such
            // as TextureValue accepts any number, so these casts compile whether or not the value
            // has a named member.
            itemsTabAllItems.itemList.Add(new HeartQuadItem(new PointF(42, enemiesOpenGL.Height - 36), (TextureValue)(2), SpriteValue.heart_quad));
            itemsTabAllItems.itemList.Add(new RedPotionItem(new PointF(80, enemiesOpenGL.Height - 36), (TextureValue)(4), SpriteValue.red_potion));
            itemsTabAllItems.itemList.Add(new RodOfSightItem(new PointF(118, enemiesOpenGL.Height - 36), (TextureValue)(6), SpriteValue.rodOfSight));
            itemsTabAllItems.itemList.Add(new LanternItem(new PointF(156, enemiesOpenGL.Height - 36), (TextureValue)(7), SpriteValue.lantern));
            itemsTabAllItems.itemList.Add(new TryYourLuckSignItem(new PointF(194, enemiesOpenGL.Height - 36), (TextureValue)(2), SpriteValue.tryYourLuckSign));
            itemsTabAllItems.itemList.Add(new AnkletItem(new PointF(232, enemiesOpenGL.Height - 36), (TextureValue)(5), SpriteValue.anklet));
            // Last entry of row one, at x 270 = 4 + 38 × 7, making eight items in this row.
            itemsTabAllItems.itemList.Add(new VitaminXItem(new PointF(270, enemiesOpenGL.Height - 36), (TextureValue)(3), SpriteValue.vitaminX));

            //  Row 2
            itemsTabAllItems.itemList.Add(new FireStickItem(new PointF(4, enemiesOpenGL.Height - 80), (TextureValue)(0), SpriteValue.fireStick));
            // Row two sits 44 further from Height than row one (offset 80 instead of 36), and it
            // reuses the same column x values.
            itemsTabAllItems.itemList.Add(new BolaItem(new PointF(42, enemiesOpenGL.Height - 80), (TextureValue)(1), SpriteValue.bola));
            itemsTabAllItems.itemList.Add(new SlingshotItem(new PointF(80, enemiesOpenGL.Height - 80), (TextureValue)(2), SpriteValue.slingshot));
            itemsTabAllItems.itemList.Add(new BaseballBatItem(new PointF(118, enemiesOpenGL.Height - 80), (TextureValue)(3), SpriteValue.baseballBat));
            itemsTabAllItems.itemList.Add(new HorseHideItem(new PointF(156, enemiesOpenGL.Height - 80), (TextureValue)(4), SpriteValue.horseHide));
            itemsTabAllItems.itemList.Add(new MirrorItem(new PointF(194, enemiesOpenGL.Height - 80), (TextureValue)(5), SpriteValue.mirror));
            itemsTabAllItems.itemList.Add(new AsteriskItem(new PointF(232, enemiesOpenGL.Height - 80), (TextureValue)(6), SpriteValue.asterisk));
            itemsTabAllItems.itemList.Add(new SpikedShoesItem(new PointF(270, enemiesOpenGL.Height - 80), (TextureValue)(7), SpriteValue.spikedShoes));

            // Row two continues into two more columns, 308 (4 + 38 × 8) and 346 (4 + 38 × 9), so
            // it holds ten items against row one's eight.
            itemsTabAllItems.itemList.Add(new RayGunItem(new PointF(308, enemiesOpenGL.Height - 80), (TextureValue)(0), SpriteValue.rayGun));
            itemsTabAllItems.itemList.Add(new LaserGunItem(new PointF(346, enemiesOpenGL.Height - 80), (TextureValue)(1), SpriteValue.laserGun));
            //Dungeon objects!
            itemsTabAllObjects.treasureChestList.Add(new TreasureChest(new PointF(4, enemiesOpenGL.Height - 44 - 300), (TextureValue)(2), SpriteValue.treasure_chest));
            // Object rows add 300 to the item offsets, so this row's y is Height - 344 and the
            // next one's is Height - 388. Every door direction uses the same Door class, and only
            // the TextureValue and SpriteValue tell the top, left and right variants apart.
            itemsTabAllObjects.doorList.Add(new Door(new PointF(42, enemiesOpenGL.Height - 44 - 300), (TextureValue)(1), SpriteValue.door_top_1));
            itemsTabAllObjects.doorList.Add(new Door(new PointF(80, enemiesOpenGL.Height - 44 - 300), (TextureValue)(3), SpriteValue.door_left_1));
            itemsTabAllObjects.doorList.Add(new Door(new PointF(118, enemiesOpenGL.Height - 44 - 300), (TextureValue)(5), SpriteValue.door_right_1));
            // Triggered and invisible tiles each go into their own list, and both are built with
            // texture value 0.
            itemsTabAllObjects.triggeredTileList.Add(new TriggeredTile(new PointF(156, enemiesOpenGL.Height - 44 - 300), (TextureValue)(0), SpriteValue.triggered_tile));
            itemsTabAllObjects.invisibleTileList.Add(new InvisibleTile(new PointF(194, enemiesOpenGL.Height - 44 - 300), (TextureValue)(0), SpriteValue.invisible_tile));

            // Second object row, at Height - 88 - 300 = Height - 388. The bottom door appears
            // once, while top, left and right each have a second variant in this row.
            itemsTabAllObjects.doorList.Add(new Door(new PointF(4, enemiesOpenGL.Height - 88 - 300), (TextureValue)(0), SpriteValue.door_bottom));
            itemsTabAllObjects.doorList.Add(new Door(new PointF(42, enemiesOpenGL.Height - 88 - 300), (TextureValue)(2), SpriteValue.door_top_2));
            itemsTabAllObjects.doorList.Add(new Door(new PointF(80, enemiesOpenGL.Height - 88 - 300), (TextureValue)(4), SpriteValue.door_left_2));
            itemsTabAllObjects.doorList.Add(new Door(new PointF(118, enemiesOpenGL.Height - 88 - 300), (TextureValue)(6), SpriteValue.door_right_2));
            // The switch goes into triggerSwitchList, not into triggeredTileList, which receives
            // the TriggeredTile above.
            itemsTabAllObjects.triggerSwitchList.Add(new TriggerSwitch(new PointF(156, enemiesOpenGL.Height - 88 - 300), (TextureValue)(2), SpriteValue.tile_switch));
            // Passage and Quicksand are built without a texture or sprite. Passage takes only a
            // Direction, so the left and right entries are two separate picks.
            itemsTabAllObjects.passageList.Add(new Passage(new PointF(194, enemiesOpenGL.Height - 88 - 300), Direction.Left));
            // The right-hand passage takes the next column, at x 232.
            itemsTabAllObjects.passageList.Add(new Passage(new PointF(232, enemiesOpenGL.Height - 88 - 300), Direction.Right));
            // Quicksand takes only a position and is the last object entry, at column 270 of the
            // second object row.
            itemsTabAllObjects.quicksandList.Add(new Quicksand(new PointF(270, enemiesOpenGL.Height - 88 - 300)));
        }

        /// <summary>
        /// Appends seventy-one enemies to the single enemiesTabAllEnemies.enemyList, in the order
        /// written. The row offsets from enemiesOpenGL.Height are 36, 80, 124, 168, 212, 256, 344,
        /// 432, 476, 564 and 608. Most neighbouring rows are 44 apart, but the step from 256 to
        /// 344, from 344 to 432 and from 476 to 564 is 88. Several rows also leave columns empty,
        /// so an x value cannot be worked out from an entry's index in the list.
        /// </summary>
        private void CreateEnemiesPanel()
        {
            // First row, y = Height - 36, with nine enemies filling columns 4 through 308 without
            // gaps.
            enemiesTabAllEnemies.enemyList.Add(new Jelly(new PointF(4, enemiesOpenGL.Height - 36), (TextureValue)(1), SpriteValue.jelly));
            enemiesTabAllEnemies.enemyList.Add(new NoctoBlue(new PointF(42, enemiesOpenGL.Height - 36), (TextureValue)(1), SpriteValue.noctoBlue));
            enemiesTabAllEnemies.enemyList.Add(new NoctoRed(new PointF(80, enemiesOpenGL.Height - 36), (TextureValue)(1), SpriteValue.noctoRed));
            enemiesTabAllEnemies.enemyList.Add(new Rattus(new PointF(118, enemiesOpenGL.Height - 36), (TextureValue)(1), SpriteValue.rattus));
            enemiesTabAllEnemies.enemyList.Add(new LooperOrange(new PointF(156, enemiesOpenGL.Height - 36), (TextureValue)(2), SpriteValue.looperOrange));
            enemiesTabAllEnemies.enemyList.Add(new LooperGreen(new PointF(194, enemiesOpenGL.Height - 36), (TextureValue)(3), SpriteValue.looperGreen));
            enemiesTabAllEnemies.enemyList.Add(new LooperPurple(new PointF(232, enemiesOpenGL.Height - 36), (TextureValue)(4), SpriteValue.looperPurple));
            enemiesTabAllEnemies.enemyList.Add(new GadflyBrown(new PointF(270, enemiesOpenGL.Height - 36), (TextureValue)(5), SpriteValue.gadflyBrown));
            enemiesTabAllEnemies.enemyList.Add(new GadflyGray(new PointF(308, enemiesOpenGL.Height - 36), (TextureValue)(6), SpriteValue.gadflyGray));
            // Second row, y = Height - 80, with seven entries from x 4 to x 232.
            enemiesTabAllEnemies.enemyList.Add(new NinjaMonkey(new PointF(4, enemiesOpenGL.Height - 80), (TextureValue)(4), SpriteValue.ninjaMonkey));
            enemiesTabAllEnemies.enemyList.Add(new Dodo(new PointF(42, enemiesOpenGL.Height - 80), (TextureValue)(7), SpriteValue.dodo));
            enemiesTabAllEnemies.enemyList.Add(new Biter(new PointF(80, enemiesOpenGL.Height - 80), (TextureValue)(10), SpriteValue.biter));
            enemiesTabAllEnemies.enemyList.Add(new Gogglin(new PointF(118, enemiesOpenGL.Height - 80), (TextureValue)(7), SpriteValue.gogglin));
            enemiesTabAllEnemies.enemyList.Add(new SilverBall(new PointF(156, enemiesOpenGL.Height - 80), (TextureValue)(8), SpriteValue.silverBall));
            enemiesTabAllEnemies.enemyList.Add(new Urchin(new PointF(194, enemiesOpenGL.Height - 80), (TextureValue)(8), SpriteValue.urchin));
            enemiesTabAllEnemies.enemyList.Add(new Fuzz(new PointF(232, enemiesOpenGL.Height - 80), (TextureValue)(8), SpriteValue.fuzz));
            // Third row, y = Height - 124, holds only the three leftmost columns.
            enemiesTabAllEnemies.enemyList.Add(new Octot(new PointF(4, enemiesOpenGL.Height - 124), (TextureValue)(2), SpriteValue.octot));
            enemiesTabAllEnemies.enemyList.Add(new Spinistar(new PointF(42, enemiesOpenGL.Height - 124), (TextureValue)(3), SpriteValue.spinistar));
            enemiesTabAllEnemies.enemyList.Add(new Armet(new PointF(80, enemiesOpenGL.Height - 124), (TextureValue)(6), SpriteValue.armet));
            // Row at Height - 168. Entries sit at x 4, 80, 118, 156, 232 and 308, leaving columns
            // 42, 194, 270 and 346 empty.
            enemiesTabAllEnemies.enemyList.Add(new MudOFish(new PointF(4, enemiesOpenGL.Height - 168), (TextureValue)(5), SpriteValue.mudOFish));
            enemiesTabAllEnemies.enemyList.Add(new Squido(new PointF(80, enemiesOpenGL.Height - 168), (TextureValue)(9), SpriteValue.squido));
            enemiesTabAllEnemies.enemyList.Add(new Froppa(new PointF(118, enemiesOpenGL.Height - 168), (TextureValue)(18), SpriteValue.froppa));
            enemiesTabAllEnemies.enemyList.Add(new Puff(new PointF(156, enemiesOpenGL.Height - 168), (TextureValue)(16), SpriteValue.puff));
            enemiesTabAllEnemies.enemyList.Add(new MadMuddyRed(new PointF(232, enemiesOpenGL.Height - 168), (TextureValue)(12), SpriteValue.madMuddyRed));
            enemiesTabAllEnemies.enemyList.Add(new MadMuddyGreen(new PointF(308, enemiesOpenGL.Height - 168), (TextureValue)(14), SpriteValue.madMuddyGreen));
            // Row at Height - 212, with two entries in the first two columns.
            enemiesTabAllEnemies.enemyList.Add(new Skull(new PointF(4, enemiesOpenGL.Height - 212), (TextureValue)(2), SpriteValue.skull));
            enemiesTabAllEnemies.enemyList.Add(new Minie(new PointF(42, enemiesOpenGL.Height - 212), (TextureValue)(3), SpriteValue.mini));
            // Row at Height - 256. Bonedog is at x 4 and Bonehead at x 80, so column 42 stays
            // empty.
            enemiesTabAllEnemies.enemyList.Add(new Bonedog(new PointF(4, enemiesOpenGL.Height - 256), (TextureValue)(8), SpriteValue.bonedog));
            enemiesTabAllEnemies.enemyList.Add(new Bonehead(new PointF(80, enemiesOpenGL.Height - 256), (TextureValue)(2), SpriteValue.bonehead));
            // Two Muumu instances share one class and differ only in texture value (8 versus 10),
            // sprite and column. The pink variant on the next line uses its own class, MuumuPink.
            enemiesTabAllEnemies.enemyList.Add(new Muumu(new PointF(118, enemiesOpenGL.Height - 256), (TextureValue)(8), SpriteValue.muumuGray));
            enemiesTabAllEnemies.enemyList.Add(new Muumu(new PointF(156, enemiesOpenGL.Height - 256), (TextureValue)(10), SpriteValue.muumuBlue));
            enemiesTabAllEnemies.enemyList.Add(new MuumuPink(new PointF(194, enemiesOpenGL.Height - 256), (TextureValue)(12), SpriteValue.muumuPink));
            enemiesTabAllEnemies.enemyList.Add(new MrArmstrong(new PointF(232, enemiesOpenGL.Height - 256), (TextureValue)(18), SpriteValue.mrArmstrong));
            enemiesTabAllEnemies.enemyList.Add(new Dimhag(new PointF(270, enemiesOpenGL.Height - 256), (TextureValue)(14), SpriteValue.dimhag));
            enemiesTabAllEnemies.enemyList.Add(new PirateGhoul(new PointF(308, enemiesOpenGL.Height - 256), (TextureValue)(16), SpriteValue.pirateGhoul));
            // This offset is written as 300 + 44 = 344, which is 88 beyond the previous row's 256,
            // one full 44-step further than the usual gap. Columns 42, 194 and 270 are empty in
            // this row.
            enemiesTabAllEnemies.enemyList.Add(new BigBully(new PointF(4, enemiesOpenGL.Height - 300 - 44), (TextureValue)(14), SpriteValue.bigBully));
            enemiesTabAllEnemies.enemyList.Add(new RockyPurple(new PointF(80, enemiesOpenGL.Height - 300 - 44), (TextureValue)(10), SpriteValue.rockyPurple));
            enemiesTabAllEnemies.enemyList.Add(new RockyBrown(new PointF(118, enemiesOpenGL.Height - 300 - 44), (TextureValue)(10), SpriteValue.rockyBrown));
            enemiesTabAllEnemies.enemyList.Add(new HoodooDoll(new PointF(156, enemiesOpenGL.Height - 300 - 44), (TextureValue)(16), SpriteValue.hoodooDoll));
            enemiesTabAllEnemies.enemyList.Add(new Volcanos(new PointF(232, enemiesOpenGL.Height - 300 - 44), (TextureValue)(12), SpriteValue.volcanos));
            enemiesTabAllEnemies.enemyList.Add(new Shooter(new PointF(308, enemiesOpenGL.Height - 300 - 44), (TextureValue)(6), SpriteValue.shooter));
            enemiesTabAllEnemies.enemyList.Add(new FireEnemy(new PointF(346, enemiesOpenGL.Height - 300 - 44), (TextureValue)(24), SpriteValue.fireEnemy));
            // Offset 388 + 44 = 432, again 88 beyond the row before. Arrow and Stake share texture
            // value 6 but have different sprites.
            enemiesTabAllEnemies.enemyList.Add(new Arrow(new PointF(4, enemiesOpenGL.Height - 388 - 44), (TextureValue)(6), SpriteValue.arrow));
            enemiesTabAllEnemies.enemyList.Add(new Stake(new PointF(42, enemiesOpenGL.Height - 388 - 44), (TextureValue)(6), SpriteValue.stake));
            enemiesTabAllEnemies.enemyList.Add(new Blade(new PointF(80, enemiesOpenGL.Height - 388 - 44), (TextureValue)(4), SpriteValue.blade));
            // Blue and green Megaton entries share one class, told apart by texture values 2 and 4
            // and by their sprites. They sit at x 118 and 194, so columns 156, 232 and 308 in this
            // row are empty, and MegatonRed uses its own class.
            enemiesTabAllEnemies.enemyList.Add(new Megaton(new PointF(118, enemiesOpenGL.Height - 388 - 44), (TextureValue)(2), SpriteValue.megatonBlue));
            enemiesTabAllEnemies.enemyList.Add(new Megaton(new PointF(194, enemiesOpenGL.Height - 388 - 44), (TextureValue)(4), SpriteValue.megatonGreen));
            enemiesTabAllEnemies.enemyList.Add(new MegatonRed(new PointF(270, enemiesOpenGL.Height - 388 - 44), (TextureValue)(6), SpriteValue.megatonRed));
            enemiesTabAllEnemies.enemyList.Add(new Electricity(new PointF(346, enemiesOpenGL.Height - 388 - 44), (TextureValue)(4), SpriteValue.electricity));
            // Offset 432 + 44 = 476, only 44 beyond the previous row. Eight entries fill columns 4
            // through 270 without gaps.
            enemiesTabAllEnemies.enemyList.Add(new ZodaSpawn(new PointF(4, enemiesOpenGL.Height - 432 - 44), (TextureValue)(8), SpriteValue.zodaSpawn));
            enemiesTabAllEnemies.enemyList.Add(new SpinnerGray(new PointF(42, enemiesOpenGL.Height - 432 - 44), (TextureValue)(5), SpriteValue.spinnerGray));
            enemiesTabAllEnemies.enemyList.Add(new SpinnerRed(new PointF(80, enemiesOpenGL.Height - 432 - 44), (TextureValue)(5), SpriteValue.spinnerRed));
            enemiesTabAllEnemies.enemyList.Add(new Turret(new PointF(118, enemiesOpenGL.Height - 432 - 44), (TextureValue)(21), SpriteValue.turret));
            enemiesTabAllEnemies.enemyList.Add(new MobilizedTurret(new PointF(156, enemiesOpenGL.Height - 432 - 44), (TextureValue)(7), SpriteValue.mobilizedTurret));
            enemiesTabAllEnemies.enemyList.Add(new DeathDiscRedHub(new PointF(194, enemiesOpenGL.Height - 432 - 44), (TextureValue)(19), SpriteValue.deathDiscRed));
            enemiesTabAllEnemies.enemyList.Add(new DeathDiscGoldHub(new PointF(232, enemiesOpenGL.Height - 432 - 44), (TextureValue)(20), SpriteValue.deathDiscGold));
            enemiesTabAllEnemies.enemyList.Add(new HeatTile(new PointF(270, enemiesOpenGL.Height - 432 - 44), (TextureValue)(3), SpriteValue.heatTile));
            // Offset 520 + 44 = 564, 88 beyond the previous row. Entries are at x 4, 42, 80, 118,
            // 194, 270 and 346, so columns 156, 232 and 308 are empty.
            enemiesTabAllEnemies.enemyList.Add(new SpaceTrooperYellow(new PointF(4, enemiesOpenGL.Height - 520 - 44), (TextureValue)(20), SpriteValue.spaceTrooperYellow));
            enemiesTabAllEnemies.enemyList.Add(new SpaceTrooperGreen(new PointF(42, enemiesOpenGL.Height - 520 - 44), (TextureValue)(22), SpriteValue.spaceTrooperGreen));
            enemiesTabAllEnemies.enemyList.Add(new SpaceTrooperGold(new PointF(80, enemiesOpenGL.Height - 520 - 44), (TextureValue)(24), SpriteValue.spaceTrooperGold));
            enemiesTabAllEnemies.enemyList.Add(new SpaceRider(new PointF(118, enemiesOpenGL.Height - 520 - 44), (TextureValue)(12), SpriteValue.spaceRider));
            enemiesTabAllEnemies.enemyList.Add(new JetPackJumperSilver(new PointF(194, enemiesOpenGL.Height - 520 - 44), (TextureValue)(22), SpriteValue.jetPackJumperSilver));
            enemiesTabAllEnemies.enemyList.Add(new JetPackJumperGold(new PointF(270, enemiesOpenGL.Height - 520 - 44), (TextureValue)(20), SpriteValue.jetPackJumperGold));
            enemiesTabAllEnemies.enemyList.Add(new WindowTrooper(new PointF(346, enemiesOpenGL.Height - 520 - 44), (TextureValue)(18), SpriteValue.windowTrooper));
            // Last row, at offset 564 + 44 = 608. It runs without gaps from x 4 and holds seven
            // entries.
            enemiesTabAllEnemies.enemyList.Add(new WildBoar(new PointF(4, enemiesOpenGL.Height - 564 - 44), (TextureValue)(25), SpriteValue.wildBoar));
            enemiesTabAllEnemies.enemyList.Add(new SpiderGray(new PointF(42, enemiesOpenGL.Height - 564 - 44), (TextureValue)(28), SpriteValue.spiderGray));
            enemiesTabAllEnemies.enemyList.Add(new SpiderGreen(new PointF(80, enemiesOpenGL.Height - 564 - 44), (TextureValue)(29), SpriteValue.spiderGreen));
            enemiesTabAllEnemies.enemyList.Add(new JellyfishWhite(new PointF(118, enemiesOpenGL.Height - 564 - 44), (TextureValue)(25), SpriteValue.jellyfishWhite));
            enemiesTabAllEnemies.enemyList.Add(new JellyfishOrange(new PointF(156, enemiesOpenGL.Height - 564 - 44), (TextureValue)(25), SpriteValue.jellyfishOrange));
            enemiesTabAllEnemies.enemyList.Add(new SkullBug(new PointF(194, enemiesOpenGL.Height - 564 - 44), (TextureValue)(26), SpriteValue.skullBug));
            // Final enemy entry, at column 232 of the last row. Anything appended after it lands
            // at the end of enemyList.
            enemiesTabAllEnemies.enemyList.Add(new MiniMonster(new PointF(232, enemiesOpenGL.Height - 564 - 44), (TextureValue)(27), SpriteValue.miniMonster));
        }

        /// <summary>
        /// Created by its field initializer, which C# runs before any constructor body, so the
        /// instance already exists when either method reads its Height. The PointF coordinates are
        /// computed once, when each entry is built, so resizing this control or assigning a
        /// different instance later does not move existing entries.
        /// </summary>
        public OpenGLWinFormsControl enemiesOpenGL = new OpenGLWinFormsControl();
    }
}
