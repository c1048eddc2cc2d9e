/*
 * Starts the editor through the test driver and checks where its Explorer, Sprites and Room
 * Properties panels end up: each must be hosted inside the main form, not as a window of its own,
 * and docked at the left or right. The second test deletes both config files, changes the View
 * menu and a docked width, closes the editor and starts it again to see those choices restored.
 * DockOf and DockedWindowOf both find the first ancestor docked at a side. The editor's state is
 * read from the static LevelEditorInfo fields it sets while starting.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ST3;
using ST3LE;
using Xunit;
using static ST3LE.Tests.EditorDriver;

namespace ST3LE.Tests
{
    /// <summary>
    /// Starts the editor as its entry point does, on the display that DISPLAY names. The test
    /// command points HOME at a scratch folder, where the editor keeps docking.cfg and editor.cfg.
    /// </summary>
    public class EditorStartTests
    {
        /// <summary>
        /// Backslashes become forward slashes so that the paths joined with "/" below use one
        /// separator throughout.
        /// </summary>
        private static string DocumentsFolder
        {
            get { return Game.DocumentsPath.Replace('\\', '/'); }
        }

        /// <summary>The side a panel is docked at: the Dock of the first docked control holding it.</summary>
        private static DockStyle DockOf(Control panel)
        {
            // The walk starts at the panel's parent and skips containers docked Top, Bottom or
            // Fill. If it reaches the top without a side it returns None, and the assertions fail.
            for (Control c = panel.Parent; c != null; c = c.Parent)
            {
                if (c.Dock == DockStyle.Left || c.Dock == DockStyle.Right)
                    return c.Dock;
            }
            return DockStyle.None;
        }

        /// <summary>
        /// The panel must sit under a container docked at a side. Unlike DockOf, this walk has no
        /// null check, so without such a container it runs past the top and c.Dock throws a
        /// NullReferenceException.
        /// </summary>
        private static Control DockedWindowOf(Control panel)
        {
            Control c = panel.Parent;
            while (c.Dock != DockStyle.Left && c.Dock != DockStyle.Right)
                c = c.Parent;
            return c;
        }

        private static ToolStripMenuItem ViewMenuItem(LevelEditor editor, string text)
        {
            // Each Single throws unless exactly one match exists, so a renamed or duplicated menu
            // or item fails the test at this point.
            MenuStrip menu = editor.Controls.OfType<MenuStrip>().Single();
            ToolStripMenuItem view = menu.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == "View");
            return view.DropDownItems.OfType<ToolStripMenuItem>().Single(item => item.Text == text);
        }

        [Fact]
        public void TheEditorStartsWithItsPanelsDocked()
        {
            LevelEditor editor = Start();
            try
            {
                Assert.Same(editor, LevelEditorInfo.mainForm);
                Assert.Equal(DockStyle.Left, DockOf(LevelEditorInfo.explorerForm));
                Assert.Equal(DockStyle.Right, DockOf(LevelEditorInfo.spritesForm));
                Assert.Equal(DockStyle.Right, DockOf(LevelEditorInfo.roomPropertiesForm));
                foreach (Form panel in new Form[] { LevelEditorInfo.explorerForm, LevelEditorInfo.spritesForm, LevelEditorInfo.roomPropertiesForm })
                {
                    // A form hosted as a child control must not be top-level, and FindForm on its
                    // parent has to reach the editor itself.
                    Assert.False(panel.TopLevel);
                    Assert.Same(editor, panel.Parent.FindForm());
                }
                // On a fresh start the Area Properties item of the View menu is checked.
                Assert.True(ViewMenuItem(editor, "Area Properties").Checked);
            }
            finally
            {
                editor.Close();
            }
        }

        [Fact]
        public void TheDockingLayoutSavedOnCloseIsReadBackOnTheNextStart()
        {
            // Without the old files the first start uses the default layout, so the existence
            // checks after Close prove that closing wrote both files.
            File.Delete(DocumentsFolder + "/docking.cfg");
            File.Delete(DocumentsFolder + "/editor.cfg");

            LevelEditor editor = Start();
            // The click unchecks Area Properties. The restart must bring that choice back, with
            // Room Properties checked.
            ViewMenuItem(editor, "Area Properties").PerformClick();
            DockedWindowOf(LevelEditorInfo.explorerForm).Width = 300;
            editor.Close();
            Assert.True(File.Exists(DocumentsFolder + "/docking.cfg"));
            Assert.True(File.Exists(DocumentsFolder + "/editor.cfg"));

            editor = Start();
            try
            {
                // Both the menu state and the 300-pixel width must come from the files written
                // when the first editor closed.
                Assert.False(ViewMenuItem(editor, "Area Properties").Checked);
                Assert.True(ViewMenuItem(editor, "Room Properties").Checked);
                Assert.Equal(300, DockedWindowOf(LevelEditorInfo.explorerForm).Width);
            }
            finally
            {
                editor.Close();
            }
        }
    }
}
