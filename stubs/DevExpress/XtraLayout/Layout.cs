// Stand-in for DevExpress.XtraLayout (+ Utils, Converter): a LayoutControl places each item's control (with its caption
// label) at the designer's item rectangles, stretching the rows/columns that are not size-constrained.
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
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get => Left; set { Left = Right = Top = Bottom = value; } }
        public int Width => Left + Right;
        public int Height => Top + Bottom;
    }
}

namespace DevExpress.XtraLayout.Converter
{
    /// <summary>
    /// In this stub the converter has only its constructors and cannot convert anything, unlike
    /// DevExpress, whose LayoutConverter can move a container's existing controls into a layout
    /// control.
    /// </summary>
    public class LayoutConverter : Component
    {
        public LayoutConverter() { }
        public LayoutConverter(IContainer container) { container?.Add(this); }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class BaseLayoutItemOptionsToolTip
    {
        internal BaseLayoutItem Item;
        string toolTip = "";
        public string ToolTip { get => toolTip; set { toolTip = value ?? ""; Item?.Changed(); } }
        public string ToolTipTitle { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
        public bool ShowLayoutTreeView { get; set; } = true;
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = "";
        LayoutVisibility visibility;
        bool textVisible = true;
        internal LayoutControl owner;
        internal Rectangle ActualBounds;
        protected BaseLayoutItem() { OptionsToolTip.Item = this; }

        public string Name { get; set; } = "";
        public string Text { get => text; set { text = value ?? ""; Changed(); } }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get => textVisible; set { textVisible = value; Changed(); } }
        public bool AllowHotTrack { get; set; }
        public int ImageIndex { get; set; } = -1;
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public BaseLayoutItemOptionsToolTip OptionsToolTip { get; } = new BaseLayoutItemOptionsToolTip();
        public LayoutControlGroup Parent { get; internal set; }
        public object Tag { get; set; }
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Changed(); } }
        public bool Visible => visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization && !Hidden;
        internal bool Hidden;

        public LayoutControl Owner => owner ?? Parent?.Owner;

        public void HideToCustomization()
        {
            Hidden = true;
            var lc = Owner;
            Parent?.Items.Remove(this);
            if (lc != null && !lc.HiddenItems.Contains(this)) lc.HiddenItems.Add(this);
            Changed();
            lc?.PerformLayout();
        }

        public void RestoreFromCustomization() { Hidden = false; Owner?.HiddenItems.Remove(this); Changed(); }

        internal void Changed() => Owner?.ItemChanged(this);

        // Fixed along an axis: it doesn't stretch when the control grows.
        internal virtual bool FixedWidth => SizeConstraintsType == SizeConstraintsType.Custom && MaxSize.Width > 0;
        internal virtual bool FixedHeight => SizeConstraintsType == SizeConstraintsType.Custom && MaxSize.Height > 0;

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class SplitterItem : BaseLayoutItem
    {
        internal override bool FixedWidth => Size.Width <= Size.Height;
        internal override bool FixedHeight => Size.Height < Size.Width;
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        internal Label CaptionLabel;
        internal bool WasShown;
        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl owner, Control control) { this.owner = owner; Control = control; owner?.Root?.Items.Add(this); }
        public Control Control { get => control; set { control = value; Changed(); } }
        public ContentAlignment ControlAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public int TextToControlDistance { get; set; } = 5;
        public event EventHandler Shown;
        internal void OnShown() { WasShown = true; Shown?.Invoke(this, EventArgs.Empty); }

        internal override bool FixedHeight => base.FixedHeight
            || (!(SizeConstraintsType == SizeConstraintsType.Custom && MaxSize.Height == 0 && MinSize.Height > 0) && (control is BaseEdit && !(control is MemoEdit) || control is LabelControl || control is CheckButton));
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        readonly LayoutControlGroup group;
        internal LayoutGroupItemCollection(LayoutControlGroup group) { this.group = group; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item) { base.InsertItem(index, item); item.Parent = group; item.Hidden = false; group.Changed(); }
        protected override void RemoveItem(int index) { this[index].Parent = null; base.RemoveItem(index); group.Changed(); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); Padding = new DevExpress.XtraLayout.Utils.Padding(5); }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public bool ExpandOnDoubleClick { get; set; }
        public bool Expanded { get; set; } = true;
        public Image CaptionImage { get; set; }
        public LayoutControlItem AddItem(string text, Control control) { var i = new LayoutControlItem { Text = text, Control = control }; Items.Add(i); return i; }

        internal bool ShowsCaption => GroupBordersVisible && TextVisible;

        // Content area inside the border, caption and padding.
        internal Rectangle Content(Rectangle r)
        {
            var p = Padding;
            int top = ShowsCaption ? 20 : 0, border = GroupBordersVisible ? 2 : 0;
            return new Rectangle(r.X + p.Left + border, r.Y + p.Top + top + border, Math.Max(0, r.Width - p.Width - 2 * border), Math.Max(0, r.Height - p.Height - top - 2 * border));
        }

        internal override bool FixedWidth => base.FixedWidth || (Items.Count > 0 && Items.Where(i => i.Visible).All(i => i.FixedWidth));
        internal override bool FixedHeight => base.FixedHeight || (Items.Count > 0 && Items.Where(i => i.Visible).All(i => i.FixedHeight));
    }

    // Its pages are groups; a strip of tab buttons picks the one shown.
    public class TabbedControlGroup : LayoutControlGroup
    {
        LayoutControlGroup selected;
        /// <summary>
        /// The tab headers here are a plain WinForms ToolStrip of buttons added to the layout
        /// control as a child, unlike DevExpress, which draws its tab headers itself.
        /// </summary>
        internal ToolStrip Header;
        public TabbedControlGroup() { GroupBordersVisible = false; TextVisible = false; Padding = new DevExpress.XtraLayout.Utils.Padding(0); }
        public LayoutGroupItemCollection TabPages => Items;
        public LayoutControlGroup SelectedTabPage
        {
            get => selected ?? Items.OfType<LayoutControlGroup>().FirstOrDefault(g => g.Visible);
            set { selected = value; Changed(); SelectedPageChanged?.Invoke(this, EventArgs.Empty); }
        }
        public int SelectedTabPageIndex { get => Items.IndexOf(SelectedTabPage); set => SelectedTabPage = Items[value] as LayoutControlGroup; }
        public event EventHandler SelectedPageChanged;
        internal override bool FixedHeight => SelectedTabPage?.FixedHeight ?? false;
        internal override bool FixedWidth => SelectedTabPage?.FixedWidth ?? false;
    }

    public class HiddenItemsCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) { i.Hidden = true; Add(i); } }
    }

    public class ReadOnlyItemCollection : IEnumerable<BaseLayoutItem>
    {
        readonly LayoutControl owner;
        internal ReadOnlyItemCollection(LayoutControl owner) { this.owner = owner; }
        public int Count => this.Count();
        public IEnumerator<BaseLayoutItem> GetEnumerator() => owner.AllItems().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// This stub only arranges and paints items; it offers no runtime customization form or context
    /// menu, unlike DevExpress, where end users can open one to rearrange or hide items.
    /// </summary>
    public class LayoutControl : Control, ISupportInitialize
    {
        LayoutControlGroup root;
        int updating;
        readonly ToolTip toolTip = new ToolTip();

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Items = new ReadOnlyItemCollection(this);
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false };
        }

        public LayoutControlGroup Root { get => root; set { root = value; if (root != null) { root.owner = this; root.Parent = null; } PerformLayout(); } }
        public ReadOnlyItemCollection Items { get; }
        public HiddenItemsCollection HiddenItems { get; } = new HiddenItemsCollection();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public object StyleController { get; set; }
        public object Images { get; set; }

        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            var stack = new Stack<BaseLayoutItem>();
            if (root != null) stack.Push(root);
            while (stack.Count > 0)
            {
                var i = stack.Pop();
                yield return i;
                if (i is LayoutControlGroup g) for (int k = g.Items.Count - 1; k >= 0; k--) stack.Push(g.Items[k]);
            }
            foreach (var h in HiddenItems) yield return h;
        }

        public LayoutControlItem GetItemByControl(Control control) => AllItems().OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);

        public void BeginUpdate() => updating++;
        public void EndUpdate() { if (--updating <= 0) { updating = 0; PerformLayout(); Invalidate(); } }
        public void BeginInit() => updating++;
        public void EndInit() => EndUpdate();

        internal void ItemChanged(BaseLayoutItem item) { if (updating == 0 && IsHandleCreated) { PerformLayout(); Invalidate(); } }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (updating > 0 || root == null) return;
            var area = new Rectangle(Padding.Left, Padding.Top, Math.Max(0, ClientSize.Width - Padding.Horizontal), Math.Max(0, ClientSize.Height - Padding.Vertical));
            var shown = new HashSet<Control>();
            foreach (var i in AllItems()) i.ActualBounds = Rectangle.Empty;
            foreach (var t in AllItems().OfType<TabbedControlGroup>()) if (t.Header != null) t.Header.Visible = false;
            Place(root, area, shown);
            foreach (var i in AllItems().OfType<LayoutControlItem>())
            {
                bool vis = shown.Contains(i.Control);
                if (i.Control != null && !vis) i.Control.Visible = false;
                if (i.CaptionLabel != null && !vis) i.CaptionLabel.Visible = false;
            }
            foreach (var i in AllItems().OfType<LayoutControlItem>().Where(i => !i.WasShown && shown.Contains(i.Control)).ToList()) i.OnShown();
        }

        // A tab page is drawn without its own border or caption (the tab shows the caption).
        void PlacePage(LayoutControlGroup page, Rectangle r, HashSet<Control> shown)
        {
            bool borders = page.GroupBordersVisible;
            page.GroupBordersVisible = false;
            try { Place(page, r, shown); } finally { page.GroupBordersVisible = borders; }
        }

        static bool IsVisibleInTree(BaseLayoutItem i) { for (var x = i; x != null; x = x.Parent) if (!x.Visible) return false; return true; }

        void Place(BaseLayoutItem item, Rectangle r, HashSet<Control> shown)
        {
            item.ActualBounds = r;
            if (item is TabbedControlGroup tg)
            {
                if (tg.Header == null) { tg.Header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, AutoSize = false, RenderMode = ToolStripRenderMode.System, CanOverflow = true }; Controls.Add(tg.Header); }
                var pages = tg.Items.OfType<LayoutControlGroup>().Where(p => p.Visible).ToList();
                var sel = tg.SelectedTabPage;
                if (tg.Header.Items.Count != pages.Count || pages.Where((p, i) => tg.Header.Items[i].Tag != p || tg.Header.Items[i].Text != p.Text).Any())
                {
                    tg.Header.Items.Clear();
                    foreach (var p in pages) { var page = p; var b = new ToolStripButton(p.Text) { Tag = p }; b.Click += (s, e) => tg.SelectedTabPage = page; tg.Header.Items.Add(b); }
                }
                foreach (ToolStripButton b in tg.Header.Items) b.Checked = b.Tag == sel;
                tg.Header.Bounds = new Rectangle(r.X, r.Y, r.Width, 25);
                tg.Header.Visible = true;
                if (sel != null) PlacePage(sel, new Rectangle(r.X, r.Y + 26, r.Width, Math.Max(0, r.Height - 26)), shown);
                return;
            }
            if (item is LayoutControlGroup g)
            {
                var content = g.Content(r);
                var kids = g.Items.Where(k => k.Visible).ToList();
                if (kids.Count == 0) return;
                bool designed = kids.Any(k => k.Size.Width > 0 && k.Size.Height > 0);
                if (!designed)
                {
                    // No designer rectangles: a simple top-down flow.
                    int y = content.Top;
                    foreach (var k in kids)
                    {
                        int h = k is LayoutControlItem li && li.Control != null ? Math.Max(li.Control.Height, 20) : 20;
                        if (k == kids.Last() && !(k.FixedHeight)) h = Math.Max(h, content.Bottom - y);
                        Place(k, new Rectangle(content.Left, y, content.Width, h), shown);
                        y += h + 2;
                    }
                    return;
                }
                var xs = Axis(kids, k => k.Location.X, k => k.Size.Width, k => k.FixedWidth, content.Left, content.Width);
                var ys = Axis(kids, k => k.Location.Y, k => k.Size.Height, k => k.FixedHeight, content.Top, content.Height);
                foreach (var k in kids)
                {
                    int x1 = xs(k.Location.X), x2 = xs(k.Location.X + k.Size.Width), y1 = ys(k.Location.Y), y2 = ys(k.Location.Y + k.Size.Height);
                    Place(k, new Rectangle(x1, y1, x2 - x1, y2 - y1), shown);
                }
            }
            else if (item is LayoutControlItem li && li.Control != null)
            {
                var c = li.Control;
                if (c.Parent != this) Controls.Add(c);
                var cr = Rectangle.Inflate(r, -2, -2);
                bool caption = li.TextVisible && li.Text.Trim().Length > 0;
                if (caption)
                {
                    if (li.CaptionLabel == null) { li.CaptionLabel = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true }; Controls.Add(li.CaptionLabel); }
                    var lb = li.CaptionLabel;
                    lb.Text = li.Text;
                    li.AppearanceItemCaption.ApplyTo(lb);
                    if (li.AppearanceItemCaption.Options.UseTextOptions) lb.TextAlign = li.AppearanceItemCaption.TextOptions.ToContentAlignment();
                    int tw = li.TextSize.Width > 0 ? li.TextSize.Width : TextRenderer.MeasureText(li.Text, lb.Font).Width + 2;
                    lb.Bounds = new Rectangle(cr.X, cr.Y, Math.Min(tw, cr.Width), Math.Min(cr.Height, Math.Max(20, c.Height)));
                    lb.Visible = true;
                    toolTip.SetToolTip(lb, li.OptionsToolTip.ToolTip);
                    cr = new Rectangle(cr.X + tw + li.TextToControlDistance, cr.Y, Math.Max(0, cr.Width - tw - li.TextToControlDistance), cr.Height);
                }
                else if (li.CaptionLabel != null) li.CaptionLabel.Visible = false;
                if (li.FixedHeight && !(li.SizeConstraintsType == SizeConstraintsType.Custom && li.MaxSize.Height > 0) && c.Height < cr.Height && c is BaseEdit)
                    cr = new Rectangle(cr.X, cr.Y + (cr.Height - Math.Max(c.Height, 20)) / 2, cr.Width, Math.Max(c.Height, 20));
                c.Bounds = cr;
                c.Visible = true;
                toolTip.SetToolTip(c, li.OptionsToolTip.ToolTip);
                shown.Add(c);
            }
        }

        // Maps design coordinates of one axis onto the actual extent: fixed spans keep their length, the others share the rest.
        static Func<int, int> Axis(List<BaseLayoutItem> kids, Func<BaseLayoutItem, int> pos, Func<BaseLayoutItem, int> len, Func<BaseLayoutItem, bool> isFixed, int origin, int actual)
        {
            var cuts = kids.SelectMany(k => new[] { pos(k), pos(k) + len(k) }).Concat(new[] { 0 }).Distinct().OrderBy(v => v).ToList();
            int design = cuts.Last(), fixedLen = 0, flexLen = 0;
            var flex = new bool[cuts.Count - 1];
            for (int i = 0; i < flex.Length; i++)
            {
                int a = cuts[i], b = cuts[i + 1];
                var spanning = kids.Where(k => pos(k) <= a && pos(k) + len(k) >= b).ToList();
                flex[i] = spanning.Count == 0 || spanning.Any(k => !isFixed(k));
                if (flex[i]) flexLen += b - a; else fixedLen += b - a;
            }
            double flexScale = flexLen > 0 && actual - fixedLen > 0 ? (double)(actual - fixedLen) / flexLen : 1.0;
            double allScale = design > 0 && (flexLen == 0 || actual < fixedLen) ? Math.Min(1.0, (double)actual / design) : 1.0;
            var mapped = new Dictionary<int, int>();
            double acc = 0;
            mapped[cuts[0]] = origin;
            for (int i = 0; i < flex.Length; i++)
            {
                int seg = cuts[i + 1] - cuts[i];
                acc += allScale < 1.0 ? seg * allScale : flex[i] ? seg * flexScale : seg;
                mapped[cuts[i + 1]] = origin + (int)Math.Round(acc);
            }
            return v => mapped.TryGetValue(v, out var m) ? m : origin + v;
        }

        /// <summary>
        /// Groups get only a plain dark rectangle and a light caption band here, unlike DevExpress,
        /// which paints group borders and captions with the current skin.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root == null) return;
            foreach (var g in AllItems().OfType<LayoutControlGroup>().Where(g => g.GroupBordersVisible && !(g.Parent is TabbedControlGroup) && IsVisibleInTree(g) && g.ActualBounds.Width > 0))
            {
                var r = g.ActualBounds;
                r.Inflate(-1, -1);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                if (g.ShowsCaption)
                {
                    var cap = new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, 18);
                    e.Graphics.FillRectangle(SystemBrushes.ControlLight, cap);
                    int x = cap.X + 4;
                    if (g.CaptionImage != null) { e.Graphics.DrawImage(g.CaptionImage, x, cap.Y + 1, 16, 16); x += 20; }
                    TextRenderer.DrawText(e.Graphics, g.Text, new Font(Font, FontStyle.Bold), new Rectangle(x, cap.Y, cap.Right - x, cap.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                }
            }
        }

        protected override void Dispose(bool disposing) { if (disposing) toolTip.Dispose(); base.Dispose(disposing); }
    }
}
