// Stand-in for DevExpress.XtraBars: bar items shown as ToolStrip items (in bars, ribbon groups, status bars and popup menus).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Bar items are imitated with WinForms ToolStrip items, one per link. Bars, popup menus,
    /// status bars and ribbon groups each own a BarItemLinkCollection, and adding a link there
    /// calls the item's CreateToolStripItem to build the ToolStrip item. Setting an item property
    /// calls Refresh, which re-runs Update on every link's ToolStrip item. BarManager.PlaceBars,
    /// called from EndInit and Bar.Visible, moves each bar's ToolStrip into the BarDockControl
    /// whose Dock matches the bar's edge.
    /// </summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    // One appearance of an item in a bar, group, status bar or menu.
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public ToolStripItem ToolStripItem { get; internal set; }
        internal ToolStripSeparator Separator;
    }

    public class BarItem : Component
    {
        string caption = "", hint;
        Image glyph, largeGlyph;
        bool enabled = true;
        BarItemVisibility visibility;
        internal readonly List<BarItemLink> links = new List<BarItemLink>();

        public string Name { get; set; } = "";
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public event ItemClickEventHandler ItemClick;

        public string Caption { get => caption; set { caption = value ?? ""; Refresh(); } }
        public string Hint { get => hint; set { hint = value; Refresh(); } }
        public Image Glyph { get => glyph; set { glyph = value; Refresh(); } }
        public Image LargeGlyph { get => largeGlyph; set { largeGlyph = value; Refresh(); } }
        public bool Enabled { get => enabled; set { enabled = value; Refresh(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Refresh(); } }
        public IEnumerable<BarItemLink> Links => links;

        public void PerformClick() => OnClick(links.FirstOrDefault());

        protected internal virtual void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

        // Makes the ToolStrip item for one link; large = ribbon group (big image above text), menu = popup menu.
        internal ToolStripItem CreateToolStripItem(BarItemLink link, bool menu, bool large)
        {
            var t = CreateItem(link, menu, large);
            t.Tag = link;
            link.ToolStripItem = t;
            Update(t, link);
            return t;
        }

        protected virtual ToolStripItem CreateItem(BarItemLink link, bool menu, bool large)
        {
            ToolStripItem t = menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            if (large) t.TextImageRelation = TextImageRelation.ImageAboveText;
            t.Click += (s, e) => OnClick(link);
            return t;
        }

        protected void Refresh() { foreach (var l in links) if (l.ToolStripItem != null) Update(l.ToolStripItem, l); }

        protected virtual void Update(ToolStripItem t, BarItemLink link)
        {
            bool large = t.TextImageRelation == TextImageRelation.ImageAboveText;
            if (!(t is ToolStripControlHost)) t.Text = Caption;
            t.Image = large ? (LargeGlyph ?? Glyph) : (Glyph ?? LargeGlyph);
            if (t.Image != null && !large && t.Image.Width > 16) t.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            // Only inside a StatusStrip does a Standard item with an image drop its caption; on
            // other bars it shows image and text, whereas DevExpress's Standard style shows just
            // the glyph on toolbars when one is set.
            t.DisplayStyle = t.Image == null ? ToolStripItemDisplayStyle.Text
                : PaintStyle == BarItemPaintStyle.Standard && !large && !(t is ToolStripMenuItem) && t.Owner is StatusStrip ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            t.ToolTipText = string.IsNullOrEmpty(Hint) ? Caption : Hint;
            t.Enabled = Enabled;
            t.Visible = Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
            if (link.Separator != null) link.Separator.Visible = t.Visible;
            if (Alignment == BarItemLinkAlignment.Right) t.Alignment = ToolStripItemAlignment.Right;
            if (ItemAppearance.Normal.Options.UseForeColor) t.ForeColor = ItemAppearance.Normal.ForeColor;
            if (ItemAppearance.Normal.Options.UseBackColor) t.BackColor = ItemAppearance.Normal.BackColor;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        /// <summary>
        /// AllowAllUp and GroupIndex are only stored: toggling a Check button never releases other
        /// buttons, unlike DevExpress, where Check buttons sharing a nonzero GroupIndex act as a
        /// radio group.
        /// </summary>
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        public object DropDownControl { get; set; }
        public event EventHandler DownChanged;

        public bool Down
        {
            get => down;
            set
            {
                if (down == value) return;
                down = value;
                Refresh();
                DownChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down;
            base.OnClick(link);
        }

        protected override ToolStripItem CreateItem(BarItemLink link, bool menu, bool large)
        {
            if (ButtonStyle == BarButtonStyle.DropDown && DropDownControl != null)
            {
                ToolStripDropDownItem d;
                if (menu) d = new ToolStripMenuItem();
                else if (ActAsDropDown) d = new ToolStripDropDownButton();
                else { var sb = new ToolStripSplitButton(); sb.ButtonClick += (s, e) => OnClick(link); d = sb; }
                if (large) d.TextImageRelation = TextImageRelation.ImageAboveText;
                d.DropDownOpening += (s, e) =>
                {
                    if (DropDownControl is PopupMenu pm) d.DropDown = pm.Strip;
                    else if (DropDownControl is PopupControlContainer pc) d.DropDown = pc.DropDown;
                };
                if (DropDownControl is PopupMenu pm0) d.DropDown = pm0.Strip;
                else if (DropDownControl is PopupControlContainer pc0) d.DropDown = pc0.DropDown;
                return d;
            }
            return base.CreateItem(link, menu, large);
        }

        protected override void Update(ToolStripItem t, BarItemLink link)
        {
            base.Update(t, link);
            if (t is ToolStripButton b) b.Checked = Down;
            else if (t is ToolStripMenuItem m) m.Checked = Down;
            if (Down && ItemAppearance.Pressed.Options.UseBackColor) t.BackColor = ItemAppearance.Pressed.BackColor;
            else if (!ItemAppearance.Normal.Options.UseBackColor) t.BackColor = Color.Empty;
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public event ItemClickEventHandler CheckedChanged;
        /// <summary>
        /// GroupIndex is only stored, so checking this item never unchecks others, unlike
        /// DevExpress, where check items with the same nonzero GroupIndex behave as a radio group.
        /// </summary>
        public int GroupIndex { get; set; }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Refresh();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        protected internal override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        protected override void Update(ToolStripItem t, BarItemLink link)
        {
            base.Update(t, link);
            if (t is ToolStripButton b) b.Checked = Checked;
            else if (t is ToolStripMenuItem m) m.Checked = Checked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public bool AutoSize { get; set; } = true;
        public int Width { get; set; }

        protected override ToolStripItem CreateItem(BarItemLink link, bool menu, bool large)
        {
            if (menu) return base.CreateItem(link, menu, large);
            var l = new ToolStripLabel();
            if (large) l.TextImageRelation = TextImageRelation.ImageAboveText;
            l.Click += (s, e) => OnClick(link);
            return l;
        }

        protected override void Update(ToolStripItem t, BarItemLink link)
        {
            base.Update(t, link);
            if (!AutoSize && Width > 0) { t.AutoSize = false; t.Width = Width; }
        }
    }

    public class BarListItem : BarItem
    {
        /// <summary>
        /// Strings is never shown, because the item gets BarItem's plain button or menu item;
        /// DevExpress lists these strings as entries under the item.
        /// </summary>
        public List<string> Strings { get; } = new List<string>();
    }

    public class BarButtonGroup : BarItem
    {
        /// <summary>
        /// The group renders as an empty separator with no links of its own, whereas DevExpress
        /// shows a group of buttons here.
        /// </summary>
        protected override ToolStripItem CreateItem(BarItemLink link, bool menu, bool large) => new ToolStripSeparator();
    }

    // Hosts the editor of its RepositoryItem (Edit) with the caption beside it and keeps EditValue in step.
    public class BarEditItem : BarItem
    {
        object editValue;
        RepositoryItem edit;
        int width = 100;
        readonly List<BaseEdit> editors = new List<BaseEdit>();

        public RepositoryItem Edit { get => edit; set { edit = value; Rebuild(); } }
        public bool CanOpenEdit { get; set; } = true;
        public HorzAlignment CaptionAlignment { get; set; }
        public int Width { get => width; set { width = value; Refresh(); } }
        public Font Font => AppearanceObject.DefaultFont;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (var e in editors) e.EditValue = value;
                foreach (var l in links) if (l.ToolStripItem is ToolStripControlHost h && h.Control.Tag is Label lb) { lb.Text = DisplayText; Fit(h); }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // The host keeps the size of its caption + editor (labels grow with their text).
        static void Fit(ToolStripControlHost h)
        {
            foreach (var lb in h.Control.Controls.OfType<Label>())
                lb.MinimumSize = new Size(TextRenderer.MeasureText(lb.Text ?? "", lb.Font).Width + lb.Padding.Horizontal + 8, 0);
            var sz = h.Control.GetPreferredSize(Size.Empty);
            h.Size = new Size(Math.Max(20, sz.Width), Math.Max(20, sz.Height));
        }

        string DisplayText => edit != null ? edit.GetDisplayText(editValue) : Convert.ToString(editValue);

        void Rebuild()
        {
            foreach (var l in links)
                if (l.ToolStripItem is ToolStripControlHost h) h.Control.Controls.Clear();
            editors.Clear();
            foreach (var l in links)
                if (l.ToolStripItem is ToolStripControlHost h) { Fill((FlowLayoutPanel)h.Control); Fit(h); }
        }

        void Fill(FlowLayoutPanel p)
        {
            if (!string.IsNullOrEmpty(Caption) || Glyph != null)
                p.Controls.Add(new Label { AutoSize = true, Text = Caption, Image = Glyph, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight, Padding = new Padding(Glyph != null ? 18 : 0, 3, 0, 0), Margin = new Padding(2, 0, 2, 0) });
            if (edit == null) return;
            bool display = !CanOpenEdit && !(edit is RepositoryItemProgressBar) && !(edit is RepositoryItemCheckEdit) && !(edit is RepositoryItemPictureEdit);
            if (display)
            {
                var lb = new Label { AutoSize = true, Text = DisplayText, Padding = new Padding(0, 3, 0, 0), Margin = new Padding(2, 0, 2, 0) };
                p.Tag = lb;
                p.Controls.Add(lb);
                foreach (Control c in p.Controls) c.Click += (s, e) => OnClick(null);
                return;
            }
            var ed = edit.CreateEditor();
            ed.Width = Math.Max(20, width); ed.Height = 20; ed.Margin = new Padding(2, 0, 2, 0);
            ed.EditValue = editValue;
            ed.Enabled = Enabled;
            ed.EditValueChanged += (s, e) => EditValue = ed.EditValue;
            editors.Add(ed);
            p.Controls.Add(ed);
        }

        protected override ToolStripItem CreateItem(BarItemLink link, bool menu, bool large)
        {
            var p = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Fill(p);
            var h = new ToolStripControlHost(p) { AutoSize = false, Margin = new Padding(1) };
            Fit(h);
            return h;
        }

        protected override void Update(ToolStripItem t, BarItemLink link)
        {
            base.Update(t, link);
            foreach (var e in editors) { e.Enabled = Enabled; e.Width = Math.Max(20, width); }
            if (t is ToolStripControlHost h) { if (h.Control.Controls.Count > 0 && h.Control.Controls[0] is Label cap && h.Control.Tag != cap) cap.Text = Caption; Fit(h); }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) Add(i); }
        protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); links.Add(item.Item, item.BeginGroup); }
    }

    // The links of one bar/group/menu; each link's ToolStrip item goes into the owner's ToolStrip.
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        readonly List<BarItemLink> list = new List<BarItemLink>();
        readonly ToolStrip strip;
        readonly bool menu, large;
        internal BarItemLinkCollection(ToolStrip strip, bool menu, bool large) { this.strip = strip; this.menu = menu; this.large = large; }

        public int Count => list.Count;
        public BarItemLink this[int index] => list[index];

        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            if (beginGroup && list.Count > 0) { link.Separator = new ToolStripSeparator(); strip.Items.Add(link.Separator); }
            var t = item.CreateToolStripItem(link, menu, large);
            if (large && t.Image == null && !(t is ToolStripControlHost)) t.TextImageRelation = TextImageRelation.Overlay;
            strip.Items.Add(t);
            item.links.Add(link);
            list.Add(link);
            return link;
        }

        public void Remove(BarItemLink link)
        {
            if (!list.Remove(link)) return;
            link.Item.links.Remove(link);
            if (link.ToolStripItem != null) strip.Items.Remove(link.ToolStripItem);
            if (link.Separator != null) strip.Items.Remove(link.Separator);
        }

        public void Clear() { foreach (var l in list.ToList()) Remove(l); }
        public IEnumerator<BarItemLink> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DrawSizeGrip { get; set; }
    }

    // A tool bar; shown as a ToolStrip in the BarDockControl of its DockStyle.
    public class Bar : Component
    {
        internal readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = System.Windows.Forms.DockStyle.Top, CanOverflow = true };
        bool visible = true;
        public Bar() { ItemLinks = new BarItemLinkCollection(Strip, false, false); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public string BarName { get; set; } = "";
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        /// <summary>
        /// DockCol and DockRow are only stored; bars stack in the order PlaceBars adds them to
        /// their dock control, not by these positions as in DevExpress.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public BarManager Manager { get; internal set; }
        public string Text { get => Strip.Text; set => Strip.Text = value; }
        public bool Visible { get => visible; set { visible = value; Strip.Visible = value; Manager?.PlaceBars(); } }
        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); item.Manager = manager; }
    }

    // Edge strip of the form that holds the bars docked to that edge.
    public class BarDockControl : Control
    {
        public BarDockControl() { TabStop = false; }
        internal void Arrange()
        {
            int extent = 0;
            foreach (Control c in Controls) if (c.Visible) extent += Dock == DockStyle.Left || Dock == DockStyle.Right ? c.Width : c.Height;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = extent; else Height = extent;
        }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); e.Control.VisibleChanged += (s, a) => Arrange(); e.Control.SizeChanged += (s, a) => Arrange(); Arrange(); }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        public void AddRange(BarDockControl[] items) { foreach (var i in items) Add(i); }
    }

    public class BarManagerItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public new int Add(BarItem item) { base.Add(item); return Count - 1; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { Bars = new Bars(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; }
        public BarDockControls DockControls { get; } = new BarDockControls();
        public BarManagerItems Items { get; } = new BarManagerItems();
        public Control Form { get; set; }
        /// <summary>
        /// MainMenu is only stored, so the main menu bar gets toolbar buttons like any other bar
        /// rather than a menu strip as in DevExpress.
        /// </summary>
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }
        public void EndInit() { PlaceBars(); }

        // Puts each bar's ToolStrip into the dock control of its edge (status bar at the bottom).
        internal void PlaceBars()
        {
            foreach (var bar in Bars)
            {
                var style = bar == StatusBar ? BarDockStyle.Bottom : bar.DockStyle;
                // None, which floats a bar in DevExpress, and Standalone both map to the top dock
                // control here, and a bar whose edge has no dock control is left unplaced.
                var want = style == BarDockStyle.Bottom ? DockStyle.Bottom : style == BarDockStyle.Left ? DockStyle.Left : style == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                var dc = DockControls.FirstOrDefault(d => d.Dock == want);
                if (dc == null) continue;
                bar.Strip.Dock = want == DockStyle.Bottom ? DockStyle.Bottom : want == DockStyle.Top ? DockStyle.Top : want;
                if (want == DockStyle.Left || want == DockStyle.Right) bar.Strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                if (bar == StatusBar) bar.Strip.RenderMode = ToolStripRenderMode.System;
                if (bar.Strip.Parent != dc) dc.Controls.Add(bar.Strip);
                dc.Arrange();
            }
        }
    }

    // A context menu of item links, shown at a screen point.
    public class PopupMenu : Component, ISupportInitialize
    {
        internal readonly ContextMenuStrip Strip = new ContextMenuStrip();
        public PopupMenu() { ItemLinks = new BarItemLinkCollection(Strip, true, false); LinksPersistInfo = new LinksInfo(ItemLinks); Strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public BarManager Manager { get; set; }
        public object Ribbon { get; set; }
        public string Name { get; set; } = "";
        public event EventHandler CloseUp;
        public event CancelEventHandler BeforePopup;
        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) { foreach (var i in items) AddItem(i); }
        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (!e.Cancel) Strip.Show(screenPoint);
        }
        public void HidePopup() => Strip.Close();
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) Strip.Dispose(); base.Dispose(disposing); }
    }

    // A panel dropped down under a bar button (its DropDownControl).
    public class PopupControlContainer : UserControl, ISupportInitialize
    {
        ToolStripDropDown dropDown;
        public PopupControlContainer() { Visible = false; }
        public PopupControlContainer(IContainer container) : this() { container?.Add(this); }
        public object Ribbon { get; set; }
        public BarManager Manager { get; set; }
        public event EventHandler Popup;
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
        internal ToolStripDropDown DropDown
        {
            get
            {
                if (dropDown != null) return dropDown;
                dropDown = new ToolStripDropDown { Padding = Padding.Empty };
                dropDown.Opening += (s, e) => { Popup?.Invoke(this, EventArgs.Empty); Host(true); };
                Host(false);
                return dropDown;
            }
        }
        // The designer also puts the container on its form (hidden): the drop-down takes it back when it opens.
        void Host(bool show)
        {
            if (!(Parent is ToolStrip)) { Parent?.Controls.Remove(this); Location = Point.Empty; dropDown.Items.Clear(); dropDown.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size, Padding = Padding.Empty, Margin = Padding.Empty }); }
            Visible = show;
        }
        public void ShowPopup(Point screenPoint) => DropDown.Show(screenPoint);
        public void HidePopup() => dropDown?.Close();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    // Shows a small notice window near the bottom-right corner of the screen for a few seconds.
    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }
        public int AutoFormDelay { get; set; } = 5000;

        public void Show(Form owner, string caption, string text)
        {
            var f = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true, Text = caption, StartPosition = FormStartPosition.Manual, Size = new Size(300, 110) };
            f.Controls.Add(new Label { Dock = DockStyle.Fill, Text = text, Padding = new Padding(8) });
            var wa = Screen.PrimaryScreen.WorkingArea;
            f.Location = new Point(wa.Right - f.Width - 8, wa.Bottom - f.Height - 8);
            var timer = new Timer { Interval = AutoFormDelay };
            timer.Tick += (s, e) => { timer.Dispose(); f.Close(); };
            f.FormClosed += (s, e) => timer.Dispose();
            f.Show(owner);
            timer.Start();
        }
    }
}
