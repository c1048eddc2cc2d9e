// Stand-in for the docking part of Crownwood.DotNetMagic, a Windows Forms library that can't be
// had here, with only the members the level editor calls. A DockingManager docks each content (a
// control, here a Form shown as a child) in a window at the left or right of the container it was
// given; a window shows its contents as tabs, with a splitter beside it that resizes it. Contents
// are hidden, shown and auto-hidden (folded to a strip that shows them over the other controls
// when clicked, until the pointer leaves them), and the layout is written to and read from an XML
// file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle { Office2003 }
}

namespace Crownwood.DotNetMagic.Docking
{
    using Crownwood.DotNetMagic.Common;

    public enum State { DockLeft, DockRight }

    public class Content
    {
        internal readonly TabPage page;

        internal Content(Control control, string title)
        {
            Control = control;
            Title = title;
            Visible = true;
            page = new TabPage(title);
            Form form = control as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            control.Show();
        }

        public Control Control { get; private set; }
        public string Title { get; private set; }
        /// <summary>Whether the content is shown, docked or auto-hidden.</summary>
        public bool Visible { get; internal set; }
        public Size AutoHideSize { get; set; }
        public WindowContent ParentWindowContent { get; internal set; }
    }

    public class ContentCollection : IEnumerable<Content>
    {
        private readonly List<Content> list = new List<Content>();
        private readonly WindowContent window;

        internal ContentCollection(WindowContent window)
        {
            this.window = window;
        }

        /// <summary>Makes a content that shows the control under the title.</summary>
        public Content Add(Control control, string title)
        {
            return Add(new Content(control, title));
        }

        /// <summary>Adds the content; a window's collection moves it into that window.</summary>
        public Content Add(Content content)
        {
            list.Add(content);
            if (window != null)
            {
                WindowContent old = content.ParentWindowContent;
                content.ParentWindowContent = window;
                if (old != null)
                {
                    old.Contents.list.Remove(content);
                    old.UpdateLayout();
                }
                window.UpdateLayout();
            }
            return content;
        }

        public IEnumerator<Content> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>
    /// A docked window that shows its visible contents as tabs. Auto-hidden, it folds to a strip
    /// at its side; a click on the strip shows it over the docked content beside the strip, until
    /// the pointer leaves both.
    /// </summary>
    public class WindowContent : Panel
    {
        private const int StripWidth = 24;
        private readonly TabControl tabs = new TabControl();
        internal readonly Button strip = new Button();
        internal readonly Splitter splitter = new Splitter();
        private readonly Timer foldTimer = new Timer { Interval = 200 };
        private readonly DockStyle side;
        private bool autoHidden;
        private int dockIndex;

        internal WindowContent(DockStyle side)
        {
            this.side = side;
            Contents = new ContentCollection(this);
            Dock = side;
            splitter.Dock = side;
            strip.Dock = side;
            strip.Width = StripWidth;
            tabs.Dock = DockStyle.Fill;
            strip.Click += delegate { SlideOut(); };
            foldTimer.Tick += delegate { FoldIfPointerLeft(); };
            Disposed += delegate { foldTimer.Dispose(); };
            Controls.Add(tabs);
        }

        public ContentCollection Contents { get; private set; }

        internal bool AutoHidden
        {
            get { return autoHidden; }
        }

        internal void ToggleAutoHide()
        {
            autoHidden = !autoHidden;
            UpdateLayout();
        }

        /// <summary>Shows the auto-hidden window beside its strip, over the docked content, which keeps its size.</summary>
        private void SlideOut()
        {
            if (foldTimer.Enabled)
                return;
            dockIndex = Parent.Controls.GetChildIndex(this);
            Dock = DockStyle.None;
            Bounds = new Rectangle(side == DockStyle.Left ? strip.Right : strip.Left - Width, strip.Top, Width, strip.Height);
            Visible = true;
            BringToFront();
            foldTimer.Start();
        }

        private void FoldIfPointerLeft()
        {
            Point pointer = MousePosition;
            if (MouseButtons == MouseButtons.None && !RectangleToScreen(ClientRectangle).Contains(pointer)
                && !strip.RectangleToScreen(strip.ClientRectangle).Contains(pointer))
                Fold();
        }

        /// <summary>Hides the slid-out window again, back in its place among the docked controls.</summary>
        private void Fold()
        {
            foldTimer.Stop();
            Visible = false;
            Dock = side;
            Parent.Controls.SetChildIndex(this, dockIndex);
        }

        internal void UpdateLayout()
        {
            if (foldTimer.Enabled)
                Fold();
            int shown = 0;
            string titles = "";
            foreach (Content content in Contents)
            {
                if (content.Visible)
                {
                    if (!tabs.TabPages.Contains(content.page))
                        tabs.TabPages.Insert(shown, content.page);
                    shown++;
                    titles += string.Join("\n", content.Title.ToCharArray()) + "\n\n";
                }
                else
                {
                    tabs.TabPages.Remove(content.page);
                }
            }
            // Mono's TabControl shows a page when the selection moves onto it, not when pages
            // come and go, so the selected page is shown here
            foreach (Control page in tabs.TabPages)
                page.Visible = page == tabs.SelectedTab;
            strip.Text = titles;
            strip.Visible = autoHidden && shown > 0;
            // Visible reads false until the form is shown, so the splitter is not given it
            splitter.Visible = Visible = !autoHidden && shown > 0;
        }
    }

    public class DockingManager
    {
        public delegate void ContentHandler(Content c, EventArgs cea);

        public event ContentHandler ContentHidden;
        public event ContentHandler ContentShown;

        private readonly Control container;

        public DockingManager(Control container, VisualStyle vs)
        {
            this.container = container;
            Contents = new ContentCollection(null);
        }

        public ContentCollection Contents { get; private set; }

        /// <summary>Docks the content in a new window at the given side of the container.</summary>
        public WindowContent AddContentWithState(Content c, State state)
        {
            WindowContent window = new WindowContent(state == State.DockLeft ? DockStyle.Left : DockStyle.Right);
            // The container lays out its last controls first: the window goes to the edge, inside
            // any window docked before it, and its splitter inside the window; its strip stands
            // in its place while it is auto-hidden.
            container.Controls.Add(window.splitter);
            container.Controls.Add(window);
            container.Controls.Add(window.strip);
            window.Contents.Add(c);
            return window;
        }

        public void HideContent(Content c)
        {
            SetVisible(c, false);
        }

        public void ShowContent(Content c)
        {
            SetVisible(c, true);
        }

        public void HideAllContents()
        {
            foreach (Content c in Contents)
                SetVisible(c, false);
        }

        public void ShowAllContents()
        {
            foreach (Content c in Contents)
                SetVisible(c, true);
        }

        /// <summary>Folds the content's window to a strip at its side, or pins it back.</summary>
        public void ToggleContentAutoHide(Content c)
        {
            c.ParentWindowContent.ToggleAutoHide();
        }

        private void SetVisible(Content c, bool visible)
        {
            if (c.Visible == visible)
                return;
            c.Visible = visible;
            if (c.ParentWindowContent != null)
                c.ParentWindowContent.UpdateLayout();
            ContentHandler handler = visible ? ContentShown : ContentHidden;
            if (handler != null)
                handler(c, EventArgs.Empty);
        }

        /// <summary>Writes, for each content by title, whether it is shown and auto-hidden and its window's width.</summary>
        public void SaveConfigToFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DockingConfig");
            doc.AppendChild(root);
            foreach (Content c in Contents)
            {
                XmlElement element = doc.CreateElement("Content");
                element.SetAttribute("title", c.Title);
                element.SetAttribute("visible", c.Visible.ToString());
                if (c.ParentWindowContent != null)
                {
                    element.SetAttribute("autoHide", c.ParentWindowContent.AutoHidden.ToString());
                    element.SetAttribute("width", c.ParentWindowContent.Width.ToString());
                }
                root.AppendChild(element);
            }
            doc.Save(filename);
        }

        /// <summary>Restores the layout that SaveConfigToFile wrote; contents it does not name stay as they are.</summary>
        public void LoadConfigFromFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            foreach (XmlElement element in doc.DocumentElement.GetElementsByTagName("Content"))
            {
                foreach (Content c in Contents)
                {
                    if (c.Title != element.GetAttribute("title"))
                        continue;
                    SetVisible(c, bool.Parse(element.GetAttribute("visible")));
                    WindowContent window = c.ParentWindowContent;
                    if (window != null && element.HasAttribute("width"))
                    {
                        if (window.AutoHidden != bool.Parse(element.GetAttribute("autoHide")))
                            window.ToggleAutoHide();
                        window.Width = int.Parse(element.GetAttribute("width"));
                    }
                }
            }
        }
    }
}
