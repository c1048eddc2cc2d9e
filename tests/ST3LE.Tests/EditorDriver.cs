using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ST3;
using ST3LE;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace ST3LE.Tests
{
    /// <summary>The editor as the tests drive it: its start and close, menus, tree, Sprites panel, mouse and message boxes.</summary>
    internal static class EditorDriver
    {
        /// <summary>Starts the editor as a new process does: no areas (which the Sprites panel's tiles look at), textures loaded anew.</summary>
        internal static LevelEditor Start()
        {
            Game.areas.Clear();
            Game.textures = new Textures();
            LevelEditor editor = Program.Start();
            editor.Show();
            Application.DoEvents();
            // a new Sprites panel opens on its Objects tab, which an earlier start may have left
            LevelEditorInfo.activePanel = Panels.Objects;
            return editor;
        }

        /// <summary>Starts the editor, then File > New: an empty project, saved in the dungeons folder.</summary>
        internal static LevelEditor StartNew()
        {
            LevelEditor editor = Start();
            Menu(editor, "New").PerformClick();
            Application.DoEvents();
            return editor;
        }

        /// <summary>Closes the editor; what a test left unsaved is dropped without a prompt.</summary>
        internal static void Close(LevelEditor editor)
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

        internal static ToolStripMenuItem Menu(LevelEditor editor, string text)
        {
            MenuStrip menu = editor.Controls.OfType<MenuStrip>().Single();
            return menu.Items.OfType<ToolStripMenuItem>().SelectMany(item => item.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(item => item.Text == text);
        }

        internal static TreeViewExt Tree
        {
            get { return LevelEditorInfo.explorerForm.explorerTree; }
        }

        internal static TreeNode AreaNode(int area)
        {
            return Tree.Nodes[0].Nodes[area + 1];
        }

        /// <summary>A right click on a tree node (which selects it), then a click on an item of its menu.</summary>
        internal static void NodeMenu(TreeNode node, string text)
        {
            Tree.SelectedNode = node;
            node.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == text).PerformClick();
        }

        /// <summary>
        /// Project node > Add New Area, of the given type (as its property grid sets it), then Add
        /// New Room on the new area's node, as often as asked.
        /// </summary>
        internal static Area AddArea(int rooms, Area.AreaType type = Area.AreaType.Dungeon)
        {
            NodeMenu(Tree.Nodes[0], "Add New Area");
            Area area = Game.areas[Game.areas.Count - 1];
            if (area.areaProperties.AreaType != type)
            {
                area.areaProperties.AreaType = type;
                // saved into the project as a saved room tab saves its area
                area.Save();
                Project.Save();
            }
            for (int i = 0; i < rooms; i++)
                NodeMenu(AreaNode(Game.areas.Count - 1), "Add New Room");
            return area;
        }

        /// <summary>A tab of the Sprites panel, first shown by a click on its strip at the side.</summary>
        internal static void SpritesTab(string text)
        {
            if (!LevelEditorInfo.spritesForm.Visible)
                AllControls(LevelEditorInfo.mainForm).OfType<Button>().Single(strip => strip.Text.Replace("\n", "") == "Sprites").PerformClick();
            TabControl tabs = Field<TabControl>(LevelEditorInfo.spritesForm, "tabControl");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Text == text);
        }

        /// <summary>Mouse events on a tile (row and column of the 32-pixel grid) of the open room.</summary>
        internal static void Mouse(string method, MouseButtons button, int row, int column)
        {
            // dungeon views show a 16-pixel bar above the first row
            int top = Game.gameState == GameState.Dungeon ? -16 : 0;
            Raise(Field<Control>(LevelEditorInfo.currentRoomInTab, "roomOpenGL"), method, new MouseEventArgs(button, 1, column * 32 + 8, row * 32 + top + 8, 0));
        }

        internal static void Click(int row, int column, MouseButtons button = MouseButtons.Left)
        {
            Mouse("OnMouseDown", button, row, column);
            Mouse("OnMouseUp", button, row, column);
        }

        /// <summary>Gives the next window that the match finds open this answer, once a modal loop runs.</summary>
        internal static void WhenShown(Func<Form, bool> match, Action<Form> answer)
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

        internal static void Answer(DialogResult result)
        {
            WhenShown(form => form.GetType().Name == "MessageBoxForm", form => form.DialogResult = result);
        }

        /// <summary>The project file as the game reads it.</summary>
        internal static void Reload()
        {
            string name = Game.customGameName;
            Game.areas.Clear();
            Game.cutscenes.Clear();
            Assert.True(Project.Load(name + ".st3", false));
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));
        }

        internal static T Field<T>(object owner, string name)
        {
            FieldInfo field = null;
            for (Type type = owner.GetType(); field == null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            return (T)field.GetValue(owner);
        }

        internal static void Raise(Control control, string method, EventArgs e)
        {
            MethodInfo raise = null;
            for (Type type = control.GetType(); raise == null; type = type.BaseType)
                raise = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            raise.Invoke(control, new object[] { e });
        }
    }
}
