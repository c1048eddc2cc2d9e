/*
 * Lets the editor show object, item and enemy sprite palettes in OpenGL controls and pick one by
 * clicking. Each repaint draws a yellow highlight square at the last picked spot, then the palette
 * group that matches Game.gameState and LevelEditorInfo.activePanel. A mouse-up stores the cursor
 * and switches OpenGL into selection mode around that pixel. It then runs the same groups' select
 * methods and, on leaving selection mode, hands the hit records to processHits. processHits writes
 * the chosen sprite name into LevelEditorInfo and moves the highlight, so the next repaint shows
 * the new choice. The cursor, the picked locations and the selection buffer are state shared by
 * these steps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ST3;
using Tao.OpenGl;
using Tao.Platform.Windows.Controls;
using PointF = ST3.PointF;

//
// UI for dungeon editing
// Coordinate system is upside down:
// (0, 0) = upper-left corner
// Object (y, x) = 44 * y + 8, 38 * x
// Item (y, x) = 44 * y + 8, 38 * x
// Enemy (y, x) = 44 * y - 4, 38 * x - 4
namespace ST3LE
{
    public partial class SpritesForm : Form
    {
        // common fields
        private int EditingVillagerNum = -1;
        /// <summary>
        /// Receives GL_SELECT hit records; startPicking registers it with glSelectBuffer using
        /// BufferSize, so the array must hold at least BufferSize entries.
        /// </summary>
        private uint[] selectionBuffer = new uint[BufferSize]; // for picking
        /// <summary>
        /// Window-space mouse position of the last mouse-up, with Y counted down from the top;
        /// startPicking and processHits both read it, so it must be set before picking starts.
        /// </summary>
        private Point cursorLocation = new Point();

        // currently edited tile in group
        private PointF objectPickedLocation = new PointF(0, 492);
        /// <summary>
        /// Picked locations are the GL-space lower-left corner of the highlight square, with Y
        /// counted up from the bottom; these starting values are the same ones updateSelections
        /// restores for dungeons.
        /// </summary>
        private PointF itemPickedLocation = new PointF(0, 580);
        private PointF enemyPickedLocation = new PointF(0, 580);

        // objects tab (dungeons)
        DungeonObjects objectsTabAllObjects = new DungeonObjects();

        // items tab (dungeons)
        DungeonObjects itemsTabAllObjects = new DungeonObjects();
        /// <summary>
        /// Drawn and picked together with itemsTabAllObjects in the dungeon Items panel.
        /// </summary>
        Items itemsTabAllItems = new Items();

        // enemy tab (dungeons)
        DungeonEnemies enemiesTabAllEnemies = new DungeonEnemies();
        /// <summary>
        /// Drawn in the Enemies panel but not passed through select on mouse-up, so only
        /// enemiesTabAllEnemies takes part in picking there.
        /// </summary>
        DungeonObjects enemiesTabAllObjects = new DungeonObjects();

        // overworld objects
        OverworldObjects objectsTabOverworldObjects = new OverworldObjects();
        OverworldObjects itemsTabOverworldObjects = new OverworldObjects();

        // village objects
        VillageObjects objectsTabVillageObjects = new VillageObjects();
        /// <summary>
        /// Each mode keeps separate object and item groups, so the Objects and Items tabs draw and
        /// pick independently.
        /// </summary>
        VillageObjects itemsTabVillageObjects = new VillageObjects();

        // Higher level forms
        public AreaTriggerForm areaTriggerForm = new AreaTriggerForm();
        public ChatWindow chatWindow = new ChatWindow();

        // Highlighter square size
        PointF enemyHighlighterSize = new PointF(40, 40);

        /// <summary>
        /// Wires every OpenGL control to a setup handler and the shared render handler, builds the
        /// palette panels, loads their textures and resets trigger and dialog state.
        /// </summary>
        public SpritesForm()
        {
            InitializeComponent();

            // set up open gl controls and rendering
            objectsOpenGL.TaoSetupContext += new EventHandler(openGLcontrol_TaoSetupContext);
            objectsOpenGL.TaoRenderScene += new EventHandler(openGLcontrol_TaoRenderScene);
            objectsOpenGL.TaoInitializeContexts();
            objectsOpenGL.TaoRenderEnabled = true;

            itemsOpenGL.TaoSetupContext += new EventHandler(openGLcontrol_TaoSetupContext);
            itemsOpenGL.TaoRenderScene += new EventHandler(openGLcontrol_TaoRenderScene);
            itemsOpenGL.TaoInitializeContexts();
            itemsOpenGL.TaoRenderEnabled = true;

            enemiesOpenGL.TaoSetupContext += new EventHandler(openGLcontrol_TaoSetupContext);
            enemiesOpenGL.TaoRenderScene += new EventHandler(openGLcontrol_TaoRenderScene);
            enemiesOpenGL.TaoInitializeContexts();
            enemiesOpenGL.TaoRenderEnabled = true;

            // The three palette controls share one mouse-up handler; processHits decides which
            // control to refresh from activePanel, not from the sender.
            objectsOpenGL.MouseUp += new MouseEventHandler(openGLcontrol_MouseUp);
            itemsOpenGL.MouseUp += new MouseEventHandler(openGLcontrol_MouseUp);
            enemiesOpenGL.MouseUp += new MouseEventHandler(openGLcontrol_MouseUp);

            // The dialog control gets its own setup handler so its projection uses dialogOpenGL's
            // size, but it shares the same render handler and gets no mouse-up handler here.
            dialogOpenGL.TaoSetupContext += new EventHandler(openGLcontrol_TaoSetupContextDialog);
            dialogOpenGL.TaoRenderScene += new EventHandler(openGLcontrol_TaoRenderScene);
            dialogOpenGL.TaoInitializeContexts();
            dialogOpenGL.TaoRenderEnabled = true;
            
            // The chapter info control likewise has its own setup handler, sized to itself, and no
            // mouse-up handler.
            chapterInfoOpenGL.TaoSetupContext += new EventHandler(chapterInfoOpenGL_TaoSetupContext);
            chapterInfoOpenGL.TaoRenderScene += new EventHandler(openGLcontrol_TaoRenderScene);
            chapterInfoOpenGL.TaoInitializeContexts();
            chapterInfoOpenGL.TaoRenderEnabled = true;
            
            // create the object, item, enemy, and trigger panels
            CreateObjectsPanel();
            CreateItemsPanel();
            CreateEnemiesPanel();
            CreateOverworldObjectsPanel();
            CreateOverworldItemsPanel();
            CreateVillageObjectsPanel();
            CreateVillageItemsPanel();
           
            // update the group objects to contain the proper textures
            LevelEditorInfo.UpdateTextures(objectsTabAllObjects, null);
            LevelEditorInfo.UpdateTextures(itemsTabAllObjects, null);
            LevelEditorInfo.UpdateTextures(null, enemiesTabAllEnemies);

            areaTriggerForm.StartPosition = FormStartPosition.CenterParent;

            // Trigger and dialog state are reset last, after all panels have been created.
            ResetTrigger();
            ResetDialog();
        }

        // renders an open gl scene
        private void openGLcontrol_TaoRenderScene(object sender, EventArgs e)
        {
            // clear the rendering information
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            // The matching glPopMatrix at the end restores the current matrix after the draw
            // calls.
            Gl.glPushMatrix();

            // What gets drawn depends on both the editing mode and the active panel; combinations
            // not listed, such as Triggers, draw nothing beyond the cleared background.
            switch (Game.gameState)
            {
                // Dungeon sprites take their texture from the current room's TileSet, or texture 1
                // when no room is open in the tab.
                case GameState.Dungeon:
                    // set the proper current texture
                    if (LevelEditorInfo.currentRoomInTab != null)
                        Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties.TileSet;
                    else
                        Game.currentTexture = 1;

                    // Drawn before the sprites so they paint over the yellow square; in panels
                    // other than Objects, Items and Enemies it only toggles GL state.
                    drawHighlightBox();

                    // draw the proper group
                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        // Objects are drawn with argument 0, the same value select receives on
                        // mouse-up.
                        objectsTabAllObjects.draw(0);
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        itemsTabAllObjects.draw(0);
                        itemsTabAllItems.draw();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Enemies)
                    {
                        enemiesTabAllObjects.draw(0);
                        enemiesTabAllEnemies.draw();
                    }

                    break;
                // Overworld sets no texture here, unlike the dungeon and village cases.
                case GameState.Overworld:
                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        drawHighlightBox();
                        objectsTabOverworldObjects.draw();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        drawHighlightBox();
                        itemsTabOverworldObjects.draw();
                        // The area trigger is drawn after the item group, so it lands on top of
                        // it.
                        overworldAreaTrigger.draw();
                    }
                    break;
                // Village falls back to villageTexture1 when no room is open.
                case GameState.Village:
                    // set the proper current texture
                    if (LevelEditorInfo.currentRoomInTab != null)
                        Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].villageProperties.TileSet;
                    else
                        Game.currentTexture = Game.textures.villageTexture1;

                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        drawHighlightBox();
                        // Village groups draw with -1, unlike the dungeon groups' 0.
                        objectsTabVillageObjects.draw(-1);
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        drawHighlightBox();
                        itemsTabVillageObjects.draw(-1);
                        villageAreaTrigger.draw();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Dialog)
                    {
                        drawDialogPanel();
                    }
                    break;
                // Cutscenes draw only the Dialog panel; other panels show the cleared background.
                case GameState.Cutscene:
                    if (LevelEditorInfo.activePanel == Panels.Dialog)
                    {
                        drawDialogPanel();
                    }
                    break;
            }
            Gl.glPopMatrix();
        }
        // setup the opengl window (2D)
        private void openGLcontrol_TaoSetupContext(object sender, EventArgs e)
        {
            // clear the screen, set the background color for to clear with
            Gl.glClearColor(SystemColors.Control.R / 255f, SystemColors.Control.G / 255f, SystemColors.Control.B / 255f, 0);
            // The clear colour is the system control colour, so the palette background matches the
            // surrounding form.
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

            // setup the view port
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            // This handler serves the objects, items and enemies controls, and all three take
            // their projection from objectsOpenGL's size, the same size startPicking uses.
            Gl.glLoadIdentity();
            // this makes the viewport so coordinates from the source image match the same x/y values as they would in open gl
            Glu.gluOrtho2D(0, objectsOpenGL.Width, 0, objectsOpenGL.Height);

            // setup some values like lighting, blending, and texturing
            Gl.glEnable(Gl.GL_BLEND);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            // With GL_COLOR_MATERIAL the current glColor feeds the material, and the white global
            // ambient set below makes the ambient term equal that colour.
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_COLOR_MATERIAL);

            float[] LightAmbient = { 1.0f, 1.0f, 1.0f, 1.0f };
            Gl.glLightModelfv(Gl.GL_LIGHT_MODEL_AMBIENT, LightAmbient);
            Gl.glEnable(Gl.GL_TEXTURE_2D);

            // set up the shared rendering context so only one texture has to be loaded
            ((OpenGLWinFormsControl)sender).ShareRenderContext(LevelEditorInfo.masterControl);
        }
        // setup the opengl window (2D)
        private void openGLcontrol_TaoSetupContextDialog(object sender, EventArgs e)
        {
            // clear the screen, set the background color for to clear with
            Gl.glClearColor(SystemColors.Control.R / 255f, SystemColors.Control.G / 255f, SystemColors.Control.B / 255f, 0);
            // Same steps as the palette setup except that the projection uses dialogOpenGL's size.
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

            // setup the view port
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            // this makes the viewport so coordinates from the source image match the same x/y values as they would in open gl
            Glu.gluOrtho2D(0, dialogOpenGL.Width, 0, dialogOpenGL.Height);

            // setup some values like lighting, blending, and texturing
            Gl.glEnable(Gl.GL_BLEND);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_COLOR_MATERIAL);

            float[] LightAmbient = { 1.0f, 1.0f, 1.0f, 1.0f };
            Gl.glLightModelfv(Gl.GL_LIGHT_MODEL_AMBIENT, LightAmbient);
            Gl.glEnable(Gl.GL_TEXTURE_2D);

            // set up the shared rendering context so only one texture has to be loaded
            ((OpenGLWinFormsControl)sender).ShareRenderContext(LevelEditorInfo.masterControl);
        }

        // setup the opengl window (2D)
        private void chapterInfoOpenGL_TaoSetupContext(object sender, EventArgs e)
        {
            // clear the screen, set the background color for to clear with
            Gl.glClearColor(SystemColors.Control.R / 255f, SystemColors.Control.G / 255f, SystemColors.Control.B / 255f, 0);
            // Same steps again, with the projection sized to chapterInfoOpenGL.
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

            // setup the view port
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            // this makes the viewport so coordinates from the source image match the same x/y values as they would in open gl
            Glu.gluOrtho2D(0, chapterInfoOpenGL.Width, 0, chapterInfoOpenGL.Height);

            // setup some values like lighting, blending, and texturing
            Gl.glEnable(Gl.GL_BLEND);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_COLOR_MATERIAL);

            float[] LightAmbient = { 1.0f, 1.0f, 1.0f, 1.0f };
            Gl.glLightModelfv(Gl.GL_LIGHT_MODEL_AMBIENT, LightAmbient);
            Gl.glEnable(Gl.GL_TEXTURE_2D);

            // set up the shared rendering context so only one texture has to be loaded
            ((OpenGLWinFormsControl)sender).ShareRenderContext(LevelEditorInfo.masterControl);
        }

        // draws a highlight to the selected block
        private void drawHighlightBox()
        {
            // disable lighting
            Gl.glDisable(Gl.GL_LIGHTING);
            // Texturing and lighting are off so the quad is flat yellow; both are switched back on
            // at the end for the sprites drawn next.
            Gl.glDisable(Gl.GL_TEXTURE_2D);
            Gl.glPushMatrix();

            // only highlight where the last object was picked
            if (LevelEditorInfo.activePanel == Panels.Objects)
            {
                // The 40-unit square sits at the cell corner computed in processHits.
                Gl.glTranslatef(objectPickedLocation.X, objectPickedLocation.Y, 0);

                Gl.glColor3f(1, 1, 0);
                Gl.glBegin(Gl.GL_QUADS);
                Gl.glVertex3f(0, 0, 0);
                Gl.glVertex3f(40, 0, 0);
                Gl.glVertex3f(40, 40, 0);
                Gl.glVertex3f(0, 40, 0);
                Gl.glEnd();
            }
            // only highlight where the last item was picked
            else if (LevelEditorInfo.activePanel == Panels.Items)
            {
                Gl.glTranslatef(itemPickedLocation.X, itemPickedLocation.Y, 0);

                Gl.glColor3f(1, 1, 0);
                Gl.glBegin(Gl.GL_QUADS);
                Gl.glVertex3f(0, 0, 0);
                Gl.glVertex3f(40, 0, 0);
                Gl.glVertex3f(40, 40, 0);
                Gl.glVertex3f(0, 40, 0);
                Gl.glEnd();
            }
            // only highlight where the last enemy was picked
            else if (LevelEditorInfo.activePanel == Panels.Enemies)
            {
                // Enemy highlights use enemyHighlighterSize, which processHits sets from the
                // enemy's footprint.
                Gl.glTranslatef(enemyPickedLocation.X, enemyPickedLocation.Y, 0);

                Gl.glColor3f(1, 1, 0);
                Gl.glBegin(Gl.GL_QUADS);
                Gl.glVertex3f(0, 0, 0);
                Gl.glVertex3f(enemyHighlighterSize.X, 0, 0);
                Gl.glVertex3f(enemyHighlighterSize.X, enemyHighlighterSize.Y, 0);
                Gl.glVertex3f(0, enemyHighlighterSize.Y, 0);
                Gl.glEnd();
            }
            // enable lighting
            Gl.glPopMatrix();
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_TEXTURE_2D);
        }

        // case of which group of objects we're selecting from
        private void openGLcontrol_MouseUp(object sender, MouseEventArgs e)
        {
            // Select the object/item/enemy that was clicked on
            cursorLocation.X = e.X;
            // The cursor is stored before startPicking, which builds the pick region from it.
            cursorLocation.Y = e.Y;
            // Between startPicking and stopPicking the select calls run in GL_SELECT mode, so
            // nothing reaches the screen and any names they load become hit records.
            startPicking();

            // Panels without a case here, such as Dialog and Triggers, submit nothing, so the hit
            // count is 0 and the previous selection stays.
            switch (Game.gameState)
            {
                case GameState.Dungeon:
                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        objectsTabAllObjects.select(0);
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        itemsTabAllObjects.select(0);
                        itemsTabAllItems.select();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Enemies)
                    {
                        // Only the enemy group is submitted, not enemiesTabAllObjects.
                        enemiesTabAllEnemies.select();
                    }
                    break;
                case GameState.Overworld:
                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        objectsTabOverworldObjects.select();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        itemsTabOverworldObjects.select();
                        overworldAreaTrigger.select();
                    }
                    break;
                case GameState.Village:
                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        objectsTabVillageObjects.select();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        itemsTabVillageObjects.select();
                        villageAreaTrigger.select();

                    }
                    break;
            }
            // stopPicking must run even when nothing was selected, to pop the projection pushed in
            // startPicking and leave selection mode.
            stopPicking();
        }
        private void startPicking()
        {
            // Only width and height are filled; the first two entries stay 0, which puts the
            // viewport origin at the control's corner.
            int[] viewport = new int[4];

            // OpenGL requires the buffer to be registered before GL_SELECT mode is entered.
            Gl.glSelectBuffer(BufferSize, selectionBuffer);
            Gl.glRenderMode(Gl.GL_SELECT);


            Gl.glMatrixMode(Gl.GL_PROJECTION);
            // The current render projection is pushed so stopPicking can restore it.
            Gl.glPushMatrix();
            Gl.glLoadIdentity();

            viewport[2] = objectsOpenGL.Width;
            viewport[3] = objectsOpenGL.Height;

            // Window Y grows downward while GL Y grows upward, so Y is flipped; for example, a
            // click at Y 100 in a 600-tall control picks GL Y 500. The 1x1 region means only
            // geometry under that pixel counts as a hit.
            Glu.gluPickMatrix(cursorLocation.X, (viewport[3] - cursorLocation.Y), 1, 1, viewport);
            // The same orthographic projection as in setup is multiplied in after the pick matrix,
            // so sprites are tested where they appear on screen.
            Glu.gluOrtho2D(0, objectsOpenGL.Width, 0, objectsOpenGL.Height);

            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            // glInitNames empties the name stack so each pick starts with no names.
            Gl.glInitNames();
        }
        private void stopPicking()
        {
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glPopMatrix();
            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glFlush();

            // Leaving selection mode returns the number of hit records; OpenGL returns a negative
            // count when the buffer overflowed, and then the loop in processHits reads no records
            // and chosenName 0 is stored.
            int hits = Gl.glRenderMode(Gl.GL_RENDER);
            if (hits != 0)
                processHits(hits, selectionBuffer);
        }
        /// <summary>
        /// Among the hits, the name with the smallest minimum depth is kept, which is the record
        /// nearest the viewer. Each record is read as count, min depth, max depth and one name. If
        /// no record has names, chosenName stays 0.
        /// </summary>
        private void processHits(int hits, uint[] buffer)
        {
            int i = 0;
            uint chosenName = 0;
            uint smallestZ = uint.MaxValue;

            for (int hitCount = 0; hitCount < hits; hitCount++)
            {
                // A record with names is read from its min depth; a record with no names is passed
                // over by the fixed step below.
                if (buffer[i] != 0)
                {
                    i++;
                    if (buffer[i] < smallestZ)
                    {
                        smallestZ = buffer[i];
                        // buffer[i + 2] skips the max depth to reach the first name.
                        chosenName = buffer[i + 2];
                    }
                }
                // The step assumes one name per record: a record with a name advances 1 + 3 = 4
                // words (count, min, max, name), one without advances 3 (count, min, max).
                i += 3;
            }
            // update the picked location
            if (LevelEditorInfo.activePanel == Panels.Objects)
            {
                LevelEditorInfo.objectClickedOn = chosenName;
                // cursorLocation holds ints, so the division truncates and snaps X to a 38-wide
                // column; for example, X 100 gives 100 / 38 = 2, so 76.
                objectPickedLocation.X = cursorLocation.X / 38 * 38;
                // Y is flipped to GL space and snapped to a 44-tall row plus an offset of 8; for
                // example, in a 600-tall control a click at Y 100 gives (500 / 44) * 44 + 8 = 11 *
                // 44 + 8 = 492.
                objectPickedLocation.Y = ((objectsOpenGL.Height - cursorLocation.Y) / 44) * 44 + 8;
                // Refresh repaints the control so the render handler draws the moved highlight.
                objectsOpenGL.Refresh();
            }
            else if (LevelEditorInfo.activePanel == Panels.Items)
            {
                LevelEditorInfo.itemClickedOn = chosenName;
                itemPickedLocation.X = cursorLocation.X / 38 * 38;
                // Items use itemsOpenGL's height but the same 38 by 44 grid and offset of 8.
                itemPickedLocation.Y = ((itemsOpenGL.Height - cursorLocation.Y) / 44) * 44 + 8;
                itemsOpenGL.Refresh();
            }
            else if (LevelEditorInfo.activePanel == Panels.Enemies)
            {
                // Enemies are not snapped to a grid; the highlight is placed on the enemy whose
                // sprite value equals the picked name.
                LevelEditorInfo.enemyClickedOn = chosenName;
                // There is no break, so the last match wins; if none matches, the highlight keeps
                // its old position and size while enemyClickedOn still changes.
                for (int enemyIndex = 0; enemyIndex < enemiesTabAllEnemies.enemyList.Count; enemyIndex++)
                {
                    if ((uint)enemiesTabAllEnemies.enemyList[enemyIndex].spriteValue == LevelEditorInfo.enemyClickedOn)
                    {
                        // Subtracting 4 places the highlight corner 4 units left of and below the
                        // bounding box's minimum corner.
                        enemyPickedLocation.X = enemiesTabAllEnemies.enemyList[enemyIndex].boundingBox.min.X - 4;
                        enemyPickedLocation.Y = enemiesTabAllEnemies.enemyList[enemyIndex].boundingBox.min.Y - 4;

                        if (enemiesTabAllEnemies.enemyList[enemyIndex] is Enemy1x1)
                        {
                            // For each axis, 40 is used for a one-tile footprint and 70 for two;
                            // any other enemy type keeps the previous size.
                            enemyHighlighterSize.X = 40;
                            enemyHighlighterSize.Y = 40;
                        }
                        else if (enemiesTabAllEnemies.enemyList[enemyIndex] is Enemy1x2)
                        {
                            enemyHighlighterSize.X = 40;
                            enemyHighlighterSize.Y = 70;
                        }
                        else if (enemiesTabAllEnemies.enemyList[enemyIndex] is Enemy2x1)
                        {
                            enemyHighlighterSize.X = 70;
                            enemyHighlighterSize.Y = 40;
                        }
                        else if (enemiesTabAllEnemies.enemyList[enemyIndex] is Enemy2x2)
                        {
                            enemyHighlighterSize.X = 70;
                            enemyHighlighterSize.Y = 70;
                        }
                    }
                }
                enemiesOpenGL.Refresh();
            }
        }

        // change which tab is currently active
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Panels are chosen by the tab's visible text, so a tab whose text matches none of
            // these leaves activePanel unchanged.
            TabControl tabControl = (TabControl)sender;
            if (tabControl.SelectedTab.Text == "Objects")
            {
                LevelEditorInfo.activePanel = Panels.Objects;
            }
            else if (tabControl.SelectedTab.Text == "Items/Special Objects")
            {
                LevelEditorInfo.activePanel = Panels.Items;
            }
            else if (tabControl.SelectedTab.Text == "Enemies")
            {
                LevelEditorInfo.activePanel = Panels.Enemies;
            }
            else if (tabControl.SelectedTab.Text == "Triggers")
            {
                LevelEditorInfo.activePanel = Panels.Triggers;

                // this initializes the list of cutscenes without a trigger if not already initialized
                if (Game.gameState == GameState.Cutscene)
                    InitializeCutsceneTriggers();
            }
            else if (tabControl.SelectedTab.Text == "Dialog")
            {
                LevelEditorInfo.activePanel = Panels.Dialog;
                // Outside cutscenes the dialog panel is reset on each visit; in a cutscene its
                // state is kept.
                if (Game.gameState != GameState.Cutscene)
                    ResetDialog();
            }
        }

        // update the current clicked on selections depending on the game state
        public void updateSelections()
        {
            // Restores the default picks and highlight corners for the mode; the enemy pick is
            // reset only for dungeons, and cutscenes change nothing.
            switch (Game.gameState)
            {
                case GameState.Dungeon:
                    LevelEditorInfo.objectClickedOn = (uint)SpriteValue.ground_normal;
                    LevelEditorInfo.itemClickedOn = (uint)SpriteValue.heart_double;
                    LevelEditorInfo.enemyClickedOn = (uint)SpriteValue.jelly;

                    // These equal the field initializers, so a dungeon palette highlights the same
                    // cell as at startup.
                    objectPickedLocation.Set(0, 492);
                    itemPickedLocation.Set(0, 580);
                    enemyPickedLocation.Set(0, 580);

                    break;
                case GameState.Overworld:
                    LevelEditorInfo.objectClickedOn = (uint)SpriteValue.overworld_water_normal;
                    objectPickedLocation.Set(0, 580);
                    LevelEditorInfo.itemClickedOn = (uint)SpriteValue.overworld_village;
                    itemPickedLocation.Set(0, 580);
                    break;
                case GameState.Village:
                    LevelEditorInfo.objectClickedOn = (uint)SpriteValue.village_ground_normal;
                    objectPickedLocation.Set(0, 580);
                    LevelEditorInfo.itemClickedOn = (uint)SpriteValue.village_fire;
                    itemPickedLocation.Set(0, 580);

                    break;
            }
        }

        // specifies if the current tabbed object has been modified
        private void SetCurrentTabModified(bool modified)
        {
            // While InitializingTab is true the flag is left unchanged.
            if (!InitializingTab)
            {
                // An open room takes precedence over a cutscene; with neither open, nothing is
                // marked.
                if (LevelEditorInfo.currentRoomInTab != null)
                {
                    LevelEditorInfo.currentRoomInTab.modified = modified;
                }
                else if (LevelEditorInfo.currentCutsceneInTab != null)
                {
                    LevelEditorInfo.currentCutsceneInTab.modified = modified;
                }
            }
        }
    }
}
