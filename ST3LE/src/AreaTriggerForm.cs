/*
 * Asks for one line of text in a small fixed dialog. The text box is public so that the code
 * showing the dialog can read the name once ShowDialog returns; OK and Cancel end it with their
 * own DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ST3LE
{
    /// <summary>Asks the name of an area trigger that is being placed in a room.</summary>
    public class AreaTriggerForm : Form
    {
        /// <summary>
        /// The form does no check on what is typed here, so an empty name or a name already in use
        /// is passed on unchanged.
        /// </summary>
        public TextBox triggerNameTextBox;

        public AreaTriggerForm()
        {
            Label nameLabel = new Label();
            nameLabel.Text = "Trigger name:";
            nameLabel.Location = new Point(12, 15);
            nameLabel.AutoSize = true;

            this.triggerNameTextBox = new TextBox();
            this.triggerNameTextBox.Location = new Point(95, 12);
            this.triggerNameTextBox.Size = new Size(180, 20);

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(119, 45);
            // A button with a DialogResult closes a modal form with that result when clicked, so
            // no Click handler is needed.
            okButton.DialogResult = DialogResult.OK;

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(200, 45);
            cancelButton.DialogResult = DialogResult.Cancel;

            this.Text = "Area Trigger";
            this.ClientSize = new Size(287, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // Enter presses OK and Escape presses Cancel.
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.AddRange(new Control[] { nameLabel, this.triggerNameTextBox, okButton, cancelButton });
        }
    }
}
