/*
 * Lets the user pick a compressed .st3 project, lists its Area elements in a checked list, and
 * copies the checked ones into the open project. LoadProject must run before Import, since it
 * fills sourceXml and is the only place that enables the Import button. Import copies each chosen
 * area's XML into Project.ProjectXml, builds an Area from the copy, loads its rooms through the
 * shared Game fields, and adds a branch to the tree. It then puts those fields back and saves the
 * project.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ST3;

namespace ST3LE
{
    /// <summary>
    /// Picks another project's .st3 file and the areas in it to bring into the open project.
    /// </summary>
    public class ImportForm : Form
    {
        private TextBox fileTextBox;
        private CheckedListBox areasListBox;
        private Button okButton;
        /// <summary>
        /// The parsed source project; null until LoadProject has run.
        /// </summary>
        private XmlDocument sourceXml;

        public ImportForm()
        {
            Label fileLabel = new Label();
            fileLabel.Text = "Project:";
            fileLabel.Location = new Point(12, 15);
            fileLabel.AutoSize = true;

            this.fileTextBox = new TextBox();
            this.fileTextBox.Location = new Point(70, 12);
            this.fileTextBox.Size = new Size(210, 20);
            this.fileTextBox.ReadOnly = true;

            Button browseButton = new Button();
            browseButton.Text = "Browse...";
            browseButton.Location = new Point(286, 10);
            browseButton.Click += new EventHandler(this.browseButton_Click);

            Label areasLabel = new Label();
            areasLabel.Text = "Areas to import:";
            areasLabel.Location = new Point(12, 42);
            areasLabel.AutoSize = true;

            this.areasListBox = new CheckedListBox();
            this.areasListBox.Location = new Point(12, 60);
            this.areasListBox.Size = new Size(349, 124);
            this.areasListBox.CheckOnClick = true;

            this.okButton = new Button();
            this.okButton.Text = "Import";
            this.okButton.Location = new Point(205, 192);
            this.okButton.DialogResult = DialogResult.OK;
            // Disabled until a project is loaded, so the dialog cannot return OK with nothing to
            // import.
            this.okButton.Enabled = false;

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(286, 192);
            cancelButton.DialogResult = DialogResult.Cancel;

            this.Text = "Import Areas";
            this.ClientSize = new Size(373, 227);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = this.okButton;
            this.CancelButton = cancelButton;
            this.Controls.AddRange(new Control[] { fileLabel, this.fileTextBox, browseButton, areasLabel, this.areasListBox, this.okButton, cancelButton });
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Projects (*.st3)|*.st3";
            dialog.InitialDirectory = Game.DocumentsPath + "\\dungeons";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                LoadProject(dialog.FileName);
            }
            dialog.Dispose();
        }

        /// <summary>Reads the project file and lists its areas, all checked.</summary>
        public void LoadProject(string fileName)
        {
            this.sourceXml = new XmlDocument();
            // The file holds compressed XML text, which DecompressStringFromFile turns into the
            // string LoadXml parses. If parsing throws, the text box and the list keep their old
            // contents.
            this.sourceXml.LoadXml(Util.DecompressStringFromFile(fileName));
            this.fileTextBox.Text = fileName;
            this.areasListBox.Items.Clear();
            foreach (XmlNode areaNode in this.sourceXml.GetElementsByTagName("Area"))
            {
                // Each area is listed by its name attribute and starts checked; Import later
                // matches checked items by that same string.
                this.areasListBox.Items.Add(areaNode.Attributes["name"].Value, true);
            }
            this.okButton.Enabled = true;
        }

        /// <summary>
        /// Adds the checked areas, with their rooms, to the open project, its file and its tree.
        /// An area whose name the project already has is left out.
        /// </summary>
        public void Import(TreeView tree, ContextMenuStrip areaMenu, ContextMenuStrip roomMenu)
        {
            // Each area is loaded as though it were the current one, so the current area, its name
            // and the game state are saved here and restored at the end.
            int prevArea = Game.currentArea;
            string prevAreaName = Game.customAreaName;
            GameState prevGameState = Game.gameState;

            foreach (XmlNode areaNode in this.sourceXml.GetElementsByTagName("Area"))
            {
                string areaName = areaNode.Attributes["name"].Value;
                // An area is imported only if it is checked and Game.areas has no area of that
                // name yet; otherwise it is skipped.
                if (!this.areasListBox.CheckedItems.Contains(areaName) || LevelEditorInfo.FindAreaIndex(areaName) != -1)
                {
                    continue;
                }

                // ImportNode with deep set to true copies the element and all its children into
                // the project document. This step is required because AppendChild only accepts a
                // node owned by that document.
                XmlNode importedAreaNode = Project.ProjectXml.ImportNode(areaNode, true);
                Project.GetAreasXmlNode().AppendChild(importedAreaNode);

                Area area = new Area();
                area.Load(importedAreaNode);
                Game.areas.Add(area);
                // The new area is made current before Main.LoadRooms, which takes no area argument
                // and so works from the shared fields set here.
                Game.currentArea = Game.areas.Count - 1;
                Game.customAreaName = areaName;
                Main.LoadRooms(false);

                TreeNode treeNode = new TreeNode(areaName);
                treeNode.ContextMenuStrip = areaMenu;
                // The room nodes are built after LoadRooms, from area.rooms, each with the room
                // menu. The area's node goes under tree.Nodes[0], the root that holds all areas.
                foreach (Room room in area.rooms)
                {
                    TreeNode roomNode = new TreeNode(room.roomName);
                    roomNode.ContextMenuStrip = roomMenu;
                    treeNode.Nodes.Add(roomNode);
                }
                tree.Nodes[0].Nodes.Add(treeNode);
            }

            // The saved values are restored even when nothing was imported.
            Game.currentArea = prevArea;
            Game.customAreaName = prevAreaName;
            Game.gameState = prevGameState;
            // The project is saved once after the loop, even when no area was added.
            Project.Save();
        }
    }
}
