// Stand-in for the docking part of Crownwood.DotNetMagic, a Windows Forms library that can't be
// had here, with only the members the level editor calls. A DockingManager docks each content (a
// control, here a Form shown as a child) in a window at the left or right of the container it was
// given; a window shows its contents as tabs, with a splitter beside it that resizes it. Contents
// are hidden, shown and auto-hidden (folded to a strip that pins them back when clicked), and the
// layout is written to and read from an XML file.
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

    /// <summary>A docked window that shows its visible contents as tabs.</summary>
    public class WindowContent : Panel
    {
        private const int StripWidth = 24;
        private readonly TabControl tabs = new TabControl();
        private readonly Button strip = new Button();
        internal readonly Splitter splitter = new Splitter();
        private bool autoHidden;
        private int pinnedWidth;

        internal WindowContent(DockStyle side)
        {
            Contents = new ContentCollection(this);
            Dock = side;
            splitter.Dock = side;
            tabs.Dock = DockStyle.Fill;
            strip.Dock = DockStyle.Fill;
            strip.Click += delegate { ToggleAutoHide(); };
            Controls.Add(tabs);
            Controls.Add(strip);
        }

        public ContentCollection Contents { get; private set; }

        internal bool AutoHidden
        {
            get { return autoHidden; }
        }

        /// <summary>The width the window has when it is not auto-hidden.</summary>
        internal int PinnedWidth
        {
            get { return autoHidden ? pinnedWidth : Width; }
            set
            {
                if (autoHidden)
                    pinnedWidth = value;
                else
                    Width = value;
            }
        }

        internal void ToggleAutoHide()
        {
            if (autoHidden)
                Width = pinnedWidth;
            else
                pinnedWidth = Width;
            autoHidden = !autoHidden;
            UpdateLayout();
        }

        internal void UpdateLayout()
        {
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
            strip.Text = titles;
            strip.Visible = autoHidden;
            tabs.Visible = !autoHidden;
            if (autoHidden)
                Width = StripWidth;
            Visible = shown > 0;
            splitter.Visible = Visible && !autoHidden;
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
            // any window docked before it, and its splitter inside the window.
            container.Controls.Add(window.splitter);
            container.Controls.Add(window);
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
                    element.SetAttribute("width", c.ParentWindowContent.PinnedWidth.ToString());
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
                        window.PinnedWidth = int.Parse(element.GetAttribute("width"));
                    }
                }
            }
        }
    }
}
