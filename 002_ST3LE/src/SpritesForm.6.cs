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
        /// Lays out the objects tab as a grid of fixed slots. Columns step 38 from x = 4 (4, 42,
        /// 80, … 308) and rows step 44 downward from the top edge (Height - 36, - 80, - 124, …).
        /// Ground, wall and stairs entries share this one grid even though they go into separate
        /// lists, so a new entry needs a slot no other list already uses in the same row.
        /// </summary>
        private void CreateVillageObjectsPanel()
        {
            // Positions come from objectsOpenGL.Height as it is when this runs. Resizing the
            // control afterwards does not move them. With Height = 480, this first row sits at y =
            // 444.
            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                4, objectsOpenGL.Height - 36f), TextureValue.Grass,
                SpriteValue.vgrass, true));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                42, objectsOpenGL.Height - 36f), TextureValue.Path,
                SpriteValue.vpath, true));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                80, objectsOpenGL.Height - 36f), TextureValue.Table,
                SpriteValue.vtable, true));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                118, objectsOpenGL.Height - 36f), TextureValue.Wood,
                SpriteValue.vwood, true));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                156, objectsOpenGL.Height - 36f), TextureValue.Server,
                SpriteValue.vserver, true));


            // This row continues the ground row above at x = 194, 232 and 270. These entries still
            // go into wallList, so the list an entry is added to does not follow its row.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                194, objectsOpenGL.Height - 36f), TextureValue.Mosaics,
                SpriteValue.vmosaics, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 36f), TextureValue.Road,
                SpriteValue.vroad, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 36f), TextureValue.Fence,
                SpriteValue.vfence, true));

            // The second row starts at Height - 80, 44 below the first. It mixes walls and stairs.
            // The slot at x = 194 is left empty.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                4, objectsOpenGL.Height - 80f), TextureValue.Table,
                SpriteValue.vclosedArea, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                42, objectsOpenGL.Height - 80f), TextureValue.Wood,
                SpriteValue.vwindow, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                80, objectsOpenGL.Height - 80f), TextureValue.Server,
                SpriteValue.vbookshelf, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                118, objectsOpenGL.Height - 80f), TextureValue.Mosaics,
                SpriteValue.vclosedDoor, true));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                156, objectsOpenGL.Height - 80f), TextureValue.Fence,
                SpriteValue.voutlet, true));

            // Stairs have their own list. They sit in the same row as the walls at x = 232 and
            // 270.
            objectsTabVillageObjects.stairsList.Add(new VStairs(new ST3.PointF(
                232, objectsOpenGL.Height - 80f), TextureValue.Grass,
                SpriteValue.vstairsUp, true));
            objectsTabVillageObjects.stairsList.Add(new VStairs(new ST3.PointF(
                270, objectsOpenGL.Height - 80f), TextureValue.Path,
                SpriteValue.vstairsDown, true));


            // From this row on, the last constructor argument is false, while the earlier entries
            // pass true.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                4, objectsOpenGL.Height - 124f), TextureValue.Grass,
                SpriteValue.vgrassHideVert, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                42, objectsOpenGL.Height - 124f), TextureValue.Path,
                SpriteValue.vpathHideVert, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                80, objectsOpenGL.Height - 124f), TextureValue.Table,
                SpriteValue.vtableHideVert, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                118, objectsOpenGL.Height - 124f), TextureValue.Wood,
                SpriteValue.vwoodHideVert, false));

            // This Server entry goes into groundList while the rest of its row goes into wallList.
            // Its slot at x = 156 follows the same 38-pixel step as the others.
            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                156, objectsOpenGL.Height - 124f), TextureValue.Server,
                SpriteValue.vserverHideVert, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 124f), TextureValue.Road,
                SpriteValue.vfenceHideVert, false));


            // Fourth row, at Height - 168. x = 80 and 194 are left empty here.
            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                4, objectsOpenGL.Height - 168f), TextureValue.Grass,
                SpriteValue.vgrassHideHorz, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                42, objectsOpenGL.Height - 168f), TextureValue.Path,
                SpriteValue.vpathHideHorz, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                118, objectsOpenGL.Height - 168f), TextureValue.Table,
                SpriteValue.vtableHideHorz, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                156, objectsOpenGL.Height - 168f), TextureValue.Wood,
                SpriteValue.vwoodHideHorz, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 168f), TextureValue.Wood,
                SpriteValue.vdesk, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 168f), TextureValue.Server,
                SpriteValue.vplant, false));


            // Fifth row, at Height - 212. With Height = 480 it sits at y = 268. The four table
            // segments take the first four columns in order.
            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                4, objectsOpenGL.Height - 212f), TextureValue.Grass,
                SpriteValue.vtableSegment1, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                42, objectsOpenGL.Height - 212f), TextureValue.Path,
                SpriteValue.vtableSegment2, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                80, objectsOpenGL.Height - 212f), TextureValue.Table,
                SpriteValue.vtableSegment3, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                118, objectsOpenGL.Height - 212f), TextureValue.Wood,
                SpriteValue.vtableSegment4, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                156, objectsOpenGL.Height - 212f), TextureValue.Server,
                SpriteValue.vcardboard, false));

            objectsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                194, objectsOpenGL.Height - 212f), TextureValue.Mosaics,
                SpriteValue.vrug, false));

            objectsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 212f), TextureValue.Grass,
                SpriteValue.vbasketHorz, false));
        }

        /// <summary>
        /// Fills the items tab with the same 38 by 44 slot grid. The positions are also based on
        /// objectsOpenGL.Height, so both tabs line up row for row only while they share that
        /// height.
        /// </summary>
        private void CreateVillageItemsPanel()
        {
            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                4, objectsOpenGL.Height - 36f), TextureValue.Mosaics,
                SpriteValue.vbasketVert, false));

            itemsTabVillageObjects.groundList.Add(new VGround(new ST3.PointF(
                42, objectsOpenGL.Height - 36f), TextureValue.Mosaics,
                SpriteValue.vtableVert, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                80, objectsOpenGL.Height - 36f), TextureValue.Fence,
                SpriteValue.vtreeVert, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                118, objectsOpenGL.Height - 36f), TextureValue.Server,
                SpriteValue.vtvetc, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                156, objectsOpenGL.Height - 36f), TextureValue.Mosaics,
                SpriteValue.vbeverage, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                194, objectsOpenGL.Height - 36f), TextureValue.Fence,
                SpriteValue.vtelephone, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 36f), TextureValue.Grass,
                SpriteValue.vbook, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 36f), TextureValue.Road,
                SpriteValue.vtowel, false));

            // x = 308 is a ninth column, one step past the eight used in most rows. The preview
            // must be at least that wide for this entry to show.
            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                308, objectsOpenGL.Height - 36f), TextureValue.Fence,
                SpriteValue.vpeopleVert, false));


            // The second and third rows use only the right-hand columns. The left side of the
            // third row is taken by the area trigger below.
            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 80f), TextureValue.Path,
                SpriteValue.vbasket, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                270, objectsOpenGL.Height - 80f), TextureValue.Road,
                SpriteValue.vbeverageVert, false));

            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                308, objectsOpenGL.Height - 80f), TextureValue.Road,
                SpriteValue.vpeopleHorz, false));


            itemsTabVillageObjects.wallList.Add(new VWall(new ST3.PointF(
                232, objectsOpenGL.Height - 124f), TextureValue.Table,
                SpriteValue.vbookClosed, false));

            // The area trigger is held in its own field, not in any list. It takes the slot at x =
            // 4 in the Height - 124 row, so no list entry may use that slot. It passes
            // TextureValue.None and no trailing flag, unlike the other entries.
            villageAreaTrigger = new AreaTrigger(new ST3.PointF(4, objectsOpenGL.Height - 124f), TextureValue.None,
                SpriteValue.vareaTrigger);


            // Characters begin at Height - 212, leaving the Height - 168 row empty on this tab.
            // Each following row is 44 lower: -256, -300, -344, -388, -432. With Height = 480 the
            // last row lands at y = 48.
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 212f),
                TextureValue.Wood, SpriteValue.vnpcBoyOne));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 212f),
                TextureValue.Server, SpriteValue.vnpcBoyTwo));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 212f),
                TextureValue.Mosaics, SpriteValue.vnpcGirlOne));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 212f),
                TextureValue.Fence, SpriteValue.vnpcMask));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 212f),
                TextureValue.GirlTwo, SpriteValue.vnpcGirlTwo));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 212f),
                TextureValue.GirlThree, SpriteValue.vnpcGirlThree));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 212f),
                TextureValue.BoyThree, SpriteValue.vnpcBoyThree));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 212f),
                TextureValue.Pianist, SpriteValue.vnpcPianist));


            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 256f),
                TextureValue.Road, SpriteValue.vnpcOwlHead));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 256f),
                TextureValue.Vel, SpriteValue.vnpcToadHead));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 256f),
                TextureValue.Barrier1, SpriteValue.vnpcPurpleMan));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 256f),
                TextureValue.Barrier2, SpriteValue.vnpcMrDeity));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 256f),
                TextureValue.Barrier3, SpriteValue.vnpcMrBrokos));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 256f),
                TextureValue.Barrier4, SpriteValue.vnpcCasinoMaster));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 256f),
                TextureValue.Barrier5, SpriteValue.vnpcPittman));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 256f),
                TextureValue.Barrier6, SpriteValue.vnpcFireball));


            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 300f),
                TextureValue.Nave, SpriteValue.vnpcAliensOne));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 300f),
                TextureValue.AliensTwo, SpriteValue.vnpcAliensTwo));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 300f),
                TextureValue.AliensThree, SpriteValue.vnpcAliensThree));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 300f),
                TextureValue.AliensFour, SpriteValue.vnpcAliensFour));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 300f),
                TextureValue.TellyBoyOne, SpriteValue.vnpcTellyBoyOne));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 300f),
                TextureValue.TellyBoyTwo, SpriteValue.vnpcTellyBoyTwo));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 300f),
                TextureValue.TellyBoyThree, SpriteValue.vnpcTellyBoyThree));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 300f),
                TextureValue.Professor, SpriteValue.vnpcProfessor));


            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 344f),
                TextureValue.Rabbit, SpriteValue.vnpcRabbit));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 344f),
                TextureValue.Kangaroo, SpriteValue.vnpcKangaroo));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 344f),
                TextureValue.Wolf, SpriteValue.vnpcWolf));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 344f),
                TextureValue.Alligator, SpriteValue.vnpcAlligator));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 344f),
                TextureValue.SoldierMouse, SpriteValue.vnpcSoldierMouse));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 344f),
                TextureValue.Octopus, SpriteValue.vnpcOctopus));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 344f),
                TextureValue.GreenAlien, SpriteValue.vnpcGreenAlien));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 344f),
                TextureValue.Monkey, SpriteValue.vnpcMonkey));


            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 388f),
                TextureValue.TreeKeeper, SpriteValue.vnpcTreeKeeper));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 388f),
                TextureValue.Pithy, SpriteValue.vnpcPithy));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 388f),
                TextureValue.OneUpMushroom, SpriteValue.vnpcOneUpMushroom));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 388f),
                TextureValue.MightyMask, SpriteValue.vnpcMightyMask));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                156, objectsOpenGL.Height - 388f),
                TextureValue.BinBaggens, SpriteValue.vnpcBinBaggens));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                194, objectsOpenGL.Height - 388f),
                TextureValue.VibraBlade, SpriteValue.vnpcVibraBlade));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                232, objectsOpenGL.Height - 388f),
                TextureValue.BloodBank, SpriteValue.vnpcBloodBank));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                270, objectsOpenGL.Height - 388f),
                TextureValue.ExerciseGuru, SpriteValue.vnpcExerciseGuru));

            // This row is the only character row that fills the ninth column at x = 308.
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                308, objectsOpenGL.Height - 388f),
                TextureValue.Dynamo, SpriteValue.vnpcDynamo));


            // The last row holds four characters, in columns x = 4 through 118.
            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                4, objectsOpenGL.Height - 432f), TextureValue.BoyFour, SpriteValue.vnpcBoyFour));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                42, objectsOpenGL.Height - 432f), TextureValue.BoyFive, SpriteValue.vnpcBoyFive));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                80, objectsOpenGL.Height - 432f), TextureValue.Table, SpriteValue.vnpcToad));

            itemsTabVillageObjects.peopleList.Add(new VPeople(new ST3.PointF(
                118, objectsOpenGL.Height - 432f), TextureValue.Waterfall, SpriteValue.vnpcChick));
        }

        #endregion Private Methods

        #region Protected Methods

        // Clean up any resources being used.
        protected override void Dispose(Boolean disposing)
        {
            // components stays null when the designer created no components that need it, so the
            // null check is required.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Runs in both cases so the Form base class can release its window handle and its
            // child controls.
            base.Dispose(disposing);
        }

        #endregion Protected Methods
    }
}
