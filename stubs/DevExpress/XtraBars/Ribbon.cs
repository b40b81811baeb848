// Stand-in for DevExpress.XtraBars.Ribbon (+ Ribbon.ViewInfo, Helpers): the ribbon is a TabControl whose pages hold
// one ToolStrip per group; the status bar is a ToolStrip; categories are coloured captions above the tabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class RibbonBarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    // A drop-down of gallery items (the skin gallery).
    public class RibbonGalleryBarItem : BarItem
    {
        public List<DevExpress.XtraBars.Ribbon.GalleryItem> Items { get; } = new List<DevExpress.XtraBars.Ribbon.GalleryItem>();
        public event EventHandler Popup;
        public event DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler GalleryItemClick;
        public event DevExpress.XtraBars.Ribbon.GalleryItemEventHandler GalleryItemCheckedChanged;

        protected override ToolStripItem CreateItem(BarItemLink link, bool menu, bool large)
        {
            ToolStripDropDownItem d = menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            if (large) d.TextImageRelation = TextImageRelation.ImageAboveText;
            d.DropDownItems.Add(new ToolStripMenuItem("-"));
            d.DropDownOpening += (s, e) =>
            {
                Popup?.Invoke(this, EventArgs.Empty);
                d.DropDownItems.Clear();
                foreach (var gi in Items)
                {
                    var mi = new ToolStripMenuItem(gi.Caption) { Checked = gi.Checked };
                    mi.Click += (s2, e2) => Select(gi);
                    d.DropDownItems.Add(mi);
                }
            };
            return d;
        }

        void Select(DevExpress.XtraBars.Ribbon.GalleryItem gi)
        {
            foreach (var i in Items) i.Checked = i == gi;
            GalleryItemClick?.Invoke(this, new DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs(gi));
            GalleryItemCheckedChanged?.Invoke(this, new DevExpress.XtraBars.Ribbon.GalleryItemEventArgs(gi));
            gi.OnClick();
        }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;

    public static class SkinHelper
    {
        public static void InitSkinGallery(RibbonGalleryBarItem galleryItem) => InitSkinGallery(galleryItem, false);

        public static void InitSkinGallery(RibbonGalleryBarItem galleryItem, bool useDefaultCustomization)
        {
            galleryItem.Items.Clear();
            foreach (var s in SkinManager.Default.Skins)
            {
                var name = s.SkinName;
                galleryItem.Items.Add(new DevExpress.XtraBars.Ribbon.GalleryItem(name, () => UserLookAndFeel.Default.SkinName = name) { Checked = name == UserLookAndFeel.Default.SkinName });
            }
        }

        public static void InitSkinPopupMenu(PopupMenu menu)
        {
            foreach (var s in SkinManager.Default.Skins)
            {
                var name = s.SkinName;
                var item = new BarCheckItem { Caption = name, Checked = name == UserLookAndFeel.Default.SkinName };
                item.ItemClick += (o, e) => { UserLookAndFeel.Default.SkinName = name; foreach (var l in menu.ItemLinks) if (l.Item is BarCheckItem c) c.Checked = c == item; };
                menu.AddItem(item);
            }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public enum RibbonHitTest { None, PageHeader, PageHeaderCategory, PageGroup, Item, StatusBar }

    public class RibbonHitInfo
    {
        public RibbonHitTest HitTest { get; internal set; }
        public RibbonPage Page { get; internal set; }
        public RibbonPageCategory PageCategory { get; internal set; }
        public RibbonPageGroup PageGroup { get; internal set; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, OfficeUniversal, TabletOffice }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class GalleryItem
    {
        readonly Action onClick;
        public GalleryItem() { }
        internal GalleryItem(string caption, Action onClick) { Caption = caption; this.onClick = onClick; }
        public string Caption { get; set; }
        public bool Checked { get; set; }
        public object Tag { get; set; }
        internal void OnClick() => onClick?.Invoke();
    }

    public class GalleryItemEventArgs : EventArgs
    {
        public GalleryItemEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; }
    }
    public delegate void GalleryItemEventHandler(object sender, GalleryItemEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; }
    }
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class RibbonPageGroupItemLinkCollection : BarItemLinkCollection
    {
        internal RibbonPageGroupItemLinkCollection(ToolStrip strip) : base(strip, false, true) { }
    }

    public class RibbonStatusBarItemLinkCollection : BarItemLinkCollection
    {
        internal RibbonStatusBarItemLinkCollection(ToolStrip strip) : base(strip, false, false) { }
    }

    // A group: a ToolStrip of large buttons with the group caption under it.
    public class RibbonPageGroup : Component
    {
        internal readonly Panel Panel = new Panel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(0, 0, 2, 0), Padding = new Padding(0, 0, 1, 0) };
        readonly ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill, AutoSize = true, CanOverflow = false, ImageScalingSize = new Size(32, 32), RenderMode = ToolStripRenderMode.System };
        readonly Label caption = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };

        public RibbonPageGroup()
        {
            Panel.Controls.Add(strip);
            Panel.Controls.Add(caption);
            Panel.Paint += (s, e) => e.Graphics.DrawLine(SystemPens.ControlDark, Panel.Width - 1, 4, Panel.Width - 1, Panel.Height - 4);
            strip.SizeChanged += (s, e) => Panel.MinimumSize = new Size(Math.Max(strip.PreferredSize.Width, TextRenderer.MeasureText(caption.Text, caption.Font).Width + 8), 0);
            ItemLinks = new RibbonPageGroupItemLinkCollection(strip);
        }
        public RibbonPageGroup(string text) : this() { Text = text; }

        public string Name { get; set; } = "";
        public string Text { get => caption.Text; set { caption.Text = value; Panel.MinimumSize = new Size(Math.Max(strip.PreferredSize.Width, TextRenderer.MeasureText(value ?? "", caption.Font).Width + 8), 0); } }
        /// <summary>
        /// Only stored in this stub; no caption button is drawn on the group. DevExpress shows a
        /// small button in the group caption when this is true.
        /// </summary>
        public bool ShowCaptionButton { get; set; } = true;
        public bool Visible { get => Panel.Visible; set => Panel.Visible = value; }
        public RibbonPageGroupItemLinkCollection ItemLinks { get; }
        public RibbonPage Page { get; internal set; }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            base.InsertItem(index, item);
            item.Page = page;
            page.Flow.Controls.Add(item.Panel);
            page.Flow.Controls.SetChildIndex(item.Panel, index);
        }
        protected override void RemoveItem(int index) { page.Flow.Controls.Remove(this[index].Panel); base.RemoveItem(index); }
    }

    public class RibbonPage : Component
    {
        internal readonly TabPage TabPage = new TabPage { Padding = new Padding(2), UseVisualStyleBackColor = true };
        internal readonly FlowLayoutPanel Flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
        bool visible = true;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); TabPage.Controls.Add(Flow); TabPage.Tag = this; }
        public RibbonPage(string text) : this() { Text = text; }
        public string Name { get; set; } = "";
        public string Text { get => TabPage.Text; set => TabPage.Text = value; }
        public RibbonPageGroupCollection Groups { get; }
        public RibbonPageCategory Category { get; internal set; }
        public bool IsInDefaultCategory => Category == null;
        public RibbonControl Ribbon { get; internal set; }
        public bool Visible { get => visible; set { visible = value; Ribbon?.SyncTabs(); } }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, RibbonPage item) { base.InsertItem(index, item); item.Ribbon = ribbon; ribbon?.SyncTabs(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); ribbon?.SyncTabs(); }
    }

    // A contextual category: a coloured caption over its pages' tabs (the program uses them as status indicators).
    public class RibbonPageCategory : Component
    {
        internal readonly Label Label = new Label { AutoSize = true, Padding = new Padding(6, 2, 6, 2), Margin = new Padding(2, 0, 2, 0), Font = new Font(Control.DefaultFont, FontStyle.Bold), ForeColor = Color.White };
        Color color = Color.Gray;
        public RibbonPageCategory() { Pages = new RibbonPageCollection(null); Label.BackColor = color; }
        public RibbonPageCategory(string text, Color color) : this() { Text = text; Color = color; }
        public string Name { get; set; } = "";
        public string Text { get => Label.Text; set => Label.Text = value; }
        public Color Color { get => color; set { color = value; Label.BackColor = value.IsEmpty ? Color.Gray : value; } }
        public bool Visible { get => Label.Visible; set => Label.Visible = value; }
        public RibbonPageCollection Pages { get; private set; }
        internal RibbonControl Ribbon;
        internal void Attach(RibbonControl r)
        {
            Ribbon = r;
            var old = Pages;
            Pages = new RibbonPageCollection(r);
            foreach (var p in old) Pages.Add(p);
        }
    }

    public class RibbonPageCategoryCollection : Collection<RibbonPageCategory>
    {
        readonly RibbonControl ribbon;
        internal RibbonPageCategoryCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public void AddRange(RibbonPageCategory[] categories) { foreach (var c in categories) Add(c); }
        public RibbonPageCategory GetCategoryByName(string name) => this.FirstOrDefault(c => c.Name == name) ?? this.FirstOrDefault(c => c.Text == name);
        /// <summary>
        /// Only adding a category is handled in this stub. Removing or clearing one leaves its
        /// caption label in the category bar and its pages' tabs on the ribbon. In DevExpress, a
        /// removed category's caption and pages leave the ribbon.
        /// </summary>
        protected override void InsertItem(int index, RibbonPageCategory item)
        {
            base.InsertItem(index, item);
            item.Attach(ribbon);
            ribbon.CategoryBar.Controls.Add(item.Label);
            ribbon.CategoryBar.Visible = true;
            ribbon.SyncTabs();
        }
    }

    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(ToolStrip strip) { ItemLinks = new BarItemLinkCollection(strip, false, false); }
        public bool ShowCustomizeItem { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        readonly ToolStrip toolbarStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, Visible = false };
        internal readonly FlowLayoutPanel CategoryBar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 22, FlowDirection = FlowDirection.RightToLeft, Visible = false, WrapContents = false };
        readonly List<RibbonPageCategory> syncing = new List<RibbonPageCategory>();

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 140;
            Pages = new RibbonPageCollection(this);
            PageCategories = new RibbonPageCategoryCollection(this);
            Toolbar = new RibbonQuickAccessToolbar(toolbarStrip);
            Controls.Add(tabs);
            Controls.Add(CategoryBar);
            Controls.Add(toolbarStrip);
            // Only Hidden has an effect here, and only when an item is added. Above, Below and
            // Default all show the same top strip, unlike DevExpress, which places a Below toolbar
            // under the ribbon.
            toolbarStrip.ItemAdded += (s, e) => toolbarStrip.Visible = ToolbarLocation != RibbonQuickAccessToolbarLocation.Hidden;
            tabs.MouseDown += (s, e) => OnMouseDown(new DXMouseEventArgs(new MouseEventArgs(e.Button, e.Clicks, e.X + tabs.Left, e.Y + tabs.Top, e.Delta)));
            CategoryBar.MouseDown += (s, e) => OnMouseDown(new DXMouseEventArgs(new MouseEventArgs(e.Button, e.Clicks, e.X + CategoryBar.Left, e.Y + CategoryBar.Top, e.Delta)));
            // A plain button in this stub: nothing wires it, so clicking it does not minimize the
            // ribbon as the DevExpress expand/collapse item does.
            ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem", Caption = "Minimize the Ribbon" };
        }

        public RibbonPageCollection Pages { get; }
        public RibbonPageCategoryCollection PageCategories { get; }
        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public BarButtonItem ExpandCollapseItem { get; }
        public RibbonQuickAccessToolbar Toolbar { get; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// In this stub RibbonStyle, ShowApplicationButton and ShowToolbarCustomizeItem are only
        /// stored and change nothing on screen. In DevExpress they set the ribbon's look and show
        /// or hide the application button and the toolbar's customize button.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public object ApplicationButtonDropDownControl { get; set; }

        public RibbonPage SelectedPage
        {
            get => tabs.SelectedTab?.Tag as RibbonPage;
            set { if (value != null && tabs.TabPages.Contains(value.TabPage)) tabs.SelectedTab = value.TabPage; }
        }

        // Tab order: default pages first, then the pages of each category.
        internal void SyncTabs()
        {
            var all = Pages.Concat(PageCategories.SelectMany(c => c.Pages)).Distinct().ToList();
            foreach (var c in PageCategories) foreach (var p in c.Pages) p.Category = c;
            var sel = tabs.SelectedTab;
            tabs.SuspendLayout();
            var want = all.Where(p => p.Visible).Select(p => p.TabPage).ToList();
            for (int i = tabs.TabPages.Count - 1; i >= 0; i--) if (!want.Contains(tabs.TabPages[i])) tabs.TabPages.RemoveAt(i);
            for (int i = 0; i < want.Count; i++)
                if (i >= tabs.TabPages.Count || tabs.TabPages[i] != want[i]) { if (tabs.TabPages.Contains(want[i])) tabs.TabPages.Remove(want[i]); tabs.TabPages.Insert(i, want[i]); }
            tabs.ResumeLayout();
            if (sel != null && tabs.TabPages.Contains(sel)) tabs.SelectedTab = sel;
        }

        public RibbonHitInfo CalcHitInfo(Point pt)
        {
            var hi = new RibbonHitInfo();
            if (CategoryBar.Visible && CategoryBar.Bounds.Contains(pt))
            {
                hi.HitTest = RibbonHitTest.PageHeaderCategory;
                hi.PageCategory = PageCategories.FirstOrDefault(c => c.Label.Bounds.Contains(new Point(pt.X - CategoryBar.Left, pt.Y - CategoryBar.Top)));
                return hi;
            }
            var local = new Point(pt.X - tabs.Left, pt.Y - tabs.Top);
            for (int i = 0; i < tabs.TabCount; i++)
                if (tabs.GetTabRect(i).Contains(local))
                {
                    hi.HitTest = RibbonHitTest.PageHeader;
                    hi.Page = tabs.TabPages[i].Tag as RibbonPage;
                    return hi;
                }
            // This stub never reports Item or StatusBar; a point over a group's button gives
            // PageGroup. DevExpress reports Item with the link under the point.
            if (tabs.Bounds.Contains(pt)) hi.HitTest = RibbonHitTest.PageGroup;
            return hi;
        }

        /// <summary>
        /// Empty in this stub, and EndInit only rebuilds the tabs. In DevExpress these calls hold
        /// back the ribbon's layout updates until initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { SyncTabs(); }
    }

    public class RibbonStatusBar : Control, ISupportInitialize
    {
        readonly ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill, RenderMode = ToolStripRenderMode.System, CanOverflow = true };
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 27;
            Controls.Add(strip);
            ItemLinks = new RibbonStatusBarItemLinkCollection(strip);
        }
        public RibbonStatusBarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RibbonForm : XtraForm
    {
        /// <summary>
        /// Setting Ribbon or StatusBar here neither adds the control to the form nor draws the
        /// ribbon in the title bar. A DevExpress RibbonForm merges its ribbon with the window
        /// caption.
        /// </summary>
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item) { Item = item; }
        public BackstageViewItemBase Item { get; }
    }
    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    // Backstage (application menu) items; the program does not place them in a backstage view.
    public class BackstageViewItemBase : Component
    {
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public event BackstageViewItemEventHandler ItemClick;
        public void PerformClick() => ItemClick?.Invoke(this, new BackstageViewItemEventArgs(this));
    }
    public class BackstageViewButtonItem : BackstageViewItemBase { }
    public class BackstageViewTabItem : BackstageViewItemBase
    {
        public bool Selected { get; set; }
        public Control ContentControl { get; set; }
    }
    public class BackstageViewItemSeparator : BackstageViewItemBase { }
}
