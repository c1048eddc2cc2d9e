/*
 * Drives the editor the way a user does and checks what each job leaves in the game's static state
 * and in the saved project. Each test creates a fresh project with StartNew, builds areas and
 * rooms, and acts through menus, tree nodes, tab menus, mouse events and property grids. Private
 * controls and protected event methods are reached by reflection through the driver's Field and
 * Raise. Reload reads the saved project back, so assertions made after it check the files and not
 * the editor's memory. Rooms are addressed as row and column, so a click at (r, c) lands in
 * objectArray or itemArray at r * 32 + c.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ST3;
using ST3LE;
using Xunit;
using static ST3LE.Tests.EditorDriver;

namespace ST3LE.Tests
{
    /// <summary>
    /// The editor's project, room and editing jobs, used as a user does: its menus, the project
    /// tree and its context menus, the room tabs, the mouse in a room and the property grids; what
    /// is saved is read back by the game's own Project.Load.
    /// </summary>
    public class ProjectAndRoomJobsTests
    {
        #region The editor as a user drives it

        /// <summary>
        /// Open picks this value, so every later left click in a room paints a full wall.
        /// </summary>
        private const ushort Wall = (ushort)SpriteValue.wall_full;

        /// <summary>
        /// Each test sets this before it uses TabMenu. xUnit creates a new instance for every test,
        /// so one test never sees another test's editor.
        /// </summary>
        private LevelEditor editor;

        /// <summary>An item of the menu the tab strip shows on a right click.</summary>
        private ToolStripItem TabMenu(string text)
        {
            // The tab strip's context menu is a private field. Its item is found by its text, and
            // there must be exactly one match.
            return Field<ContextMenuStrip>(editor, "contextMenuStrip1").Items.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        /// <summary>A double click on a room or cutscene node opens it in a tab; then a wall is picked in the Objects palette.</summary>
        private static RoomTab Open(TreeNode node)
        {
            Tree.SelectedNode = node;
            // The protected handler is raised directly with a left button and a click count of 2,
            // as a real double click delivers it. DoEvents then lets any queued messages run
            // before the open tab is read.
            Raise(Tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            Application.DoEvents();
            LevelEditorInfo.objectClickedOn = Wall;
            // For a cutscene node this returns null, because a cutscene tab sets no current room.
            return LevelEditorInfo.currentRoomInTab;
        }

        /// <summary>A label typed over a node in the tree (Rename, or a click on the selected node), then Enter.</summary>
        private static bool Rename(TreeNode node, string label)
        {
            Tree.SelectedNode = node;
            node.BeginEdit();
            // The text goes into the tree's private label edit box. EndEdit(false) then commits
            // the edit rather than cancelling it, which is what Enter does.
            Field<TextBox>(Tree, "edit_text_box").Text = label;
            node.EndEdit(false);
            // The label stays on the node only if the editor accepted it. A refused name leaves
            // the old text, so the method returns false.
            return node.Text == label;
        }

        /// <summary>A node dragged with the mouse and dropped on another.</summary>
        private static void Drag(TreeNode node, TreeNode target)
        {
            Tree.SelectedNode = node;
            // The drop point is 4 pixels inside the target's top-left corner, converted to screen
            // coordinates because DragEventArgs carries screen coordinates. The drag carries no
            // data object. The dragged node is given only as the tree's selection.
            System.Drawing.Point over = Tree.PointToScreen(new System.Drawing.Point(target.Bounds.Left + 4, target.Bounds.Top + 4));
            DragEventArgs drag = new DragEventArgs(null, 0, over.X, over.Y, DragDropEffects.Move, DragDropEffects.Move);
            // The same arguments go first to OnDragOver and then to OnDragDrop, the order a real
            // drop follows.
            Raise(Tree, "OnDragOver", drag);
            Raise(Tree, "OnDragDrop", drag);
        }

        /// <summary>A value chosen for a property in one of the property grids.</summary>
        private static void SetInGrid(PropertyGrid grid, string label, object value)
        {
            GridItem root = grid.SelectedGridItem;
            // The walk climbs from the selected item to the root. The two SelectMany levels below
            // it are categories and then properties, so the label must appear exactly once across
            // all categories.
            while (root.Parent != null)
                root = root.Parent;
            GridItem item = root.GridItems.Cast<GridItem>().SelectMany(category => category.GridItems.Cast<GridItem>()).Single(i => i.Label == label);
            object[] args = { value, null };
            // SetValue is looked up on the item's runtime type, public or not, and called by
            // reflection. Its boolean result must be true, or the grid did not take the value.
            Assert.True((bool)item.GetType().GetMethod("SetValue", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, args));
        }

        private static string[] RoomNamesInXml(Area area)
        {
            // Returns the room names in the order they are stored in the area's XML node, so tests
            // can compare that order with the rooms list.
            return Project.GetRoomsXmlNode(area.areaName).ChildNodes.Cast<XmlNode>().Select(node => node.Attributes["name"].Value).ToArray();
        }

        /// <summary>
        /// The arguments of the games that the editor has started (children of this process),
        /// which are ended.
        /// </summary>
        private static string[][] EndGames()
        {
            string self = Process.GetCurrentProcess().Id.ToString();
            // Only folders of /proc whose names are all digits are processes. Each one is checked
            // and, if it matches, ended.
            return Directory.GetDirectories("/proc").Where(folder => Path.GetFileName(folder).All(char.IsDigit)).Select(folder =>
            {
                try
                {
                    string stat = File.ReadAllText(folder + "/stat");
                    // cmdline holds the arguments separated by NUL characters. The trailing NUL is
                    // trimmed first so the split leaves no empty last entry.
                    string[] argv = File.ReadAllText(folder + "/cmdline").TrimEnd('\0').Split('\0');
                    int exe = Array.FindIndex(argv, arg => arg.EndsWith("StarTropics III.exe"));
                    // The last ')' is used because the process name in stat can contain spaces or
                    // parentheses. After skipping ") ", field 0 is the state and field 1 the
                    // parent's id. A process counts only if this test process is its parent and
                    // one of its arguments names the game's executable.
                    if (stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1] != self || exe < 0)
                        return null;
                    Process.GetProcessById(int.Parse(Path.GetFileName(folder))).Kill();
                    // Only the arguments after the executable are returned, which are the ones the
                    // game reads.
                    return argv.Skip(exe + 1).ToArray();
                }
                catch (Exception)
                {
                    // a process that has ended meanwhile
                    return null;
                }
            }).Where(args => args != null).ToArray();
        }

        /// <summary>The arguments of the game that the editor has just started, which is ended.</summary>
        private static string[] GameArguments()
        {
            // Polls for up to 200 × 50 ms, about ten seconds. EndGames kills what it finds, so
            // each later call sees only the game started after it, and Single fails if two are
            // running at once.
            for (int tries = 0; tries < 200; tries++)
            {
                string[][] games = EndGames();
                if (games.Length > 0)
                    return games.Single();
                Thread.Sleep(50);
            }
            throw new InvalidOperationException("The game was not started.");
        }

        #endregion

        #region One test a job

        [Fact]
        public void ANewProjectsPaintedRoomSavedWithSaveAllIsReadBackWhenTheProjectIsOpened()
        {
            // The dungeons folder is removed first, so the file check after StartNew proves the
            // new project wrote its own .st3 file.
            string dungeons = Game.DocumentsPath.Replace('\\', '/') + "/dungeons";
            if (Directory.Exists(dungeons))
                Directory.Delete(dungeons, true);
            editor = StartNew();
            try
            {
                string project = Game.customGameName;
                Assert.True(File.Exists(dungeons + "/" + project + ".st3"));
                AddArea(1);
                Open(AreaNode(0).Nodes[0]);
                // Paints a wall at row 3, column 2, which is index 3 * 32 + 2 = 98.
                Click(3, 2);
                Menu(editor, "Save All").PerformClick();
                Assert.False(LevelEditorInfo.currentRoomInTab.modified);

                // File > Open... on the saved file, after the question about closing this project
                Answer(DialogResult.Yes);
                WhenShown(form => form.GetType().Name == "DialogForm", form =>
                {
                    OpenFileDialog dialog = Field<OpenFileDialog>(editor, "openFileDialog1");
                    // The file name is typed into the dialog's private combo box and the dialog's
                    // private Open button is pressed, as a user would.
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = project + ".st3";
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                });
                Menu(editor, "Open...").PerformClick();

                Assert.Equal(project, Tree.Nodes[0].Text);
                Assert.Equal(Game.areas[0].rooms[0].roomName, AreaNode(0).Nodes[0].Text);
                Assert.Equal(Wall, Game.areas[0].rooms[0].objectArray[3 * 32 + 2]);
                // A single wall in wallList shows that the load built the painted object and did
                // not only restore the array.
                Assert.Single(Game.areas[0].rooms[0].dungeonObjects.wallList);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void TheTreesMenusAndKeysAddRenameReorderAndDeleteRoomsAreasAndCutscenes()
        {
            editor = StartNew();
            try
            {
                Area area = AddArea(2);
                // The cutscene goes under the project's first child node. The Delete below finds
                // it as that node's first child.
                NodeMenu(Tree.Nodes[0].Nodes[0], "Add New Cutscene");
                Assert.Single(Game.cutscenes);
                Assert.True(Rename(AreaNode(0), "Caves"));
                Assert.True(Rename(AreaNode(0).Nodes[1], "Hall"));
                Assert.Equal("Caves", area.areaName);
                // Renaming a room must change the XML as well as the Room, with the room names
                // kept in list order.
                Assert.Equal(new[] { area.rooms[0].roomName, "Hall" }, RoomNamesInXml(area));

                // the second room dragged onto its area goes first
                Drag(AreaNode(0).Nodes[1], AreaNode(0));
                // Dropping a room on its own area moves it to the front, in the rooms list and in
                // the XML alike.
                Assert.Equal("Hall", area.rooms[0].roomName);
                Assert.Equal("Hall", RoomNamesInXml(area)[0]);

                // the Delete key on a room, the Delete item on the cutscene
                Tree.SelectedNode = AreaNode(0).Nodes[0];
                // One OK is queued for each confirmation: the first for the key-driven delete of
                // Hall, the second for the cutscene's Delete item.
                Answer(DialogResult.OK);
                Raise(Tree, "OnKeyUp", new KeyEventArgs(Keys.Delete));
                Answer(DialogResult.OK);
                NodeMenu(Tree.Nodes[0].Nodes[0].Nodes[0], "Delete");

                Reload();
                Room left = Game.areas[0].rooms[0];
                // After Reload, Hall is gone and the other room remains, so both deletes reached
                // the saved project.
                Assert.NotEqual("Hall", left.roomName);
                Assert.Single(Game.areas[0].rooms);
                Assert.Empty(Game.cutscenes);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AModifiedTabIsAskedAboutOnCloseAndTheTabLeftTakesOver()
        {
            editor = StartNew();
            try
            {
                Area area = AddArea(2);
                RoomTab first = Open(AreaNode(0).Nodes[0]);
                RoomTab second = Open(AreaNode(0).Nodes[1]);
                // Painting index 0 of the second room marks its tab as modified, and that is what
                // makes Close ask.
                Click(0, 0);
                Assert.True(second.modified);

                // Close from the tab's menu, and No: the room goes back to what is saved
                Answer(DialogResult.No);
                TabMenu("Close").PerformClick();
                Assert.Single(editor.roomsTabControl.TabPages);
                // Answering No discards the edit, so the room in Game.areas goes back to its saved
                // empty cell.
                Assert.Equal(0, area.rooms[1].objectArray[0]);
                Assert.Same(first, LevelEditorInfo.currentRoomInTab);
                // The tab that remains becomes the current room, and its page is shown.
                Assert.True(first.Parent.Visible);

                // Save from the tab's menu
                Click(1, 1);
                TabMenu("Save Room").PerformClick();
                Assert.False(first.modified);
                Reload();
                // Row 1, column 1 is index 33. It is present after Reload only because the tab
                // menu's Save Room wrote it.
                Assert.Equal(Wall, Game.areas[0].rooms[0].objectArray[1 * 32 + 1]);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void ThePickedObjectItemAndEnemyArePaintedWhereClickedAndDraggedAndTheRightButtonErases()
        {
            editor = StartNew();
            try
            {
                Room room = AddArea(1).rooms[0];
                Open(AreaNode(0).Nodes[0]);

                // Pressing at (2,1), moving through (2,2) and (2,3) and releasing is one stroke
                // that paints three walls. The right click at (2,2) then erases the middle one.
                Mouse("OnMouseDown", MouseButtons.Left, 2, 1);
                Mouse("OnMouseMove", MouseButtons.Left, 2, 2);
                Mouse("OnMouseMove", MouseButtons.Left, 2, 3);
                Mouse("OnMouseUp", MouseButtons.Left, 2, 3);
                Click(2, 2, MouseButtons.Right);
                SpritesTab("Items/Special Objects");
                // Items and enemies are both written into itemArray. Here that is row 4, columns 1
                // and 2, and the right click at (4,3) erases the enemy painted there.
                LevelEditorInfo.itemClickedOn = (uint)SpriteValue.slingshot;
                Click(4, 1);
                SpritesTab("Enemies");
                LevelEditorInfo.enemyClickedOn = (uint)SpriteValue.noctoBlue;
                Click(4, 2);
                Click(4, 3);
                Click(4, 3, MouseButtons.Right);

                Assert.Equal(new ushort[] { Wall, 0, Wall }, room.objectArray.Skip(2 * 32 + 1).Take(3));
                Assert.Equal(new ushort[] { (ushort)SpriteValue.slingshot, (ushort)SpriteValue.noctoBlue, 0 }, room.itemArray.Skip(4 * 32 + 1).Take(3));
                // the room drawn again holds what was painted
                Assert.Equal(2, room.dungeonObjects.wallList.Count);
                Assert.IsType<SlingshotItem>(room.items.itemList.Single());
                Assert.IsType<NoctoBlue>(room.dungeonEnemies.enemyList.Single());
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AWidthAndAStartingRoomSetInTheGridsMarkTheTabAndAreSavedWithIt()
        {
            editor = StartNew();
            try
            {
                Area area = AddArea(2);
                RoomTab tab = Open(AreaNode(0).Nodes[1]);
                PropertyGrid roomGrid = LevelEditorInfo.roomPropertiesForm.propertyGrid1;
                PropertyGrid areaGrid = Field<PropertiesForm>(editor, "areaPropertiesTab").propertyGrid1;

                SetInGrid(roomGrid, "Width", Room.DungeonProperties.RoomWidth_.Wide);
                // The Wide width marks the tab and turns on scrolling for the room's panel.
                Assert.True(tab.modified);
                Assert.True(Field<Panel>(tab, "roomPanel").AutoScroll);
                // The flag is cleared so the next assertion proves that a change in the area grid
                // also marks the open tab.
                tab.modified = false;
                SetInGrid(areaGrid, "StartingRoom", area.rooms[1].roomName);
                Assert.True(tab.modified);

                Menu(editor, "Save Room").PerformClick();
                Reload();
                Room saved = Game.areas[0].rooms[1];
                Assert.Equal(Room.DungeonProperties.RoomWidth_.Wide, saved.dungeonProperties.Width);
                // StartingRoom names the second room, so the saved area resolves it to index 1.
                Assert.Equal(1, Game.areas[0].StartingRoomIndex);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AStartingRoomRenamedWithMarkupCharactersIsSavedAndReadBack()
        {
            editor = StartNew();
            try
            {
                AddArea(1);
                // The name holds an ampersand and double quotes, characters that are markup in
                // XML. Reload must return them unchanged as the room name and as the area's
                // starting room.
                Assert.True(Rename(AreaNode(0).Nodes[0], "Hall & \"Tower\""));
                Open(AreaNode(0).Nodes[0]);
                SetInGrid(Field<PropertiesForm>(editor, "areaPropertiesTab").propertyGrid1, "StartingRoom", "Hall & \"Tower\"");
                Click(3, 2);
                Menu(editor, "Save Room").PerformClick();

                Reload();
                Assert.Equal("Hall & \"Tower\"", Game.areas[0].rooms[0].roomName);
                Assert.Equal("Hall & \"Tower\"", Game.areas[0].areaProperties.StartingRoom);
                Assert.Equal(Wall, Game.areas[0].rooms[0].objectArray[3 * 32 + 2]);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void UndoRedoCopyClearPasteAndRevertChangeTheRoomAsTheEditMenuSays()
        {
            editor = StartNew();
            try
            {
                Room room = AddArea(1).rooms[0];
                Open(AreaNode(0).Nodes[0]);
                Click(5, 5);
                Menu(editor, "Undo").PerformClick();
                // Index 5 * 32 + 5 = 165. Undo empties it and Redo puts the wall back.
                Assert.Equal(0, room.objectArray[5 * 32 + 5]);
                Menu(editor, "Redo").PerformClick();
                Assert.Equal(Wall, room.objectArray[5 * 32 + 5]);

                Menu(editor, "Copy").PerformClick();
                Menu(editor, "Clear").PerformClick();
                // Copy then Clear leaves every cell of objectArray at 0. Paste restores the cell
                // and rebuilds wallList with one wall.
                Assert.All(room.objectArray, value => Assert.Equal(0, value));
                Menu(editor, "Paste").PerformClick();
                Assert.Equal(Wall, room.objectArray[5 * 32 + 5]);
                Assert.Single(room.dungeonObjects.wallList);

                Answer(DialogResult.Yes);
                // Nothing was ever saved, so Revert after Yes brings back the empty room and
                // clears modified. The room grid then shows the properties of the room that is now
                // in Game.areas.
                Menu(editor, "Revert").PerformClick();
                Assert.Equal(0, Game.areas[0].rooms[0].objectArray[5 * 32 + 5]);
                Assert.False(LevelEditorInfo.currentRoomInTab.modified);
                Assert.Same(Game.areas[0].rooms[0].dungeonProperties, LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void PlayRoomAreaAndCutsceneStartTheGameWithTheArgumentsItReads()
        {
            // Relative paths the editor uses when starting the game are then resolved against the
            // test assembly's folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            editor = StartNew();
            try
            {
                AddArea(1);
                Area area = AddArea(2);
                NodeMenu(Tree.Nodes[0].Nodes[0], "Add New Cutscene");
                // Opens the second room of the second area, so the room and area indexes passed to
                // the game are both 1.
                Open(AreaNode(1).Nodes[1]);
                Click(1, 1);

                // a modified room is saved first when asked
                Answer(DialogResult.Yes);
                Menu(editor, "Play Current Room").PerformClick();
                string[] room = GameArguments();
                Menu(editor, "Play Current Area").PerformClick();
                string[] wholeArea = GameArguments();
                Open(Tree.Nodes[0].Nodes[0].Nodes[0]);
                Menu(editor, "Play Current Cutscene").PerformClick();
                string[] cutscene = GameArguments();

                string project = Game.customGameName;
                Assert.Equal(new[] { project, "1", "1" }, room);
                Assert.Equal(new[] { project, "1" }, wholeArea);
                // For a cutscene, the area and room arguments are -1, and the cutscene index 0
                // follows them.
                Assert.Equal(new[] { project, "-1", "-1", "0" }, cutscene);
                Reload();
                Assert.Equal(Wall, Game.areas[1].rooms[1].objectArray[1 * 32 + 1]);
            }
            finally
            {
                Close(editor);
                // Ends any game still running, for example when an assertion failed before
                // GameArguments collected it.
                EndGames();
            }
        }

        #endregion

        #region The rules the jobs rest on

        [Fact]
        public void AStrokeAfterAnUndoDropsTheStrokesThatCouldBeRedone()
        {
            editor = StartNew();
            try
            {
                Room room = AddArea(1).rooms[0];
                Open(AreaNode(0).Nodes[0]);
                Click(1, 1);
                // Clicks at (1,1) and (1,2), then Undo removes (1,2). The new click at (1,3) must
                // drop that undone stroke, so Redo is disabled.
                Click(1, 2);
                Menu(editor, "Undo").PerformClick();
                Click(1, 3);
                Assert.False(Menu(editor, "Redo").Enabled);

                Menu(editor, "Undo").PerformClick();
                // The first Undo removes (1,3), leaving cells 33 to 35 as Wall, 0, 0. The second
                // Undo removes (1,1).
                Assert.Equal(new ushort[] { Wall, 0, 0 }, room.objectArray.Skip(32 + 1).Take(3));
                Menu(editor, "Undo").PerformClick();
                Assert.Equal(0, room.objectArray[32 + 1]);
                // the state the tab opened with is as far as undo goes
                Assert.False(Menu(editor, "Undo").Enabled);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void PastedTextWithTheMarkButNotTheRoomsDataIsRefusedAndTheRoomIsLeftAsItWas()
        {
            editor = StartNew();
            try
            {
                Room room = AddArea(1).rooms[0];
                RoomTab tab = Open(AreaNode(0).Nodes[0]);
                Click(1, 1);
                tab.modified = false;
                // The text starts with the copy mark but carries only three numbers, not a room's
                // data. OK dismisses the refusal.
                Clipboard.SetText("StarTropics3_CopyData 13 13 13 ");

                Answer(DialogResult.OK);
                Menu(editor, "Paste").PerformClick();

                // Cells 32 to 34 still read 0, Wall, 0 and the tab stays unmodified, so nothing of
                // the paste was applied.
                Assert.Equal(new ushort[] { 0, Wall, 0 }, room.objectArray.Skip(32).Take(3));
                Assert.False(tab.modified);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void CancelOnASavePromptKeepsThatTabAndCloseAllButThisStopsThere()
        {
            editor = StartNew();
            try
            {
                AddArea(3);
                Open(AreaNode(0).Nodes[0]);
                RoomTab second = Open(AreaNode(0).Nodes[1]);
                Click(1, 1);
                RoomTab third = Open(AreaNode(0).Nodes[2]);
                Click(1, 1);
                // The first tab, which is unmodified, is selected, so the command must prompt for
                // the second tab and then the third.
                editor.roomsTabControl.SelectedIndex = 0;

                Answer(DialogResult.Cancel);
                TabMenu("Close All But This").PerformClick();

                // Cancel on the second tab's prompt leaves all three tabs open. The third is never
                // asked and keeps its edit, and the cancelled tab becomes the current room.
                Assert.Equal(3, editor.roomsTabControl.TabCount);
                Assert.True(second.modified);
                Assert.True(third.modified);
                Assert.Same(second, LevelEditorInfo.currentRoomInTab);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void DeletingARoomRenumbersTheTabsOfTheRoomsAfterItAndKeepsOtherAreasTabs()
        {
            editor = StartNew();
            try
            {
                AddArea(3);
                AddArea(1);
                Open(AreaNode(0).Nodes[0]);
                RoomTab[] tabs = { Open(AreaNode(0).Nodes[1]), Open(AreaNode(0).Nodes[2]), Open(AreaNode(1).Nodes[0]) };

                Answer(DialogResult.OK);
                // Deleting the first room of the first area closes its tab, leaving three of the
                // four.
                NodeMenu(AreaNode(0).Nodes[0], "Delete");

                Assert.Equal(3, editor.roomsTabControl.TabCount);
                // The first area's later rooms shift from 1 and 2 to 0 and 1, in each tab's index
                // and in the label its GL control shows. The second area's tab keeps 0, stays
                // current, and that area stays current.
                Assert.Equal(new[] { 0, 1, 0 }, tabs.Select(tab => tab.roomIndex));
                Assert.Equal(new[] { "0", "1", "0" }, tabs.Select(tab => Field<Control>(tab, "roomOpenGL").Text));
                Assert.Same(tabs[2], LevelEditorInfo.currentRoomInTab);
                Assert.Equal(1, Game.currentArea);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void ARoomNameIsRefusedOnlyWhenTheRoomsOwnAreaHasIt()
        {
            editor = StartNew();
            try
            {
                Area caves = AddArea(2);
                Area hills = AddArea(1);
                // the open tab is of the other area
                Open(AreaNode(1).Nodes[0]);

                Answer(DialogResult.OK);
                // The first name is taken by a room in the same area and is refused. OK dismisses
                // the message. The second name exists only in the other area, which holds the open
                // tab, and is accepted.
                Assert.False(Rename(AreaNode(0).Nodes[1], caves.rooms[0].roomName));
                Assert.True(Rename(AreaNode(0).Nodes[1], hills.rooms[0].roomName));
                Assert.Equal(hills.rooms[0].roomName, caves.rooms[1].roomName);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AProjectNameOfAnotherProjectAndAnEmptyNameAreRefusedAndLeaveTheTreeAndFiles()
        {
            editor = StartNew();
            try
            {
                AddArea(1);
                string project = Game.customGameName;
                string dungeons = Game.DocumentsPath.Replace('\\', '/') + "/dungeons/";
                // A file for another project is written into the dungeons folder, so renaming this
                // project to "other" would collide with it.
                File.WriteAllText(dungeons + "other.st3", "another project");

                Answer(DialogResult.OK);
                Assert.False(Rename(Tree.Nodes[0], "other"));
                // An empty room name is refused as well.
                Assert.False(Rename(AreaNode(0).Nodes[0], ""));
                // the next rename moves this project's own file
                Assert.True(Rename(Tree.Nodes[0], "renamed"));
                Assert.Equal("another project", File.ReadAllText(dungeons + "other.st3"));
                // The accepted rename leaves the other project's file as it was and removes the
                // file under the old name.
                Assert.False(File.Exists(dungeons + project + ".st3"));
                Open(AreaNode(0).Nodes[0]);
                // The room's tab opens under the room's own name, so the refusals left the tree in
                // step with the rooms.
                Assert.Equal(Game.areas[0].rooms[0].roomName, LevelEditorInfo.currentRoomInTab.name);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void ARoomIsAddedToAnAreaWhileAnotherAreaWithNoRoomsIsTheCurrentOne()
        {
            editor = StartNew();
            try
            {
                // The first area has no rooms and remains the current area while a room is added
                // to the second one.
                AddArea(0);
                Area second = AddArea(1);

                Assert.Single(second.rooms);
                // The new room appears in the second area's list and in its XML, and the first
                // area stays current.
                Assert.Equal(new[] { second.rooms[0].roomName }, RoomNamesInXml(second));
                Assert.Equal(0, Game.currentArea);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void SaveAllWritesEachRoomTheWayItsAreasTypeReadsIt()
        {
            editor = StartNew();
            try
            {
                // The first area is made a village, so its room is saved with village properties
                // and rows.
                AddArea(1).areaProperties.AreaType = Area.AreaType.Village;
                AddArea(1);
                Open(AreaNode(0).Nodes[0]);
                SetInGrid(LevelEditorInfo.roomPropertiesForm.propertyGrid1, "TileSet", Room.VillageProperties.VTileSet.Village_Blue);
                // villages have two rows more than dungeons
                Click(13, 1);
                // The current tab is switched to the dungeon area before Save All, which then
                // writes both rooms.
                Open(AreaNode(1).Nodes[0]);

                Menu(editor, "Save All").PerformClick();

                Reload();
                Room village = Game.areas[0].rooms[0];
                Assert.Equal(Room.VillageProperties.VTileSet.Village_Blue, village.villageProperties.TileSet);
                Assert.Equal(Wall, village.objectArray[13 * 32 + 1]);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void AnotherAreaTypeChosenInTheGridRedrawsTheAreasTabsAsThatType()
        {
            editor = StartNew();
            try
            {
                Room room = AddArea(1).rooms[0];
                RoomTab dungeonTab = Open(AreaNode(0).Nodes[0]);

                // Changing the area type replaces the open tab with a new one, selected on its
                // page and marked modified. The game state, the GL control's 512 × 447 size and
                // the room grid's object all change to the village ones.
                SetInGrid(Field<PropertiesForm>(editor, "areaPropertiesTab").propertyGrid1, "AreaType", Area.AreaType.Village);

                RoomTab villageTab = LevelEditorInfo.currentRoomInTab;
                Assert.NotSame(dungeonTab, villageTab);
                Assert.Same(villageTab, editor.roomsTabControl.SelectedTab.Controls[0]);
                Assert.True(villageTab.modified);
                Assert.Equal(GameState.Village, Game.gameState);
                Assert.Equal(new System.Drawing.Size(512, 447), Field<Control>(villageTab, "roomOpenGL").Size);
                Assert.Same(room.villageProperties, LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject);
            }
            finally
            {
                Close(editor);
            }
        }

        [Fact]
        public void ACutsceneTabTakesAwayTheEditItemsOfRooms()
        {
            editor = StartNew();
            try
            {
                AddArea(1);
                NodeMenu(Tree.Nodes[0].Nodes[0], "Add New Cutscene");
                Open(AreaNode(0).Nodes[0]);
                // The room is edited first, so the disabled items below show that the cutscene tab
                // cleared them even though the room has something to undo.
                Click(1, 1);
                Open(Tree.Nodes[0].Nodes[0].Nodes[0]);

                Assert.Null(LevelEditorInfo.currentRoomInTab);
                Assert.False(Menu(editor, "Undo").Enabled);
                Assert.False(Menu(editor, "Clear").Enabled);
                Assert.False(Menu(editor, "Cut").Enabled);
            }
            finally
            {
                Close(editor);
            }
        }

        #endregion
    }
}
