using System.Windows.Forms;
using ST3;

namespace ST3LE
{
    /// <summary>
    /// A docked panel with a property grid; the editor shows the properties of the current room,
    /// area or cutscene scene in it.
    /// </summary>
    public class PropertiesForm : Form
    {
        public PropertyGrid propertyGrid1;

        public PropertiesForm()
        {
            this.propertyGrid1 = new PropertyGrid();
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            this.Controls.Add(this.propertyGrid1);
        }

        /// <summary>
        /// An edit in the grid marks the tab it belongs to modified; a room is loaded and drawn
        /// again with the new values.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            RoomTab roomTab = LevelEditorInfo.currentRoomInTab;
            if (roomTab != null)
            {
                roomTab.modified = true;
                Main.LoadRoom(roomTab.roomIndex);
                LevelEditorInfo.UpdateTextures(roomTab.roomIndex);
                roomTab.roomOpenGL.Refresh();
            }
            else if (LevelEditorInfo.currentCutsceneInTab != null)
            {
                LevelEditorInfo.currentCutsceneInTab.modified = true;
            }
        }
    }
}
