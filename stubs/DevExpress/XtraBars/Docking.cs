// Stand-in for DevExpress.XtraBars.Docking and Docking2010: dock panels are Panels docked to a form edge (or floating
// in a tool window), with a caption bar; a tabbed container shows its child panels as tabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Imitates docking with plain WinForms controls. The last DockManager made takes every
    /// DockPanel made after it. A panel's Dock setting either docks the panel to an edge of its
    /// parent or moves it into its own tool window. Tabbed moves the panel's child panels into the
    /// pages of a TabControl. The layout XML keeps only the name, edge, size and visibility of each
    /// panel.
    /// </summary>
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }
    public enum TabsPosition { Bottom, Top, Left, Right }

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }

    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);
    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public class ReadOnlyPanelCollection : IEnumerable<DockPanel>
    {
        readonly Func<IEnumerable<DockPanel>> source;
        readonly DockManager manager;
        internal ReadOnlyPanelCollection(DockManager manager, Func<IEnumerable<DockPanel>> source) { this.manager = manager; this.source = source; }
        public void AddRange(DockPanel[] panels) { foreach (var p in panels) { if (p.Manager != manager) p.Manager?.Panels.Remove(p); if (!manager.Panels.Contains(p)) manager.Panels.Add(p); p.Manager = manager; } }
        public int Count => source().Count();
        public DockPanel this[int index] => source().ElementAt(index);
        public IEnumerator<DockPanel> GetEnumerator() => source().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // The panels made after a manager belong to it (the designer makes the manager first).
    public class DockManager : Component, ISupportInitialize
    {
        internal static DockManager Current;
        internal readonly List<DockPanel> Panels = new List<DockPanel>();

        public DockManager() { Current = this; RootPanels = new ReadOnlyPanelCollection(this, () => Panels.Where(p => !p.IsDisposed && !(p.Parent is DockPanel) && !(p.Parent is TabPage)).ToList()); }
        public DockManager(IContainer container) : this() { container?.Add(this); }
        public ContainerControl Form { get; set; }
        public ReadOnlyPanelCollection RootPanels { get; }
        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;

        public DockPanel AddPanel(DockingStyle dock)
        {
            var p = new DockPanel { Text = "Panel" + Panels.Count, Size = new Size(300, 200) };
            p.Manager = this;
            var host = Form ?? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsMdiContainer) ?? Application.OpenForms.Cast<Form>().FirstOrDefault();
            if (dock != DockingStyle.Float && host != null) host.Controls.Add(p);
            p.Dock = dock;
            return p;
        }

        internal bool OnClosing(DockPanel p)
        {
            var e = new DockPanelCancelEventArgs(p);
            ClosingPanel?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void OnClosed(DockPanel p) => ClosedPanel?.Invoke(this, new DockPanelEventArgs(p));

        // Layout file: name, edge, size and visibility of each panel.
        public void SaveLayoutToXml(string path)
        {
            var doc = new XElement("DockLayout", Panels.Where(p => !p.IsDisposed && p.Name.Length > 0).Select(p =>
                new XElement("Panel", new XAttribute("Name", p.Name), new XAttribute("Dock", p.Dock), new XAttribute("Width", p.Width),
                    new XAttribute("Height", p.Height), new XAttribute("Visibility", p.Visibility))));
            doc.Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            var doc = XElement.Load(path);
            foreach (var e in doc.Elements("Panel"))
            {
                var p = Panels.FirstOrDefault(x => x.Name == (string)e.Attribute("Name"));
                if (p == null) continue;
                if (Enum.TryParse((string)e.Attribute("Dock"), out DockingStyle d) && !(p.Parent is DockPanel)) p.Dock = d;
                p.Size = new Size((int)e.Attribute("Width"), (int)e.Attribute("Height"));
                if (Enum.TryParse((string)e.Attribute("Visibility"), out DockVisibility v)) p.Visibility = v;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    // Client area of a dock panel.
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = System.Windows.Forms.DockStyle.Fill; }
    }

    public class DockPanel : Panel
    {
        readonly Panel header = new Panel { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, BackColor = SystemColors.InactiveCaption };
        readonly Label caption = new Label { Dock = System.Windows.Forms.DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.InactiveCaptionText };
        readonly Button close = new Button { Dock = System.Windows.Forms.DockStyle.Right, Width = 20, Text = "x", FlatStyle = FlatStyle.Flat, TabStop = false };
        TabControl tabs;
        DockingStyle dock = DockingStyle.Fill;
        DockVisibility visibility;
        bool tabbed;
        Form floatForm;

        public DockPanel()
        {
            close.FlatAppearance.BorderSize = 0;
            header.Controls.Add(caption);
            header.Controls.Add(close);
            Controls.Add(header);
            close.Click += (s, e) => Close();
            Manager = DockManager.Current;
            Manager?.Panels.Add(this);
        }

        public DockManager Manager { get; internal set; }
        public Guid ID { get; set; }
        public Size FloatSize { get; set; } = new Size(300, 250);
        /// <summary>
        /// FloatLocation and FloatVertical are stored but never read here, so a floating window
        /// always opens centred on the screen, unlike DevExpress, where FloatLocation places it.
        /// </summary>
        public Point FloatLocation { get; set; }
        public bool FloatVertical { get; set; }
        public Size OriginalSize { get; set; }
        public int SavedIndex { get; set; }
        /// <summary>
        /// TabsPosition is stored but never read: the tab strip is always made with its tabs on
        /// top, unlike DevExpress, where this property places the tabs.
        /// </summary>
        public TabsPosition TabsPosition { get; set; } = TabsPosition.Bottom;
        public DockPanel ParentPanel => Parent as DockPanel ?? (Parent is TabPage tp ? tp.Parent?.Parent as DockPanel : null);
        public ControlContainer ControlContainer => Controls.OfType<ControlContainer>().FirstOrDefault();

        public override string Text { get => base.Text; set { base.Text = value; caption.Text = value; if (Parent is TabPage tp) tp.Text = value; if (floatForm != null) floatForm.Text = value; } }

        public new DockingStyle Dock
        {
            get => dock;
            set
            {
                dock = value;
                // A floating panel stays in its own window (a restored layout floats it again).
                if (value == DockingStyle.Float) { if (floatForm == null) MakeFloat(); return; }
                if (floatForm != null) { var f = floatForm; floatForm = null; f.Controls.Remove(this); f.Close(); }
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left
                    : value == DockingStyle.Right ? DockStyle.Right : DockStyle.Fill;
                UpdateHeader();
            }
        }

        void MakeFloat()
        {
            Parent?.Controls.Remove(this);
            base.Dock = DockStyle.Fill;
            floatForm = new Form { Text = Text, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, ClientSize = FloatSize, StartPosition = FormStartPosition.CenterScreen };
            floatForm.Controls.Add(this);
            floatForm.FormClosing += (s, e) => { if (floatForm != null && e.CloseReason == CloseReason.UserClosing) { e.Cancel = !(Manager?.OnClosing(this) ?? true); } };
            floatForm.FormClosed += (s, e) => { if (floatForm != null) { floatForm = null; visibility = DockVisibility.Hidden; Manager?.OnClosed(this); } };
            UpdateHeader();
            // A floating panel of a window not shown yet appears with that window.
            if (Manager?.Form is Form host && !host.Visible)
            {
                EventHandler shown = null;
                shown = (s, e) => { if (!host.Visible) return; host.VisibleChanged -= shown; if (floatForm != null && visibility != DockVisibility.Hidden) floatForm.Show(host); };
                host.VisibleChanged += shown;
                return;
            }
            var owner = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != floatForm);
            if (owner != null) floatForm.Show(owner); else floatForm.Show();
        }

        public bool Tabbed
        {
            get => tabbed;
            set { tabbed = value; if (value) MoveChildrenToTabs(); }
        }

        public DockPanel ActiveChild
        {
            get => tabs?.SelectedTab?.Controls.OfType<DockPanel>().FirstOrDefault();
            set { if (value == null) return; if (tabbed) MoveChildrenToTabs(); if (value.Parent is TabPage tp && tabs != null) tabs.SelectedTab = tp; }
        }

        public DockVisibility Visibility
        {
            get => visibility;
            // AutoHide counts as visible in this stub, so the panel stays fully shown, unlike
            // DevExpress, where an auto-hidden panel collapses to a tab at the form's edge.
            set { visibility = value; Visible = value != DockVisibility.Hidden; if (floatForm != null) floatForm.Visible = Visible; }
        }

        public void Show() { Visibility = DockVisibility.Visible; }
        public void HideImmediately() { Visibility = DockVisibility.Hidden; }

        public void Close()
        {
            if (Manager != null && !Manager.OnClosing(this)) return;
            if (floatForm != null) { var f = floatForm; floatForm = null; f.Close(); }
            HideImmediately();
            Manager?.OnClosed(this);
        }

        void MoveChildrenToTabs()
        {
            var children = Controls.OfType<DockPanel>().ToList();
            if (children.Count == 0) return;
            if (tabs == null)
            {
                tabs = new TabControl { Dock = DockStyle.Fill, Alignment = TabAlignment.Top };
                Controls.Add(tabs);
                tabs.BringToFront();
            }
            foreach (var c in children)
            {
                var tp = new TabPage(c.Text);
                Controls.Remove(c);
                c.base_Dock = DockStyle.Fill;
                tp.Controls.Add(c);
                tabs.TabPages.Add(tp);
                c.UpdateHeader();
            }
            UpdateHeader();
        }

        DockStyle base_Dock { set => base.Dock = value; }

        // Leaf panels show a caption bar; containers and panels inside tabs don't.
        void UpdateHeader()
        {
            bool container = Controls.OfType<DockPanel>().Any() || tabs != null;
            header.Visible = !container && !(Parent is TabPage) && floatForm == null;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockPanel) { if (tabbed) MoveChildrenToTabs(); else { UpdateHeader(); PerformLayout(); } }
            else if (e.Control is ControlContainer) e.Control.BringToFront();
        }

        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); UpdateHeader(); }

        // As WinForms (Mono's collection takes it and the panel becomes its own parent): a panel is never put into itself or its children.
        protected override Control.ControlCollection CreateControlsInstance() => new PanelControls(this);
        class PanelControls : ControlCollection
        {
            public PanelControls(Control owner) : base(owner) { }
            public override void Add(Control value)
            {
                for (var c = Owner; c != null; c = c.Parent) if (c == value) throw new ArgumentException("A circular control reference has been made. A control cannot be owned by or parented to itself.");
                base.Add(value);
            }
        }

        // Several docked child panels (not tabbed) share the area side by side, across the edge they dock to.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var kids = Controls.OfType<DockPanel>().Where(p => p.Visible).ToList();
            if (tabbed || kids.Count < 2) return;
            bool vertical = dock == DockingStyle.Left || dock == DockingStyle.Right;
            var area = DisplayRectangle;
            int total = kids.Sum(k => Math.Max(1, vertical ? k.OriginalSize.Height : k.OriginalSize.Width)), pos = 0;
            for (int i = 0; i < kids.Count; i++)
            {
                var k = kids[i];
                int share = Math.Max(1, vertical ? k.OriginalSize.Height : k.OriginalSize.Width);
                int len = i == kids.Count - 1 ? (vertical ? area.Height : area.Width) - pos : (vertical ? area.Height : area.Width) * share / total;
                k.base_Dock = DockStyle.None;
                // The border first: under Mono a border change puts back the window's former bounds.
                k.BorderStyle = BorderStyle.FixedSingle;
                k.Bounds = vertical ? new Rectangle(area.Left, area.Top + pos, area.Width, len) : new Rectangle(area.Left + pos, area.Top, len, area.Height);
                pos += len;
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseView : Component, ISupportInitialize
    {
        public BaseView() { }
        public BaseView(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BaseDocument : Component
    {
        public string Caption { get; set; }
        public Image Image { get; set; }
        public Control Control { get; set; }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedView : DevExpress.XtraBars.Docking2010.Views.BaseView
    {
        public TabbedView() { }
        public TabbedView(IContainer container) : base(container) { }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    using DevExpress.XtraBars.Docking2010.Views;

    // MDI children of MdiParent are shown maximized one at a time (the tabbed view of the real product).
    public class DocumentManager : Component, ISupportInitialize
    {
        Form mdiParent;
        public DocumentManager() { }
        public DocumentManager(IContainer container) { container?.Add(this); }
        public object MenuManager { get; set; }
        public BaseView View { get; set; }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public Form MdiParent
        {
            get => mdiParent;
            set
            {
                mdiParent = value;
                if (value != null) value.MdiChildActivate += (s, e) => { var c = value.ActiveMdiChild; if (c != null && View is Views.Tabbed.TabbedView) c.WindowState = FormWindowState.Maximized; };
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
