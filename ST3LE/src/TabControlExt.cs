/*
 * A TabControl that paints its own tab headers and adds optional close buttons on tabs,
 * middle-click closing and drag reordering. OnDrawItem does the painting. The mouse handlers track
 * which tab's close button is hovered (OverCloseButtonIndex) and which is pressed
 * (CloseButtonDownOnTab), and invalidate those button areas so OnDrawItem repaints them with the
 * normal, hover or pressed image. Every close goes through CloseTab: it raises a cancellable
 * TabClosing, removes the page, reselects through ShowSelectedTab and then raises TabClosed.
 * Reordering starts a drag in OnMouseMove and swaps pages in OnDragOver as the pointer crosses
 * other tab headers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ST3LE.Properties;

namespace ST3LE
{
	public class TabControlExt : TabControl
	{
		#region Hid Properties
		
		/// <summary>
		/// The setter is private, so callers cannot leave owner drawing. The constructor sets
		/// OwnerDrawFixed, which OnDrawItem depends on.
		/// </summary>
		[DefaultValue(TabDrawMode.OwnerDrawFixed), Browsable(false)]
		public new TabDrawMode DrawMode { get => base.DrawMode; private set => base.DrawMode = value; }
		
		/// <summary>
		/// Hidden from the designer because AllowDragReorder sets this value.
		/// </summary>
		[Browsable(false)]
		public override bool AllowDrop { get => base.AllowDrop; set => base.AllowDrop = value; }

		#endregion

		#region New Properties

		private bool m_AllowDragReorder = false;
		[DefaultValue(false), Category("Behavior"), Description("Determines whether or not the user can reorder the tabs by dragging them.")]
		public bool AllowDragReorder
		{
			get { return m_AllowDragReorder; }
			set {
				m_AllowDragReorder = value;
				// Drop must be allowed, or OnDragOver never receives the drag that OnMouseMove
				// starts with DoDragDrop.
				AllowDrop = value;
			}
		}

		private bool m_MiddleClickClose = false;
		[DefaultValue(false), Category("Behavior"), Description("Determines whether or not a middle mouse button click will close the tab.")]
		public bool MiddleClickClose
		{
			get { return m_MiddleClickClose; }
			set {
				m_MiddleClickClose = value;
			}
		}

		private bool m_ShowCloseButtonOnTabs = false;

		[DefaultValue(false), Category("Behavior"), Description("Determines whether or not a close button should appear on each tab.")]

		public bool ShowCloseButtonOnTabs

		{
			get { return m_ShowCloseButtonOnTabs; }
			set {
				m_ShowCloseButtonOnTabs = value;

				// This widens each header so the close image has room. With the 14-pixel button,
				// 14/2+3 gives 10, so Padding.X becomes 16. With the button off, Padding.X is 6.
				int horizontalPadding = (value ? (this.CloseButtonSize.Width / 2) + 3 : 0);
					
				this.Padding = new Point(horizontalPadding + 6, Padding.Y);
				// Repaints at once so the buttons appear or disappear.
				this.Invalidate();
			}
		}
		#endregion

		#region TabClosing & TabClosed Events
		
		public delegate void TabClosingEventHandler(object sender, TabClosingEventArgs e);

		/// <summary>
		/// A TabClosing handler sets Cancel to stop CloseTab before the page is removed.
		/// </summary>
		public class TabClosingEventArgs : CancelEventArgs
		{
			public readonly TabPage Tab;
			public TabClosingEventArgs(TabPage tab)
			{
				Tab = tab;
			}
		}

		[Category("Behavior"), Description("Occurs whenever the closes a tab (attached or detached), before the tab has been closed.")]
		public event TabClosingEventHandler TabClosing;

		private void RaiseTabClosingEvent(TabClosingEventArgs e)
		{
			if (TabClosing != null) {
				TabClosing(this, e);
			}
		}

		public delegate void TabClosedEventHandler(object sender, TabClosedEventArgs e);

		public class TabClosedEventArgs : EventArgs
		{
			public readonly TabPage Tab;
			public TabClosedEventArgs(TabPage tab)
			{
				Tab = tab;
			}
		}

		[Category("Behavior"), Description("Occurs whenever the closes a tab (attached or detached), after the tab has been closed.")]
		public event TabClosedEventHandler TabClosed;

		private void RaiseTabClosedEvent(TabClosedEventArgs e)
		{
			if (TabClosed != null) {
				TabClosed(this, e);
			}
		}

		#endregion

		private IContainer components = null;

		/// <summary>
		/// X is measured back from the tab's right edge, and Y is a fixed client y, not relative to
		/// the tab. For a tab at X=100 with width 80, the button spans x 162 to 176 and y 4 to 18.
		/// </summary>
		private Point CloseButtonLocation = new Point(18, 4);
		private Size CloseButtonSize = new Size(14, 14);
		/// <summary>
		/// The tab whose close button got the left press, or null. While it is set, dragging to
		/// reorder is suppressed.
		/// </summary>
		private TabPage CloseButtonDownOnTab = null;
		/// <summary>
		/// Index of the tab whose close button is under the pointer, or -1 when there is none.
		/// </summary>
		private int OverCloseButtonIndex = -1;

		private Image TabCloseImage = Resources.tabClose;
		private Image TabCloseOverImage = Resources.tabCloseOver;
		private Image TabCloseDownImage = Resources.tabCloseDown;

		#region Constructor

		public TabControlExt()
		{
			InitializeComponent();

			// Owner drawing makes the control raise DrawItem for each tab, so OnDrawItem paints
			// every header.
			DrawMode = TabDrawMode.OwnerDrawFixed;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Nothing is removed if any TabClosing handler cancels. TabClosed is raised only after
		/// removal and reselection, so its handlers already see the new selected tab.
		/// </summary>
		public void CloseTab(TabPage tab)
		{
			TabClosingEventArgs e = new TabClosingEventArgs(tab);
			RaiseTabClosingEvent(e);

			if (e.Cancel) {
				return;
			}

			TabPages.Remove(tab);
			ShowSelectedTab();

			RaiseTabClosedEvent(new TabClosedEventArgs(tab));
		}

		/// <summary>
		/// Shows the selected page and raises SelectedIndexChanged for it, after pages were
		/// removed: Mono does neither for the page that takes the place of a removed selected
		/// one, and the editor's current area and room follow the selected tab through the event.
		/// </summary>
		public void ShowSelectedTab()
		{
			if (SelectedTab != null)
				SelectedTab.Show();
			OnSelectedIndexChanged(EventArgs.Empty);
		}

		#endregion

		#region Override Functions

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Guards against indexes outside the current page list.
			if (e.Index > -1 && e.Index < TabPages.Count) {
				// Get tab and it's rectangle

				TabPage tp = TabPages[e.Index];
				Rectangle itemRect = GetTabRect(e.Index);

				// Draw tab text

				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;

				// Inflate tab to look like WindowBlinds
				if (Convert.ToBoolean(e.State & DrawItemState.Selected)) {
					// The selected header grows 2 pixels on each side, so it overlaps its
					// neighbours and looks raised.
					itemRect.Inflate(2, 2);
				}

				// Rotate tabpage to develop the appearance where alignment is set to left or right
				if (this.Alignment == TabAlignment.Left || this.Alignment == TabAlignment.Right) {
					// For side tabs the origin moves to the tab centre and is turned by 90 or 270
					// degrees so the text runs along the tab.
					float rotateAngle = 90;
					if (this.Alignment == TabAlignment.Left)
						rotateAngle = 270;
					PointF cp = new PointF(itemRect.Left + (itemRect.Width / 2), itemRect.Top + (itemRect.Height / 2));
					e.Graphics.TranslateTransform(cp.X, cp.Y);
					e.Graphics.RotateTransform(rotateAngle);
					// The rectangle is re-expressed around the rotated origin with width and
					// height swapped. For example, a 20 by 80 tab becomes (-40, -10, 80, 20).
					itemRect = new Rectangle(-(itemRect.Height / 2), -(itemRect.Width / 2), itemRect.Height, itemRect.Width);
				}


				if (tp == SelectedTab) {

					//draw tabpageitem without gradient
					e.Graphics.FillRectangle(Brushes.White, itemRect);


				} else {

					//draw tabpageitem with gradient
					Rectangle backgroundRect = new Rectangle(itemRect.Left, itemRect.Top, itemRect.Width, itemRect.Height + 30);
					using (LinearGradientBrush backgroundBrush = new LinearGradientBrush(backgroundRect, SystemColors.Control, SystemColors.ControlDark, LinearGradientMode.Vertical)) {
						e.Graphics.FillRectangle(backgroundBrush, itemRect);
					}
				}

				RectangleF newItemRect = itemRect;

				if (ShowCloseButtonOnTabs) {
					// Narrows the text area by the button width so centred text does not run under
					// the button.
					newItemRect.Width -= CloseButtonSize.Width;
				}

				e.Graphics.DrawString(tp.Text, e.Font, SystemBrushes.ControlText, newItemRect, sf);

				// Draw close image on tab

				if (ShowCloseButtonOnTabs) {
					// Get untouched tab bounding
					e.Graphics.ResetTransform();
					// Drops the rotation and inflation so the image lands exactly where
					// GetCloseButtonRect hit-tests.
					itemRect = GetTabRect(e.Index);

					Image img = TabCloseImage;
					// The pressed image shows only while the pointer is over the button of the
					// same tab that got the press. Moving off the button falls back to the normal
					// image.
					if (e.Index == OverCloseButtonIndex) {
						if (tp == CloseButtonDownOnTab) {
							img = TabCloseDownImage;
						} else {
							img = TabCloseOverImage;
						}
					}

					// Dray x
					e.Graphics.DrawImage(img, new Point(itemRect.X + (itemRect.Width - CloseButtonLocation.X), CloseButtonLocation.Y));
				}

				// Reset graphics matrix
				e.Graphics.ResetTransform();
			}

			// The base call raises the public DrawItem event after the custom painting.
			base.OnDrawItem(e);

		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			// Clears the hover highlight when the pointer leaves the control. Otherwise the hover
			// image would stay until the next move over the tabs.
			if (OverCloseButtonIndex > -1) {
				Rectangle lastOverCloseButtonRect = GetTabRect(OverCloseButtonIndex);
				OverCloseButtonIndex = -1;
				Invalidate(lastOverCloseButtonRect);
			}
		}

		// Overriding this event to handle the tabpage draging when user click on tab and drag the TabpageItem
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			// DragEventArgs gives screen coordinates, so they must be converted before hit-testing
			// headers.
			Point screenPoint = new Point(e.X, e.Y);
			//convert the global location to tabcontrol 's client coordiate
			screenPoint = this.PointToClient(screenPoint);
			TabPage hoverTab = GetTabPage(screenPoint);
			if (hoverTab != null) {
				if (e.Data.GetDataPresent(typeof(TabPage))) {
					e.Effect = DragDropEffects.Move;
					TabPage draging = (TabPage)e.Data.GetData(typeof(TabPage));
					int sourceIndex = FindIndex(draging);
					int targetIndex = FindIndex(hoverTab);
					// The two pages swap places, and pages between them are not shifted. After the
					// swap both indexes match, so repeated DragOver calls over the same tab do
					// nothing until the pointer reaches another header.
					if (sourceIndex != targetIndex) {
						SuspendLayout();
						TabPage sourceTab = this.TabPages[sourceIndex];
						TabPage targetTab = this.TabPages[targetIndex];
						TabPages[targetIndex] = sourceTab;
						TabPages[sourceIndex] = targetTab;
						// Keeps the dragged page selected as it moves.
						SelectedTab = sourceTab;
						ResumeLayout();
					}
				}
			} else {
				// Shows a no-drop cursor anywhere outside the tab headers.
				e.Effect = DragDropEffects.None;
			}
		}

		// Returns the tab whose header contains the given point, or null if there is none.
		public TabPage GetTabPage(Point pt)
		{
			TabPage hoverTab = null;
			// Returns the first header that contains the point, and returns null when there are no
			// pages.
			for (int i = 0; i < TabPages.Count; i++) {
				if (GetTabRect(i).Contains(pt)) {
					hoverTab = TabPages[i];
					break;
				}
			}
			return hoverTab;
		}

		/// <summary>
		/// Returns -1 when the page is not in this control.
		/// </summary>
		private int FindIndex(TabPage page)
		{
			for (int i = 0; i < TabPages.Count; i++) {
				if (TabPages[i] == page) {
					return i;
				}
			}
			return -1;
		}

		#endregion

		#region Private Methods

		private Rectangle GetCloseButtonRect(TabPage tab)
		{
			return GetCloseButtonRect(TabPages.IndexOf(tab));
		}

		private Rectangle GetCloseButtonRect(int tabIndex)
		{
			Rectangle tabRect = GetTabRect(tabIndex);
			// Uses the same placement as the drawing code in OnDrawItem, so clicks line up with
			// the image.
			Rectangle closeButtonRect = new Rectangle(
				tabRect.X + tabRect.Width - CloseButtonLocation.X,
				CloseButtonLocation.Y,
				CloseButtonSize.Width,
				CloseButtonSize.Height);

			return closeButtonRect;
		}

		#endregion

		#region Override

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			// Keeps clicks in the designer from closing tabs.
			if (DesignMode) {
				return;
			}

			if (MiddleClickClose && e.Button == MouseButtons.Middle) {
				TabPage clickedTab = GetTabPage(e.Location);
				if (clickedTab != null) {
					// Selects the clicked tab first, so CloseTab receives the page under the
					// pointer through SelectedTab.
					SelectedTab = clickedTab;
					CloseTab(SelectedTab);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (DesignMode) {
				return;
			}

			// Over Close Button
			if (ShowCloseButtonOnTabs) {
				int newOverCloseButtonIndex = -1;
				TabPage newOverCloseButtonTab = GetTabPage(e.Location);

				if (newOverCloseButtonTab != null) {
					if (GetCloseButtonRect(newOverCloseButtonTab).Contains(e.Location)) {
						newOverCloseButtonIndex = TabPages.IndexOf(newOverCloseButtonTab);
					}
				}

				if (OverCloseButtonIndex != newOverCloseButtonIndex) {
					int lastOverCloseButtonIndex = OverCloseButtonIndex;
					OverCloseButtonIndex = newOverCloseButtonIndex;

					// The old index is checked against Count because it may be stale after a tab
					// was removed.
					if (lastOverCloseButtonIndex > -1 && lastOverCloseButtonIndex < TabPages.Count) {
						Rectangle lastOverCloseButtonRect = GetCloseButtonRect(lastOverCloseButtonIndex);
						Invalidate(lastOverCloseButtonRect);
					}

					if (newOverCloseButtonIndex > -1) {
						Rectangle newOverCloseButtonRect = GetCloseButtonRect(newOverCloseButtonIndex);
						Invalidate(newOverCloseButtonRect);
					}

					// Forces the invalidated button areas to repaint immediately, without waiting
					// for the next paint message.
					Update();
				}
			}

			// Reordering
			if (AllowDragReorder && e.Button == MouseButtons.Left && CloseButtonDownOnTab == null) {
				Point clientPoint = new Point(e.X,e.Y);
				TabPage hoverTab = GetTabPage(clientPoint);
				if (hoverTab != null) {
					DoDragDrop(hoverTab, DragDropEffects.All);
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (DesignMode) {
				return;
			}

			// Close Button Down
			if (ShowCloseButtonOnTabs && e.Button == MouseButtons.Left) {
				TabPage closeButtonDownTab = GetTabPage(e.Location);
				if (closeButtonDownTab != null) {
					Rectangle closeButtonDownRect = GetCloseButtonRect(closeButtonDownTab);
					if (closeButtonDownRect.Contains(e.Location)) {
						// Remembers the press so OnMouseUp can require release over the same
						// button.
						CloseButtonDownOnTab = closeButtonDownTab;
						Invalidate(closeButtonDownRect);
					}
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (DesignMode) {
				return;
			}

			// Close Button Up
			if (ShowCloseButtonOnTabs) {
				TabPage closeButtonUpTab = GetTabPage(e.Location);
				if (closeButtonUpTab != null) {
					// Decide whether to closing the tab
					if (GetCloseButtonRect(closeButtonUpTab).Contains(e.Location) && closeButtonUpTab == CloseButtonDownOnTab) {
						CloseButtonDownOnTab = null;
						OverCloseButtonIndex = -1;
						CloseTab(closeButtonUpTab);
					}
				}

				// Resets press and hover state on every release, including releases away from any
				// button.
				CloseButtonDownOnTab = null;
				OverCloseButtonIndex = -1;
			}

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Only suspends and resumes layout. The constructor calls it before setting the draw mode.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TabControlExt
			// 
			this.ResumeLayout(false);

		}

		#endregion

	}

}
