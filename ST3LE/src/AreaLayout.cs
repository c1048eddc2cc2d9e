/*
 * Shows every room of the current area as a small OpenGL preview and lets the user drag rooms onto
 * a grid, placing those with map coordinates (-1, -1) in the side flow panel and the rest on the
 * large mapGrid panel at coordinate times cell size. The two scroll bars do not scroll a
 * container; they move mapGrid by setting its Location, and the same offset math is reversed on
 * mouse release to turn screen positions back into grid cells. A left-button drag lifts a preview
 * onto the form itself, and release either snaps it into a cell and stores that cell as the room's
 * mapCoordinates, or returns it to the side panel with coordinates (-1, -1) and cleared adjacency.
 * Closing the form recomputes adjacency and saves the project.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Tao.OpenGl;

namespace ST3LE
{
    public partial class AreaLayout : Form
    {
        // user32's GetCursorPos, read through Windows Forms: user32 is not there under Mono.
        private static bool GetCursorPos(ref Point lpPoint) { lpPoint = Cursor.Position; return true; }

        /// <summary>
        /// Built in code and added to the designer's placeholder panels at the end of the
        /// constructor; their Value is the pixel offset into mapGrid.
        /// </summary>
        VScrollBar vsb = new VScrollBar();
        HScrollBar hsb = new HScrollBar();
        /// <summary>
        /// Pixel size of one grid cell; 128x92 fits a normal dungeon room, and the constructor
        /// replaces it with 128x116 for non-dungeon areas. Wide dungeon rooms are drawn 256 wide
        /// but still snap to 128-pixel cells, so they cover two cells.
        /// </summary>
        Size roomSize = new Size(128, 92);

        /// <summary>
        /// Set by a left-button drag and cleared on release, so a plain click leaves the room where
        /// it is.
        /// </summary>
        bool mouseMoved = false;

        public AreaLayout()
        {
            InitializeComponent();
            // Dungeon grid is 50x50 cells of 128x92; other game states get 100x100 cells of
            // 128x116.
            if (ST3.Game.gameState == ST3.GameState.Dungeon)
                mapGrid.Size = new Size(6400, 4600);
            else
                mapGrid.Size = new Size(12800, 11600);
            for (int i = 0; i < ST3.Game.areas[ST3.Game.currentArea].rooms.Count; i++)
            {
                Tao.Platform.Windows.Controls.OpenGLWinFormsControl roomPreview = new Tao.Platform.Windows.Controls.OpenGLWinFormsControl();
                // Text carries the room's index in rooms; every handler parses it back with
                // Convert.ToInt32, so it must stay a plain integer.
                roomPreview.Text = i.ToString();
                if (ST3.Game.areas[ST3.Game.currentArea].areaProperties.AreaType == ST3.Area.AreaType.Dungeon)
                {
                    if (ST3.Game.areas[ST3.Game.currentArea].rooms[i].dungeonProperties.Width == ST3.Room.DungeonProperties.RoomWidth_.Normal)
                        roomPreview.Size = new Size(roomSize.Width, roomSize.Height);
                    else
                        roomPreview.Size = new Size(roomSize.Width * 2, roomSize.Height);
                }
                else
                {
                    roomPreview.Size = new Size(128, 116);
                    roomSize = roomPreview.Size;
                }
                roomPreview.TaoSetupContext += new EventHandler(roomPreview_TaoSetupContext);
                roomPreview.TaoRenderScene += new EventHandler(roomPreview_TaoRenderScene);
                roomPreview.MouseUp += new MouseEventHandler(openGLcontrols_MouseUp);
                roomPreview.MouseMove += new MouseEventHandler(openGLcontrols_MouseMove);
                // Contexts are initialized before rendering is enabled, and sharing with
                // masterControl lets these previews use OpenGL resources created in that context.
                roomPreview.TaoInitializeContexts();
                roomPreview.TaoRenderEnabled = true;
                roomPreview.ShareRenderContext(LevelEditorInfo.masterControl);
                // (-1, -1) marks a room not yet placed on the map.
                if (ST3.Game.areas[ST3.Game.currentArea].rooms[i].mapCoordinates.X == -1 && ST3.Game.areas[ST3.Game.currentArea].rooms[i].mapCoordinates.Y == -1)//if outside snapping grid
                    flowLayoutPanel1.Controls.Add(roomPreview);
                else
                {
                    // Cell to pixels, for example dungeon cell (3, 5) becomes (384, 460).
                    roomPreview.Location = new Point(ST3.Game.areas[ST3.Game.currentArea].rooms[i].mapCoordinates.X * roomSize.Width,
                        ST3.Game.areas[ST3.Game.currentArea].rooms[i].mapCoordinates.Y * roomSize.Height);
                    mapGrid.Controls.Add(roomPreview);
                }
                toolTip1.SetToolTip(roomPreview, ST3.Game.areas[ST3.Game.currentArea].rooms[i].roomName);
            }

            vsb.ValueChanged += new EventHandler(scrollBar_ValueChanged);
            vsb.Dock = DockStyle.Right;
            vsb.Visible = true;
            vsb.Maximum = mapGrid.Size.Height;
            // Starts the view about three rooms up from the grid centre, for example 4600 / 2 - 3
            // * 92 = 2024 in a dungeon.
            vsb.Value = mapGrid.Size.Height / 2 - 3 * roomSize.Height;
            // Arrow clicks move one room, page clicks five.
            vsb.SmallChange = roomSize.Height;
            vsb.LargeChange = roomSize.Height * 5;
            
            hsb.ValueChanged += new EventHandler(scrollBar_ValueChanged);
            hsb.Dock = DockStyle.Bottom;
            hsb.Visible = true;
            hsb.Maximum = mapGrid.Size.Width;
            hsb.Value = mapGrid.Size.Width / 2 - 3 * roomSize.Width;
            hsb.SmallChange = roomSize.Width;
            hsb.LargeChange = roomSize.Width * 5;

            VscrollBarPanel.Controls.Add(vsb);
            HscrollBarPanel.Controls.Add(hsb);
        }

        private void roomPreview_TaoRenderScene(object sender, EventArgs e)
        {
            // Room index recovered from the preview's Text, as set in the constructor.
            int i = Convert.ToInt32((sender as Tao.Platform.Windows.Controls.OpenGLWinFormsControl).Text);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

            Gl.glPushMatrix();
            switch (ST3.Game.gameState)
            {
                case ST3.GameState.Dungeon:
                    Gl.glTranslatef(0, -96, 0);
                    // currentTexture is shared state read during drawing, so it has to be set to
                    // this room's tile set before draw is called.
                    ST3.Game.currentTexture = (uint)ST3.Game.areas[ST3.Game.currentArea].rooms[i].dungeonProperties.TileSet;
                    ST3.Game.areas[ST3.Game.currentArea].rooms[i].dungeonObjects.draw(i);
                    ST3.Game.areas[ST3.Game.currentArea].rooms[i].dungeonEnemies.draw();
                    break;
                case ST3.GameState.Overworld:
                    Gl.glTranslatef(0, -16, 0);
                    ST3.Game.areas[ST3.Game.currentArea].rooms[i].overworldObjects.draw();
                    // Translations add up, so area triggers are drawn 32 units lower in total, 16
                    // below the objects.
                    Gl.glTranslatef(0, -16, 0);
                    ST3.Game.areas[ST3.Game.currentArea].rooms[i].drawAreaTriggers();
                    break;
                case ST3.GameState.Village:
                    ST3.Game.currentTexture = (uint)ST3.Game.areas[ST3.Game.currentArea].rooms[i].villageProperties.TileSet;
                    Gl.glTranslatef(0, -16, 0);
                    ST3.Game.areas[ST3.Game.currentArea].rooms[i].villageObjects.draw(-1);
                    Gl.glTranslatef(0, -16, 0);
                    ST3.Game.areas[ST3.Game.currentArea].rooms[i].drawAreaTriggers();
                    break;
            }
            Gl.glPopMatrix();
        }

        private void roomPreview_TaoSetupContext(object sender, EventArgs e)
        {
            Gl.glClearColor(0, 0, 0, 0);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            // Projections keep 4 units per pixel for dungeons: 512x368 units for a 128x92 preview
            // and 1024x368 for a 256-wide one.
            if (ST3.Game.gameState == ST3.GameState.Dungeon)
            {
                if (ST3.Game.areas[ST3.Game.currentArea].rooms[Convert.ToInt32((sender as Tao.Platform.Windows.Controls.OpenGLWinFormsControl).Text)].dungeonProperties.Width ==
                    ST3.Room.DungeonProperties.RoomWidth_.Normal)
                    Glu.gluOrtho2D(0.0, 16 * 32 - 1, 0.0, 16 * 23 - 1);
                else
                    Glu.gluOrtho2D(0.0, 32 * 32 - 1, 0.0, 16 * 23 - 1);
            }
            else
                Glu.gluOrtho2D(0.0, 16 * 32 - 1, 0.0, 28 * 16 - 1);
            Gl.glEnable(Gl.GL_BLEND);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            // Full white ambient light with lighting on leaves colours unchanged under blending.
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_LIGHT0);
            float[] ambientLight = { 1.0f, 1.0f, 1.0f, 1.0f };
            Gl.glLightModelfv(Gl.GL_LIGHT_MODEL_AMBIENT, ambientLight);
            Gl.glEnable(Gl.GL_TEXTURE_2D);
        }
        /// <summary>
        /// Update paints any invalidated area right away, so the previews redraw while the grid
        /// moves or a room is dragged.
        /// </summary>
        private void UpdateOpenGLControls()
        {
            foreach (Control tempControl in mapGrid.Controls)
                tempControl.Update();
            foreach (Control tempControl in flowLayoutPanel1.Controls)
                tempControl.Update();
        }

        /// <summary>
        /// Also handles form Resize. When less grid than the container's width is left past the
        /// scroll value, the grid is clamped so its right edge sits one scroll bar width inside;
        /// for example width 715, grid 6400, hsb.Value 5761: 639 &lt; 715 gives X = -(6400 - 715) -
        /// 17 = -5702 instead of -5761.
        /// </summary>
        private void scrollBar_ValueChanged(object sender, EventArgs e)
        {
            Point scrollBarDiffPoint = new Point();

            if (mapGrid.Width - hsb.Value < panelContainer.Width)
                scrollBarDiffPoint.X = -(mapGrid.Width - panelContainer.Width) - VscrollBarPanel.Width;
            else
                scrollBarDiffPoint.X = -hsb.Value;
            if (mapGrid.Height - vsb.Value < panelContainer.Height)
                scrollBarDiffPoint.Y = -(mapGrid.Height - panelContainer.Height) - HscrollBarPanel.Height;
            else
                scrollBarDiffPoint.Y = -vsb.Value;
            mapGrid.Location = scrollBarDiffPoint;
            UpdateOpenGLControls();
        }

        private void openGLcontrols_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Tao.Platform.Windows.Controls.OpenGLWinFormsControl draggedRoom = (Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender;
                mouseMoved = true;
                // Reparenting to the form lets the room move freely over both the grid and the
                // side panel while dragged.
                draggedRoom.Parent = this;

                draggedRoom.BringToFront();
                // Mono drops the mouse capture when a window changes parent; the room keeps it
                // for the rest of the drag and for the button release.
                draggedRoom.Capture = true;

                Point mPos = new Point();
                GetCursorPos(ref mPos);

                // Cursor position is converted to form coordinates by subtracting the form's
                // Location and caption height, then shifted by half a cell so the room is centred
                // on the cursor.
                int titlebarHeight = SystemInformation.CaptionHeight;
                draggedRoom.Location = new Point((mPos.X - Location.X - (roomSize.Width / 2)),
                    (mPos.Y - Location.Y - (titlebarHeight + roomSize.Height / 2)));
                UpdateOpenGLControls();
                draggedRoom.Update();
            }
        }

        private void openGLcontrols_MouseUp(object sender, MouseEventArgs e)
        {
            // Release without a drag changes nothing.
            if (!mouseMoved)
                return;
            mouseMoved = false;
            Tao.Platform.Windows.Controls.OpenGLWinFormsControl draggedRoom = (Tao.Platform.Windows.Controls.OpenGLWinFormsControl)sender;
            
            // Effective scroll offsets, clamped the same way as in scrollBar_ValueChanged with the
            // sign reversed, so form positions plus these values are mapGrid positions.
            int hScrollBarValue = hsb.Value;
            int vScrollBarValue = vsb.Value;
            if (mapGrid.Width - hsb.Value < panelContainer.Width)
                hScrollBarValue = mapGrid.Width - panelContainer.Width + VscrollBarPanel.Width;
            if(mapGrid.Height - vsb.Value < panelContainer.Height)
                vScrollBarValue = mapGrid.Height - panelContainer.Height + HscrollBarPanel.Height;

            // Height uses the cell height, while width uses the control's own width so a wide room
            // checks both of its cells.
            Rectangle draggedRoomRect = new Rectangle(draggedRoom.Location.X + hScrollBarValue,
                draggedRoom.Location.Y + vScrollBarValue,
                draggedRoom.Width, roomSize.Height);
            Rectangle visibleMapRect = new Rectangle(panelContainer.Location.X + hScrollBarValue,
                panelContainer.Location.Y + vScrollBarValue,
                panelContainer.Size.Width, panelContainer.Size.Height);
            foreach (Control tempControl in mapGrid.Controls)
            {
                if (tempControl as Tao.Platform.Windows.Controls.OpenGLWinFormsControl != null && tempControl != sender)
                {
                    Tao.Platform.Windows.Controls.OpenGLWinFormsControl otherRoom = (Tao.Platform.Windows.Controls.OpenGLWinFormsControl)tempControl;
                    Point tempPoint = new Point(otherRoom.Location.X, otherRoom.Location.Y);
                    Rectangle otherRoomRect = new Rectangle(tempPoint, otherRoom.Size);
                    // Each other room is shrunk by 25 pixels on every side, so only an overlap
                    // deeper than that counts as a collision.
                    otherRoomRect.Inflate(new Size(-25, -25));
                    if (draggedRoomRect.IntersectsWith(otherRoomRect))
                    {
                        // A collision returns the room to the side panel as unplaced and clears
                        // its adjacency.
                        draggedRoom.Parent = flowLayoutPanel1;
                        int roomIndex = Convert.ToInt32((sender as Tao.Platform.Windows.Controls.OpenGLWinFormsControl).Text);
                        ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].mapCoordinates = new Point(-1, -1);
                        ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].adjacentRooms = new ST3.Room.AdjacentRooms();
                        return;
                    }
                }
            }
            // The room must fit wholly inside the visible part of the grid to be placed.
            if (visibleMapRect.Contains(draggedRoomRect))
            {
                draggedRoom.Parent = mapGrid;
                // Rounds to the nearest cell by adding half a cell before integer division; for
                // example X 200 with offset 2000 gives (2200 + 64) / 128 = 17, placed at pixel
                // 2176.
                int tempX = (draggedRoom.Location.X + hScrollBarValue + roomSize.Width / 2) / roomSize.Width,
                    tempY = (draggedRoom.Location.Y + vScrollBarValue + roomSize.Height / 2) / roomSize.Height;
                draggedRoom.Location = new Point(tempX * roomSize.Width, tempY * roomSize.Height);
                int roomIndex = Convert.ToInt32((sender as Tao.Platform.Windows.Controls.OpenGLWinFormsControl).Text);
                ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].mapCoordinates = new Point(tempX, tempY);
            }
            else
            {
                // Dropped outside the visible grid, the room is unplaced and its adjacency
                // cleared, as after a collision.
                draggedRoom.Parent = flowLayoutPanel1;
                int roomIndex = Convert.ToInt32((sender as Tao.Platform.Windows.Controls.OpenGLWinFormsControl).Text);
                ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].mapCoordinates = new Point(-1, -1);
                ST3.Game.areas[ST3.Game.currentArea].rooms[roomIndex].adjacentRooms = new ST3.Room.AdjacentRooms();
            }
        }
        private void AreaLayout_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Adjacency is recomputed from the final mapCoordinates before saving, so the saved
            // project holds the updated links.
            ST3.Game.areas[ST3.Game.currentArea].updateAdjacentRooms();
            ST3.Project.Save();
        }
    }
}
