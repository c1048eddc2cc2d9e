/*
 * Drives the level editor the way a user would and checks the result against the game's data. Each
 * test starts an editor, builds its areas, rooms or cutscenes through the static Game and
 * LevelEditorInfo state, and then acts on the forms. It reaches the controls through private
 * fields, raises their protected event methods by name, and sets combo boxes and radio buttons
 * directly. Most tests then save with the Save Room menu and read the file back with Project.Load.
 * The others check the in-memory model or the tree straight after the action. Every test closes
 * its editor in a finally block, so a failed assertion does not leave a window open for the next
 * test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ST3;
using ST3LE;
using Xunit;
using static ST3LE.Tests.EditorDriver;
using PointF = ST3.PointF;

namespace ST3LE.Tests
{
    /// <summary>
    /// The editor's triggers, dialogue, cutscenes, area layout, import and help, used as a
    /// user would: through its menus, tree, tabs and the Sprites panel, with what is saved read
    /// back by the game's own Project.Load.
    /// </summary>
    public class TriggersDialogCutsceneTests
    {
        #region The editor as a user drives it

        /// <summary>
        /// Root of the explorer tree. The tests reach cutscenes through its first child, and area
        /// nodes follow it, so area i sits at child i + 1.
        /// </summary>
        private static TreeNode ProjectNode
        {
            get { return LevelEditorInfo.explorerForm.explorerTree.Nodes[0]; }
        }

        /// <summary>Opens a room of the last area or a cutscene in its tab, as a double click in the tree does.</summary>
        private static void OpenTab(TreeNode node)
        {
            // The node is selected before addTab, as a double click selects before it opens;
            // addTab receives only the node's text.
            LevelEditorInfo.explorerForm.explorerTree.SelectedNode = node;
            LevelEditorInfo.mainForm.addTab(node.Text);
            // Lets queued window messages run, so that the new tab and its current room or
            // cutscene are set up before the caller reads them.
            Application.DoEvents();
        }

        private static void OpenRoom(int room)
        {
            // Child number Game.areas.Count is the last area's node because child 0 is taken. For
            // example, with two areas this is Nodes[2], the second area.
            OpenTab(ProjectNode.Nodes[Game.areas.Count].Nodes[room]);
        }

        /// <summary>Picks an entry of a combo box as the user does, which commits the choice.</summary>
        private static void Choose(ComboBox box, string item)
        {
            // Setting SelectedItem alone does not fire SelectionChangeCommitted, which WinForms
            // raises only for a user's pick, so the event is raised by name to run the same
            // handler.
            box.SelectedItem = item;
            Raise(box, "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        /// <summary>File > Save Room, then the project file as the game reads it.</summary>
        private static void SaveAndReload(LevelEditor editor)
        {
            Menu(editor, "Save Room").PerformClick();
            Reload();
        }

        private static PointF Tile(int row, int column)
        {
            // Turns a grid cell into the position the game gives objects, with y counted up from
            // the bottom. For example, row 9, column 5 gives (160, 160), and row 1, column 7 gives
            // (224, 416).
            return new PointF(column * 32, 448 - row * 32);
        }

        #endregion

        #region One test a job

        [Fact]
        public void ATileTriggerBuiltByClicksIsSavedWithTheNumbersTheGameGivesItsObjects()
        {
            LevelEditor editor = StartNew();
            try
            {
                Room room = AddArea(1).rooms[0];
                // Tile arrays are 32 wide and indexed row * 32 + column, so this puts a step tile
                // at row 9, column 5 and a door at row 1, column 7.
                room.objectArray[9 * 32 + 5] = (ushort)SpriteValue.tile_step;
                room.itemArray[1 * 32 + 7] = (ushort)SpriteValue.door_top_1;
                OpenRoom(0);
                // the room loaded as painting loads it
                ST3.Main.LoadRoom(0);
                // the switch picked in its cell of the palette and painted
                SpritesTab("Items/Special Objects");
                // The palette is an OpenGL control whose cell locations count y from the bottom.
                Control palette = Field<Control>(LevelEditorInfo.spritesForm, "itemsOpenGL");
                PointF cell = Field<DungeonObjects>(LevelEditorInfo.spritesForm, "itemsTabAllObjects").triggerSwitchList[0].Location;
                // The mouse y is flipped with Height - Y, and 16 is added to both axes to aim at
                // the middle of the 32-pixel cell rather than its corner.
                Raise(palette, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (int)cell.X + 16, palette.Height - (int)cell.Y - 16, 0));
                Click(8, 10);
                SpritesTab("Triggers");

                ComboBox question = LevelEditorInfo.spritesForm.triggerComboBox;
                // The trigger is built as a chain of questions answered in order: its kind, then
                // the cell that is stepped on, the switch, and finally the door it opens.
                Choose(question, "Tile");
                Click(9, 5);
                Choose(question, "Triggers A Switch");
                Click(8, 10);
                Choose(question, "Opens A Door");
                Click(1, 7);
                // One grid row shows that the three clicks built a single trigger rather than one
                // per click.
                Assert.Equal(1, Field<DataGridView>(LevelEditorInfo.spritesForm, "dataGridView1").Rows.Count);

                SaveAndReload(editor);
                Room saved = Game.areas[0].rooms[0];
                Trigger trigger = saved.triggers.Single();
                Assert.Equal(Trigger.TriggerType.Tile, trigger.triggerType);
                // The trigger stores indexes into the room's object lists, not tiles, so each
                // position is read back through the list it points into.
                Assert.True(saved.dungeonObjects.triggerStepList[trigger.triggerStepNumber].Location.Equals(Tile(9, 5), 0, 0));
                Assert.True(saved.dungeonObjects.triggerSwitchList[trigger.triggerSwitchNumber].Location.Equals(Tile(8, 10), 0, 0));
                Assert.Equal(Trigger.TriggerObject.Door, trigger.triggerObject);
                // A door is matched by its doorNumber, not by its place in doorList, so the search
                // looks for a door with that number at row 1, column 7.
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
            LevelEditor editor = StartNew();
            try
            {
                // The cutscene is made before the area, so it exists for the cutscene combo box
                // and takes child 0 of the project node.
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                Area area = AddArea(1, Area.AreaType.Village);
                OpenRoom(0);
                AreaTriggerForm nameForm = LevelEditorInfo.spritesForm.areaTriggerForm;
                SpritesTab("Items/Special Objects");
                // The area trigger sprite is set as the clicked item directly rather than picked
                // from the palette.
                LevelEditorInfo.itemClickedOn = (uint)SpriteValue.area_trigger;
                foreach (string name in new[] { "door1", "door2" })
                {
                    // The handler is registered before the click that shows the naming dialog. It
                    // types the name and closes the dialog with OK, so each trigger placed gets
                    // its own name.
                    WhenShown(form => form == nameForm, form =>
                    {
                        nameForm.triggerNameTextBox.Text = name;
                        nameForm.DialogResult = DialogResult.OK;
                    });
                    // door1 lands at row 12, column 1 and door2 at row 13, column 1. These are the
                    // cells clicked again below to select each trigger.
                    Click(name == "door1" ? 12 : 13, 1);
                }

                SpritesTab("Triggers");
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                Click(12, 1);
                // The destination area is the trigger's own area, so door2 is offered in the
                // destination trigger list.
                Choose(Field<ComboBox>(sprites, "areaComboBox"), area.areaName);
                Choose(Field<ComboBox>(sprites, "destinationTriggerComboBox"), "door2");
                Click(13, 1);
                // Checking the radio button switches door2 from leading to an area to leading to a
                // cutscene.
                Field<RadioButton>(sprites, "cutsceneRadioButton").Checked = true;
                Choose(Field<ComboBox>(sprites, "cutsceneComboBox"), Game.cutscenes[0].CutsceneName);

                SaveAndReload(editor);
                AreaTrigger door1 = Game.areas[0].rooms[0].areaTriggers[0], door2 = Game.areas[0].rooms[0].areaTriggers[1];
                Assert.Equal(new[] { "door1", "door2" }, new[] { door1.triggerName, door2.triggerName });
                // 12 * 32 + 1 = 385, the tile index of row 12, column 1.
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
            LevelEditor editor = StartNew();
            try
            {
                AddArea(1, Area.AreaType.Village);
                OpenRoom(0);
                SpritesTab("Items/Special Objects");
                LevelEditorInfo.itemClickedOn = (uint)SpriteValue.drJones;
                // Two villagers are placed, at tile 3 * 32 + 3 = 99 and at 5 * 32 + 6 = 166.
                Click(3, 3);
                Click(5, 6);

                SpritesTab("Dialog");
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                TextBox[] lines = Field<TextBox[]>(sprites, "dialogLineTextBoxes");
                // In the Dialog tab a click selects the villager at (5, 6). It has the later tile,
                // so its dialogue is dialogList[1].
                Click(5, 6);
                lines[0].Text = "Hello, Mike";
                // Set without a commit event; the save below shows the choice still reaches the
                // page.
                Field<ComboBox>(sprites, "speechTypeComboBox").SelectedItem = "Robot";
                Field<Button>(sprites, "addPageButton").PerformClick();
                // After addPageButton the text boxes show the new page, so this line lands on page
                // two. The quotes and ampersand check that such characters survive the save.
                lines[0].Text = "Good \"luck\" & more";
                Assert.True(LevelEditorInfo.currentRoomInTab.modified);

                SaveAndReload(editor);
                Room saved = Game.areas[0].rooms[0];
                // The villager that was never edited is still saved, with an empty first line.
                Assert.Equal("", saved.dialogList[0][0].line[0]);
                Assert.Equal(new[] { "Hello, Mike", "Good \"luck\" & more" }, saved.dialogList[1].Select(page => page.line[0]).ToArray());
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
            LevelEditor editor = StartNew();
            try
            {
                AddArea(0);
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                // a scene whose frames were picked from images\cutscenes
                Scene pictures = new Scene();
                foreach (string file in new[] { "a.tga", "b.tga", "c.tga" })
                    pictures.frames.Add(new ST3.Frame { FileName = file, FrameLength = 100 });
                Game.cutscenes[0].scenes.Add(pictures);
                OpenTab(ProjectNode.Nodes[0].Nodes[0]);
                CutsceneTab tab = LevelEditorInfo.currentCutsceneInTab;
                // The chapter scene and the standard scene are appended after the picture scene,
                // so the scenes are now pictures, chapter, standard.
                Field<Button>(tab, "addChapterInfoButton").PerformClick();
                Field<Button>(tab, "addSceneButton").PerformClick();

                Control.ControlCollection scenes = Field<FlowLayoutPanel>(tab, "flowLayoutPanel1").Controls;
                CutsceneScene first = (CutsceneScene)scenes[0];
                Raise(Field<Label>(first, "sceneLabel"), "OnClick", EventArgs.Empty);
                // Clicking a scene's label shows that very Scene object in the property grid.
                Assert.Same(pictures, LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject);
                Control.ControlCollection frames = Field<FlowLayoutPanel>(first, "flowLayoutPanel1").Controls;
                // c dragged onto a, then a deleted, then b timed
                CutsceneFrame c = (CutsceneFrame)frames[2];
                // Raising DragEnter on frame a with frame c as the data moves c in front, giving
                // c, a, b. The delete below then removes a, now at position 1.
                Raise(frames[0], "OnDragEnter", new DragEventArgs(new DataObject(c), 1, 0, 0, DragDropEffects.All, DragDropEffects.None));
                // Queues the Yes answer to the confirmation that deleting a frame asks for.
                Answer(DialogResult.Yes);
                Field<Button>(frames[1], "deleteFrameButton").PerformClick();
                // frames is the live control collection, so after the delete frames[1] is b.
                Field<NumericUpDown>(frames[1], "frameLengthNumericUpDown").Value = 1500;
                // Moving the picture scene down gives chapter, pictures, standard, so scenes[2]
                // below is the standard scene.
                Field<Button>(first, "moveDownButton").PerformClick();
                Answer(DialogResult.Yes);
                Field<Button>((CutsceneScene)scenes[2], "deleteSceneButton").PerformClick();

                SaveAndReload(editor);
                Cutscene saved = Game.cutscenes[0];
                // The picture scene is saved as Standard, so only the types, not the frame lists,
                // tell the two survivors apart.
                Assert.Equal(new[] { Scene.SceneType.Chapter, Scene.SceneType.Standard }, saved.scenes.Select(scene => scene.sceneType).ToArray());
                // The chapter scene was given one frame, and its length is checked as it is saved.
                Assert.Equal(7000u, saved.scenes[0].frames.Single().FrameLength);
                Assert.Equal(new[] { "c.tga", "b.tga" }, saved.scenes[1].frames.Select(frame => frame.FileName).ToArray());
                // c keeps its length of 100, and b has the 1500 set in its frame control.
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
            LevelEditor editor = StartNew();
            try
            {
                AddArea(0);
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                OpenTab(ProjectNode.Nodes[0].Nodes[0]);
                CutsceneTab tab = LevelEditorInfo.currentCutsceneInTab;
                // The scenes are chapter, then standard, which is the order scenes[0] and
                // scenes[1] use below.
                Field<Button>(tab, "addChapterInfoButton").PerformClick();
                Field<Button>(tab, "addSceneButton").PerformClick();
                Control.ControlCollection scenes = Field<FlowLayoutPanel>(tab, "flowLayoutPanel1").Controls;
                SpritesTab("Dialog");
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                TextBox[] lines = Field<TextBox[]>(sprites, "dialogLineTextBoxes");

                // With the chapter scene selected, the Dialog tab edits its title, and its line
                // boxes become the chapter summary.
                Raise(Field<Label>(scenes[0], "sceneLabel"), "OnClick", EventArgs.Empty);
                Field<TextBox>(sprites, "chapterTitleTextBox").Text = "Chapter 1";
                lines[0].Text = "Mike goes home";
                Raise(Field<Label>(scenes[1], "sceneLabel"), "OnClick", EventArgs.Empty);
                // The standard scene starts with no dialogue, so one page is added before a line
                // is typed; Single below proves there is only that page.
                Field<Button>(sprites, "addPageButton").PerformClick();
                // lines[1] is the second line of the page, which is read back as line[1].
                lines[1].Text = "Welcome back";
                // when the scene ends the game goes on (the Triggers tab of a cutscene)
                SpritesTab("Triggers");
                Field<RadioButton>(sprites, "continueRadioButton").Checked = true;

                SaveAndReload(editor);
                Cutscene saved = Game.cutscenes[0];
                Assert.Equal("Chapter 1", saved.scenes[0].ChapterTitle);
                Assert.Equal("Mike goes home", saved.scenes[0].ChapterSummary[0]);
                Assert.Equal("Welcome back", saved.scenes[1].dialogueList.Single().line[1]);
                // A cutscene's ending is kept in its own AreaTrigger, whose Continue type means
                // play goes on.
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
            // Map cells are 128 by 92 pixels. The scroll values are subtracted to turn a cell into
            // a position in the visible map.
            ScrollBar h = Field<ScrollBar>(layout, "hsb"), v = Field<ScrollBar>(layout, "vsb");
            System.Drawing.Point target = new System.Drawing.Point(cellX * 128 - h.Value, cellY * 92 - v.Value);
            // The pointer is placed at the middle of the cell in screen coordinates. It is offset
            // from the form's location by half a cell (64, 46) and by the title bar height.
            Cursor.Position = new System.Drawing.Point(layout.Location.X + target.X + 64, layout.Location.Y + target.Y + SystemInformation.CaptionHeight + 46);
            // The event coordinates stay at a fixed 10, 10, so the drop point comes from the
            // cursor position set above.
            Raise(room, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 10, 10, 0));
            Raise(room, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        }

        [Fact]
        public void RoomsDraggedTogetherInTheAreaLayoutAreSavedAsNeighbours()
        {
            LevelEditor editor = StartNew();
            try
            {
                Area area = AddArea(2);
                OpenRoom(0);
                WhenShown(form => form is AreaLayout, form =>
                {
                    AreaLayout layout = (AreaLayout)form;
                    Control.ControlCollection list = Field<FlowLayoutPanel>(layout, "flowLayoutPanel1").Controls;
                    Assert.Equal(2, list.Count);
                    // Picks the cell about 300 pixels into the visible map. For example, with both
                    // scroll bars at 0 this is x = 300 / 128 = 2 and y = 300 / 92 = 3.
                    int x = (Field<ScrollBar>(layout, "hsb").Value + 300) / 128, y = (Field<ScrollBar>(layout, "vsb").Value + 300) / 92;
                    DragToCell(layout, list[0], x, y);
                    // The first room has left the list, so list[0] is now the second room, which
                    // is dropped one cell to the right.
                    DragToCell(layout, list[0], x + 1, y);
                    // Closing the form inside the handler ends the modal layout window, so the
                    // menu click below returns.
                    layout.Close();
                });
                // The handler was registered first because this menu item opens the layout window
                // and waits for it.
                Menu(editor, "Go to Area Layout").PerformClick();

                // The areas are emptied so that everything checked below comes from the project
                // file alone.
                Game.areas.Clear();
                Project.Load(Game.customGameName + ".st3", false);
                Room left = Game.areas[0].rooms[0], right = Game.areas[0].rooms[1];
                Assert.Equal(left.mapCoordinates.X + 1, right.mapCoordinates.X);
                Assert.Equal(left.mapCoordinates.Y, right.mapCoordinates.Y);
                // The adjacency fields hold room indexes: left's right-hand neighbour is room 1,
                // and right's left-hand neighbour is room 0.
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
            LevelEditor editor = StartNew();
            try
            {
                Area source = AddArea(2, Area.AreaType.Village);
                // Path of the project just built, in the dungeons folder under Documents, kept so
                // it can be imported once a new project replaces it.
                string sourceFile = Game.DocumentsPath + "\\dungeons\\" + Game.customGameName + ".st3";
                // Queues Yes for the question that New asks before it replaces the open project.
                Answer(DialogResult.Yes);
                Menu(editor, "New").PerformClick();
                AddArea(1);

                WhenShown(form => form is ImportForm, form =>
                {
                    ((ImportForm)form).LoadProject(sourceFile);
                    form.DialogResult = DialogResult.OK;
                });
                Menu(editor, "Import...").PerformClick();

                // Child 0 of the project node is taken and child 1 is the new project's own area,
                // so the imported area is child 2.
                TreeNode imported = ProjectNode.Nodes[2];
                Assert.Equal(source.areaName, imported.Text);
                Assert.Equal(2, imported.Nodes.Count);
                Game.areas.Clear();
                // Reading the file back shows the import was written to the project as well as
                // added to the tree.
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
        public void HelpHandsTheHelpFileToTheSystemsOpener()
        {
            string opener = Path.Combine(Path.GetTempPath(), "st3le-opener-" + Process.GetCurrentProcess().Id);
            string path = Environment.GetEnvironmentVariable("PATH");
            string directory = Environment.CurrentDirectory;
            Directory.CreateDirectory(opener);
            // A shell script named xdg-open records its working folder on its first line and the
            // argument it was given on the next.
            File.WriteAllText(opener + "/xdg-open", "#!/bin/sh\npwd > \"$0.opened\"\necho \"$1\" >> \"$0.opened\"\n");
            // The script must be executable for the system to run it when it is found on PATH.
            Process.Start("chmod", "+x \"" + opener + "/xdg-open\"").WaitForExit();
            LevelEditor editor = StartNew();
            try
            {
                // the editor runs in its own folder, where the build puts the help file
                Environment.CurrentDirectory = Path.GetDirectoryName(typeof(LevelEditor).Assembly.Location);
                // The script's folder is put first in PATH, so it is found before any real opener.
                Environment.SetEnvironmentVariable("PATH", opener + ":" + path);
                Menu(editor, "Help Contents").PerformClick();
                // Waits up to 100 × 50 ms = 5 s for the script to start writing.
                for (int i = 0; i < 100 && !File.Exists(opener + "/xdg-open.opened"); i++)
                    Thread.Sleep(50);
                // The file can exist before its second line is written; the extra pause lets the
                // echo finish.
                Thread.Sleep(100);
                string[] opened = File.ReadAllLines(opener + "/xdg-open.opened");
                // The help file is passed by bare name, so it must be found relative to the
                // opener's working folder, which the next line checks.
                Assert.Equal("StarTropics III Help.chm", opened[1]);
                Assert.True(File.Exists(Path.Combine(opened[0], opened[1])));
            }
            finally
            {
                // PATH and the working folder are process-wide, so they are restored before any
                // other test runs.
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
            LevelEditor editor = StartNew();
            try
            {
                Room room = AddArea(1).rooms[0];
                // Three triggers, told apart by object numbers 1, 2 and 3, so that the one removed
                // can be named.
                foreach (int door in new[] { 1, 2, 3 })
                    room.triggers.Add(new Trigger { triggerType = Trigger.TriggerType.AllEnemies, triggerObjectNumber = door });
                OpenRoom(0);
                SpritesTab("Triggers");
                DataGridView grid = Field<DataGridView>(LevelEditorInfo.spritesForm, "dataGridView1");
                Assert.Equal(3, grid.Rows.Count);

                // The current cell decides which trigger Delete removes; here it is the middle
                // one.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { 1, 3 }, room.triggers.Select(trigger => trigger.triggerObjectNumber).ToArray());
                Assert.True(LevelEditorInfo.currentRoomInTab.modified);
                // Rebuilding the grid from the room must not drop any more triggers, so the model
                // and the grid both still hold two.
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
            LevelEditor editor = StartNew();
            try
            {
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                Area other = AddArea(0);
                Room room = AddArea(1, Area.AreaType.Village).rooms[0];
                AreaTrigger door = new AreaTrigger(new PointF(0, 0), TextureValue.none, SpriteValue.area_trigger);
                // 12 * 32 + 1 places the trigger at row 12, column 1, the cell clicked below to
                // select it.
                door.tileLocation = 12 * 32 + 1;
                door.triggerName = "door";
                // The trigger leads back to its own area, which is Game.areas[1] because the empty
                // area was added first.
                door.destinationAreaName = Game.areas[1].areaName;
                door.destinationTrigger = "door";
                room.areaTriggers.Add(door);
                OpenRoom(0);
                ST3.Main.LoadRoom(0);
                SpritesTab("Triggers");
                Click(12, 1);
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                ComboBox areas = Field<ComboBox>(sprites, "areaComboBox");

                // the same area again keeps its trigger; another area has other triggers
                Choose(areas, Game.areas[1].areaName);
                Assert.Equal("door", door.destinationTrigger);
                // The other area has no rooms and so no triggers. Switching to it clears the
                // destination trigger and empties its list.
                Choose(areas, other.areaName);
                Assert.Equal(other.areaName, door.destinationAreaName);
                Assert.Equal("", door.destinationTrigger);
                Assert.Empty(Field<ComboBox>(sprites, "destinationTriggerComboBox").Items);

                // Choosing a cutscene clears the destination area, and choosing an area again
                // clears the cutscene name, so only one destination is kept at a time.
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
            LevelEditor editor = StartNew();
            try
            {
                Room room = AddArea(1, Area.AreaType.Village).rooms[0];
                OpenRoom(0);
                SpritesTab("Items/Special Objects");
                LevelEditorInfo.itemClickedOn = (uint)SpriteValue.drJones;
                // The villager at (5, 6) is placed first, but the dialogue list follows tile
                // order: 99 before 166.
                Click(5, 6);
                // placed second, but first in tile order
                Click(3, 3);
                SpritesTab("Dialog");
                SpritesForm sprites = LevelEditorInfo.spritesForm;
                TextBox[] lines = Field<TextBox[]>(sprites, "dialogLineTextBoxes");
                Click(3, 3);
                lines[0].Text = "first";
                Click(5, 6);
                lines[0].Text = "second";
                Assert.Equal(new[] { "first", "second" }, room.dialogList.Select(pages => pages[0].line[0]).ToArray());
                // A villager's dialogue keeps at least one page, so delete stays off while only
                // one is left.
                Assert.False(Field<Button>(sprites, "deletePageButton").Enabled);

                // a question's answers are the pages shown from 1; the game counts them from 0
                Field<Button>(sprites, "addPageButton").PerformClick();
                Field<CheckBox>(sprites, "questionCheckBox").Checked = true;
                // The second answer is shown as page 2 but stored as index 1. The first answer,
                // left at page 1, gives index 0, so the result is { 0, 1 }.
                Field<NumericUpDown>(sprites, "answer2UpDown").Value = 2;
                Assert.True(room.dialogList[1][1].askingQuestion);
                Assert.Equal(new[] { 0, 1 }, room.dialogList[1][1].answerIndex);
                Assert.True(Field<Button>(sprites, "deletePageButton").Enabled);

                // another villager painted over the first starts with a dialogue of its own
                SpritesTab("Items/Special Objects");
                LevelEditorInfo.itemClickedOn = (uint)SpriteValue.boyRed;
                // A new villager painted over the first one's tile starts with an empty dialogue
                // in that place, while the other villager's entry is untouched.
                Click(3, 3);
                Assert.Equal(new[] { "", "second" }, room.dialogList.Select(pages => pages[0].line[0]).ToArray());
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AScenesDialogueCanLoseAllItsPagesAndADeletedSceneIsSelectedNoMore()
        {
            LevelEditor editor = StartNew();
            try
            {
                AddArea(1);
                LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
                // The cutscene holds an empty scene and then a scene with one dialogue page, so
                // scenes[1] is the one with dialogue.
                Scene talk = new Scene();
                talk.dialogueList.Add(new ChatWindow.ChatWindowText());
                Game.cutscenes[0].scenes.Add(new Scene());
                Game.cutscenes[0].scenes.Add(talk);
                TreeNode cutscene = ProjectNode.Nodes[0].Nodes[0];
                OpenTab(cutscene);
                Control.ControlCollection scenes = Field<FlowLayoutPanel>(LevelEditorInfo.currentCutsceneInTab, "flowLayoutPanel1").Controls;
                SpritesTab("Dialog");
                Raise(Field<Label>(scenes[1], "sceneLabel"), "OnClick", EventArgs.Empty);
                // Unlike a villager, a scene may lose its last page, and the page label then reads
                // "No pages".
                Field<Button>(LevelEditorInfo.spritesForm, "deletePageButton").PerformClick();
                Assert.Empty(talk.dialogueList);
                Assert.Equal("No pages", Field<Label>(LevelEditorInfo.spritesForm, "dialogPageLabel").Text);

                Answer(DialogResult.Yes);
                // Deleting the selected scene clears the property grid. Leaving for a room and
                // coming back to the cutscene must not bring back the deleted scene.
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
            LevelEditor editor = StartNew();
            try
            {
                Area area = AddArea(2);
                OpenRoom(0);
                WhenShown(form => form is AreaLayout, form =>
                {
                    AreaLayout layout = (AreaLayout)form;
                    FlowLayoutPanel list = Field<FlowLayoutPanel>(layout, "flowLayoutPanel1");
                    int x = (Field<ScrollBar>(layout, "hsb").Value + 300) / 128, y = (Field<ScrollBar>(layout, "vsb").Value + 300) / 92;
                    // The first room is placed in a cell. The next room, now first in the list, is
                    // dropped on that same taken cell.
                    DragToCell(layout, list.Controls[0], x, y);
                    Control second = list.Controls[0];
                    DragToCell(layout, second, x, y);
                    // The refused room is put back into the side list.
                    Assert.Same(list, second.Parent);
                    layout.Close();
                });
                Menu(editor, "Go to Area Layout").PerformClick();

                Assert.NotEqual(-1, area.rooms[0].mapCoordinates.X);
                // A room without a place keeps the (-1, -1) map coordinates.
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
            LevelEditor editor = StartNew();
            try
            {
                Area first = AddArea(1), second = AddArea(1, Area.AreaType.Village);
                string sourceFile = Game.DocumentsPath + "\\dungeons\\" + Game.customGameName + ".st3";
                Answer(DialogResult.Yes);
                Menu(editor, "New").PerformClick();

                // The import form is used without being shown, so the areas to take can be
                // unchecked before Import runs.
                ImportForm import = new ImportForm();
                import.LoadProject(sourceFile);
                // Unchecking item 1 leaves only the first area to import.
                Field<CheckedListBox>(import, "areasListBox").SetItemChecked(1, false);
                import.Import(LevelEditorInfo.explorerForm.explorerTree, LevelEditorInfo.explorerForm.areaNodeContextMenu, LevelEditorInfo.explorerForm.roomNodeContextMenu);
                Assert.Equal(new[] { first.areaName }, Game.areas.Select(area => area.areaName).ToArray());

                import.LoadProject(sourceFile);
                import.Import(LevelEditorInfo.explorerForm.explorerTree, LevelEditorInfo.explorerForm.areaNodeContextMenu, LevelEditorInfo.explorerForm.roomNodeContextMenu);
                Assert.Equal(new[] { first.areaName, second.areaName }, Game.areas.Select(area => area.areaName).ToArray());
                // Child 0 plus one node for each of the two imported areas.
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
