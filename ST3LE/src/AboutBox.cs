/*
 * Builds a fixed-size dialog entirely in code: a label with the running assembly's name and
 * version, and a single OK button that closes it.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ST3LE
{
    /// <summary>The Help menu's About box: the editor's name and version.</summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            // GetExecutingAssembly is the assembly holding this class, so the name and version
            // shown are the editor's own build, with no text to keep in step by hand.
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Label aboutLabel = new Label();
            aboutLabel.Text = name.Name + "\nVersion " + name.Version
                + "\n\nCreates and edits the areas, rooms and cutscenes of the game.";
            aboutLabel.Location = new Point(12, 12);
            aboutLabel.Size = new Size(296, 70);

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(233, 90);
            okButton.DialogResult = DialogResult.OK;

            this.Text = "About " + name.Name;
            this.ClientSize = new Size(320, 125);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // One button is both AcceptButton and CancelButton, so Enter and Escape each close the
            // box with DialogResult.OK.
            this.AcceptButton = okButton;
            this.CancelButton = okButton;
            this.Controls.AddRange(new Control[] { aboutLabel, okButton });
        }
    }
}
