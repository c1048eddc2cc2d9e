using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ST3LE
{
	/// <summary>
	/// A TreeView control that allows node drag and drop and reports scrolling.
	/// </summary>
	[
	Designer("System.Windows.Forms.Design.TreeViewDesigner, System.Design, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"),
	DefaultProperty("Nodes"),
	DefaultEvent("AfterSelect")
	]
	public class TreeViewExt : TreeView
	{
		private Bitmap InternalBitmap;
		private Graphics InternalGraphics;
		private TreeNode DragNode;
		private TreeNode m_DragDropNode;
		private bool m_AllowNodeDragging = false;
		private IContainer components;
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		public new event PaintEventHandler Paint
		{
			add { base.Paint += value; }
			remove { base.Paint -= value; }
		}

		private Point DragOffset = new Point();

		private ImageList checkImageList;
		private Timer dragScrollTimer;

		private struct ScrollInfoStruct
		{
			public int cbSize;
			public int fMask;
			public int nMin;
			public int nMax;
			public int nPage;
			public int nPos;
			public int nTrackPos;
		}

		#region Scroll Event Handling
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;
		private const int SB_LINELEFT = 0;
		private const int SB_LINERIGHT = 1;
		private const int SB_PAGELEFT = 2;
		private const int SB_PAGERIGHT = 3;
		private const int SB_THUMBPOSITION = 4;
		private const int SB_THUMBTRACK = 5;
		private const int SB_LEFT = 6;
		private const int SB_RIGHT = 7;
		private const int SB_ENDSCROLL = 8;
		private const int SIF_TRACKPOS = 0x00000010;
		private const int SIF_RANGE = 0x00000001;
		private const int SIF_POS = 0x00000004;
		private const int SIF_PAGE = 0x00000002;
		private const int SIF_ALL = SIF_RANGE + SIF_PAGE + SIF_TRACKPOS + SIF_POS;
		private const int WM_MOUSEWHEEL = 0x020A;
		private const int WM_PRINTCLIENT = 0x0318;

		/// <summary>
		/// Gets the draw mode used by the nodes of the treeview.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public TreeViewDrawMode DrawMode
		{
			get { return TreeViewDrawMode.OwnerDrawAll; }
		}

		/// <summary>
		/// Occurs when the users moves the scroll box.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the users moves the scroll box.")]
		public event ScrollEventHandler Scroll;

		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
		static extern int GetScrollInfo(IntPtr hwnd, int fnBar, ref ScrollInfoStruct lpsi);
		#endregion

		/// <summary>
		/// Initializes a new instance of the TreeViewExt class.
		/// </summary>
		public TreeViewExt()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the tree node that the drag nodes will be dropped into in the tree view control.
		/// </summary>
		[Browsable(false)]
		[Description("Gets or sets the tree node that the drag nodes will be dropped into in the tree view control.")]
		public TreeNode DragDropNode
		{
			get
			{
				return m_DragDropNode;
			}
			private set
			{
				m_DragDropNode = value;
			}
		}

		/// <summary>
		/// Allow user to drag selected nodes.  AllowDrop must be set to true for this to work.
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Allow user to drag selected nodes.  AllowDrop must be set to true for this to work.")]
		public bool AllowNodeDragging
		{
			get
			{
				return m_AllowNodeDragging;
			}
			set
			{
				m_AllowNodeDragging = value;
			}
		}

		#region Overridden Methods
		/// <summary>
		/// Disposes of the internal objects used to draw the nodes.
		/// </summary>
		private void DisposeInternal()
		{
			if (InternalGraphics != null)
				InternalGraphics.Dispose();
			if (InternalBitmap != null)
				InternalBitmap.Dispose();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the TreeViewExt and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeInternal();

				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Updates the internal drawing components if needed.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnResize(EventArgs e)
		{
			// The do/while(false) lets either check below break out and skip recreating the back
			// buffer.
			do
			{
				// Does not save memory, so if a massive window is made, and then made small, it'll use the memory even on a small window.
				if (InternalBitmap != null && InternalBitmap.Width == Width && InternalBitmap.Height == Height)
					break;

				// A Bitmap cannot be created with a zero width or height, so a collapsed control
				// keeps its previous buffer, or none.
				if (Width == 0 || Height == 0)
					break;
				
				// The old bitmap and its Graphics are released before being replaced, so only one
				// back buffer exists at a time.
				DisposeInternal();

				InternalBitmap = new Bitmap(Width, Height);
				InternalGraphics = Graphics.FromImage(InternalBitmap);
			} while (false);

			base.OnResize(e);
		}

		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="m">The Windows Message to process.</param>
		protected override void WndProc(ref Message m)
		{
			// The WndProc handles double buffered painting.
			// All painting messages are handled by the TreeViewExt and sent
			// to the internal graphics object. Messages that may alter the background are
			// then handled by the base TreeView, which will then repaint the background
			// in the internal graphics object. At the end of the paint event, we paint
			// the internal bitmap to the real drawing area, effectively doing double buffering.
			try
			{
				// Any exception raised while handling a message is caught and dropped below,
				// including exceptions from Scroll and Paint subscribers.
				switch (m.Msg)
				{
					// Scroll is raised before base.WndProc runs, so nPos is the position before
					// this message is applied. The mouse wheel reports the vertical bar.
					case Win32.WM_VSCROLL:
					case Win32.WM_HSCROLL:
					case WM_MOUSEWHEEL:
						if (Scroll != null)
						{
							var si = new ScrollInfoStruct();
							si.fMask = SIF_ALL;
							si.cbSize = Marshal.SizeOf(si);
							int bar = m.Msg == Win32.WM_HSCROLL ? SB_HORZ : SB_VERT;
							int result = GetScrollInfo(m.HWnd, bar, ref si);
							// For scroll bar messages the low word of wParam holds the SB_ code, which maps by number onto
							// ScrollEventType, e.g. SB_THUMBTRACK 5 becomes ThumbTrack. For the mouse wheel, the
							// sign of the high word gives the direction.
							ScrollEventType type = m.Msg == WM_MOUSEWHEEL
								? ((short)((m.WParam.ToInt64() >> 16) & 0xFFFF) > 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement)
								: (ScrollEventType)Enum.Parse(typeof(ScrollEventType), (m.WParam.ToInt32() & 0xFFFF).ToString());
							// SB_HORZ 0 and SB_VERT 1 line up with
							// ScrollOrientation.HorizontalScroll and VerticalScroll.
							ScrollEventArgs sea = new ScrollEventArgs(type, si.nPos, (ScrollOrientation)bar);
							Scroll(this, sea);
						}
						break;

					// The background is never erased on screen, because the full back buffer is
					// copied over it on each paint. This avoids flicker.
					case Win32.WM_ERASEBKGND:
						return;

					case Win32.WM_PAINT:
						// The user32 paint calls exist on Windows only; elsewhere the base control paints.
						if (Environment.OSVersion.Platform != PlatformID.Win32NT)
							break;
						// A paint can arrive before any resize has created the buffer.
						if (InternalGraphics == null)
							OnResize(EventArgs.Empty);

						Win32.RECT updateRect = new Win32.RECT();
						int ret = Win32.GetUpdateRect(m.HWnd, ref updateRect, false);

						// With nothing to update, BeginPaint and EndPaint are skipped altogether.
						if (ret == 0)
							return;

						Win32.PAINTSTRUCT ps = new Win32.PAINTSTRUCT();
						IntPtr realDC = Win32.BeginPaint(m.HWnd, ref ps);

						var g = Graphics.FromHdc(realDC);
						try
						{
							// WM_PRINTCLIENT makes the native tree render into the bitmap's DC.
							// The HDC must be released before InternalGraphics is used again by
							// OnPaint.
							IntPtr iDC = InternalGraphics.GetHdc();
							Message fakeMessage = Message.Create(this.Handle, WM_PRINTCLIENT, iDC, IntPtr.Zero);
							this.DefWndProc(ref fakeMessage);
							InternalGraphics.ReleaseHdc(iDC);

							// The overlay is drawn onto the buffer after the native content, so
							// the drop marker sits on top. The whole bitmap is then copied to the
							// screen.
							OnPaint(new PaintEventArgs(InternalGraphics, Rectangle.FromLTRB(updateRect.left, updateRect.top, updateRect.right, updateRect.bottom)));

							g.DrawImage(InternalBitmap, 0, 0);
						}
						finally
						{
							if (g != null)
								g.Dispose();

							// EndPaint validates the region, even when the drawing threw. base.WndProc
							// is skipped because the paint has been fully handled.
							Win32.EndPaint(m.HWnd, ref ps);
						}
						return;
				}

				base.WndProc(ref m);
			} catch(Exception)
			{
			}
		}

		/// <summary>
		/// Draws the tree on the specified graphics context.
		/// </summary>
		/// <param name="e">Provides the graphics to draw the tree on and the draw rectangle.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The marker is drawn across the target node's width, starting 1 px above its bottom
			// edge. For example, Bounds Top 20 Height 16 gives Bottom 36, so the 6 px marker
			// covers rows 35 to 40.
			if (AllowNodeDragging && DragDropNode != null)
			{
				Rectangle rect1 = DragDropNode.Bounds;
				rect1.Inflate(-1, -1);

				var rect2 = DragDropNode.Bounds;
				int left = rect2.Left;
				int right = DragDropNode.Bounds.Right;

				// create the bitmap to show the header
				Bitmap markerBitmap = CreateDropMarkerBitmap(right - left);

				// draw the header into the DC
				e.Graphics.DrawImage(markerBitmap, new Point(left, rect1.Bottom));

				// free allocated memory
				markerBitmap.Dispose();
			}

			base.OnPaint(e);
		}

		/// <summary>
		/// Centres size inside rect, clipped to rect. For example, rect 100x6 and size 100x2 give
		/// (0, 2, 100, 2).
		/// </summary>
		private static Rectangle CenterInRect(Rectangle rect, Size size)
		{
			int widthSpacing = 0;
			if (size.Width < rect.Width)
				widthSpacing = rect.Width - size.Width;
			int heightSpacing = 0;
			if (size.Height < rect.Height)
				heightSpacing = rect.Height - size.Height;

			return new Rectangle(rect.Left + widthSpacing / 2, rect.Top + heightSpacing / 2, Math.Min(size.Width, rect.Width), Math.Min(size.Height, rect.Height));
		}

		/// <summary>
		/// Creates the bitmap of the line that marks where the drag node will be dropped.
		/// </summary>
		private Bitmap CreateDropMarkerBitmap(int width)
		{
			// The caller owns the returned bitmap and must dispose it.
			Bitmap bitmap = null;
			Graphics bitmap_graphics = null;
			// The marker is a 2 px line centred in 6 px, with a 3 px wedge at each end that
			// narrows towards the middle.
			Size size = new Size(width, 6);
			Rectangle client = new Rectangle(Point.Empty, size);

			try
			{
				// create the bitmap
				bitmap = new Bitmap(size.Width, size.Height);
				bitmap_graphics = Graphics.FromImage(bitmap);

				// fill the background
				Color background = Color.DarkGray;
				// DarkGray is the key colour made transparent below. The line brush is blended
				// with alpha 192, so line pixels never match it and stay visible.
				bitmap_graphics.FillRectangle(new SolidBrush(background), new Rectangle(0, 0, 1000, 1000));

				// create the horizontal line
				System.Drawing.Brush brush = new SolidBrush(Color.FromArgb(192, Color.Black));
				Size lineSize = new Size(client.Width, 2);
				Rectangle lineRect = CenterInRect(client, lineSize);
				bitmap_graphics.FillRectangle(brush, lineRect);

				// vertical left
				Rectangle vLeft1 = new Rectangle(0, lineRect.Top - 3, 1, lineRect.Height + 6);
				bitmap_graphics.FillRectangle(brush, vLeft1);
				vLeft1 = new Rectangle(1, lineRect.Top - 2, 1, lineRect.Height + 4);
				bitmap_graphics.FillRectangle(brush, vLeft1);
				vLeft1 = new Rectangle(2, lineRect.Top - 1, 1, lineRect.Height + 2);
				bitmap_graphics.FillRectangle(brush, vLeft1);

				// vertical right
				Rectangle vRight = new Rectangle(lineRect.Right - 3, lineRect.Top - 1, 1, lineRect.Height + 2);
				bitmap_graphics.FillRectangle(brush, vRight);

				vRight = new Rectangle(lineRect.Right - 2, lineRect.Top - 2, 1, lineRect.Height + 4);
				bitmap_graphics.FillRectangle(brush, vRight);

				vRight = new Rectangle(lineRect.Right - 1, lineRect.Top - 3, 1, lineRect.Height + 6);
				bitmap_graphics.FillRectangle(brush, vRight);

				// make the background color transparent
				bitmap.MakeTransparent(background);

				// free allocated resources
				brush.Dispose();
			}
			finally
			{
				if (bitmap_graphics != null)
					bitmap_graphics.Dispose();
			}

			return bitmap;
		}

		private void InvalidateNode(TreeNode treeNode)
		{
			if (treeNode == null) return;

			this.Invalidate(treeNode.Bounds);
		}

		/// <summary>
		/// Raises the <see cref="TreeView.ItemDrag"/> event.
		/// </summary>
		/// <param name="e">An ItemDragEventArgs that contains event data.</param>
		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			if (!AllowNodeDragging) return;

			DragNode = (TreeNode)e.Item;
			// Making the dragged item the selected node lets OnDragOver test descendants against
			// SelectedNode.
			SelectedNode = (TreeNode)e.Item;

			// All four refer to the single selected node, so the bitmap and offset below cover one
			// node.
			TreeNode startNode = null, endNode = null;
			TreeNode startSelected = null, endSelected = null;
			startNode = endNode = SelectedNode;
			startSelected = endSelected = SelectedNode;

			// Only account for the indent when the nodes have images
			int indent = ImageList == null ? 0 : Indent;

			// Create a bitmap the size of the node that is being dragged
			var tempRect = endSelected.Bounds;
			// For example, Bounds Left 40, Right 120 and Indent 19 with images give a bitmap 99 px
			// wide.
			var dragNodeBitmap = new Bitmap(tempRect.Right - startSelected.Bounds.Left + indent, endNode.Bounds.Bottom - startNode.Bounds.Top);

			// get reference to the current mouse position.
			var ptMouseClient = this.PointToClient(Form.MousePosition);

			// find out how far away from the selected node, the mouse is.  This allows a node to be picked up not
			// from the top left corner
			var mouseOffX = ptMouseClient.X + indent - DragNode.Bounds.Left;
			var mouseOffY = ptMouseClient.Y - DragNode.Bounds.Top;

			// With one node, both added terms are zero. For example, mouse X 70, indent 19 and
			// Left 40 give X offset 49.
			DragOffset = new Point(mouseOffX + (DragNode.Bounds.Left - startSelected.Bounds.Left), mouseOffY + (DragNode.Bounds.Top - startNode.Bounds.Top));

			// DoDragDrop does not return until the drag ends.
			DoDragDrop(dragNodeBitmap, DragDropEffects.Copy | DragDropEffects.Move);
		}

		/// <summary>
		/// Raises the DragOver event.
		/// </summary>
		/// <param name="e">A DragEventArgs that contains the event data.</param>
		protected override void OnDragOver(DragEventArgs e)
		{
			// Make sure to continue on so base class knows about this event, this isn't an absolute drag and drop scenario
			if (AllowNodeDragging)
			{
				// Retrieve the client coordinates of the drop location.
				Point targetPoint = this.PointToClient(new Point(e.X, e.Y));

				// Retrieve the node at the drop location.
				TreeNode targetNode = this.GetNodeAt(targetPoint);

				// Returns before base.OnDragOver, so DragOver subscribers do not see pointer
				// positions over empty space.
				if (targetNode == null)
				{
					e.Effect = DragDropEffects.None;
					return;
				}
				else
				{
					// The control is repainted only when the target changes, which moves the
					// marker. Update paints at once instead of waiting.
					if (DragDropNode != targetNode)
					{
						DragDropNode = targetNode;
						this.Invalidate();
						this.Update();
					}

					if ((ModifierKeys & Keys.Control) == Keys.Control)
						e.Effect = DragDropEffects.Copy;
					else
						e.Effect = DragDropEffects.Move;

					// See if the targetNode lies below the selected node, if so no drag drop action can be performed
					for (TreeNode parentNode = targetNode; parentNode.Parent != null; parentNode = parentNode.Parent)
					{
						// The target is walked up to the root. If any ancestor is the dragged
						// node, dropping would put the node inside its own subtree, so the drop is
						// refused.
						if (parentNode.Parent == SelectedNode)
						{
							e.Effect = DragDropEffects.None;
							break;
						}
					}
				}
			}

			base.OnDragOver(e);
		}

		/// <summary>
		/// Raises the DragDrop event.
		/// </summary>
		/// <param name="e">A DragEventArgs that contains the event data.</param>
		protected override void OnDragDrop(DragEventArgs e)
		{
			// Make sure base is invoked so this is a valid drag and drop operation
			base.OnDragDrop(e);

			// The state is cleared after base.OnDragDrop, so DragDrop subscribers can still read
			// DragDropNode.
			if (AllowNodeDragging)
			{
				this.Invalidate();
				DragNode = null;
				DragDropNode = null;
				dragScrollTimer.Enabled = false;
			}
		}

		/// <summary>
		/// Raises the DragEnter event.
		/// </summary>
		/// <param name="e">A DragEventArgs that contains the event data.</param>
		protected override void OnDragEnter(DragEventArgs e)
		{
			if (AllowNodeDragging)
			{
				// Auto-scroll runs only while a drag is over the control.
				dragScrollTimer.Enabled = true;
			}
			base.OnDragEnter(e);
		}

		/// <summary>
		/// Raises the DragLeave event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnDragLeave(EventArgs e)
		{
			if (AllowNodeDragging)
			{
				// Clearing the target and invalidating removes the marker from the screen.
				this.Invalidate();
				DragDropNode = null;
				dragScrollTimer.Enabled = false;
			}
			base.OnDragLeave(e);
		}

		/// <summary>
		/// Raises the GiveFeedback event.
		/// </summary>
		/// <param name="e">A GiveFeedbackEventArgs that contains the event data.</param>
		protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
		{
			// Determine if node should be dragged or not
			if (AllowNodeDragging)
			{
				// If node is going to be moved, use the default cursor
				if (e.Effect == DragDropEffects.Move)
				{
					// A move shows the plain arrow cursor instead of the system drag cursor.
					e.UseDefaultCursors = false;
					Cursor = System.Windows.Forms.Cursors.Default;
				}
				else
					e.UseDefaultCursors = true;
			}

			base.OnGiveFeedback(e);
		}

		/// <summary>
		/// Used to scroll the treeview when dragging.
		/// </summary>
		private void dragTimer_Tick(object sender, EventArgs e)
		{
			// Get the current mouse position.
			Point pt = this.PointToClient(Form.MousePosition);

			// Get the node under the mouse
			TreeNode node = this.GetNodeAt(pt);

			// Should not happen but just in case?
			if (node == null) return;

			// Are we going up?
			if (pt.Y < 30)
			{
				// Every 200 ms, a pointer within 30 px of the top or bottom edge scrolls by one
				// visible node. Over empty space, where no node is found, nothing scrolls.
				if (node.PrevVisibleNode != null)
				{
					node = node.PrevVisibleNode;

					// BeginUpdate and EndUpdate hold back redraw while EnsureVisible scrolls, then
					// Update paints the result once.
					this.BeginUpdate();
					node.EnsureVisible();
					this.EndUpdate();
					this.Update();
				}
			}
			// Or down
			else if (pt.Y > this.Size.Height - 30)
			{
				if (node.NextVisibleNode != null)
				{
					node = node.NextVisibleNode;

					this.BeginUpdate();
					node.EnsureVisible();
					this.EndUpdate();
					this.Update();
				}
			}
		}
		#endregion

		/// <summary>
		/// This method is required for Windows Forms designer support. Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ST3LE.TreeViewExt));
			this.checkImageList = new System.Windows.Forms.ImageList(this.components);
			this.dragScrollTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// checkImageList
			// 
			this.checkImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("checkImageList.ImageStream")));
			this.checkImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.checkImageList.Images.SetKeyName(0, "noCheck.png");
			this.checkImageList.Images.SetKeyName(1, "check.png");
			this.checkImageList.Images.SetKeyName(2, "partialCheck.png");
			// 
			// dragScrollTimer
			// 
			this.dragScrollTimer.Interval = 200;
			this.dragScrollTimer.Tick += new System.EventHandler(this.dragTimer_Tick);
			// 
			// TreeViewExt
			// 
			this.Size = new System.Drawing.Size(418, 484);
			this.ResumeLayout(false);

		}
	}
}
