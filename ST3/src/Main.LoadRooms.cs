#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;

#endregion

namespace ST3
{
    public partial class Main : Form
    {
        /// <summary>
        /// Loads every room of the current area by stepping Game.currentRoom from 0, so the setup
        /// calls act on whichever room is current and currentRoom ends equal to the room count.
        /// Only returns true; failures are reported per room instead.
        /// </summary>
        public static bool LoadRooms(bool performSetupFunctions)
        {
            // reset the current room to 0
            Game.currentRoom = 0;

            // iterate through all the rooms in the current area
            while (Game.currentRoom < Game.areas[Game.currentArea].rooms.Count)
            {
                // A failure in one room shows an error and moves on, so a room may be left partly
                // loaded or partly set up.
                try
                {
                    // load the current room
                    LoadRoom(Game.currentRoom);

                    // if we're asked to perform setup functions, do so
                    if (performSetupFunctions == true)
                    {
                        // set up the exploding walls in this room, if any
                        SetupExplodingWalls();

                        // set up the secret passages in this room, if any
                        SetupSecretPassages();

                        // determine any tiles to be sinking in this room
                        SetupSinkingTiles();

                        // setup water for trigger
                        SetupWaterForTriggers();

                        // setup item visibility
                        SetupItemVisibility();

                        // determine any water enemy spawn locations
                        SetupWaterEnemyLocations();

                        // setup the locations where water turns to land again
                        SetupWaterNextToLandLocations();

                        // determine the earthquake tiles
                        SetupEarthquakeTiles();
                    }

                    // compensate for the people being out of alignment
                    while (Game.areas[Game.currentArea].rooms[Game.currentRoom].dialogList.Count <
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].villageObjects.peopleList.Count)
                    {
                        // Each person is matched to the dialog list at the same index, so missing
                        // entries are padded. With 3 people and 1 dialog list, two lists are
                        // added.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dialogList.Add(new List<ChatWindow.ChatWindowText>());
                        // The padded list gets one default text entry so it is never empty.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dialogList[
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dialogList.Count - 1].Add(new ChatWindow.ChatWindowText());
                    }
                }
                catch
                {
                    // Name of the problem room
                    string problemRoomName = Game.areas[Game.currentArea].areaName + "/" +
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].roomName;

                    // error loading the room trigger data
                    MessageBox.Show("Error loading " + problemRoomName +
                        ".  This is likely the result of an invalid trigger.", "StarTropics III",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // go to the next room
                Game.currentRoom++;
            }

            // Always true, even when rooms failed to load.
            return true;
        }
    }
}
