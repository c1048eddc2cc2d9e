using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ST3;
using ST3LE;
using Xunit;
using PointF = ST3.PointF;
using Timer = System.Windows.Forms.Timer;

namespace ST3LE.Tests
{
    /// <summary>
    /// The editor's triggers, dialogue, cutscenes, area layout, import, about and help, used as a
    /// user would: through its menus, tree, tabs and the Sprites panel, with what is saved read
    /// back by the game's own Project.Load.
    /// </summary>
    public class TriggersDialogCutsceneTests
    {
        #region The editor as a user drives it

        private static LevelEditor Start()
        {
            Game.textures = new Textures();
            LevelEditor editor = Program.Start();
            editor.Show();
            Application.DoEvents();
            // the Sprites panel starts hidden at the side: a click on its strip shows it
            if (!LevelEditorInfo.spritesForm.Visible)
                Controls(editor).OfType<Button>().Single(strip => strip.Text.Replace("\n", "") == "Sprites").PerformClick();
            // File > New: an empty project, saved in the dungeons folder
            Menu(editor, "New").PerformClick();
            Application.DoEvents();
            return editor;
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in Controls(child))
                    yield return grandchild;
            }
        }

        /// <summary>Closes the editor; what a test left unsaved is dropped without a prompt.</summary>
        private static void Close(LevelEditor editor)
        {
            foreach (TabPage page in editor.roomsTabControl.TabPages)
                ((EditorTab)page.Controls[0]).modified = false;
            editor.Close();
            // what is still to be drawn is drawn while the project is there; then the next start
            // in this process begins with no project, as a new process does
            Application.DoEvents();
            Game.areas.Clear();
            Game.cutscenes.Clear();
            Game.currentArea = 0;
            Game.currentRoom = 0;
            Game.customAreaName = "";
            Game.gameState = GameState.Dungeon;
            LevelEditorInfo.activePanel = Panels.Objects;
            LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.None;
            LevelEditorInfo.itemClickedOn = 0x98;
        }

        private static ToolStripMenuItem Menu(LevelEditor editor, string text)
        {
            MenuStrip menu = editor.Controls.OfType<MenuStrip>().Single();
            return menu.Items.OfType<ToolStripMenuItem>().SelectMany(item => item.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(item => item.Text == text);
        }

        private static TreeNode ProjectNode
        {
            get { return LevelEditorInfo.explorerForm.explorerTree.Nodes[0]; }
        }

        /// <summary>Add > Add New Area, of the given type (as its property grid sets it), then Add New Room in it as often as asked.</summary>
        private static Area AddArea(Area.AreaType type, int rooms)
        {
            LevelEditorInfo.mainForm.addNewAreaToolStripMenuItem_Click(null, null);
            Area area = Game.areas[Game.areas.Count - 1];
            area.areaProperties.AreaType = type;
            // saved into the project as a saved room tab saves its area
            area.Save();
            Project.Save();
            for (int i = 0; i < rooms; i++)
            {
                LevelEditorInfo.explorerForm.explorerTree.SelectedNode = ProjectNode.Nodes[Game.areas.Count];
                LevelEditorInfo.mainForm.addNewRoomToolStripMenuItem_Click(null, null);
            }
            return area;
        }

        /// <summary>Opens a room of the last area or a cutscene in its tab, as a double click in the tree does.</summary>
        private static void OpenTab(TreeNode node)
        {
            LevelEditorInfo.explorerForm.explorerTree.SelectedNode = node;
            LevelEditorInfo.mainForm.addTab(node.Text);
            Application.DoEvents();
        }

        private static void OpenRoom(int room)
        {
            OpenTab(ProjectNode.Nodes[Game.areas.Count].Nodes[room]);
        }

        private static void SpritesTab(string text)
        {
            TabControl tabs = Field<TabControl>(LevelEditorInfo.spritesForm, "tabControl");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Text == text);
        }

        /// <summary>A left click on a tile of the room in the open tab (row and column of the 32-pixel grid).</summary>
        private static void ClickTile(int row, int column)
        {
            Control view = Field<Control>(LevelEditorInfo.currentRoomInTab, "roomOpenGL");
            // dungeon views show a 16-pixel bar above the first row
            int top = Game.gameState == GameState.Dungeon ? -16 : 0;
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, column * 32 + 8, row * 32 + top + 8, 0);
            Raise(view, "OnMouseDown", click);
            Raise(view, "OnMouseUp", click);
        }

        /// <summary>Picks an entry of a combo box as the user does, which commits the choice.</summary>
        private static void Choose(ComboBox box, string item)
        {
            box.SelectedItem = item;
            Raise(box, "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        /// <summary>Answers the next window that the match finds open, once a modal loop runs.</summary>
        private static void WhenShown(Func<Form, bool> match, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>Says Yes to the next message box.</summary>
        private static void AnswerYes()
        {
            WhenShown(form => form.GetType().Name == "MessageBoxForm", form => form.DialogResult = DialogResult.Yes);
        }

        /// <summary>File > Save Room, then the project file as the game reads it.</summary>
        private static void SaveAndReload(LevelEditor editor)
        {
            Menu(editor, "Save Room").PerformClick();
            string name = Game.customGameName;
            Game.areas.Clear();
            Game.cutscenes.Clear();
            Assert.True(Project.Load(name + ".st3", false));
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            MethodInfo raise = null;
            for (Type type = control.GetType(); raise == null; type = type.BaseType)
                raise = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            raise.Invoke(control, new object[] { e });
        }

        private static PointF Tile(int row, int column)
        {
            return new PointF(column * 32, 448 - row * 32);
        }

        #endregion

        #region One test a job

        [Fact]
        public void ATileTriggerBuiltByClicksIsSavedWithTheNumbersTheGameGivesItsObjects()
        {
            LevelEditor editor = Start();
            try
            {
                Room room = AddArea(Area.AreaType.Dungeon, 1).rooms[0];
                room.objectArray[9 * 32 + 5] = (ushort)SpriteValue.tile_step;
                room.itemArray[8 * 32 + 10] = (ushort)SpriteValue.tile_switch;
                room.itemArray[1 * 32 + 7] = (ushort)SpriteValue.door_top_1;
                OpenRoom(0);
                // the room loaded as painting loads it
                ST3.Main.LoadRoom(0);
                SpritesTab("Triggers");

                ComboBox question = LevelEditorInfo.spritesForm.triggerComboBox;
                Choose(question, "Tile");
                ClickTile(9, 5);
                Choose(question, "Triggers A Switch");
                ClickTile(8, 10);
                Choose(question, "Opens A Door");
                ClickTile(1, 7);
                Assert.Equal(1, Field<DataGridView>(LevelEditorInfo.spritesForm, "dataGridView1").Rows.Count);

                SaveAndReload(editor);
                Room saved = Game.areas[0].rooms[0];
                Trigger trigger = saved.triggers.Single();
                Assert.Equal(Trigger.TriggerType.Tile, trigger.triggerType);
                Assert.True(saved.dungeonObjects.triggerStepList[trigger.triggerStepNumber].Location.Equals(Tile(9, 5), 0, 0));
                Assert.True(saved.dungeonObjects.triggerSwitchList[trigger.triggerSwitchNumber].Location.Equals(Tile(8, 10), 0, 0));
                Assert.Equal(Trigger.TriggerObject.Door, trigger.triggerObject);
                Assert.Contains(saved.dungeonObjects.doorList, door => door.doorNumber == trigger.triggerObjectNumber && door.Location.Equals(Tile(1, 7), 0, 0));
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AreaTriggersNamedWhenPlacedAreLinkedToATriggerOfAnAreaOrToACutscene()
        {
            LevelEditor editor = Start();
            try
            {
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                Area area = AddArea(Area.AreaType.Village, 1);
                OpenRoom(0);
                AreaTriggerForm nameForm = LevelEditorInfo.spritesForm.areaTriggerForm;
                SpritesTab("Items/Special Objects");
                LevelEditorInfo.itemClickedOn = (uint)SpriteValue.area_trigger;
                foreach (string name in new[] { "door1", "door2" })
                {
                    WhenShown(form => form == nameForm, form =>
                    {
                        nameForm.triggerNameTextBox.Text = name;
                        nameForm.DialogResult = DialogResult.OK;
                    });
                    ClickTile(name == "door1" ? 12 : 13, 1);
                }

                SpritesTab("Triggers");
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                ClickTile(12, 1);
                Choose(Field<ComboBox>(sprites, "areaComboBox"), area.areaName);
                Choose(Field<ComboBox>(sprites, "destinationTriggerComboBox"), "door2");
                ClickTile(13, 1);
                Field<RadioButton>(sprites, "cutsceneRadioButton").Checked = true;
                Choose(Field<ComboBox>(sprites, "cutsceneComboBox"), Game.cutscenes[0].CutsceneName);

                SaveAndReload(editor);
                AreaTrigger door1 = Game.areas[0].rooms[0].areaTriggers[0], door2 = Game.areas[0].rooms[0].areaTriggers[1];
                Assert.Equal(new[] { "door1", "door2" }, new[] { door1.triggerName, door2.triggerName });
                Assert.Equal(12 * 32 + 1, door1.tileLocation);
                Assert.Equal(AreaTrigger.AreaTriggerType.Area, door1.areaTriggerType);
                Assert.Equal(area.areaName, door1.destinationAreaName);
                Assert.Equal("door2", door1.destinationTrigger);
                Assert.Equal(AreaTrigger.AreaTriggerType.Cutscene, door2.areaTriggerType);
                Assert.Equal(Game.cutscenes[0].CutsceneName, door2.cutsceneName);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AClickedVillagersDialogueIsEditedPageByPageAndSavedWithTheRoom()
        {
            LevelEditor editor = Start();
            try
            {
                AddArea(Area.AreaType.Village, 1);
                OpenRoom(0);
                SpritesTab("Items/Special Objects");
                LevelEditorInfo.itemClickedOn = (uint)SpriteValue.drJones;
                ClickTile(3, 3);
                ClickTile(5, 6);

                SpritesTab("Dialog");
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                TextBox[] lines = Field<TextBox[]>(sprites, "dialogLineTextBoxes");
                ClickTile(5, 6);
                lines[0].Text = "Hello, Mike";
                Field<ComboBox>(sprites, "speechTypeComboBox").SelectedItem = "Robot";
                Field<Button>(sprites, "addPageButton").PerformClick();
                lines[0].Text = "Good luck";
                Assert.True(LevelEditorInfo.currentRoomInTab.modified);

                SaveAndReload(editor);
                Room saved = Game.areas[0].rooms[0];
                Assert.Equal("", saved.dialogList[0][0].line[0]);
                Assert.Equal(new[] { "Hello, Mike", "Good luck" }, saved.dialogList[1].Select(page => page.line[0]).ToArray());
                Assert.Equal(ChatWindow.SpeechType.Robot, saved.dialogList[1][0].speechType);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void ACutsceneBuiltInItsTabIsSavedInTheOrderTheGamePlaysIt()
        {
            LevelEditor editor = Start();
            try
            {
                AddArea(Area.AreaType.Dungeon, 0);
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                // a scene whose frames were picked from images\cutscenes
                Scene pictures = new Scene();
                foreach (string file in new[] { "a.tga", "b.tga", "c.tga" })
                    pictures.frames.Add(new ST3.Frame { FileName = file, FrameLength = 100 });
                Game.cutscenes[0].scenes.Add(pictures);
                OpenTab(ProjectNode.Nodes[0].Nodes[0]);
                CutsceneTab tab = LevelEditorInfo.currentCutsceneInTab;
                Field<Button>(tab, "addChapterInfoButton").PerformClick();
                Field<Button>(tab, "addSceneButton").PerformClick();

                Control.ControlCollection scenes = Field<FlowLayoutPanel>(tab, "flowLayoutPanel1").Controls;
                CutsceneScene first = (CutsceneScene)scenes[0];
                Raise(Field<Label>(first, "sceneLabel"), "OnClick", EventArgs.Empty);
                Assert.Same(pictures, LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject);
                Control.ControlCollection frames = Field<FlowLayoutPanel>(first, "flowLayoutPanel1").Controls;
                // c dragged onto a, then a deleted, then b timed
                CutsceneFrame c = (CutsceneFrame)frames[2];
                Raise(frames[0], "OnDragEnter", new DragEventArgs(new DataObject(c), 1, 0, 0, DragDropEffects.All, DragDropEffects.None));
                AnswerYes();
                Field<Button>(frames[1], "deleteFrameButton").PerformClick();
                Field<NumericUpDown>(frames[1], "frameLengthNumericUpDown").Value = 1500;
                Field<Button>(first, "moveDownButton").PerformClick();
                AnswerYes();
                Field<Button>((CutsceneScene)scenes[2], "deleteSceneButton").PerformClick();

                SaveAndReload(editor);
                Cutscene saved = Game.cutscenes[0];
                Assert.Equal(new[] { Scene.SceneType.Chapter, Scene.SceneType.Standard }, saved.scenes.Select(scene => scene.sceneType).ToArray());
                Assert.Equal(7000u, saved.scenes[0].frames.Single().FrameLength);
                Assert.Equal(new[] { "c.tga", "b.tga" }, saved.scenes[1].frames.Select(frame => frame.FileName).ToArray());
                Assert.Equal(new[] { 100u, 1500u }, saved.scenes[1].frames.Select(frame => frame.FrameLength).ToArray());
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void ACutscenesScenesDialogueAndChapterIntroAreEditedInTheDialogTab()
        {
            LevelEditor editor = Start();
            try
            {
                AddArea(Area.AreaType.Dungeon, 0);
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                OpenTab(ProjectNode.Nodes[0].Nodes[0]);
                CutsceneTab tab = LevelEditorInfo.currentCutsceneInTab;
                Field<Button>(tab, "addChapterInfoButton").PerformClick();
                Field<Button>(tab, "addSceneButton").PerformClick();
                Control.ControlCollection scenes = Field<FlowLayoutPanel>(tab, "flowLayoutPanel1").Controls;
                SpritesTab("Dialog");
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                TextBox[] lines = Field<TextBox[]>(sprites, "dialogLineTextBoxes");

                Raise(Field<Label>(scenes[0], "sceneLabel"), "OnClick", EventArgs.Empty);
                Field<TextBox>(sprites, "chapterTitleTextBox").Text = "Chapter 1";
                lines[0].Text = "Mike goes home";
                Raise(Field<Label>(scenes[1], "sceneLabel"), "OnClick", EventArgs.Empty);
                Field<Button>(sprites, "addPageButton").PerformClick();
                lines[1].Text = "Welcome back";
                // when the scene ends the game goes on (the Triggers tab of a cutscene)
                SpritesTab("Triggers");
                Field<RadioButton>(sprites, "continueRadioButton").Checked = true;

                SaveAndReload(editor);
                Cutscene saved = Game.cutscenes[0];
                Assert.Equal("Chapter 1", saved.scenes[0].ChapterTitle);
                Assert.Equal("Mike goes home", saved.scenes[0].ChapterSummary[0]);
                Assert.Equal("Welcome back", saved.scenes[1].dialogueList.Single().line[1]);
                Assert.Equal(AreaTrigger.AreaTriggerType.Continue, saved.areaTrigger.areaTriggerType);
            }
            finally
            {
                Close(editor);
            }
        }

        /// <summary>
        /// Drags a room of the Area Layout's side list to a cell of its map: presses on it, moves
        /// the pointer so that the room lies over the cell, and lets go.
        /// </summary>
        private static void DragToCell(AreaLayout layout, Control room, int cellX, int cellY)
        {
            ScrollBar h = Field<ScrollBar>(layout, "hsb"), v = Field<ScrollBar>(layout, "vsb");
            System.Drawing.Point target = new System.Drawing.Point(cellX * 128 - h.Value, cellY * 92 - v.Value);
            Cursor.Position = new System.Drawing.Point(layout.Location.X + target.X + 64, layout.Location.Y + target.Y + SystemInformation.CaptionHeight + 46);
            Raise(room, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 10, 10, 0));
            Raise(room, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        }

        [Fact]
        public void RoomsDraggedTogetherInTheAreaLayoutAreSavedAsNeighbours()
        {
            LevelEditor editor = Start();
            try
            {
                Area area = AddArea(Area.AreaType.Dungeon, 2);
                OpenRoom(0);
                WhenShown(form => form is AreaLayout, form =>
                {
                    AreaLayout layout = (AreaLayout)form;
                    Control.ControlCollection list = Field<FlowLayoutPanel>(layout, "flowLayoutPanel1").Controls;
                    Assert.Equal(2, list.Count);
                    int x = (Field<ScrollBar>(layout, "hsb").Value + 300) / 128, y = (Field<ScrollBar>(layout, "vsb").Value + 300) / 92;
                    DragToCell(layout, list[0], x, y);
                    DragToCell(layout, list[0], x + 1, y);
                    layout.Close();
                });
                Menu(editor, "Go to Area Layout").PerformClick();

                Game.areas.Clear();
                Project.Load(Game.customGameName + ".st3", false);
                Room left = Game.areas[0].rooms[0], right = Game.areas[0].rooms[1];
                Assert.Equal(left.mapCoordinates.X + 1, right.mapCoordinates.X);
                Assert.Equal(left.mapCoordinates.Y, right.mapCoordinates.Y);
                Assert.Equal(1, left.adjacentRooms.right);
                Assert.Equal(0, right.adjacentRooms.left);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AnotherProjectsAreaIsImportedIntoTheProjectAndItsTree()
        {
            LevelEditor editor = Start();
            try
            {
                Area source = AddArea(Area.AreaType.Village, 2);
                string sourceFile = Game.DocumentsPath + "\\dungeons\\" + Game.customGameName + ".st3";
                AnswerYes();
                Menu(editor, "New").PerformClick();
                AddArea(Area.AreaType.Dungeon, 1);

                WhenShown(form => form is ImportForm, form =>
                {
                    ((ImportForm)form).LoadProject(sourceFile);
                    form.DialogResult = DialogResult.OK;
                });
                Menu(editor, "Import...").PerformClick();

                TreeNode imported = ProjectNode.Nodes[2];
                Assert.Equal(source.areaName, imported.Text);
                Assert.Equal(2, imported.Nodes.Count);
                Game.areas.Clear();
                Project.Load(Game.customGameName + ".st3", false);
                Assert.Equal(2, Game.areas.Count);
                Assert.Equal(Area.AreaType.Village, Game.areas[1].areaProperties.AreaType);
                Assert.Equal(source.rooms.Select(room => room.roomName).ToArray(), Game.areas[1].rooms.Select(room => room.roomName).ToArray());
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AboutOpensTheAboutBoxAndHelpHandsTheHelpFileToTheSystemsOpener()
        {
            string opener = Path.Combine(Path.GetTempPath(), "st3le-opener-" + Process.GetCurrentProcess().Id);
            string path = Environment.GetEnvironmentVariable("PATH");
            string directory = Environment.CurrentDirectory;
            Directory.CreateDirectory(opener);
            File.WriteAllText(opener + "/xdg-open", "#!/bin/sh\npwd > \"$0.opened\"\necho \"$1\" >> \"$0.opened\"\n");
            Process.Start("chmod", "+x \"" + opener + "/xdg-open\"").WaitForExit();
            LevelEditor editor = Start();
            try
            {
                bool shown = false;
                WhenShown(form => form is AboutBox, form => { shown = true; form.Close(); });
                Menu(editor, "About ST3 Level Editor").PerformClick();
                Assert.True(shown);

                // the editor runs in its own folder, where the build puts the help file
                Environment.CurrentDirectory = Path.GetDirectoryName(typeof(LevelEditor).Assembly.Location);
                Environment.SetEnvironmentVariable("PATH", opener + ":" + path);
                Menu(editor, "Help Contents").PerformClick();
                for (int i = 0; i < 100 && !File.Exists(opener + "/xdg-open.opened"); i++)
                    Thread.Sleep(50);
                Thread.Sleep(100);
                string[] opened = File.ReadAllLines(opener + "/xdg-open.opened");
                Assert.Equal("StarTropics III Help.chm", opened[1]);
                Assert.True(File.Exists(Path.Combine(opened[0], opened[1])));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.CurrentDirectory = directory;
                Directory.Delete(opener, true);
                Close(editor);
            }
        }

        #endregion

        #region The rules the jobs rest on

        [Fact]
        public void TheDeleteKeyRemovesTheTriggerOfTheCurrentRowOnlyAndRedrawingTheGridRemovesNone()
        {
            LevelEditor editor = Start();
            try
            {
                Room room = AddArea(Area.AreaType.Dungeon, 1).rooms[0];
                foreach (int door in new[] { 1, 2, 3 })
                    room.triggers.Add(new Trigger { triggerType = Trigger.TriggerType.AllEnemies, triggerObjectNumber = door });
                OpenRoom(0);
                SpritesTab("Triggers");
                DataGridView grid = Field<DataGridView>(LevelEditorInfo.spritesForm, "dataGridView1");
                Assert.Equal(3, grid.Rows.Count);

                grid.CurrentCell = grid.Rows[1].Cells[0];
                Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { 1, 3 }, room.triggers.Select(trigger => trigger.triggerObjectNumber).ToArray());
                Assert.True(LevelEditorInfo.currentRoomInTab.modified);
                LevelEditorInfo.spritesForm.UpdateTriggers();
                Assert.Equal(2, room.triggers.Count);
                Assert.Equal(2, grid.Rows.Count);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AnAreaTriggerLeadsEitherToATriggerOfAnAreaOrToACutscene()
        {
            LevelEditor editor = Start();
            try
            {
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                Area other = AddArea(Area.AreaType.Dungeon, 0);
                Room room = AddArea(Area.AreaType.Village, 1).rooms[0];
                AreaTrigger door = new AreaTrigger(new PointF(0, 0), TextureValue.none, SpriteValue.area_trigger);
                door.tileLocation = 12 * 32 + 1;
                door.triggerName = "door";
                door.destinationAreaName = Game.areas[1].areaName;
                door.destinationTrigger = "door";
                room.areaTriggers.Add(door);
                OpenRoom(0);
                ST3.Main.LoadRoom(0);
                SpritesTab("Triggers");
                ClickTile(12, 1);
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                ComboBox areas = Field<ComboBox>(sprites, "areaComboBox");

                // the same area again keeps its trigger; another area has other triggers
                Choose(areas, Game.areas[1].areaName);
                Assert.Equal("door", door.destinationTrigger);
                Choose(areas, other.areaName);
                Assert.Equal(other.areaName, door.destinationAreaName);
                Assert.Equal("", door.destinationTrigger);
                Assert.Empty(Field<ComboBox>(sprites, "destinationTriggerComboBox").Items);

                Field<RadioButton>(sprites, "cutsceneRadioButton").Checked = true;
                Choose(Field<ComboBox>(sprites, "cutsceneComboBox"), Game.cutscenes[0].CutsceneName);
                Assert.Equal(AreaTrigger.AreaTriggerType.Cutscene, door.areaTriggerType);
                Assert.Equal("", door.destinationAreaName);
                Choose(areas, other.areaName);
                Assert.Equal("", door.cutsceneName);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void VillagersHaveTheDialogueOfTheirPlaceInTileOrderAndKeepOnePage()
        {
            LevelEditor editor = Start();
            try
            {
                Room room = AddArea(Area.AreaType.Village, 1).rooms[0];
                OpenRoom(0);
                SpritesTab("Items/Special Objects");
                LevelEditorInfo.itemClickedOn = (uint)SpriteValue.drJones;
                ClickTile(5, 6);
                // placed second, but first in tile order
                ClickTile(3, 3);
                SpritesTab("Dialog");
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                TextBox[] lines = Field<TextBox[]>(sprites, "dialogLineTextBoxes");
                ClickTile(3, 3);
                lines[0].Text = "first";
                ClickTile(5, 6);
                lines[0].Text = "second";
                Assert.Equal(new[] { "first", "second" }, room.dialogList.Select(pages => pages[0].line[0]).ToArray());
                Assert.False(Field<Button>(sprites, "deletePageButton").Enabled);

                // a question's answers are the pages shown from 1; the game counts them from 0
                Field<Button>(sprites, "addPageButton").PerformClick();
                Field<CheckBox>(sprites, "questionCheckBox").Checked = true;
                Field<NumericUpDown>(sprites, "answer2UpDown").Value = 2;
                Assert.True(room.dialogList[1][1].askingQuestion);
                Assert.Equal(new[] { 0, 1 }, room.dialogList[1][1].answerIndex);
                Assert.True(Field<Button>(sprites, "deletePageButton").Enabled);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AScenesDialogueCanLoseAllItsPagesAndADeletedSceneIsSelectedNoMore()
        {
            LevelEditor editor = Start();
            try
            {
                AddArea(Area.AreaType.Dungeon, 1);
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                Scene talk = new Scene();
                talk.dialogueList.Add(new ChatWindow.ChatWindowText());
                Game.cutscenes[0].scenes.Add(new Scene());
                Game.cutscenes[0].scenes.Add(talk);
                TreeNode cutscene = ProjectNode.Nodes[0].Nodes[0];
                OpenTab(cutscene);
                Control.ControlCollection scenes = Field<FlowLayoutPanel>(LevelEditorInfo.currentCutsceneInTab, "flowLayoutPanel1").Controls;
                SpritesTab("Dialog");
                Raise(Field<Label>(scenes[1], "sceneLabel"), "OnClick", EventArgs.Empty);
                Field<Button>(LevelEditorInfo.spritesForm, "deletePageButton").PerformClick();
                Assert.Empty(talk.dialogueList);
                Assert.Equal("No pages", Field<Label>(LevelEditorInfo.spritesForm, "dialogPageLabel").Text);

                AnswerYes();
                Field<Button>(scenes[1], "deleteSceneButton").PerformClick();
                Assert.Null(LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject);
                OpenRoom(0);
                OpenTab(cutscene);
                Assert.IsType<CutsceneTab>(editor.roomsTabControl.SelectedTab.Controls[0]);
                Assert.Null(LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void ARoomDroppedOnAnotherGoesBackToTheListWithoutAPlace()
        {
            LevelEditor editor = Start();
            try
            {
                Area area = AddArea(Area.AreaType.Dungeon, 2);
                OpenRoom(0);
                WhenShown(form => form is AreaLayout, form =>
                {
                    AreaLayout layout = (AreaLayout)form;
                    FlowLayoutPanel list = Field<FlowLayoutPanel>(layout, "flowLayoutPanel1");
                    int x = (Field<ScrollBar>(layout, "hsb").Value + 300) / 128, y = (Field<ScrollBar>(layout, "vsb").Value + 300) / 92;
                    DragToCell(layout, list.Controls[0], x, y);
                    Control second = list.Controls[0];
                    DragToCell(layout, second, x, y);
                    Assert.Same(list, second.Parent);
                    layout.Close();
                });
                Menu(editor, "Go to Area Layout").PerformClick();

                Assert.NotEqual(-1, area.rooms[0].mapCoordinates.X);
                Assert.Equal(new System.Drawing.Point(-1, -1), area.rooms[1].mapCoordinates);
                Assert.Equal(1, area.rooms[1].adjacentRooms.right);
                Assert.Equal(0, area.rooms[0].adjacentRooms.right);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AnAreaThatIsUncheckedOrThatTheProjectHasIsNotImported()
        {
            LevelEditor editor = Start();
            try
            {
                Area first = AddArea(Area.AreaType.Dungeon, 1), second = AddArea(Area.AreaType.Village, 1);
                string sourceFile = Game.DocumentsPath + "\\dungeons\\" + Game.customGameName + ".st3";
                AnswerYes();
                Menu(editor, "New").PerformClick();

                ImportForm import = new ImportForm();
                import.LoadProject(sourceFile);
                Field<CheckedListBox>(import, "areasListBox").SetItemChecked(1, false);
                import.Import(LevelEditorInfo.explorerForm.explorerTree, LevelEditorInfo.explorerForm.areaNodeContextMenu, LevelEditorInfo.explorerForm.roomNodeContextMenu);
                Assert.Equal(new[] { first.areaName }, Game.areas.Select(area => area.areaName).ToArray());

                import.LoadProject(sourceFile);
                import.Import(LevelEditorInfo.explorerForm.explorerTree, LevelEditorInfo.explorerForm.areaNodeContextMenu, LevelEditorInfo.explorerForm.roomNodeContextMenu);
                Assert.Equal(new[] { first.areaName, second.areaName }, Game.areas.Select(area => area.areaName).ToArray());
                Assert.Equal(3, ProjectNode.Nodes.Count);
                import.Dispose();
            }
            finally
            {
                Close(editor);
            }
        }

        #endregion
    }
}
