/*
 * Main editor window: a tab host where each page holds one room or cutscene editor, with docked
 * panels for the project tree, the sprite palette and the room and area property grids around it.
 * addTab opens a page for an explorer node and attaches room views to the shared render context
 * and the renderer here. roomsTabControl_SelectedIndexChanged then copies the selected page's
 * area, room and game state into the static Game and LevelEditorInfo fields. Rendering, menus and
 * the edit, save and play commands all read those fields. After any change of page or project,
 * updateEditMenuItems and updateMenuItems must run so the enabled commands match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Tao.OpenGl;
using Tao.Platform.Windows.Controls;

using ST3;

using ST3LE.Properties;

namespace ST3LE
{
    public class LevelEditor : Form
    {
        /// <summary>
        /// Relative file name, so the game is started from the process working directory. All three
        /// play commands launch it with the project name and indices as arguments.
        /// </summary>
        private const string St3Path = "StarTropics III.exe";

        /// <summary>
        /// The docked panel layout is read from this file in the constructor and written back in
        /// LevelEditor_FormClosing, under the same documents folder the project files use.
        /// </summary>
        private static string DockingConfig
        {
            get { return Game.DocumentsPath + "\\docking.cfg"; }
        }

        /// <summary>
        /// Owns the four docked panels inside programPanel. Its ContentShown and ContentHidden
        /// events keep the View menu check marks in step.
        /// </summary>
        private Crownwood.DotNetMagic.Docking.DockingManager dockingManager;
        /// <summary>
        /// Sprite palette panel. It is also published as LevelEditorInfo.spritesForm, which
        /// LevelEditor_FormClosing tests and then nulls, so its teardown runs only once.
        /// </summary>
        public SpritesForm spritesTab;
        /// <summary>
        /// Two instances of one property-grid panel. The room one shows the current room's dungeon
        /// or village properties, or the selected cutscene scene. The area one shows the current
        /// area's properties.
        /// </summary>
        private PropertiesForm roomPropertiesTab;
        private PropertiesForm areaPropertiesTab;
        private ExplorerForm explorerTab;
        /// <summary>
        /// Docking entries for the panels; their Visible flags drive both the View menu toggles and
        /// updateViewMenuItems.
        /// </summary>
        private Crownwood.DotNetMagic.Docking.Content spritesTabDock;
        private Crownwood.DotNetMagic.Docking.Content propertyListDock;
        private Crownwood.DotNetMagic.Docking.Content areaPropertyListDock;
        private Crownwood.DotNetMagic.Docking.Content explorerDock;

        /// <summary>
        /// The designer controls are built first because the docking manager is created on
        /// programPanel. Default docking is set up before any saved layout is loaded, so a saved
        /// layout overrides the defaults and a failed load leaves them in place.
        /// </summary>
        public LevelEditor()
        {
            this.InitializeComponent();
            // Other forms reach the main window through this static field.
            LevelEditorInfo.mainForm = this;

            // Editor settings are loaded here and written back by ConfigLE.Save when the form
            // closes.
            ConfigLE.Load();
            Game.isCustomDungeon = true;

            //Initialize Docking Manager.
            this.dockingManager =
                new Crownwood.DotNetMagic.Docking.DockingManager(this.programPanel, Crownwood.DotNetMagic.Common.VisualStyle.Office2003);

            //Initalize and add controls to DockingManger.
            this.spritesTab = new SpritesForm();
            // areaPropertiesTab is later docked as a second page of the room properties window
            // rather than in a window of its own.
            this.roomPropertiesTab = new PropertiesForm();
            this.areaPropertiesTab = new PropertiesForm();
            this.explorerTab = new ExplorerForm();

            // Contents.Add only registers each panel with a title. Nothing is placed on screen
            // until AddContentWithState below.
            this.explorerDock = dockingManager.Contents.Add(this.explorerTab, "Project");
            this.spritesTabDock = dockingManager.Contents.Add(this.spritesTab, "Sprites");
            this.propertyListDock = dockingManager.Contents.Add(this.roomPropertiesTab, "Room Properties");
            this.areaPropertyListDock = dockingManager.Contents.Add(this.areaPropertiesTab, "Area Properties");

            //Connect different windows together.
            //DockingManager.AddContentWithState creates a new window and returns the reference instance
            Crownwood.DotNetMagic.Docking.WindowContent explorerWC = dockingManager.AddContentWithState(this.explorerDock,
                Crownwood.DotNetMagic.Docking.State.DockLeft);
            // Sprites and room properties both dock on the right, each in its own window.
            Crownwood.DotNetMagic.Docking.WindowContent spriteWC = dockingManager.AddContentWithState(this.spritesTabDock,
                Crownwood.DotNetMagic.Docking.State.DockRight);
            Crownwood.DotNetMagic.Docking.WindowContent propertyWC = dockingManager.AddContentWithState(this.propertyListDock,
                Crownwood.DotNetMagic.Docking.State.DockRight);

            //Add another content to a window.
            propertyWC.Contents.Add(this.areaPropertyListDock);

            //Set default size for auto hide
            explorerDock.AutoHideSize = new Size(215, 200);
            // Auto-hide sizes match the docked widths set below: 215 for the explorer, 420 for
            // sprites and 250 for both property panels.
            spritesTabDock.AutoHideSize = new Size(420, 200);
            propertyListDock.AutoHideSize = new Size(250, 200);
            areaPropertyListDock.AutoHideSize = new Size(250, 200);

            //Set default window size
            explorerWC.Width = 215;
            // Area properties shares the room properties window, so the last two lines set the
            // same window's width to 250.
            spritesTabDock.ParentWindowContent.Width = 420;
            propertyListDock.ParentWindowContent.Width = 250;
            areaPropertyListDock.ParentWindowContent.Width = 250;

            //Hide all contents.
            this.dockingManager.HideAllContents();

            //Show all contents.
            this.dockingManager.ShowAllContents();

            //Hide sprite window so it looks good on first load
            this.dockingManager.ToggleContentAutoHide(spritesTabDock);

            // Any error while reading a saved layout is swallowed, leaving the default layout
            // built above.
            try
            {
                // On the first run no file exists yet; it is written when the form closes.
                if (File.Exists(LevelEditor.DockingConfig))
                {
                    //Load previous docking configuration.
                    this.dockingManager.LoadConfigFromFile(LevelEditor.DockingConfig);
                }
            }
            catch (Exception)
            {

            }
            // The visibility handlers are attached only after the default and saved layouts are
            // applied, so those setup changes do not run updateViewMenuItems. It is called once
            // directly below instead.
            this.dockingManager.ContentHidden +=
                new Crownwood.DotNetMagic.Docking.DockingManager.ContentHandler(this.dockingManager_ContentVisibilityChanged);
            this.dockingManager.ContentShown +=
                new Crownwood.DotNetMagic.Docking.DockingManager.ContentHandler(this.dockingManager_ContentVisibilityChanged);

            updateViewMenuItems();
            // The tab handlers and other forms read these panels through LevelEditorInfo rather
            // than through this form's fields.
            LevelEditorInfo.spritesForm = this.spritesTab;
            LevelEditorInfo.explorerForm = this.explorerTab;
            LevelEditorInfo.roomPropertiesForm = this.roomPropertiesTab;
        }

        /// <summary>
        /// Handles area and room tab opening
        /// </summary>
        /// <param name="name"></param>
        public void addTab(string name)
        {
            // Ignore double-clicking on the project name
            if (name == Game.customGameName) { return; }

            // Ignore double-clicking on folders
            if (explorerTab.explorerTree.SelectedNode.Level < 2) { return; }

            // Only nodes at level 2 or deeper get this far: a room under an area, or a cutscene
            // under the Cutscenes node. The tab strip, hidden while it is empty, is shown first.
            roomsTabControl.Visible = true;

            // The Cutscenes node is always the first child of the project root, in both new and
            // opened projects. A parent at index 0 therefore means the clicked node is a cutscene;
            // every other parent is an area.
            if (explorerTab.explorerTree.SelectedNode.Parent.Index == 0)
            {
                // Open a cutscene

                int cutsceneIndex = LevelEditorInfo.FindCutsceneIndex(name);

                // Check if this tab is already open
                foreach (TabPage tab in roomsTabControl.TabPages)
                {
                    // A tab's tool tip text is its identity, folder plus node name. Reopening a
                    // node only selects the existing tab. For example, a cutscene named intro is
                    // keyed as Cutscenes\intro.
                    if (tab.ToolTipText == "Cutscenes\\" + name)
                    {
                        roomsTabControl.SelectedTab = tab;
                        return;
                    }
                }

                // The cutscene index comes from a name lookup. The tab keeps it, and the play
                // command later reads CutsceneIndex from the tab.
                CutsceneTab newCutsceneTab = new CutsceneTab(name, cutsceneIndex);

                TabPage newTabPage = new TabPage(name);
                newTabPage.ToolTipText = "Cutscenes\\" + name;
                newTabPage.Controls.Add(newCutsceneTab);

                roomsTabControl.TabPages.Add(
                    newTabPage
                    );

                // Selecting the page may already raise SelectedIndexChanged, which sets
                // LevelEditorInfo.currentCutsceneInTab.
                roomsTabControl.SelectedTab = newTabPage;

                newCutsceneTab.Dock = System.Windows.Forms.DockStyle.Fill;

                // If the event did not make this tab current, for example because the selection
                // did not change, the handler is run directly. That way the game state, menus and
                // property grids follow the new tab.
                if (LevelEditorInfo.currentCutsceneInTab != newCutsceneTab)
                {
                    roomsTabControl_SelectedIndexChanged(null, EventArgs.Empty);
                }
            }
            else
            {
                // Open a room

                string areaName = explorerTab.explorerTree.SelectedNode.Parent.Text;

                // Check if this tab is already open
                foreach (TabPage tab in roomsTabControl.TabPages)
                {
                    // Rooms are keyed as area name plus room name, so two areas can each have an
                    // open room with the same name.
                    if (tab.ToolTipText == areaName + "\\" + name)
                    {
                        roomsTabControl.SelectedTab = tab;
                        return;
                    }
                }

                // Temporarily store this here
                GameState tempGameState = Game.gameState;

                // The shared current area, area name and game state are switched to the room's
                // area before the room lookup and view setup below, because those read
                // Game.currentArea.
                Game.currentArea =
                    LevelEditorInfo.FindAreaIndex(explorerTab.explorerTree.SelectedNode.Parent.Text);
                Game.customAreaName = Game.areas[Game.currentArea].areaName;

                // The game state is parsed from the name of the area's AreaType, so every AreaType
                // name must also exist in GameState or Enum.Parse throws. For example, an area of
                // type Dungeon gives GameState.Dungeon.
                Game.gameState =
                    (GameState)Enum.Parse(typeof(GameState), Game.areas[Game.currentArea].areaProperties.AreaType.ToString());

                // The sprite palette is rebuilt only when the state really changes, such as moving
                // from a village room to a dungeon room.
                if (tempGameState != Game.gameState)
                {
                    spritesTab.updateSelections();
                }

                // The lookup gives -1 when no room matches. The tab is still created, but it gets
                // no render setup.
                int roomIndex = LevelEditorInfo.FindRoomIndex(name);
                Game.currentRoom = roomIndex;

                RoomTab newRoomTab = new RoomTab(name, roomIndex, Game.currentArea);

                if (roomIndex != -1)
                {
                    // The view's Text carries the room index as a string, and
                    // roomOpenGL_TaoRenderScene reads it back with Convert.ToInt32. That is how
                    // one shared handler knows which room to draw; room 5 is stored as "5".
                    newRoomTab.roomOpenGL.Text = roomIndex.ToString();
                    newRoomTab.roomOpenGL.TaoRenderScene += new EventHandler(this.roomOpenGL_TaoRenderScene);
                    newRoomTab.roomOpenGL.TaoSetupContext += new EventHandler(this.roomOpenGL_TaoSetupContext);
                    // The context is set up first and then shares the master control's render
                    // context, so textures loaded once serve every open room view; rendering is
                    // switched on last.
                    newRoomTab.roomOpenGL.TaoInitializeContexts();
                    newRoomTab.roomOpenGL.ShareRenderContext(LevelEditorInfo.masterControl);
                    newRoomTab.roomOpenGL.TaoRenderEnabled = true;

                    // Village and overworld rooms never get scrolling here, whatever their dungeon
                    // width value is.
                    if (Game.gameState == GameState.Dungeon && Game.areas[Game.currentArea].rooms[roomIndex].dungeonProperties.Width ==
                        Room.DungeonProperties.RoomWidth_.Wide)
                    {
                        // Make the room scroll if Width is 2 (32 blocks wide)
                        newRoomTab.SetRoomPanelAutoScroll(true);
                    }

                    // Textures are updated for this room before the first Refresh, so the first
                    // frame already draws with them.
                    LevelEditorInfo.UpdateTextures(roomIndex);
                    newRoomTab.roomOpenGL.Refresh();
                }

                TabPage newTabPage = new TabPage(name);
                // This key must equal the areaName key tested in the loop above, or reopening the
                // room would add a second tab. Both come from the area's name.
                newTabPage.ToolTipText = Game.customAreaName + "\\" + name;
                newTabPage.Controls.Add(newRoomTab);

                roomsTabControl.TabPages.Add(
                    newTabPage
                    );

                roomsTabControl.SelectedTab = newTabPage;

                // As with cutscenes, the handler is run directly when the selection event did not
                // make this room current.
                if (LevelEditorInfo.currentRoomInTab != newRoomTab)
                {
                    roomsTabControl_SelectedIndexChanged(null, EventArgs.Empty);
                }
                // The first recorded state is the room as opened. updateEditMenuItems treats that
                // first state as nothing to undo.
                LevelEditorInfo.currentRoomInTab.addUndoState();
            }
        }

        /// <summary>
        /// Fires for each room that the room panel needs to be updated.<br/>
        /// In other words, this renders the room sprites, platform, etc for each tab.
        /// </summary>
        private void roomOpenGL_TaoRenderScene(object sender, EventArgs e)
        {
             // Every open room view shares this handler. The room index comes from the view's
             // Text, but the area is always Game.currentArea, which SelectedIndexChanged sets from
             // the selected tab.
             int currentRoom = Convert.ToInt32(((OpenGLWinFormsControl)sender).Text);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            // The matrix is pushed so the pop at the end undoes whatever translation the chosen
            // mode leaves behind.
            Gl.glPushMatrix();

            // In any other game state, such as Cutscene, the switch draws nothing and only the
            // grid appears.
            switch (Game.gameState)
            {
                // Dungeon rooms draw objects 96 units down, then items and enemies 8 further down
                // at 104, then move back up 8. The pop removes the remaining 96.
                case GameState.Dungeon:
                    // The room's TileSet value is stored as the current texture number before any
                    // dungeon drawing.
                    Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[currentRoom].dungeonProperties.TileSet;
                    Gl.glTranslatef(0, -96, 0);
                    Game.areas[Game.currentArea].rooms[currentRoom].dungeonObjects.draw(currentRoom);
                    Gl.glTranslatef(0, -8, 0);
                    Game.areas[Game.currentArea].rooms[currentRoom].items.draw();
                    Game.areas[Game.currentArea].rooms[currentRoom].dungeonEnemies.draw();
                    Gl.glTranslatef(0, 8, 0);
                    break;
                // Overworld rooms shift down 16 for objects and another 16 for area triggers. The
                // final move up of 32 brings the net offset back to zero.
                case GameState.Overworld:
                    Gl.glTranslatef(0, -16, 0);
                    Game.areas[Game.currentArea].rooms[currentRoom].overworldObjects.draw();
                    Gl.glTranslatef(0, -16, 0);
                    Game.areas[Game.currentArea].rooms[currentRoom].drawAreaTriggers();
                    Gl.glTranslatef(0, 32, 0);
                    break;
                // Village rooms use the same offsets as overworld, with their own tile set chosen
                // first, and rely on the pop to undo the 32-unit shift.
                case GameState.Village:
                    Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[currentRoom].villageProperties.TileSet;
                    Gl.glTranslatef(0, -16, 0);
                    Game.areas[Game.currentArea].rooms[currentRoom].villageObjects.draw(-1);
                    Gl.glTranslatef(0, -16, 0);
                    Game.areas[Game.currentArea].rooms[currentRoom].drawAreaTriggers();
                    break;
            }

            // Draw Grid
            drawGrid();

            Gl.glPopMatrix();
        }

        /// <summary>
        /// Set up the OpenGL context.
        /// </summary>
        private void roomOpenGL_TaoSetupContext(object sender, EventArgs e)
        {
            // Runs when a view's context is initialized. The clear colour is the system control
            // colour scaled from bytes to the range 0 to 1, so empty space matches the window; a
            // channel of 240 becomes about 0.94.
            Gl.glClearColor(
                SystemColors.Control.R / 255.0f,
                SystemColors.Control.G / 255.0f,
                SystemColors.Control.B / 255.0f,
                0.0f);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

            //set up projection matrix
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            // The projection is chosen from the game state at setup time. Dungeon views span 0 to
            // 0x3FF across and 0 to 0x16F up; the others span 0 to 0x1FF by 0 to 0x1BF.
            if (Game.gameState == GameState.Dungeon)
            {
                Glu.gluOrtho2D(0.0, 0x3FF, 0.0, 0x16F);
            }
            else
            {
                Glu.gluOrtho2D(0.0, 0x1FF, 0.0, 0x1BF);
            }

            // Alpha blending lets transparent sprite pixels show what lies beneath them.
            Gl.glEnable(Gl.GL_BLEND);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            // Lighting is on with a full white ambient model, so lit, textured sprites keep their
            // own colours; drawGrid switches lighting off for its plain lines.
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_LIGHT0);

            // Prepare the light parameters.
            float[] model_ambient = new float[] { 1.0f, 1.0f, 1.0f, 1.0f };
            Gl.glLightModelfv(Gl.GL_LIGHT_MODEL_AMBIENT, model_ambient);

            Gl.glEnable(Gl.GL_TEXTURE_2D);
        }

        /// <summary>
        /// This draws a black grid of lines that show the outline of each sprite, platform, etc.
        /// </summary>
        private void drawGrid()
        {
            // Lighting and texturing are off while the lines are drawn, so they come out plain
            // black. Both are switched back on afterwards because the sprite drawing in
            // roomOpenGL_TaoRenderScene depends on them.
            Gl.glDisable(Gl.GL_LIGHTING);
            Gl.glDisable(Gl.GL_TEXTURE_2D);
            Gl.glColor3f(0, 0, 0);
            Gl.glBegin(Gl.GL_LINES);
            // Lines are drawn every 32 units from 0 to 0x400. t takes 33 values, and each adds one
            // vertical line of height 480 and one horizontal line of width 0x400, 66 lines in all;
            // parts outside the projection are clipped.
            for (int t = 0x0; t <= 0x400; t += 32)
            {
                Gl.glVertex2f(t, 0x0);
                Gl.glVertex2f(t, 480);
                Gl.glVertex2f(0x0, t);
                Gl.glVertex2f(0x400, t);
            }
            Gl.glEnd();
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_TEXTURE_2D);
        }

        /// <summary>
        /// Called when the Area combo box selection changes.
        /// </summary>
        public void areaChanged()
        {
            // Exit if no rooms are open
            if (roomsTabControl.SelectedIndex == -1) { return; }

            // Close/re-open all open tabs, so they can reflect the area change
            for (int i = 0; i < roomsTabControl.TabPages.Count; i++)
            {
                // Each page holds its editor at Controls[0]. Cutscene pages fail this test and are
                // left alone.
                RoomTab roomTab = null;
                if (roomsTabControl.TabPages[i].Controls[0] is RoomTab)
                {
                    roomTab = (RoomTab)roomsTabControl.TabPages[i].Controls[0];
                }
                if (roomTab != null)
                {
                    string tempName = roomTab.name;
                    int tempAreaIndex = roomTab.areaIndex;
                    int tempRoomIndex = roomTab.roomIndex;

                    // Only rooms of Game.currentArea are rebuilt; rooms of other areas keep their
                    // old views.
                    if (Game.currentArea == tempAreaIndex)
                    {
                        // The old view is disposed before a replacement is built with the same
                        // name, room index and area.
                        roomTab.Dispose();

                        RoomTab newRoomTab = new RoomTab(tempName, tempRoomIndex, Game.currentArea);
                        // The new view keeps the room's unsaved state and its undo history.
                        newRoomTab.modified = roomTab.modified;
                        newRoomTab.undo = roomTab.undo;

                        // The replacement is set up as in addTab, except that Main.LoadRoom is
                        // also called for the room before its textures are updated.
                        if (tempRoomIndex != -1)
                        {
                            newRoomTab.roomOpenGL.Text = tempRoomIndex.ToString();
                            newRoomTab.roomOpenGL.TaoRenderScene += new EventHandler(this.roomOpenGL_TaoRenderScene);
                            newRoomTab.roomOpenGL.TaoSetupContext += new EventHandler(this.roomOpenGL_TaoSetupContext);
                            newRoomTab.roomOpenGL.TaoInitializeContexts();
                            newRoomTab.roomOpenGL.ShareRenderContext(LevelEditorInfo.masterControl);
                            newRoomTab.roomOpenGL.TaoRenderEnabled = true;

                            if (Game.gameState == GameState.Dungeon && Game.areas[Game.currentArea].rooms[tempRoomIndex].dungeonProperties.Width ==
                                Room.DungeonProperties.RoomWidth_.Wide)
                            {
                                // Make the room scroll if Width is 2 (32 blocks wide)
                                newRoomTab.SetRoomPanelAutoScroll(true);
                            }

                            Main.LoadRoom(tempRoomIndex);
                            LevelEditorInfo.UpdateTextures(tempRoomIndex);
                            newRoomTab.roomOpenGL.Refresh();
                        }
                        newRoomTab.Show();
                        // The new view goes into the same page, so tab order, titles and tool tip
                        // keys stay unchanged.
                        roomsTabControl.TabPages[i].Controls.Add(newRoomTab);
                    }
                }
            }
            // Triggers in the sprite panel are reset before the handler below loads them again for
            // the current tab.
            spritesTab.ResetTrigger();
            // The editor's current room tab, menus and grids follow the new views.
            roomsTabControl_SelectedIndexChanged(null, EventArgs.Empty);
        }

        #region Tab

        private void roomsTabControl_TabClosing(object sender, TabControlExt.TabClosingEventArgs e)
        {
            // With nothing selected there is nothing to close.
            if (roomsTabControl.SelectedIndex == -1) { return; }

            // Room and cutscene editors both derive from EditorTab, so one prompt serves both.
            EditorTab editorTab = e.Tab.Controls[0] as EditorTab;
            if (editorTab != null)
            {
                if (editorTab.modified)
                {
                    // Yes saves the tab and then the project file. No calls Revert before the tab
                    // goes. Cancel stops the close; closeAllRooms detects this because the tab is
                    // still selected afterwards.
                    DialogResult result = MessageBox.Show(
                        "'" + editorTab.name + "' has been modified.  Do you wish to save changes?",
                        "StarTropics III Level Editor",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning
                        );
                    if (result == DialogResult.Yes)
                    {
                        editorTab.Save();
                        Project.Save();
                    }
                    else if (result == DialogResult.No)
                    {
                        editorTab.Revert();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // The editor is disposed only when the close goes ahead; a cancelled close returns
                // before this point.
                editorTab.Dispose();
            }
        }

        private void roomsTabControl_TabClosed(object sender, TabControlExt.TabClosedEventArgs e)
        {
            // After the last page closes no index is selected, and the empty tab strip is hidden
            // until addTab shows it again.
            if (roomsTabControl.SelectedIndex == -1)
            {
                roomsTabControl.Visible = false;
            }
        }

        private void roomsTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // There are three cases: a cutscene page, no usable room page, or a room page. Each
            // sets at most one of currentCutsceneInTab and currentRoomInTab, which the save, edit
            // and play commands test to know what is open. addTab and areaChanged also call this
            // handler directly, with a null sender.
            if (roomsTabControl.SelectedTab != null && roomsTabControl.SelectedTab.Controls[0] is CutsceneTab)
            {
                // Lets us know if this was a room-type
                LevelEditorInfo.currentCutsceneInTab = (CutsceneTab)roomsTabControl.SelectedTab.Controls[0];
                LevelEditorInfo.currentRoomInTab = null;

                // Game state is Cutscene while a cutscene page is selected. The room branch parses
                // it back from the area type.
                Game.gameState = GameState.Cutscene;

                spritesTab.ResetTrigger();
                spritesTab.ResetDialog();

                updateEditMenuItems();
                updateMenuItems();

                // Cutscenes have no Area Properties
                areaPropertiesTab.propertyGrid1.SelectedObject = null;

                // Room properties shows the last scene clicked in the cutscene editor, or nothing
                // if no scene has been clicked yet.
                CutsceneScene scene = LevelEditorInfo.currentCutsceneInTab.LastSelected;
                if (scene != null)
                {
                    LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject =
                        Game.cutscenes[scene.CutsceneIndex].scenes[scene.SceneIndex];

                    // Update the list of usable sprites
                    // (call after roomsPropertiesForm is set to the current scene,
                    //  so that the "enabled" option is correct)
                    LevelEditorInfo.spritesForm.SceneHasBeenClickedOn(scene);
                }
                else
                {
                    LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject = null;
                }
            }
            else if (roomsTabControl.SelectedTab == null ||
                ((RoomTab)roomsTabControl.SelectedTab.Controls[0]).areaIndex == -1)
            {
                roomPropertiesTab.propertyGrid1.SelectedObject = null;
                LevelEditorInfo.currentRoomInTab = null;
                LevelEditorInfo.currentCutsceneInTab = null;

                updateEditMenuItems();
                updateMenuItems();
                spritesTab.ResetTrigger();
                spritesTab.ResetDialog();
                // With no room open the trigger list is disabled; the room branch enables it
                // again.
                spritesTab.triggerComboBox.Enabled = false;

                areaPropertiesTab.propertyGrid1.SelectedObject = null;
                roomPropertiesTab.propertyGrid1.SelectedObject = null;

                // The tab strip is hidden only when no page is selected at all. A room page with
                // area -1 stays visible.
                if (roomsTabControl.SelectedIndex == -1)
                {
                    roomsTabControl.Visible = false;
                }
            }
            else
            {
                // The selected room becomes the shared current room, and its area, room index,
                // area name and game state are copied out, so rendering and the edit commands act
                // on this room.
                LevelEditorInfo.currentRoomInTab = (RoomTab)roomsTabControl.SelectedTab.Controls[0];
                LevelEditorInfo.currentCutsceneInTab = null;

                // Temporarily store this here
                GameState tempGameState = Game.gameState;

                Game.currentArea = LevelEditorInfo.currentRoomInTab.areaIndex;
                Game.currentRoom = LevelEditorInfo.currentRoomInTab.roomIndex;
                Game.customAreaName = Game.areas[Game.currentArea].areaName;
                // Parsed from the AreaType name, as in addTab.
                Game.gameState = (GameState)Enum.Parse(typeof(GameState), Game.areas[Game.currentArea].areaProperties.AreaType.ToString());

                if (tempGameState != Game.gameState)
                {
                    spritesTab.updateSelections();
                }

                if (Game.gameState == GameState.Dungeon)
                {
                    // The room is found by looking up the tab's title in the current area, not
                    // through the tab's stored roomIndex.
                    roomPropertiesTab.propertyGrid1.SelectedObject =
                        Game.areas[Game.currentArea].rooms[LevelEditorInfo.FindRoomIndex(roomsTabControl.SelectedTab.Text)].dungeonProperties;
                }
                else if (Game.gameState == GameState.Village)
                {
                    roomPropertiesTab.propertyGrid1.SelectedObject =
                        Game.areas[Game.currentArea].rooms[LevelEditorInfo.FindRoomIndex(roomsTabControl.SelectedTab.Text)].villageProperties;
                }
                else
                {
                    // Any other area type, such as Overworld, has no room properties object here,
                    // so the grid is emptied.
                    roomPropertiesTab.propertyGrid1.SelectedObject = null;
                }

                areaPropertiesTab.propertyGrid1.SelectedObject = Game.areas[Game.currentArea].areaProperties;

                // Only the sprite palette page now showing is redrawn, so it matches the newly
                // current room.
                if (LevelEditorInfo.activePanel == Panels.Objects)
                {
                    LevelEditorInfo.spritesForm.objectsOpenGL.Refresh();
                }
                else if (LevelEditorInfo.activePanel == Panels.Items)
                {
                    LevelEditorInfo.spritesForm.itemsOpenGL.Refresh();
                }
                else if (LevelEditorInfo.activePanel == Panels.Enemies)
                {
                    LevelEditorInfo.spritesForm.enemiesOpenGL.Refresh();
                }

                // Triggers are reset and then loaded from the newly current room.
                spritesTab.triggerComboBox.Enabled = true;
                LevelEditorInfo.spritesForm.ResetTrigger();
                LevelEditorInfo.spritesForm.UpdateTriggers();
                spritesTab.ResetDialog();

                updateEditMenuItems();
                updateMenuItems();
            }
        }

        private void roomsTabControl_MouseUp(object sender, MouseEventArgs e)
        {
            // The page under the pointer is selected for any mouse button, so a right-click acts
            // on the clicked tab rather than the one selected before. A click outside every tab
            // rectangle leaves the selection unchanged.
            for (int i = 0; i < roomsTabControl.TabCount; i++)
            {
                if (roomsTabControl.GetTabRect(i).Contains(e.Location))
                {
                    roomsTabControl.SelectedIndex = i;
                    break;
                }
            }

            // The context menu's Save item shows the name of the tab it will save, because
            // saveToolStripMenuItem_Click saves whichever tab is now selected.
            if (e.Button == MouseButtons.Right)
            {
                // Right-click
                saveToolStripMenuItem.Text = "Save " + ((EditorTab)roomsTabControl.SelectedTab.Controls[0]).name;
                contextMenuStrip1.Show(Control.MousePosition);
            }
        }

        #endregion
        /// <summary>
        /// Both the shown and hidden events land here, and the whole View menu is recomputed.
        /// </summary>
        private void dockingManager_ContentVisibilityChanged(Crownwood.DotNetMagic.Docking.Content c, EventArgs cea)
        {
            updateViewMenuItems();
        }

        /// <summary>
        /// Handles the form closing
        /// </summary>
        private void LevelEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each open tab is closed with its unsaved-changes prompt. Choosing Cancel on any of
            // them cancels closing the window, and the tabs already closed stay closed.
            if (this.closeAllRooms(null) == false)
            {
                e.Cancel = true;
                return;
            }

            // spritesForm is nulled below, so the layout save and the sprite panel disposal run at
            // most once, even if this handler is entered again.
            if (LevelEditorInfo.spritesForm != null)
            {
                Util.CreateFolderIfNecessary(LevelEditor.DockingConfig);
                dockingManager.SaveConfigToFile(LevelEditor.DockingConfig);
            }

            // The master view holds the render context that every room view shares, so it is
            // disposed only after all tabs have been closed above.
            if (LevelEditorInfo.masterControl != null)
            {
                LevelEditorInfo.masterControl.Dispose();
                LevelEditorInfo.masterControl = null;
            }

            if (LevelEditorInfo.spritesForm != null)
            {
                spritesTab.Dispose();
                LevelEditorInfo.spritesForm = null;
            }

            // The editor settings loaded in the constructor are written back.
            ConfigLE.Save();
            GC.Collect();
            // Exit is called explicitly, because the Exit menu item also comes here directly
            // rather than through Close. Only then: Exit raises this handler again (under Mono
            // with no end), and closing the window ends the application by itself.
            if (sender == null)
                Application.Exit();
        }

        /// <summary>
        /// Refreshes the area and room property grids
        /// </summary>
        public void RefreshPropertyGrids()
        {
            // Redraws both grids without changing the objects they show, for use after those
            // objects were changed elsewhere.
            areaPropertiesTab.propertyGrid1.Refresh();
            roomPropertiesTab.propertyGrid1.Refresh();
        }

        /// <summary>
        /// Disposes of all resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container holds the context menu, so that menu is disposed here before
            // the base form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Container passed to the context menu's constructor, so the menu is disposed along with
        /// it.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem2;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// The public menu items and buttons are switched on and off by updateEditMenuItems and
        /// updateMenuItems, alongside some private ones.
        /// </summary>
        public ToolStripMenuItem saveAllToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        public ToolStripMenuItem undoToolStripMenuItem;
        public ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        public ToolStripMenuItem copyToolStripMenuItem;
        public ToolStripMenuItem pasteToolStripMenuItem;
        public ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        public ToolStripMenuItem revertToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem2;
        private ToolStripMenuItem helpContentsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Panel programPanel;
        private ToolStrip toolStrip1;
        private ToolStripButton newToolStripButton;
        private ToolStripButton openToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        public ToolStripButton addNewRoomToolStripButton;
        public ToolStripButton saveRoomToolStripButton;
        public ToolStripButton saveAllToolStripButton;
        private ToolStripSeparator toolStripSeparator6;
        public ToolStripButton copyToolStripButton;
        public ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator7;
        public ToolStripButton undoToolStripButton;
        public ToolStripButton redoToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton helpToolStripButton;
        /// <summary>
        /// Opens in the project's dungeons folder. RestoreDirectory puts the working directory back
        /// after the dialog, which the relative game and help file names depend on.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private ToolStripMenuItem projectToolStripMenuItem;
        private ToolStripMenuItem goToAreaLayoutToolStripMenuItem;
        private ToolStripMenuItem playCurrentAreaToolStripMenuItem;
        private ToolStripMenuItem playCurrentRoomToolStripMenuItem;
        public ToolStripMenuItem saveRoomToolStripMenuItem;
        public ToolStripMenuItem addNewAreaToolStripMenuItem;
        public ToolStripMenuItem addNewRoomToolStripMenuItem;
        private ToolStripButton addNewAreaToolStripButton;
        private ToolStripMenuItem cutToolStripMenuItem;
        public ToolStripMenuItem addToolStripMenuItem;
        public ToolStripButton cutToolStripButton;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem viewProjectToolStripMenuItem;
        private ToolStripMenuItem viewRoomPropertiesToolStripMenuItem;
        private ToolStripMenuItem viewAreaPropertiesToolStripMenuItem;
        protected ToolStripMenuItem viewSpritesToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        /// <summary>
        /// Each page holds its editor, a RoomTab or a CutsceneTab, at Controls[0], which every
        /// handler here reads.
        /// </summary>
        public TabControlExt roomsTabControl;
        /// <summary>
        /// Shown by roomsTabControl_MouseUp on a right-click, with Save, Close and Close All But
        /// This.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripButton addNewCutsceneToolStripButton;
        private ToolStripMenuItem addNewCutsceneToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem playCurrentCutsceneToolStripMenuItem;
        private ToolStripMenuItem closeAllButThisToolStripMenuItem;

        /// <summary>
        /// Builds the menus, toolbar, tab host and context menu and wires their events. Toolbar
        /// buttons reuse the menu items' click handlers, so both routes run the same code. Items
        /// that need an open project or tab start disabled until updateMenuItems or
        /// updateEditMenuItems turns them on. The toolbar sits at y 23, inside the 50-pixel band
        /// that the menu strip's 29-pixel bottom padding leaves, and programPanel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem2 = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.loadToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.saveRoomToolStripMenuItem = new ToolStripMenuItem();
            this.saveAllToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.importToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.undoToolStripMenuItem = new ToolStripMenuItem();
            this.redoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.cutToolStripMenuItem = new ToolStripMenuItem();
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.pasteToolStripMenuItem = new ToolStripMenuItem();
            this.clearToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.revertToolStripMenuItem = new ToolStripMenuItem();
            this.projectToolStripMenuItem = new ToolStripMenuItem();
            this.goToAreaLayoutToolStripMenuItem = new ToolStripMenuItem();
            this.playCurrentAreaToolStripMenuItem = new ToolStripMenuItem();
            this.playCurrentRoomToolStripMenuItem = new ToolStripMenuItem();
            this.playCurrentCutsceneToolStripMenuItem = new ToolStripMenuItem();
            this.addToolStripMenuItem = new ToolStripMenuItem();
            this.addNewAreaToolStripMenuItem = new ToolStripMenuItem();
            this.addNewRoomToolStripMenuItem = new ToolStripMenuItem();
            this.addNewCutsceneToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.viewProjectToolStripMenuItem = new ToolStripMenuItem();
            this.viewSpritesToolStripMenuItem = new ToolStripMenuItem();
            this.viewRoomPropertiesToolStripMenuItem = new ToolStripMenuItem();
            this.viewAreaPropertiesToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem2 = new ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.programPanel = new Panel();
            this.roomsTabControl = new TabControlExt();
            this.toolStrip1 = new ToolStrip();
            this.newToolStripButton = new ToolStripButton();
            this.openToolStripButton = new ToolStripButton();
            this.toolStripSeparator = new ToolStripSeparator();
            this.addNewAreaToolStripButton = new ToolStripButton();
            this.addNewRoomToolStripButton = new ToolStripButton();
            this.addNewCutsceneToolStripButton = new ToolStripButton();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.saveRoomToolStripButton = new ToolStripButton();
            this.saveAllToolStripButton = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.cutToolStripButton = new ToolStripButton();
            this.copyToolStripButton = new ToolStripButton();
            this.pasteToolStripButton = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.undoToolStripButton = new ToolStripButton();
            this.redoToolStripButton = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.helpToolStripButton = new ToolStripButton();
            this.openFileDialog1 = new OpenFileDialog();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.closeAllButThisToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.programPanel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem2,
            this.editToolStripMenuItem,
            this.projectToolStripMenuItem,
            this.addToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem2});
            // The strip keeps its set size: Mono's AutoSize adds the padding to it again, which
            // puts the menu under the toolbar.
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(6, 2, 0, 29);
            this.menuStrip1.Size = new Size(994, 50);
            this.menuStrip1.Stretch = false;
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem2
            // 
            this.fileToolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] {
            this.newToolStripMenuItem,
            this.loadToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveRoomToolStripMenuItem,
            this.saveAllToolStripMenuItem,
            this.toolStripSeparator1,
            this.importToolStripMenuItem,
            this.toolStripSeparator9,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem2.Name = "fileToolStripMenuItem2";
            this.fileToolStripMenuItem2.Size = new Size(37, 19);
            this.fileToolStripMenuItem2.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = Resources.menuNewProject;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.N;
            this.newToolStripMenuItem.Size = new Size(187, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Image = Resources.menuOpenProject;
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.O;
            this.loadToolStripMenuItem.Size = new Size(187, 22);
            this.loadToolStripMenuItem.Text = "Open...";
            this.loadToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(184, 6);
            // 
            // saveRoomToolStripMenuItem
            // 
            this.saveRoomToolStripMenuItem.Enabled = false;
            this.saveRoomToolStripMenuItem.Image = Resources.menuSave;
            this.saveRoomToolStripMenuItem.Name = "saveRoomToolStripMenuItem";
            this.saveRoomToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.saveRoomToolStripMenuItem.Size = new Size(187, 22);
            this.saveRoomToolStripMenuItem.Text = "Save Room";
            this.saveRoomToolStripMenuItem.Click += new EventHandler(this.saveRoomToolStripMenuItem_Click);
            // 
            // saveAllToolStripMenuItem
            // 
            this.saveAllToolStripMenuItem.Enabled = false;
            this.saveAllToolStripMenuItem.Image = Resources.menuSaveAll;
            this.saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
            this.saveAllToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+S";
            this.saveAllToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.S;
            this.saveAllToolStripMenuItem.Size = new Size(187, 22);
            this.saveAllToolStripMenuItem.Text = "Save All";
            this.saveAllToolStripMenuItem.Click += new EventHandler(this.saveAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(184, 6);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Enabled = false;
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new Size(187, 22);
            this.importToolStripMenuItem.Text = "Import...";
            this.importToolStripMenuItem.Click += new EventHandler(this.importToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(184, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(187, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator3,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.toolStripSeparator5,
            this.revertToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new Size(39, 19);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripMenuItem.Image = Resources.menuUndo;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
            this.undoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
            this.undoToolStripMenuItem.Size = new Size(144, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Enabled = false;
            this.redoToolStripMenuItem.Image = Resources.menuRedo;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Y";
            this.redoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            this.redoToolStripMenuItem.Size = new Size(144, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(141, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Enabled = false;
            this.cutToolStripMenuItem.Image = Resources.menuCut;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            this.cutToolStripMenuItem.Size = new Size(144, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Enabled = false;
            this.copyToolStripMenuItem.Image = Resources.menuCopy;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            this.copyToolStripMenuItem.Size = new Size(144, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Enabled = false;
            this.pasteToolStripMenuItem.Image = Resources.menuPaste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pasteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            this.pasteToolStripMenuItem.Size = new Size(144, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Enabled = false;
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new Size(144, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(141, 6);
            // 
            // revertToolStripMenuItem
            // 
            this.revertToolStripMenuItem.Enabled = false;
            this.revertToolStripMenuItem.Name = "revertToolStripMenuItem";
            this.revertToolStripMenuItem.Size = new Size(144, 22);
            this.revertToolStripMenuItem.Text = "Revert";
            this.revertToolStripMenuItem.Click += new EventHandler(this.revertToolStripMenuItem_Click);
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.goToAreaLayoutToolStripMenuItem,
            this.playCurrentAreaToolStripMenuItem,
            this.playCurrentRoomToolStripMenuItem,
            this.playCurrentCutsceneToolStripMenuItem});
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new Size(56, 19);
            this.projectToolStripMenuItem.Text = "Project";
            // 
            // goToAreaLayoutToolStripMenuItem
            // 
            this.goToAreaLayoutToolStripMenuItem.Enabled = false;
            this.goToAreaLayoutToolStripMenuItem.Name = "goToAreaLayoutToolStripMenuItem";
            this.goToAreaLayoutToolStripMenuItem.Size = new Size(191, 22);
            this.goToAreaLayoutToolStripMenuItem.Text = "Go to Area Layout";
            this.goToAreaLayoutToolStripMenuItem.Click += new EventHandler(this.goToAreaLayoutToolStripMenuItem_Click);
            // 
            // playCurrentAreaToolStripMenuItem
            // 
            this.playCurrentAreaToolStripMenuItem.Enabled = false;
            this.playCurrentAreaToolStripMenuItem.Name = "playCurrentAreaToolStripMenuItem";
            this.playCurrentAreaToolStripMenuItem.Size = new Size(191, 22);
            this.playCurrentAreaToolStripMenuItem.Text = "Play Current Area";
            this.playCurrentAreaToolStripMenuItem.Click += new EventHandler(this.playCurrentAreaToolStripMenuItem_Click);
            // 
            // playCurrentRoomToolStripMenuItem
            // 
            this.playCurrentRoomToolStripMenuItem.Enabled = false;
            this.playCurrentRoomToolStripMenuItem.Name = "playCurrentRoomToolStripMenuItem";
            this.playCurrentRoomToolStripMenuItem.Size = new Size(191, 22);
            this.playCurrentRoomToolStripMenuItem.Text = "Play Current Room";
            this.playCurrentRoomToolStripMenuItem.Click += new EventHandler(this.playCurrentRoomToolStripMenuItem_Click);
            // 
            // playCurrentCutsceneToolStripMenuItem
            // 
            this.playCurrentCutsceneToolStripMenuItem.Enabled = false;
            this.playCurrentCutsceneToolStripMenuItem.Name = "playCurrentCutsceneToolStripMenuItem";
            this.playCurrentCutsceneToolStripMenuItem.Size = new Size(191, 22);
            this.playCurrentCutsceneToolStripMenuItem.Text = "Play Current Cutscene";
            this.playCurrentCutsceneToolStripMenuItem.Click += new EventHandler(this.playCurrentCutsceneToolStripMenuItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.addNewAreaToolStripMenuItem,
            this.addNewRoomToolStripMenuItem,
            this.addNewCutsceneToolStripMenuItem});
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new Size(41, 19);
            this.addToolStripMenuItem.Text = "Add";
            // 
            // addNewAreaToolStripMenuItem
            // 
            this.addNewAreaToolStripMenuItem.Enabled = false;
            this.addNewAreaToolStripMenuItem.Image = Resources.menuNewArea;
            this.addNewAreaToolStripMenuItem.Name = "addNewAreaToolStripMenuItem";
            this.addNewAreaToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Alt | Keys.N;
            this.addNewAreaToolStripMenuItem.Size = new Size(216, 22);
            this.addNewAreaToolStripMenuItem.Text = "Add New Area";
            this.addNewAreaToolStripMenuItem.Click += new EventHandler(this.addNewAreaToolStripMenuItem_Click);
            // 
            // addNewRoomToolStripMenuItem
            // 
            this.addNewRoomToolStripMenuItem.Enabled = false;
            this.addNewRoomToolStripMenuItem.Image = Resources.menuNewDocument;
            this.addNewRoomToolStripMenuItem.Name = "addNewRoomToolStripMenuItem";
            this.addNewRoomToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            this.addNewRoomToolStripMenuItem.Size = new Size(216, 22);
            this.addNewRoomToolStripMenuItem.Text = "Add New Room";
            this.addNewRoomToolStripMenuItem.Click += new EventHandler(this.addNewRoomToolStripMenuItem_Click);
            // 
            // addNewCutsceneToolStripMenuItem
            // 
            this.addNewCutsceneToolStripMenuItem.Enabled = false;
            this.addNewCutsceneToolStripMenuItem.Image = Resources.menuNewCutscene;
            this.addNewCutsceneToolStripMenuItem.Name = "addNewCutsceneToolStripMenuItem";
            this.addNewCutsceneToolStripMenuItem.Size = new Size(216, 22);
            this.addNewCutsceneToolStripMenuItem.Text = "Add New Cutscene";
            this.addNewCutsceneToolStripMenuItem.Click += new EventHandler(this.addNewCutsceneToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.viewProjectToolStripMenuItem,
            this.viewSpritesToolStripMenuItem,
            this.viewRoomPropertiesToolStripMenuItem,
            this.viewAreaPropertiesToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new Size(44, 19);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // viewProjectToolStripMenuItem
            // 
            this.viewProjectToolStripMenuItem.Name = "viewProjectToolStripMenuItem";
            this.viewProjectToolStripMenuItem.Size = new Size(162, 22);
            this.viewProjectToolStripMenuItem.Text = "Project";
            this.viewProjectToolStripMenuItem.Click += new EventHandler(this.explorerToolStripMenuItem_Click);
            // 
            // viewSpritesToolStripMenuItem
            // 
            this.viewSpritesToolStripMenuItem.Name = "viewSpritesToolStripMenuItem";
            this.viewSpritesToolStripMenuItem.Size = new Size(162, 22);
            this.viewSpritesToolStripMenuItem.Text = "Sprites";
            this.viewSpritesToolStripMenuItem.Click += new EventHandler(this.spritesToolStripMenuItem_Click);
            // 
            // viewRoomPropertiesToolStripMenuItem
            // 
            this.viewRoomPropertiesToolStripMenuItem.Name = "viewRoomPropertiesToolStripMenuItem";
            this.viewRoomPropertiesToolStripMenuItem.Size = new Size(162, 22);
            this.viewRoomPropertiesToolStripMenuItem.Text = "Room Properties";
            this.viewRoomPropertiesToolStripMenuItem.Click += new EventHandler(this.roomPropertiesToolStripMenuItem_Click);
            // 
            // viewAreaPropertiesToolStripMenuItem
            // 
            this.viewAreaPropertiesToolStripMenuItem.Name = "viewAreaPropertiesToolStripMenuItem";
            this.viewAreaPropertiesToolStripMenuItem.Size = new Size(162, 22);
            this.viewAreaPropertiesToolStripMenuItem.Text = "Area Properties";
            this.viewAreaPropertiesToolStripMenuItem.Click += new EventHandler(this.areaPropertiesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem2
            // 
            this.helpToolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] {
            this.helpContentsToolStripMenuItem,
            this.toolStripSeparator4,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem2.Name = "helpToolStripMenuItem2";
            this.helpToolStripMenuItem2.Size = new Size(44, 19);
            this.helpToolStripMenuItem2.Text = "Help";
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Image = Resources.menuHelp;
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.ShortcutKeyDisplayString = "F1";
            this.helpContentsToolStripMenuItem.ShortcutKeys = Keys.F1;
            this.helpContentsToolStripMenuItem.Size = new Size(193, 22);
            this.helpContentsToolStripMenuItem.Text = "Help Contents";
            this.helpContentsToolStripMenuItem.Click += new EventHandler(this.helpContentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(190, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(193, 22);
            this.aboutToolStripMenuItem.Text = "About ST3 Level Editor";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // programPanel
            // 
            this.programPanel.Controls.Add(this.roomsTabControl);
            this.programPanel.Dock = DockStyle.Fill;
            this.programPanel.Location = new Point(0, 50);
            this.programPanel.Margin = new Padding(0);
            this.programPanel.Name = "programPanel";
            this.programPanel.Size = new Size(994, 569);
            this.programPanel.TabIndex = 7;
            // 
            // roomsTabControl
            // 
            this.roomsTabControl.AllowDragReorder = true;
            this.roomsTabControl.Dock = DockStyle.Fill;
            this.roomsTabControl.Location = new Point(0, 0);
            this.roomsTabControl.MiddleClickClose = true;
            this.roomsTabControl.Name = "roomsTabControl";
            this.roomsTabControl.Padding = new Point(16, 3);
            // No SelectedIndex while there is no tab: Mono would keep index 0, and SelectedTab throws.
            this.roomsTabControl.ShowCloseButtonOnTabs = true;
            this.roomsTabControl.ShowToolTips = true;
            this.roomsTabControl.Size = new Size(994, 569);
            this.roomsTabControl.TabIndex = 1;
            this.roomsTabControl.Visible = false;
            this.roomsTabControl.TabClosing += new TabControlExt.TabClosingEventHandler(this.roomsTabControl_TabClosing);
            this.roomsTabControl.TabClosed += new TabControlExt.TabClosedEventHandler(this.roomsTabControl_TabClosed);
            this.roomsTabControl.SelectedIndexChanged += new EventHandler(this.roomsTabControl_SelectedIndexChanged);
            this.roomsTabControl.MouseUp += new MouseEventHandler(this.roomsTabControl_MouseUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.toolStripSeparator,
            this.addNewAreaToolStripButton,
            this.addNewRoomToolStripButton,
            this.addNewCutsceneToolStripButton,
            this.toolStripSeparator10,
            this.saveRoomToolStripButton,
            this.saveAllToolStripButton,
            this.toolStripSeparator6,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator7,
            this.undoToolStripButton,
            this.redoToolStripButton,
            this.toolStripSeparator8,
            this.helpToolStripButton});
            this.toolStrip1.Location = new Point(0, 23);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(341, 25);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.newToolStripButton.Image = Resources.menuNewProject;
            this.newToolStripButton.ImageTransparentColor = Color.Magenta;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Size = new Size(23, 22);
            this.newToolStripButton.Text = "&New";
            this.newToolStripButton.Click += new EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = Resources.menuOpenProject;
            this.openToolStripButton.ImageTransparentColor = Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.Click += new EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new Size(6, 25);
            // 
            // addNewAreaToolStripButton
            // 
            this.addNewAreaToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.addNewAreaToolStripButton.Enabled = false;
            this.addNewAreaToolStripButton.Image = Resources.menuNewArea;
            this.addNewAreaToolStripButton.ImageTransparentColor = Color.Magenta;
            this.addNewAreaToolStripButton.Name = "addNewAreaToolStripButton";
            this.addNewAreaToolStripButton.Size = new Size(23, 22);
            this.addNewAreaToolStripButton.Text = "&Add New Area";
            this.addNewAreaToolStripButton.Click += new EventHandler(this.addNewAreaToolStripMenuItem_Click);
            // 
            // addNewRoomToolStripButton
            // 
            this.addNewRoomToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.addNewRoomToolStripButton.Enabled = false;
            this.addNewRoomToolStripButton.Image = Resources.menuNewDocument;
            this.addNewRoomToolStripButton.ImageTransparentColor = Color.Magenta;
            this.addNewRoomToolStripButton.Name = "addNewRoomToolStripButton";
            this.addNewRoomToolStripButton.Size = new Size(23, 22);
            this.addNewRoomToolStripButton.Text = "&Add New Room";
            this.addNewRoomToolStripButton.Click += new EventHandler(this.addNewRoomToolStripMenuItem_Click);
            // 
            // addNewCutsceneToolStripButton
            // 
            this.addNewCutsceneToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.addNewCutsceneToolStripButton.Enabled = false;
            this.addNewCutsceneToolStripButton.Image = Resources.menuNewCutscene;
            this.addNewCutsceneToolStripButton.ImageTransparentColor = Color.Magenta;
            this.addNewCutsceneToolStripButton.Name = "addNewCutsceneToolStripButton";
            this.addNewCutsceneToolStripButton.Size = new Size(23, 22);
            this.addNewCutsceneToolStripButton.Text = "Add New Cutscene";
            this.addNewCutsceneToolStripButton.Click += new EventHandler(this.addNewCutsceneToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(6, 25);
            // 
            // saveRoomToolStripButton
            // 
            this.saveRoomToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.saveRoomToolStripButton.Enabled = false;
            this.saveRoomToolStripButton.Image = Resources.menuSave;
            this.saveRoomToolStripButton.ImageTransparentColor = Color.Magenta;
            this.saveRoomToolStripButton.Name = "saveRoomToolStripButton";
            this.saveRoomToolStripButton.Size = new Size(23, 22);
            this.saveRoomToolStripButton.Text = "&Save Room";
            this.saveRoomToolStripButton.Click += new EventHandler(this.saveRoomToolStripMenuItem_Click);
            // 
            // saveAllToolStripButton
            // 
            this.saveAllToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.saveAllToolStripButton.Enabled = false;
            this.saveAllToolStripButton.Image = Resources.menuSaveAll;
            this.saveAllToolStripButton.ImageTransparentColor = Color.Magenta;
            this.saveAllToolStripButton.Name = "saveAllToolStripButton";
            this.saveAllToolStripButton.Size = new Size(23, 22);
            this.saveAllToolStripButton.Text = "&Save All Rooms";
            this.saveAllToolStripButton.Click += new EventHandler(this.saveAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.cutToolStripButton.Enabled = false;
            this.cutToolStripButton.Image = Resources.menuCut;
            this.cutToolStripButton.ImageTransparentColor = Color.Magenta;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new Size(23, 22);
            this.cutToolStripButton.Text = "&Cut";
            this.cutToolStripButton.ToolTipText = "Cut";
            this.cutToolStripButton.Click += new EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Enabled = false;
            this.copyToolStripButton.Image = Resources.menuCopy;
            this.copyToolStripButton.ImageTransparentColor = Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Enabled = false;
            this.pasteToolStripButton.Image = Resources.menuPaste;
            this.pasteToolStripButton.ImageTransparentColor = Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new Size(23, 22);
            this.pasteToolStripButton.Text = "&Paste";
            this.pasteToolStripButton.Click += new EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(6, 25);
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.undoToolStripButton.Enabled = false;
            this.undoToolStripButton.Image = Resources.menuUndo;
            this.undoToolStripButton.ImageTransparentColor = Color.Magenta;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new Size(23, 22);
            this.undoToolStripButton.Text = "&Undo";
            this.undoToolStripButton.Click += new EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Enabled = false;
            this.redoToolStripButton.Image = Resources.menuRedo;
            this.redoToolStripButton.ImageTransparentColor = Color.Magenta;
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Size = new Size(23, 22);
            this.redoToolStripButton.Text = "&Redo";
            this.redoToolStripButton.Click += new EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 25);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = Resources.menuHelp;
            this.helpToolStripButton.ImageTransparentColor = Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new Size(23, 22);
            this.helpToolStripButton.Text = "&Help";
            this.helpToolStripButton.Click += new EventHandler(this.helpContentsToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.closeAllButThisToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(167, 92);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = Resources.menuSave;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(166, 22);
            this.saveToolStripMenuItem.Text = "Save Room";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new Size(166, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // closeAllButThisToolStripMenuItem
            // 
            this.closeAllButThisToolStripMenuItem.Name = "closeAllButThisToolStripMenuItem";
            this.closeAllButThisToolStripMenuItem.Size = new Size(166, 22);
            this.closeAllButThisToolStripMenuItem.Text = "Close All But This";
            this.closeAllButThisToolStripMenuItem.Click += new EventHandler(this.closeAllButThisToolStripMenuItem_Click);
            // 
            // LevelEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(994, 619);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.programPanel);
            this.Controls.Add(this.menuStrip1);
            this.Name = "LevelEditor";
            this.Text = "StarTropics III Level Editor";
            this.FormClosing += new FormClosingEventHandler(this.LevelEditor_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.programPanel.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Drops all project data and views. Its callers run it only after closeAllRooms has
        /// succeeded, so no unsaved tab is lost without a prompt.
        /// </summary>
        public void resetEverything()
        {
            // Close all the tabs
            roomsTabControl.TabPages.Clear();
            roomsTabControl.Visible = false;

            // Reset areas
            Game.areas.Clear();
            // Reset cutscenes
            Game.cutscenes.Clear();

            // Reset treeview
            explorerTab.explorerTree.Nodes.Clear();

            // Prevents stupid bugs
            this.roomPropertiesTab.propertyGrid1.SelectedObject = null;
            // The room is cleared before the menu updates below, so they disable the room
            // commands.
            LevelEditorInfo.currentRoomInTab = null;

            updateEditMenuItems();
            updateMenuItems();
        }

        /// <summary>
        /// Closes all open room tabs.  Returns true if all are closed, false if dialog boxes are still open.
        /// </summary>
        /// <param name="tabPageToKeepOpen">Pass null to close all tabs</param>
        /// <returns></returns>
        public bool closeAllRooms(TabPage tabPageToKeepOpen)
        {
            // Prevent a dozen saves since the tabs are being closed
            Project.PostponeSaves = true;

            // i advances only past the kept tab, because a closed page is removed and the next
            // page moves into index i.
            int i = 0;
            while (i < roomsTabControl.TabPages.Count)
            {
                if (tabPageToKeepOpen != null && roomsTabControl.TabPages[i] == tabPageToKeepOpen)
                {
                    // Skip the tab we want to keep open
                    i++;
                    continue;
                }

                TabPage toClose = roomsTabControl.TabPages[i];

                // The page is selected first so its close prompt applies to the visible tab and
                // the check below can tell whether it went away.
                roomsTabControl.SelectTab(toClose);
                roomsTabControl.CloseTab(toClose);

                // A page still selected after CloseTab means its close was cancelled in
                // TabClosing. PostponeSaves is reset before returning false, so later saves are
                // not held back.
                if (roomsTabControl.SelectedTab != null && roomsTabControl.SelectedTab == toClose)
                {
                    // Open dialog box
                    Project.PostponeSaves = false;
                    return false;
                }
            }

            Project.PostponeSaves = false;
            return true;
        }

        public void updateEditMenuItems()
        {
            // Update undo menu item
            if (LevelEditorInfo.currentRoomInTab != null)
            {
                // Undo is possible only after the first recorded state, and redo only before the
                // last. With three states: at location 0 undo is off and redo on, at 1 both are
                // on, and at 2 undo is on and redo off.
                if (LevelEditorInfo.currentRoomInTab.undo.undoList.currentLocation <= 0)
                {
                    this.undoToolStripMenuItem.Enabled = false;
                    this.undoToolStripButton.Enabled = false;
                }
                else
                {
                    this.undoToolStripMenuItem.Enabled = true;
                    this.undoToolStripButton.Enabled = true;
                }

                if (LevelEditorInfo.currentRoomInTab.undo.undoList.currentLocation >= LevelEditorInfo.currentRoomInTab.undo.undoList.Count - 1)
                {
                    this.redoToolStripMenuItem.Enabled = false;
                    this.redoToolStripButton.Enabled = false;
                }
                else
                {
                    this.redoToolStripMenuItem.Enabled = true;
                    this.redoToolStripButton.Enabled = true;
                }

                // Update edit menu item states
                this.cutToolStripMenuItem.Enabled = true;
                this.copyToolStripMenuItem.Enabled = true;
                this.pasteToolStripMenuItem.Enabled = true;
                this.clearToolStripMenuItem.Enabled = true;
                this.revertToolStripMenuItem.Enabled = true;

                // Update toolbar
                this.cutToolStripButton.Enabled = true;
                this.copyToolStripButton.Enabled = true;
                this.pasteToolStripButton.Enabled = true;
            }
            else
            {
                // No room is current, which includes a selected cutscene, so all the edit commands
                // are disabled.
                this.undoToolStripMenuItem.Enabled = false;
                this.redoToolStripMenuItem.Enabled = false;
                this.cutToolStripMenuItem.Enabled = false;
                this.copyToolStripMenuItem.Enabled = false;
                this.pasteToolStripMenuItem.Enabled = false;
                this.clearToolStripMenuItem.Enabled = false;
                this.revertToolStripMenuItem.Enabled = false;

                this.undoToolStripButton.Enabled = false;
                this.redoToolStripButton.Enabled = false;
                this.cutToolStripButton.Enabled = false;
                this.copyToolStripButton.Enabled = false;
                this.pasteToolStripButton.Enabled = false;
            }
        }

        public void updateMenuItems()
        {
            // Update file menu item states
            if (LevelEditorInfo.currentRoomInTab != null)
            {
                // A room tab enables saving and all room-based project commands, but not cutscene
                // playback.
                saveRoomToolStripMenuItem.Enabled = true;
                saveAllToolStripMenuItem.Enabled = true;

                saveRoomToolStripButton.Enabled = true;
                saveAllToolStripButton.Enabled = true;

                goToAreaLayoutToolStripMenuItem.Enabled = true;
                playCurrentAreaToolStripMenuItem.Enabled = true;
                playCurrentRoomToolStripMenuItem.Enabled = true;
                playCurrentCutsceneToolStripMenuItem.Enabled = false;

            }
            else if (roomsTabControl.SelectedTab != null && roomsTabControl.SelectedTab.Controls[0] is CutsceneTab)
            {
                // A cutscene tab enables saving and only cutscene playback.
                saveRoomToolStripMenuItem.Enabled = true;
                saveAllToolStripMenuItem.Enabled = true;

                saveRoomToolStripButton.Enabled = true;
                saveAllToolStripButton.Enabled = true;

                goToAreaLayoutToolStripMenuItem.Enabled = false;
                playCurrentAreaToolStripMenuItem.Enabled = false;
                playCurrentRoomToolStripMenuItem.Enabled = false;
                playCurrentCutsceneToolStripMenuItem.Enabled = true;
            }
            else
            {
                saveRoomToolStripMenuItem.Enabled = false;
                saveAllToolStripMenuItem.Enabled = false;

                saveRoomToolStripButton.Enabled = false;
                saveAllToolStripButton.Enabled = false;

                goToAreaLayoutToolStripMenuItem.Enabled = false;
                playCurrentAreaToolStripMenuItem.Enabled = false;
                playCurrentRoomToolStripMenuItem.Enabled = false;
                playCurrentCutsceneToolStripMenuItem.Enabled = false;
            }

            // Adding to the project needs the project root node in the explorer, which exists
            // after New or Open.
            if (explorerTab.explorerTree.TopNode != null)
            {
                addNewAreaToolStripMenuItem.Enabled = true;
                addNewAreaToolStripButton.Enabled = true;
                addNewCutsceneToolStripMenuItem.Enabled = true;
                addNewCutsceneToolStripButton.Enabled = true;
                importToolStripMenuItem.Enabled = true;
            }
            else
            {
                addNewAreaToolStripMenuItem.Enabled = false;
                addNewAreaToolStripButton.Enabled = false;
                addNewCutsceneToolStripButton.Enabled = false;
                importToolStripMenuItem.Enabled = false;
            }

            // Disallow Add New Room until there is at least one area,
            // because we have to put them in an area
            if (Game.areas.Count > 0)
            {
                addNewRoomToolStripMenuItem.Enabled = true;
                addNewRoomToolStripButton.Enabled = true;
            }
            else
            {
                addNewRoomToolStripMenuItem.Enabled = false;
                addNewRoomToolStripButton.Enabled = false;
            }
        }

        public void updateViewMenuItems()
        {
            // Each check mark copies the matching panel's Visible flag. This runs after every show
            // or hide event and once at startup.
            if (explorerDock.Visible)
            {
                viewProjectToolStripMenuItem.Checked = true;
            }
            else
            {
                viewProjectToolStripMenuItem.Checked = false;
            }

            if (spritesTabDock.Visible)
            {
                viewSpritesToolStripMenuItem.Checked = true;
            }
            else
            {
                viewSpritesToolStripMenuItem.Checked = false;
            }

            if (propertyListDock.Visible)
            {
                viewRoomPropertiesToolStripMenuItem.Checked = true;
            }
            else
            {
                viewRoomPropertiesToolStripMenuItem.Checked = false;
            }

            if (areaPropertyListDock.Visible)
            {
                viewAreaPropertiesToolStripMenuItem.Checked = true;
            }
            else
            {
                viewAreaPropertiesToolStripMenuItem.Checked = false;
            }
        }

        #region Menu Action Handlers
        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when a project is already loaded, shown by the explorer
            // having a root node.
            if (explorerTab.explorerTree.TopNode != null)
            {
                if (MessageBox.Show("Are you sure you want to close this project and create a new one?",
                    "StarTropics III Level Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                    System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            // If any tab's close is cancelled, the new project is abandoned and the old one stays
            // loaded.
            if (this.closeAllRooms(null))
            {
                this.resetEverything();
            }
            else
            {
                return;
            }

            // ToFileTime gives 100-nanosecond ticks, so the project is named project_ followed by
            // a long number that differs each time.
            long time = DateTime.Now.ToFileTime();
            // Add Project
            Game.customGameName = "project_" + time;
            roomPropertiesTab.propertyGrid1.SelectedObject = null;

            // Clear and save
            Project.ProjectXml.LoadXml("<Game><Areas /><Cutscenes /></Game>");
            // The project file path is passed so its folder under dungeons exists before
            // Project.Save writes the empty skeleton.
            Util.CreateFolderIfNecessary(Game.DocumentsPath + "\\dungeons\\" + Game.customGameName + ".st3");
            Project.Save();

            TreeNode projectRootNode = new TreeNode(Game.customGameName);
            projectRootNode.ContextMenuStrip = explorerTab.projectNodeContextMenu;

            // Cutscenes is added as the root's first child. addTab and
            // addNewCutsceneToolStripMenuItem_Click find it by index 0.
            TreeNode cutscenesNode = new TreeNode("Cutscenes");
            projectRootNode.Nodes.Add(cutscenesNode);
            cutscenesNode.ContextMenuStrip = LevelEditorInfo.explorerForm.cutsceneNodeContextMenu;

            projectRootNode.Expand();

            explorerTab.explorerTree.Nodes.Add(projectRootNode);

            this.spritesTab.ResetDialog();

            Game.currentArea = 0;

            this.updateEditMenuItems();
            this.updateMenuItems();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (explorerTab.explorerTree.TopNode != null)
            {
                if (MessageBox.Show("Are you sure you want to close this project and open a new one?",
                    "StarTropics III Level Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                    System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            openFileDialog1.InitialDirectory = Game.DocumentsPath + "\\dungeons";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The old project is dropped only after a file has been chosen and all tabs are
                // closed; cancelling either step keeps it.
                if (this.closeAllRooms(null))
                {
                    this.resetEverything();
                }
                else
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                FileInfo myFileInfo = new FileInfo(openFileDialog1.FileName);
                // The area name is the chosen file name without its last extension; for example,
                // dungeon1.st3 gives dungeon1.
                Game.customAreaName = myFileInfo.Name.Remove(myFileInfo.Name.LastIndexOf('.'));

                // This should call the ST3 load function - the files are named the same, but the extensions are different
                Project.Load(myFileInfo.Name, false);

                // Now, manually add the tree nodes together

                TreeNode projectRootNode = new TreeNode(Game.customGameName);

                // The tree is rebuilt from what Project.Load filled in: the root takes
                // Game.customGameName, Cutscenes comes first, then one node per area with its
                // rooms in list order. Each node gets the context menu for its kind.
                TreeNode cutscenesNode = new TreeNode("Cutscenes");
                projectRootNode.Nodes.Add(cutscenesNode);
                cutscenesNode.ContextMenuStrip = LevelEditorInfo.explorerForm.cutsceneNodeContextMenu;
                for (int i = 0; i < Game.cutscenes.Count; i++)
                {
                    TreeNode cutsceneNode = new TreeNode(Game.cutscenes[i].CutsceneName);
                    cutsceneNode.ContextMenuStrip = LevelEditorInfo.explorerForm.cutsceneContextMenu;
                    cutscenesNode.Nodes.Add(cutsceneNode);
                }

                for (int i = 0; i < Game.areas.Count; i++)
                {
                    TreeNode areaNode = new TreeNode(Game.areas[i].areaName);
                    areaNode.ContextMenuStrip = LevelEditorInfo.explorerForm.areaNodeContextMenu;
                    projectRootNode.Nodes.Add(areaNode);

                    for (int j = 0; j < Game.areas[i].rooms.Count; j++)
                    {
                        TreeNode roomNode = new TreeNode(Game.areas[i].rooms[j].roomName);
                        roomNode.ContextMenuStrip = LevelEditorInfo.explorerForm.roomNodeContextMenu;
                        areaNode.Nodes.Add(roomNode);
                    }
                }
                projectRootNode.ContextMenuStrip = LevelEditorInfo.explorerForm.projectNodeContextMenu;

                projectRootNode.Expand();

                LevelEditorInfo.explorerForm.explorerTree.Nodes.Add(projectRootNode);

                // Menus and the sprite palette are refreshed for the loaded project. The edit
                // menus stay as resetEverything left them, since no tab is open.
                this.updateMenuItems();
                this.spritesTab.updateSelections();
                this.spritesTab.ResetDialog();

                this.Cursor = Cursors.Arrow;
            }
        }

        private void saveRoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves whichever editor is current. SelectedIndexChanged leaves at most one of the
            // two set, so one editor is saved, followed by the project file.
            if (LevelEditorInfo.currentRoomInTab != null)
            {
                LevelEditorInfo.currentRoomInTab.Save();
                Project.Save();
            }
            if (LevelEditorInfo.currentCutsceneInTab != null)
            {
                LevelEditorInfo.currentCutsceneInTab.Save();
                Project.Save();
            }
        }

        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only modified editors are saved, but the project file is written once even when none
            // were modified.
            foreach (TabPage page in roomsTabControl.TabPages)
            {
                EditorTab editorTab = page.Controls[0] as EditorTab;

                if (editorTab != null && editorTab.modified)
                {
                    editorTab.Save();
                }
            }

            Project.Save();
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportForm importForm = new ImportForm();

            // The import adds its nodes to the explorer with the area and room context menus. The
            // current room view is then redrawn and the add commands are re-evaluated.
            if (importForm.ShowDialog() == DialogResult.OK)
            {
                importForm.Import(explorerTab.explorerTree, explorerTab.areaNodeContextMenu,
                    explorerTab.roomNodeContextMenu);
                if (LevelEditorInfo.currentRoomInTab != null)
                {
                    LevelEditorInfo.currentRoomInTab.roomOpenGL.Refresh();
                }
                this.updateMenuItems();
            }
            importForm.Dispose();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls the closing handler directly with a null sender. That null is what makes the
            // handler call Application.Exit, and a cancelled tab prompt keeps the editor open.
            this.LevelEditor_FormClosing(null, new FormClosingEventArgs(CloseReason.UserClosing, false));
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The right-click menu saves through the same path as Save Room; MouseUp has already
            // selected the clicked tab.
            this.saveRoomToolStripMenuItem_Click(null, EventArgs.Empty);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This goes through TabClosing, so an unsaved tab still prompts.
            roomsTabControl.CloseTab(roomsTabControl.SelectedTab);
        }

        private void closeAllButThisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The result is ignored: a cancelled prompt simply leaves the remaining tabs open.
            this.closeAllRooms(roomsTabControl.SelectedTab);
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // undo returns null when there is no earlier state, and then nothing changes.
            // Otherwise the snapshot arrays are cloned, so later edits to the room leave the
            // stored history untouched, and the two lists are refilled in place.
            Undo.UndoList uList = LevelEditorInfo.currentRoomInTab.undo.undo();
            if (uList == null) { return; }

            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].objectArray = (ushort[])uList.objectArray.Clone();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].itemArray = (ushort[])uList.itemArray.Clone();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].treasureChestLocations.Clear();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].treasureChestLocations.AddRange(uList.treasureChestLocations);
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].earthquakeTileOrder.Clear();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].earthquakeTileOrder.AddRange(uList.earthquakeTileOrder);

            // The room is reloaded, its textures updated and the view redrawn; redo, paste and
            // clear use the same sequence.
            Main.LoadRoom(LevelEditorInfo.currentRoomInTab.roomIndex);
            LevelEditorInfo.UpdateTextures(LevelEditorInfo.currentRoomInTab.roomIndex);
            LevelEditorInfo.currentRoomInTab.roomOpenGL.Refresh();

            // The room counts as modified after any undo, even one that returns to the saved
            // state.
            LevelEditorInfo.currentRoomInTab.modified = true;
            this.updateEditMenuItems();
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors undo, stepping forward through the same history.
            Undo.UndoList uList = LevelEditorInfo.currentRoomInTab.undo.redo();
            if (uList == null) { return; }

            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].objectArray = (ushort[])uList.objectArray.Clone();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].itemArray = (ushort[])uList.itemArray.Clone();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].treasureChestLocations.Clear();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].treasureChestLocations.AddRange(uList.treasureChestLocations);
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].earthquakeTileOrder.Clear();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].earthquakeTileOrder.AddRange(uList.earthquakeTileOrder);

            Main.LoadRoom(LevelEditorInfo.currentRoomInTab.roomIndex);
            LevelEditorInfo.UpdateTextures(LevelEditorInfo.currentRoomInTab.roomIndex);
            LevelEditorInfo.currentRoomInTab.roomOpenGL.Refresh();

            LevelEditorInfo.currentRoomInTab.modified = true;
            this.updateEditMenuItems();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy runs before Clear, so the data reaches the clipboard before the room is
            // emptied; Clear then records the undo step.
            this.copyToolStripMenuItem_Click(null, null);
            this.clearToolStripMenuItem_Click(null, null);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clipboard record is one line of space-separated tokens. It holds the marker,
            // Constants.MAX_TILES object numbers, as many item numbers, five dungeon properties,
            // two village properties, then six values per trigger. Every token ends with a space,
            // which pasteToolStripMenuItem_Click relies on.
            if (LevelEditorInfo.currentRoomInTab == null) { return; }

            // The beginning of every sentence needs to identify what we are copying
            string clipText = "StarTropics3_CopyData ";

            // Object numbers are appended to clipText while item numbers collect separately, so
            // the text holds all objects first and then all items.
            string itemArrayText = "";

            // Add the 448 object and item numbers
            for (int i = 0; i < Constants.MAX_TILES; i++)
            {
                clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].objectArray[i].ToString() + " ";
                itemArrayText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].itemArray[i].ToString() + " ";
            }
            clipText += itemArrayText;

            // Add the Room Properties
            clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].
                dungeonProperties.Width.ToString() + " ";
            // Enum properties are written by name and booleans as True or False, the forms that
            // Enum.Parse and Convert.ToBoolean read back in paste. Both dungeon and village
            // properties are copied whatever the area type is.
            clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].
                dungeonProperties.TileSet.ToString() + " ";
            clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].
                dungeonProperties.Checkpoint.ToString() + " ";
            clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].
                dungeonProperties.Dark.ToString() + " ";
            clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].
                dungeonProperties.Music.ToString() + " ";

            clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].
                villageProperties.Music.ToString() + " ";
            clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].
                villageProperties.TileSet.ToString() + " ";

            // Now add the triggers
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers.Count; i++)
            {
                // Trigger fields go in this fixed order, and paste reads them at offsets 0 to 5.
                clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[i].triggerType.ToString() + " ";
                clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[i].triggerStepNumber.ToString() + " ";
                clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[i].triggerSwitchNumber.ToString() + " ";
                clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[i].triggerObject.ToString() + " ";
                clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[i].triggerObjectNumber.ToString() + " ";
                clipText += Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[i].triggerEnemyNumber.ToString() + " ";
            }

            Clipboard.SetText(clipText);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Splitting on single spaces leaves an empty final token, because copy ends every
            // value with a space. Clipboard text whose first token is not the marker is ignored.
            string text = Clipboard.GetText();
            char[] delimiter = new char[] { ' ' };
            string[] splitText = text.Split(delimiter);

            if (splitText[0] == "StarTropics3_CopyData")
            {
                // This is what we want to paste
                // CATCH EXCEPTIONS!!!
                try
                {
                    // With N as Constants.MAX_TILES, objects are tokens 1 to N and items N+1 to
                    // 2N, followed by the seven properties and then the triggers. A bad number, an
                    // unknown enum name or a missing token throws and lands in the catch below.
                    ushort[] tempObjectArray = new ushort[Constants.MAX_TILES];
                    ushort[] tempItemArray = new ushort[Constants.MAX_TILES];

                    int i = 1;
                    for (int ii = 0; ii < Constants.MAX_TILES; ii++)
                    {
                        tempObjectArray[ii] = Convert.ToUInt16(splitText[i]);
                        i++;
                    }

                    for (int ii = 0; ii < Constants.MAX_TILES; ii++)
                    {
                        tempItemArray[ii] = Convert.ToUInt16(splitText[i]);
                        i++;
                    }

                    // Properties are written straight into the room as they are parsed, in the
                    // order copy wrote them.
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties.Width =
                        (Room.DungeonProperties.RoomWidth_)Enum.Parse(typeof(Room.DungeonProperties.RoomWidth_), splitText[i++]);
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties.TileSet =
                        (Room.DungeonProperties.TileSet_)Enum.Parse(typeof(Room.DungeonProperties.TileSet_), splitText[i++]);
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties.Checkpoint =
                        Convert.ToBoolean(splitText[i++]);
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties.Dark =
                        Convert.ToBoolean(splitText[i++]);
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties.Music =
                        (AudioPlayer.music)Enum.Parse(typeof(AudioPlayer.music), splitText[i++]);

                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].villageProperties.Music =
                        (AudioPlayer.music)Enum.Parse(typeof(AudioPlayer.music), splitText[i++]);
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].villageProperties.TileSet =
                        (Room.VillageProperties.VTileSet)Enum.Parse(typeof(Room.VillageProperties.VTileSet), splitText[i++]);

                    List<Trigger> tempTriggers = new List<Trigger>();
                    // Triggers are read six tokens at a time until only the trailing empty token
                    // remains. With two triggers the loop starts at index 2N+8, runs twice, and
                    // stops at 2N+20, the last index.
                    while (i != splitText.Length - 1)
                    {
                        Trigger trigger = new Trigger();
                        trigger.triggerType = (Trigger.TriggerType)Enum.Parse(typeof(Trigger.TriggerType), splitText[i]);
                        trigger.triggerStepNumber = Convert.ToInt32(splitText[i + 1]);
                        trigger.triggerSwitchNumber = Convert.ToInt32(splitText[i + 2]);
                        trigger.triggerObject = (Trigger.TriggerObject)Enum.Parse(typeof(Trigger.TriggerObject), splitText[i + 3]);
                        trigger.triggerObjectNumber = Convert.ToInt32(splitText[i + 4]);
                        trigger.triggerEnemyNumber = Convert.ToInt32(splitText[i + 5]);
                        tempTriggers.Add(trigger);
                        i += 6;
                    }
                    // The parsed list replaces the room's triggers, and the sprite panel's trigger
                    // list is refreshed.
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers = tempTriggers;
                    spritesTab.UpdateTriggers();

                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].objectArray = (ushort[])tempObjectArray.Clone();
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].itemArray = (ushort[])tempItemArray.Clone();

                    // We want to properly update the Dialog Arrays by adding in the appropriate number of messages
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dialogList.Clear();
                    // The dialog list is rebuilt with one entry per item number of 900 or more, in
                    // array order, each holding a single empty ChatWindowText. Dialog text itself
                    // is not part of the copy.
                    foreach (ushort number in Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].itemArray)
                    {
                        if (number >= 900)
                        {
                            List<ChatWindow.ChatWindowText> temp = new List<ChatWindow.ChatWindowText>();
                            temp.Add(new ChatWindow.ChatWindowText());
                            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dialogList.Add(temp);
                        }
                    }
                    Main.LoadRoom(LevelEditorInfo.currentRoomInTab.roomIndex);
                    LevelEditorInfo.UpdateTextures(LevelEditorInfo.currentRoomInTab.roomIndex);
                    LevelEditorInfo.currentRoomInTab.roomOpenGL.Refresh();

                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        LevelEditorInfo.spritesForm.objectsOpenGL.Refresh();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        LevelEditorInfo.spritesForm.itemsOpenGL.Refresh();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Enemies)
                    {
                        LevelEditorInfo.spritesForm.enemiesOpenGL.Refresh();
                    }

                    // Make the room scroll if the width is 32
                    if (Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties.Width ==
                        Room.DungeonProperties.RoomWidth_.Normal)
                    {
                        // Normal width turns scrolling off and any other width turns it on,
                        // whatever the game state.
                        LevelEditorInfo.currentRoomInTab.SetRoomPanelAutoScroll(false);
                    }
                    else
                    {
                        LevelEditorInfo.currentRoomInTab.SetRoomPanelAutoScroll(true);
                    }

                    // Update combobox choice
                    if (Game.gameState == GameState.Dungeon)
                    {
                        // The grid is pointed at the room's property object again so it shows the
                        // pasted values. In other states it is left as it was.
                        roomPropertiesTab.propertyGrid1.SelectedObject =
                            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties;
                    }
                    else if (Game.gameState == GameState.Village)
                    {
                        roomPropertiesTab.propertyGrid1.SelectedObject =
                            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].villageProperties;
                    }

                    // Update undo
                    LevelEditorInfo.currentRoomInTab.undo.addUndoState((ushort[])tempObjectArray.Clone(), (ushort[])tempItemArray.Clone(),
                        ref Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].treasureChestLocations,
                        ref Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].earthquakeTileOrder);

                    // The pasted state was recorded as a new undo step from fresh clones, so the
                    // history shares no arrays with the room.
                    LevelEditorInfo.currentRoomInTab.modified = true;
                    this.updateEditMenuItems();
                }
                catch
                {
                    MessageBox.Show("Invalid copy data.", "StarTropics III Level Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Objects and items are all set to zero and the triggers removed. Treasure chest
            // locations and earthquake order are kept and recorded in the new undo state as they
            // are.
            ushort[] tempObjectArray = new ushort[Constants.MAX_TILES];
            ushort[] tempItemArray = new ushort[Constants.MAX_TILES];
            for (int i = 0; i < Constants.MAX_TILES; i++)
            {
                tempObjectArray[i] = 0x0;
                tempItemArray[i] = 0x0;
            }
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].objectArray = (ushort[])tempObjectArray.Clone();
            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].itemArray = (ushort[])tempItemArray.Clone();

            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers.Clear();
            spritesTab.UpdateTriggers();

            Main.LoadRoom(LevelEditorInfo.currentRoomInTab.roomIndex);
            LevelEditorInfo.UpdateTextures(LevelEditorInfo.currentRoomInTab.roomIndex);
            LevelEditorInfo.currentRoomInTab.roomOpenGL.Refresh();

            LevelEditorInfo.currentRoomInTab.undo.addUndoState((ushort[])tempObjectArray.Clone(), (ushort[])tempItemArray.Clone(),
                ref Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].treasureChestLocations,
                ref Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].earthquakeTileOrder);

            // A clear is one undo step, so Undo brings the previous contents back.
            LevelEditorInfo.currentRoomInTab.modified = true;
            this.updateEditMenuItems();
        }

        private void revertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LevelEditorInfo.currentRoomInTab == null) { return; }

            // Only a modified room is reverted, and only after the user confirms.
            if (LevelEditorInfo.currentRoomInTab.modified)
            {
                if (MessageBox.Show("Are you sure you want to revert back to the saved file?  All changes will be lost.",
                    "StarTropics III Level Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The room reloads its saved state. The view, sprite palette, scrolling and
                    // property grid are then refreshed as after a paste.
                    Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].Revert();

                    LevelEditorInfo.UpdateTextures(LevelEditorInfo.currentRoomInTab.roomIndex);
                    LevelEditorInfo.currentRoomInTab.roomOpenGL.Refresh();

                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        LevelEditorInfo.spritesForm.objectsOpenGL.Refresh();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        LevelEditorInfo.spritesForm.itemsOpenGL.Refresh();
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Enemies)
                    {
                        LevelEditorInfo.spritesForm.enemiesOpenGL.Refresh();
                    }

                    if (Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties.Width ==
                        Room.DungeonProperties.RoomWidth_.Normal)
                    {
                        LevelEditorInfo.currentRoomInTab.SetRoomPanelAutoScroll(false);
                    }
                    else
                    {
                        LevelEditorInfo.currentRoomInTab.SetRoomPanelAutoScroll(true);
                    }

                    if (Game.gameState == GameState.Dungeon)
                    {
                        roomPropertiesTab.propertyGrid1.SelectedObject =
                            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].dungeonProperties;
                    }
                    else if (Game.gameState == GameState.Village)
                    {
                        roomPropertiesTab.propertyGrid1.SelectedObject =
                            Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].villageProperties;
                    }

                    // The undo history is replaced with a new one holding only the reverted state,
                    // so Undo cannot step back past the revert.
                    LevelEditorInfo.currentRoomInTab.undo = new Undo();
                    LevelEditorInfo.currentRoomInTab.addUndoState();

                    spritesTab.UpdateTriggers();

                    LevelEditorInfo.currentRoomInTab.modified = false;
                    this.updateEditMenuItems();
                }
            }
        }

        public void goToAreaLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The wait cursor covers only building the layout window. The window is modal and is
            // disposed once closed.
            this.Cursor = Cursors.WaitCursor;

            AreaLayout layout = new AreaLayout();
            this.Cursor = Cursors.Arrow;
            layout.ShowDialog();
            layout.Dispose();
        }

        /// <summary>
        /// Plays the custom game
        /// </summary>
        private void playCurrentAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Looks for any modified room tab, ignoring cutscene tabs. Yes saves all modified
            // editors, No launches with the files as last saved, and Cancel stops.
            bool anyAreModified = false;
            foreach (TabPage page in roomsTabControl.TabPages)
            {
                RoomTab roomTab = page.Controls[0] as RoomTab;

                if (roomTab != null && roomTab.modified)
                {
                    anyAreModified = true;
                    break;
                }
            }

            if (anyAreModified)
            {
                DialogResult result = MessageBox.Show(
                    "Would you like to save the currently modified rooms before continuing?",
                    "StarTropics III Level Editor",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question
                    );
                if (result == DialogResult.Yes)
                {
                    saveAllToolStripMenuItem_Click(null, null);
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            Process game = new Process();

            // The arguments are the quoted project name and the current room's area index; for
            // example, "project_42" 3 for area 3. The menu item is enabled only while a room tab
            // is current.
            game.StartInfo.Arguments = "\"" + Game.customGameName + "\" "
                + LevelEditorInfo.currentRoomInTab.areaIndex;

            game.StartInfo.FileName = LevelEditor.St3Path;

            game.Start();
        }

        /// <summary>
        /// Plays the custom game
        /// </summary>
        private void playCurrentRoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item is enabled only while a room tab is current, so currentRoomInTab is
            // set here.
            if (LevelEditorInfo.currentRoomInTab.modified)
            {
                DialogResult result = MessageBox.Show(
                    "Would you like to save the current room before continuing?",
                    "StarTropics III Level Editor",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question
                    );
                if (result == DialogResult.Yes)
                {
                    this.saveRoomToolStripMenuItem_Click(null, null);
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            Process game = new Process();
            // The room index follows the area index; for example, "project_42" 3 7 passes room 7
            // of area 3.
            game.StartInfo.Arguments = "\"" + Game.customGameName + "\" "
                + LevelEditorInfo.currentRoomInTab.areaIndex + " " + LevelEditorInfo.currentRoomInTab.roomIndex;
            game.StartInfo.FileName = LevelEditor.St3Path;
            game.Start();
        }

        /// <summary>
        /// Plays the custom game
        /// </summary>
        private void playCurrentCutsceneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A preview needs at least one area, so this check comes before any save prompt.
            if (Game.areas.Count == 0)
            {
                MessageBox.Show("There must be at least one area in your project before you can preview a cutscene.");
                return;
            }

            if (LevelEditorInfo.currentCutsceneInTab.modified)
            {
                DialogResult result = MessageBox.Show(
                    "Would you like to save the current cutscene before continuing?",
                    "StarTropics III Level Editor",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question
                    );
                if (result == DialogResult.Yes)
                {
                    this.saveRoomToolStripMenuItem_Click(null, null);
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            Process game = new Process();
            // Area and room are passed as -1 and the cutscene index follows, keeping the same
            // argument positions as the room command.
            game.StartInfo.Arguments =
                "\"" + Game.customGameName + "\" -1 -1 " + LevelEditorInfo.currentCutsceneInTab.CutsceneIndex;
            game.StartInfo.FileName = LevelEditor.St3Path;
            game.Start();
        }

        /// <summary>
        /// Add a new area
        /// </summary>
        public void addNewAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared current area and area name are switched to the new area while it and the
            // project are saved, then restored, so the open tabs keep their area.
            int prevArea = Game.currentArea;
            string prevAreaName = Game.customAreaName;

            long time = DateTime.Now.ToFileTime();
            // Named area_ plus the file-time ticks, as new projects are.
            Game.customAreaName = "area_" + time;

            Game.areas.Add(new Area(Game.customAreaName));

            Game.currentArea = Game.areas.Count - 1;

            Game.areas[Game.currentArea].Save();
            Project.Save();

            TreeNode myNode = new TreeNode(Game.customAreaName);
            myNode.ContextMenuStrip = explorerTab.areaNodeContextMenu;
            // Area nodes go directly under the project root, after the Cutscenes node.
            explorerTab.explorerTree.Nodes[0].Nodes.Add(myNode);

            explorerTab.explorerTree.Nodes[0].Expand();

            Game.currentArea = prevArea;
            Game.customAreaName = prevAreaName;

            this.updateMenuItems();
        }

        /// <summary>
        /// Add a new room to area X
        /// </summary>
        public void addNewRoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current area, area name and game state are saved here and restored afterwards,
            // because the new room is created and loaded in its own area.
            int prevArea = Game.currentArea;
            string prevAreaName = Game.customAreaName;
            GameState prevGameState = Game.gameState;

            // The target area comes from the selected explorer node: an area node itself at level
            // 1, or a room node's parent at level 2. With nothing selected, or the root selected,
            // nothing happens.
            if (explorerTab.explorerTree.SelectedNode == null || explorerTab.explorerTree.SelectedNode.Level == 0) { return; }

            if (explorerTab.explorerTree.SelectedNode.Level == 1)
            {
                Game.currentArea = LevelEditorInfo.FindAreaIndex(explorerTab.explorerTree.SelectedNode.Text);
                Game.customAreaName = explorerTab.explorerTree.SelectedNode.Text;
            }
            else if (explorerTab.explorerTree.SelectedNode.Level == 2)
            {
                Game.currentArea = LevelEditorInfo.FindAreaIndex(explorerTab.explorerTree.SelectedNode.Parent.Text);
                Game.customAreaName = explorerTab.explorerTree.SelectedNode.Parent.Text;
            }

            // The game state is set from the area's type before the room is created, saved and
            // loaded.
            Game.gameState = (GameState)Enum.Parse(typeof(GameState), Game.areas[Game.currentArea].areaProperties.AreaType.ToString());

            long time = DateTime.Now.ToFileTime();
            string roomName = "room_" + time;

            Room room = new Room(roomName, Game.areas[Game.currentArea].areaName);
            room.Save();

            Game.areas[Game.currentArea].rooms.Add(room);

            TreeNode myNode = new TreeNode(roomName);
            myNode.ContextMenuStrip = explorerTab.roomNodeContextMenu;
            if (explorerTab.explorerTree.SelectedNode.Level == 1)
            {
                explorerTab.explorerTree.SelectedNode.Nodes.Add(myNode);
            }
            else if (explorerTab.explorerTree.SelectedNode.Level == 2)
            {
                explorerTab.explorerTree.SelectedNode.Parent.Nodes.Add(myNode);
            }

            // The new node's parent is expanded so the room shows in the tree.
            myNode.Parent.Expand();

            // The new room is last in the area's list, so its index is the count minus one; for
            // example, 4 in an area that now has 5 rooms.
            Main.LoadRoom(Game.areas[Game.currentArea].rooms.Count - 1);

            Game.currentArea = prevArea;
            Game.customAreaName = prevAreaName;
            Game.gameState = prevGameState;

            // The project file is written after the shared state has been restored.
            Project.Save();
        }

        public void addNewCutsceneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cutscene is saved and the project written before its node goes under Cutscenes,
            // the root's first child.
            long time = DateTime.Now.ToFileTime();
            string cutsceneName = "cutscene_" + time;

            Game.cutscenes.Add(new Cutscene(cutsceneName));
            Game.cutscenes[Game.cutscenes.Count - 1].Save();
            Project.Save();

            TreeNode myNode = new TreeNode(cutsceneName);
            myNode.ContextMenuStrip = explorerTab.cutsceneContextMenu;

            explorerTab.explorerTree.Nodes[0].Nodes[0].Nodes.Add(myNode);
            explorerTab.explorerTree.Nodes[0].Nodes[0].Expand();
        }

        /// <summary>
        /// Toggle the visibility the explorer in the View menu
        /// </summary>
        private void explorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hiding or showing raises the docking events, which update the View menu check mark.
            if (explorerDock.Visible)
            {
                dockingManager.HideContent(explorerDock);
            }
            else
            {
                dockingManager.ShowContent(explorerDock);
            }
        }

        /// <summary>
        /// Toggle the visibility the sprites tab in the View menu
        /// </summary>
        private void spritesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle, for the sprite panel.
            if (spritesTabDock.Visible)
            {
                dockingManager.HideContent(spritesTabDock);
            }
            else
            {
                dockingManager.ShowContent(spritesTabDock);
            }
        }

        /// <summary>
        /// Toggle the visibility the properties tab in the View menu
        /// </summary>
        private void roomPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle, for the room properties panel.
            if (propertyListDock.Visible)
            {
                dockingManager.HideContent(propertyListDock);
            }
            else
            {
                dockingManager.ShowContent(propertyListDock);
            }
        }

        /// <summary>
        /// Toggle the visibility the area properties tab in the View menu
        /// </summary>
        private void areaPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle, for the area properties panel.
            if (areaPropertyListDock.Visible)
            {
                dockingManager.HideContent(areaPropertyListDock);
            }
            else
            {
                dockingManager.ShowContent(areaPropertyListDock);
            }
        }

        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process helpViewer = new Process();
            // A relative name, so the help file is looked up in the working directory. On other
            // platforms Process.Start hands the file to the shell, which opens it in its
            // associated viewer.
            helpViewer.StartInfo.FileName = "StarTropics III Help.chm";
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Mono opens no document through the shell: the file goes to the system's opener.
                helpViewer.StartInfo.Arguments = "\"" + helpViewer.StartInfo.FileName + "\"";
                helpViewer.StartInfo.FileName = "xdg-open";
            }
            helpViewer.Start();
        }

        /// <summary>
        /// Displays the about box in the help menu
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally, centred on the editor, and disposed as soon as it closes.
            Form aboutBox = new AboutBox();
            aboutBox.StartPosition = FormStartPosition.CenterParent;
            aboutBox.ShowDialog();
            aboutBox.Dispose();
        }
        #endregion
    }
}
