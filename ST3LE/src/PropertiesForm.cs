using System;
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
            if (roomTab != null && e.ChangedItem.Label == "AreaType")
            {
                // Another area type draws the rooms another way: the area's tabs are made anew.
                roomTab.modified = true;
                Game.gameState = (GameState)Enum.Parse(typeof(GameState), Game.areas[Game.currentArea].areaProperties.AreaType.ToString());
                LevelEditorInfo.mainForm.areaChanged();
            }
            else if (roomTab != null)
            {
                roomTab.modified = true;
                Main.LoadRoom(roomTab.roomIndex);
                LevelEditorInfo.UpdateTextures(roomTab.roomIndex);
                roomTab.SetRoomPanelAutoScroll(Game.areas[Game.currentArea].rooms[roomTab.roomIndex].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide);
                roomTab.roomOpenGL.Refresh();
            }
            else if (LevelEditorInfo.currentCutsceneInTab != null)
            {
                LevelEditorInfo.currentCutsceneInTab.modified = true;
            }
        }
    }
}
