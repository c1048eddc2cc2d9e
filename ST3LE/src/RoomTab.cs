/*
 * Hosts one room of one area in an editor tab: an OpenGL view sized for either the dungeon layout
 * or the full-screen layout, mouse handlers that paint or erase tiles, and save, revert and undo
 * hooks. A mouse press either arms painting, with the move handler applying the first tile at
 * once, or, on the Triggers and Dialog panels, turns the click into a point that is handed to
 * SpritesForm. While painting is armed, each move writes the selected object, item or enemy into
 * the room's 32-by-14 tile arrays. It also keeps the side lists that follow tile order (earthquake
 * order, dialog groups, treasure chests, area triggers) in step, then reloads and redraws the
 * room. Releasing the mouse disarms painting and records an undo snapshot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tao.Platform.Windows;
using Tao.OpenGl;
using ST3;
using static ST3.ChatWindow;

namespace ST3LE
{
    public partial class RoomTab : EditorTab
    {
        /// <summary>
        /// roomIndex and areaIndex select the room that Save and Revert act on. The mouse and undo
        /// code instead work in ST3.Game.currentArea, and the mouse code looks its room up by the
        /// tab name.
        /// </summary>
        public int roomIndex, areaIndex;
        /// <summary>
        /// Set on a mouse press outside the Triggers and Dialog panels and cleared on release.
        /// While it is false, mouse moves edit nothing, so hovering never paints.
        /// </summary>
        bool allowChanges = false;
        /// <summary>
        /// Holds this tab's snapshots, which addUndoState adds after each mouse release.
        /// </summary>
        public Undo undo = new Undo();

        public RoomTab(string name, int roomIndex, int areaIndex)
        {
            InitializeComponent();
            this.name = name;
            this.roomIndex = roomIndex;
            this.areaIndex = areaIndex;

            // The dungeon layout shows the bottom image below a view 367 pixels high; any other
            // game state gives the view 447 pixels and a black bar instead. The 16-pixel top
            // offset in the mouse handlers follows the same test.
            if (ST3.Game.gameState == GameState.Dungeon)
            {
                roomOpenGL.Size = new System.Drawing.Size(1024, 367);
                bottom.Visible = true;
                bottomBlackBar.Visible = false;
            }
            else
            {
                roomOpenGL.Size = new System.Drawing.Size(512, 447);
                bottom.Visible = false;
                bottomBlackBar.Visible = true;
            }
        }

        public override void Save()
        {
            // The area's properties are saved with its rooms, and a room is written the way its
            // area's type reads it, whichever tab is current (Save All).
            GameState gameState = ST3.Game.gameState;
            // The area type's name must match a GameState member, since Enum.Parse throws
            // otherwise. The area is saved before the room, and the previous state is put back
            // afterwards so the editor keeps its current mode.
            ST3.Game.gameState = (GameState)Enum.Parse(typeof(GameState), ST3.Game.areas[areaIndex].areaProperties.AreaType.ToString());
            ST3.Game.areas[areaIndex].Save();
            ST3.Game.areas[areaIndex].rooms[roomIndex].Save();
            ST3.Game.gameState = gameState;
            // Only a completed save clears the flag; the mouse handlers and the area-trigger
            // dialog set it.
            modified = false;
        }

        /// <summary>
        /// Restores the stored room data only; unlike Save, it leaves the area itself and the
        /// modified flag as they are.
        /// </summary>
        public override void Revert()
        {
            ST3.Game.areas[areaIndex].rooms[roomIndex].Revert();
            
            // need to update textures after reverting
            LevelEditorInfo.UpdateTextures(roomIndex);
        }
        
        private void roomPanel_Scroll(object sender, ScrollEventArgs e)
        {
            // Repaints the OpenGL view right away so it follows the scrolled panel.
            roomOpenGL.Update();
        }

        public void SetRoomPanelAutoScroll(bool autoScroll)
        {
            roomPanel.AutoScroll = autoScroll;
        }

        private void dungeonButton_Click(object sender, EventArgs e)
        {
            // Sends the editor to the area layout view by calling the menu item's click handler
            // directly, with null sender and arguments.
            LevelEditorInfo.mainForm.goToAreaLayoutToolStripMenuItem_Click(null, null);
        }

        /******************************undo/redo handling*******************************/
        public void addUndoState()
        {
            // The two tile arrays are cloned, so the snapshot keeps this moment's values even when
            // painting later changes the live arrays. The treasure-chest and earthquake-order
            // lists are passed by reference as they are.
            undo.addUndoState((ushort[])ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray.Clone(), (ushort[])ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray.Clone(), ref ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].treasureChestLocations, ref ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].earthquakeTileOrder);
        }
        /*******************************room editing functions*********************************/
        private void roomOpenGL_MouseDown(object sender, MouseEventArgs e)
        {
            // On the painting panels the press arms painting and runs the move handler once, so a
            // single click edits the tile under the cursor without any movement.
            if (LevelEditorInfo.activePanel != Panels.Triggers && LevelEditorInfo.activePanel != Panels.Dialog)
            {
                allowChanges = true;
                roomOpenGL_MouseMove(sender, e);
            }
            else
            {
                // In the dungeon layout the view's top edge sits 16 pixels into the room, so that
                // much is added to Y before dividing into 32-pixel rows.
                int topBar = 16;
                if (ST3.Game.gameState != GameState.Dungeon)
                {
                    topBar = 0;
                }
                
                int xIncrement, yIncrement, tileIndex;
                // Despite the names, yIncrement here is the column and xIncrement is the row times
                // 32, giving a tile index of column + row*32.
                yIncrement = (e.Location.X / 32);
                xIncrement = ((e.Location.Y + topBar) / 32) * 32;
                tileIndex = yIncrement + xIncrement;

                // sets the coordinates
                xIncrement = (tileIndex % 32) * 32;
                // The index is turned back into the tile's pixel corner, with Y counted up from
                // the bottom. Example: a click at (100, 50) in the dungeon gives column 3, row
                // (50+16)/32 = 2, tile 67, and the point (96, 448 - 64 = 384).
                yIncrement = 448 - ((tileIndex / 32) * 32);
                
                
                // The point, together with the room index found from this tab's name, goes to
                // SpritesForm for the trigger or dialog selection.
                if (LevelEditorInfo.activePanel == Panels.Triggers)
                {
                    SpritesForm.objectSelectionMade(LevelEditorInfo.FindRoomIndex(name), new PointF(xIncrement, yIncrement));
                }
                else if (LevelEditorInfo.activePanel == Panels.Dialog)
                {
                    SpritesForm.dialogObjectSelectionMade(LevelEditorInfo.FindRoomIndex(name), new PointF(xIncrement, yIncrement));
                }
                
            }
        }

        private void roomOpenGL_MouseMove(object sender, MouseEventArgs e)
        {
            if (allowChanges == true)
            {
                int topBar = 16;
                if (ST3.Game.gameState != GameState.Dungeon)
                {
                    topBar = 0;
                }

                // Max is 32x14 (448) tiles
                int index, xIncrement, yIncrement;
                // This uses the same tile mapping as the mouse-down handler: 32 columns per row,
                // plus the dungeon's 16-pixel top offset.
                yIncrement = (e.Location.X / 32);
                xIncrement = ((e.Location.Y + topBar) / 32) * 32;
                index = yIncrement + xIncrement;

                // Positions that map outside the 448 tiles are ignored, so dragging past the
                // room's edge changes nothing.
                if (index < 0 || index >= 448)
                    return;

                // This local hides the field of the same name; every edit below goes to the room
                // found by the tab's name in the current area.
                int roomIndex = LevelEditorInfo.FindRoomIndex(name);

                if (e.Button == MouseButtons.Left)
                {    
                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        // Nothing happens when the tile already holds the selected object, so
                        // dragging over painted tiles does not reload the room on every move.
                        if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray[index] != LevelEditorInfo.objectClickedOn)
                        {
                            // if we're drawing: see if we can remove an earthquake tile
                            removeEarthquakeTile(index, roomIndex);

                            // The old tile must be checked for an earthquake tile before it is
                            // overwritten, which is why the removal call comes first.
                            ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray[index] = (ushort)LevelEditorInfo.objectClickedOn;

                            // update earthquake order list
                            if (LevelEditorInfo.objectClickedOn == (uint)SpriteValue.earthquake_tile)
                            {
                                // The new tile's place in earthquakeTileOrder is the number of
                                // earthquake tiles before it in tile order; stopping at index
                                // skips the tile itself. The inserted value is one more than the
                                // room's current earthquakeTileList count.
                                int order = 0;
                                for (int j = 0; j < ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray.Length; j++)
                                {
                                    if (j == index)
                                        break;

                                    if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray[j] == (ushort)SpriteValue.earthquake_tile)
                                        order++;
                                }

                                ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].earthquakeTileOrder.Insert(order, ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].dungeonObjects.earthquakeTileList.Count + 1);
                            }

                            // After each change the room is reloaded from its arrays, its textures
                            // are rebuilt and the view is redrawn, in that order; the same three
                            // steps follow every edit below.
                            ST3.Main.LoadRoom(roomIndex);
                            LevelEditorInfo.UpdateTextures(roomIndex);
                            ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                        }
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items)
                    {
                        // Treasure chests and area triggers are not written into itemArray; they
                        // live in their own lists, handled further down.
                        if (LevelEditorInfo.itemClickedOn != (uint)SpriteValue.treasure_chest && LevelEditorInfo.itemClickedOn != (uint)SpriteValue.area_trigger)
                        {
                            if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray[index] != LevelEditorInfo.itemClickedOn)
                            {
                                // Any dialog group of the sprite being replaced is dropped before
                                // the tile changes, because removeDialogGroup reads the old value.
                                removeDialogGroup(index, roomIndex);
                                ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray[index] = (ushort)LevelEditorInfo.itemClickedOn;

                                // if it's a talking sprite being placed, update the dialog group
                                if (LevelEditorInfo.itemClickedOn >= 900)
                                {
                                    // Items valued 900 or more carry a dialog group, and
                                    // dialogList keeps these groups in tile order. Example: with
                                    // talking sprites on tiles 5 and 40, one placed on tile 20
                                    // gets group 1, and the old group 1 moves to 2. The new group
                                    // starts with one empty ChatWindowText.
                                    int order = dialogGroupIndex(index, roomIndex);
                                    ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].dialogList.Insert(order, new List<ChatWindowText>());
                                    ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].dialogList[order].Add(new ChatWindowText());
                                }

                                ST3.Main.LoadRoom(roomIndex);
                                LevelEditorInfo.UpdateTextures(roomIndex);
                                ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                            }
                        }
                        else
                        {
                            if (LevelEditorInfo.itemClickedOn == (uint)SpriteValue.treasure_chest)
                            {
                                // A tile gets at most one chest, and the list is sorted after each
                                // add so it stays in ascending tile order.
                                if (!ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].treasureChestLocations.Contains((ushort)index))
                                {
                                    ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].treasureChestLocations.Add((ushort)index);
                                    ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].treasureChestLocations.Sort();

                                    ST3.Main.LoadRoom(roomIndex);
                                    LevelEditorInfo.UpdateTextures(roomIndex);
                                    ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                                }
                            }
                            else if (LevelEditorInfo.itemClickedOn == (uint)SpriteValue.area_trigger)
                            {
                                // At most one trigger is created per tile; the dialog asking for
                                // its name opens only when the tile has none.
                                bool triggerExists = false;

                                for (int i = 0; i < ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].areaTriggers.Count; i++)
                                {
                                    if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].areaTriggers[i].tileLocation == index)
                                    {
                                        triggerExists = true;
                                        break;
                                    }
                                }
                                
                                if (triggerExists == false)
                                {
                                    if (LevelEditorInfo.spritesForm.areaTriggerForm.ShowDialog() == DialogResult.OK)
                                    {
                                        // The trigger records its tile index and the typed name;
                                        // its position argument is left at (0, 0).
                                        AreaTrigger areaTrigger = new AreaTrigger(new PointF(0, 0), TextureValue.none, SpriteValue.area_trigger);
                                        areaTrigger.tileLocation = index;
                                        areaTrigger.triggerName = LevelEditorInfo.spritesForm.areaTriggerForm.triggerNameTextBox.Text;

                                        ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].areaTriggers.Add(areaTrigger);

                                        ST3.Main.LoadRoom(roomIndex);
                                        LevelEditorInfo.UpdateTextures(roomIndex);
                                        ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                                    }

                                    // The name box and DialogResult are reset after every showing,
                                    // whether OK or not, so the next trigger starts empty; the tab
                                    // is marked modified even when the dialog was cancelled.
                                    LevelEditorInfo.spritesForm.areaTriggerForm.triggerNameTextBox.Text = "";
                                    LevelEditorInfo.spritesForm.areaTriggerForm.DialogResult = DialogResult.None;
                                    modified = true;
                                }
                            }
                        }

                    }
                    else if (LevelEditorInfo.activePanel == Panels.Enemies)
                    {
                        // Enemies share itemArray with items, so placing one replaces whatever
                        // item is on the tile and drops that item's dialog group.
                        if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray[index] != LevelEditorInfo.enemyClickedOn)
                        {
                            removeDialogGroup(index, roomIndex);
                            ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray[index] = (ushort)LevelEditorInfo.enemyClickedOn;
                            ST3.Main.LoadRoom(roomIndex);
                            LevelEditorInfo.UpdateTextures(roomIndex);
                            ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                        }
                    }

                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (LevelEditorInfo.activePanel == Panels.Objects)
                    {
                        // A right-drag erases by writing 0, and only when the tile is not already
                        // empty; the earthquake bookkeeping is undone first.
                        if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray[index] != 0x00)
                        {
                            removeEarthquakeTile(index, roomIndex);
                            ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray[index] = 0;
                            ST3.Main.LoadRoom(roomIndex);
                            LevelEditorInfo.UpdateTextures(roomIndex);
                            ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                            ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Update();
                        }
                    }
                    else if (LevelEditorInfo.activePanel == Panels.Items || LevelEditorInfo.activePanel == Panels.Enemies)
                    {
                        //ERASE
                        if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray[index] != 0x00)
                        {
                            removeDialogGroup(index, roomIndex);

                            ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray[index] = 0;
                            ST3.Main.LoadRoom(roomIndex);
                            LevelEditorInfo.UpdateTextures(roomIndex);
                            ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                        }

                        // An erase on the Items or Enemies panel also clears any treasure chest
                        // and area trigger on the same tile, whichever of the two panels is
                        // active; only the first matching trigger is removed.
                        if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].treasureChestLocations.Contains((ushort)index))
                        {
                            ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].treasureChestLocations.Remove((ushort)index);
                            ST3.Main.LoadRoom(roomIndex);
                            LevelEditorInfo.UpdateTextures(roomIndex);
                            ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                        }

                        for (int i = 0; i < ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].areaTriggers.Count; i++)
                        {
                            if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].areaTriggers[i].tileLocation == index)
                            {
                                ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].areaTriggers.RemoveAt(i);
                                ST3.Main.LoadRoom(roomIndex);
                                LevelEditorInfo.UpdateTextures(roomIndex);
                                ((Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender).Refresh();
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void roomOpenGL_MouseUp(object sender, MouseEventArgs e)
        {
            // Every release, on any panel, records one undo snapshot for the whole drag, taken
            // after its edits, and then refreshes the Edit menu's state.
            allowChanges = false;
            addUndoState();
            LevelEditorInfo.mainForm.updateEditMenuItems();

            // Placing an area trigger also sets the flag; presses on the Triggers and Dialog
            // panels leave it unchanged.
            if (LevelEditorInfo.activePanel == Panels.Objects || LevelEditorInfo.activePanel == Panels.Items || LevelEditorInfo.activePanel == Panels.Enemies)
                modified = true;
        }

        // removes the dialog group of a talking sprite on this tile, if there is one
        private void removeDialogGroup(int index, int roomIndex)
        {
            // This must run while the tile still holds the old value; the group's index is the
            // count of talking sprites before the tile.
            if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray[index] >= 900)
                ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].dialogList.RemoveAt(dialogGroupIndex(index, roomIndex));
        }

        // the dialog group of a talking sprite on this tile: the count of talking sprites before it
        private int dialogGroupIndex(int index, int roomIndex)
        {
            // Counts values of 900 or more on tiles before index. The tile itself is not counted,
            // so the result is also the right insert position for a new group.
            int order = 0;
            for (int j = 0; j < index; j++)
            {
                if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].itemArray[j] >= 900)
                    order++;
            }
            return order;
        }

        // erases any earthquake tile explosions on this tile and updates the activation indexes
        private void removeEarthquakeTile(int index, int roomIndex)
        {
            // Acts only when the tile currently holds an earthquake tile, so callers must call it
            // before overwriting the tile.
            if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray[index] == (ushort)SpriteValue.earthquake_tile)
            {
                // find the order
                int order = 0;
                // order is this tile's rank among the room's earthquake tiles in tile order, the
                // same rank used when it was inserted.
                for (int j = 0; j < ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray.Length; j++)
                {
                    if (j == index)
                        break;

                    if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].objectArray[j] == (ushort)SpriteValue.earthquake_tile)
                        order++;
                }

                // remove the earthquake explosion and fix any booleans which occur after it
                int positionIndex = ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].earthquakeTileOrder[order];
                // Explosion indexes above the removed tile's entry shift down by one to close the
                // gap. Example: with indexes 1, 2, 3 and the removed tile second (order 1, entry
                // 2), they become 1, 2, 2.
                for (int j = 0; j < ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].dungeonObjects.earthquakeTileList.Count; j++)
                {
                    if (ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].dungeonObjects.earthquakeTileList[j].explosionIndex > positionIndex)
                    {
                        ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].dungeonObjects.earthquakeTileList[j].explosionIndex--;
                    }
                }

                // updates the earthquake tile order list:
                // recalculates and shifts entire list down, since some booleans may have been affected
                for (int j = 0; j < ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].earthquakeTileOrder.Count; j++)
                {
                    // earthquakeTileOrder is rebuilt entry by entry from earthquakeTileList, which
                    // therefore needs at least as many entries as the order list. The removed
                    // tile's entry is then dropped, so in the example the list ends as 1, 2.
                    ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].earthquakeTileOrder[j] = ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].dungeonObjects.earthquakeTileList[j].explosionIndex;
                }

                ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].earthquakeTileOrder.RemoveAt(order);
            }
        }
    }
}
