// Stand-in for DevExpress.XtraVerticalGrid: PropertyGridControl over a WinForms PropertyGrid. It keeps DevExpress-style rows
// (category and editor rows per property), lets the code reorder the properties (CustomPropertyDescriptors) and pick each row's
// editor, visibility and enabled state (CustomRecordCellEdit), and shows the visible rows, each edited through its RepositoryItem.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class BaseRowHeaderInfo { public AppearanceObject Style { get; } = new AppearanceObject(); }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public Type RowType { get; set; }
        public RepositoryItem RowEdit { get; set; }
        internal PropertyDescriptor Descriptor;
    }
    public class VGridRows : List<BaseRow> { }
    public abstract class BaseRow
    {
        public RowProperties Properties { get; } = new RowProperties();
        public VGridRows ChildRows { get; } = new VGridRows();
        public bool HasChildren => ChildRows.Count > 0;
        public bool Visible { get; set; } = true;
        /// <summary>
        /// Appearance and HeaderInfo.Style are only stored; the WinForms grid draws every row
        /// alike, while DevExpress paints rows and their headers with them.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.XtraVerticalGrid.ViewInfo.BaseRowHeaderInfo HeaderInfo { get; } = new DevExpress.XtraVerticalGrid.ViewInfo.BaseRowHeaderInfo();
        public PropertyGridControl Grid { get; internal set; }
        internal RepositoryItem Edit;
    }
    public class CategoryRow : BaseRow { }
    public class EditorRow : BaseRow { public bool Enabled { get; set; } = true; }
    public class PGridEditorRow : EditorRow { }
    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem edit) { EditingType = editingType; Edit = edit; }
        public Type EditingType { get; set; }
        public RepositoryItem Edit { get; set; }
    }
    public class DefaultEditorsCollection : List<DefaultEditor> { }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CustomPropertyDescriptorsEventArgs : EventArgs
    {
        public CustomPropertyDescriptorsEventArgs(object source, PropertyDescriptorCollection properties) { Source = source; Properties = properties; }
        public object Source { get; }
        public PropertyDescriptorCollection Properties { get; set; }
    }
    public delegate void CustomPropertyDescriptorsEventHandler(object sender, CustomPropertyDescriptorsEventArgs e);
    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        public GetCustomRowCellEditEventArgs(BaseRow row, RepositoryItem item) { Row = row; RepositoryItem = item; }
        public BaseRow Row { get; }
        public int RecordIndex => 0;
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    public enum PropertySort { Alphabetical, Categorized, NoSort }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor }
    public class PGridOptionsBehavior
    {
        public PropertySort PropertySort { get; set; } = PropertySort.Categorized;
        public bool UseDefaultEditorsCollection { get; set; } = true;
    }
    public class VGridOptionsView
    {
        public bool ShowRootCategories { get; set; } = true;
        /// <summary>
        /// MinRowAutoHeight is only stored; rows keep the WinForms grid's own fixed height.
        /// </summary>
        public int MinRowAutoHeight { get; set; }
    }
    public class PGridOptionsView : VGridOptionsView { }

    public class PropertyGridControl : UserControl, ISupportInitialize
    {
        readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
        object selected;
        public PropertyGridControl() { Controls.Add(grid); }
        public event CustomPropertyDescriptorsEventHandler CustomPropertyDescriptors;
        public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;
        public VGridRows Rows { get; } = new VGridRows();
        public DefaultEditorsCollection DefaultEditors { get; } = new DefaultEditorsCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();
        /// <summary>
        /// ShowButtonMode and BorderStyle are only stored and never reach the WinForms grid. That
        /// grid keeps its own border and shows an editor button only on the selected row.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public object SelectedObject
        {
            get => selected;
            set
            {
                if (selected is INotifyPropertyChanged old) old.PropertyChanged -= SelectedChanged;
                selected = value; Rows.Clear(); if (value != null) BuildRows(); Show();
                if (value is INotifyPropertyChanged now) now.PropertyChanged += SelectedChanged;
            }
        }
        // The shown values follow the object's changes, from whichever thread they come.
        void SelectedChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsHandleCreated && !IsDisposed) BeginInvoke((MethodInvoker)(() => grid.Refresh()));
        }

        void BuildRows()
        {
            var props = TypeDescriptor.GetProperties(selected, new Attribute[] { BrowsableAttribute.Yes });
            var e = new CustomPropertyDescriptorsEventArgs(selected, props);
            CustomPropertyDescriptors?.Invoke(this, e);
            var categories = new Dictionary<string, CategoryRow>();
            foreach (PropertyDescriptor pd in e.Properties)
            {
                var row = NewRow(pd, pd.Name);
                if (pd.Converter.GetPropertiesSupported())
                    foreach (PropertyDescriptor child in pd.Converter.GetProperties(pd.GetValue(selected)) ?? new PropertyDescriptorCollection(null))
                        row.ChildRows.Add(NewRow(child, pd.Name + "." + child.Name));
                string cat = pd.Category ?? "Misc";
                if (!categories.TryGetValue(cat, out var c))
                {
                    categories[cat] = c = new CategoryRow { Grid = this };
                    c.Properties.Caption = c.Properties.FieldName = cat;
                    Rows.Add(c);
                }
                c.ChildRows.Add(row);
            }
        }
        PGridEditorRow NewRow(PropertyDescriptor pd, string field)
        {
            var row = new PGridEditorRow { Grid = this };
            row.Properties.FieldName = field; row.Properties.Caption = pd.DisplayName; row.Properties.RowType = pd.PropertyType; row.Properties.Descriptor = pd;
            return row;
        }
        IEnumerable<BaseRow> AllRows(IEnumerable<BaseRow> rows) => rows.SelectMany(r => new[] { r }.Concat(AllRows(r.ChildRows)));
        public BaseRow GetRowByFieldName(string fieldName) => AllRows(Rows).FirstOrDefault(r => !(r is CategoryRow) && r.Properties.FieldName == fieldName);

        // Each row asks for its editor (and may be hidden or disabled by the handler), then the visible rows are shown.
        void Show()
        {
            foreach (var row in AllRows(Rows).Where(r => !(r is CategoryRow)))
            {
                var def = OptionsBehavior.UseDefaultEditorsCollection ? DefaultEditors.FirstOrDefault(d => d.EditingType == row.Properties.RowType)?.Edit : null;
                var a = new GetCustomRowCellEditEventArgs(row, row.Properties.RowEdit ?? def);
                CustomRecordCellEdit?.Invoke(this, a);
                row.Edit = a.RepositoryItem;
            }
            // Every setting leads to a categorized WinForms sort, so rows stay grouped under
            // category headers. This holds even with Alphabetical or with ShowRootCategories off,
            // which in DevExpress list the rows without category rows.
            grid.PropertySort = OptionsView.ShowRootCategories && OptionsBehavior.PropertySort != PropertySort.Alphabetical ? PropertySort2(OptionsBehavior.PropertySort) : PropertySort2(PropertySort.NoSort);
            grid.SelectedObject = selected == null ? null : new Shown(this);
        }
        static System.Windows.Forms.PropertySort PropertySort2(PropertySort s) => s == PropertySort.Alphabetical ? System.Windows.Forms.PropertySort.Alphabetical : s == PropertySort.Categorized ? System.Windows.Forms.PropertySort.CategorizedAlphabetical : System.Windows.Forms.PropertySort.Categorized;
        public override void Refresh() { if (selected != null) Show(); base.Refresh(); }

        public BaseRow FocusedRow
        {
            get => grid.SelectedGridItem?.PropertyDescriptor is RowDescriptor d ? d.Row : null;
            set { var item = Items().FirstOrDefault(i => i.PropertyDescriptor is RowDescriptor d && d.Row == value); if (item != null) grid.SelectedGridItem = item; }
        }
        public void FocusNext()
        {
            var items = Items().Where(i => i.GridItemType == GridItemType.Property).ToList();
            int i = items.IndexOf(grid.SelectedGridItem);
            grid.Refresh();
            if (i >= 0 && i + 1 < items.Count) grid.SelectedGridItem = items[i + 1];
        }
        IEnumerable<GridItem> Items()
        {
            var root = grid.SelectedGridItem;
            while (root?.Parent != null) root = root.Parent;
            return root == null ? Enumerable.Empty<GridItem>() : Flatten(root.GridItems.Cast<GridItem>());
        }
        static IEnumerable<GridItem> Flatten(IEnumerable<GridItem> items) => items.SelectMany(i => new[] { i }.Concat(Flatten(i.GridItems.Cast<GridItem>())));

        // What the PropertyGrid sees: the selected object's visible rows, in the rows' order, under their categories.
        class Shown : ICustomTypeDescriptor
        {
            readonly PropertyGridControl owner;
            public Shown(PropertyGridControl owner) { this.owner = owner; }
            public PropertyDescriptorCollection GetProperties(Attribute[] attributes) => GetProperties();
            /// <summary>
            /// Only each category's direct rows reach the grid. Nested rows built from a
            /// converter's properties are shown by the WinForms grid from that converter itself, so
            /// the Visible flag, Enabled flag and editor set for them in CustomRecordCellEdit have
            /// no effect here, while DevExpress applies them.
            /// </summary>
            public PropertyDescriptorCollection GetProperties() => new PropertyDescriptorCollection(owner.Rows.Where(c => c.Visible)
                .SelectMany(c => c.ChildRows.Where(r => r.Visible).Select(r => (PropertyDescriptor)new RowDescriptor(owner, (EditorRow)r, c.Properties.Caption))).ToArray());
            // The wrapper owns its rows: Mono's grid writes the owner back as its selected object, and a refresh
            // would then show the object's own properties, without the rows' editors and limits.
            public object GetPropertyOwner(PropertyDescriptor pd) => this;
            public AttributeCollection GetAttributes() => TypeDescriptor.GetAttributes(owner.selected);
            public string GetClassName() => TypeDescriptor.GetClassName(owner.selected);
            public string GetComponentName() => null;
            public TypeConverter GetConverter() => new TypeConverter();
            public EventDescriptor GetDefaultEvent() => null;
            public PropertyDescriptor GetDefaultProperty() => null;
            public object GetEditor(Type editorBaseType) => null;
            public EventDescriptorCollection GetEvents() => EventDescriptorCollection.Empty;
            public EventDescriptorCollection GetEvents(Attribute[] attributes) => EventDescriptorCollection.Empty;
        }

        class RowDescriptor : PropertyDescriptor
        {
            readonly PropertyGridControl owner;
            readonly PropertyDescriptor pd;
            readonly string category;
            public readonly EditorRow Row;
            public RowDescriptor(PropertyGridControl owner, EditorRow row, string category) : base(row.Properties.Descriptor) { this.owner = owner; Row = row; pd = row.Properties.Descriptor; this.category = category; }
            public override string Category => category;
            public override string DisplayName => Row.Properties.Caption;
            public override Type ComponentType => pd.ComponentType;
            public override Type PropertyType => pd.PropertyType;
            public override bool IsReadOnly => pd.IsReadOnly || !Row.Enabled;
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
            public override object GetValue(object component) => pd.GetValue(owner.selected);
            public override void SetValue(object component, object value) { pd.SetValue(owner.selected, value); }
            /// <summary>
            /// A RepositoryItemCheckEdit falls back to the property's own converter and editor, so
            /// a Boolean row shows a True/False drop-down list rather than the check box DevExpress
            /// draws in the cell.
            /// </summary>
            public override TypeConverter Converter => Row.Edit == null || Row.Edit is RepositoryItemCheckEdit ? pd.Converter : new ItemConverter(Row.Edit, pd.Converter);
            public override object GetEditor(Type editorBaseType) => editorBaseType == typeof(UITypeEditor) && Row.Edit != null && !(Row.Edit is RepositoryItemCheckEdit) && !IsReadOnly ? new ItemEditor(Row.Edit) : pd.GetEditor(editorBaseType);
        }

        // Shows a value as its RepositoryItem would; typed text is read by the property type's own converter.
        class ItemConverter : TypeConverter
        {
            readonly RepositoryItem item; readonly TypeConverter inner;
            public ItemConverter(RepositoryItem item, TypeConverter inner) { this.item = item; this.inner = inner; }
            public override bool CanConvertFrom(ITypeDescriptorContext c, Type t) => inner.CanConvertFrom(c, t);
            // A spin editor with limits keeps a typed number within its minimum and maximum.
            public override object ConvertFrom(ITypeDescriptorContext c, CultureInfo culture, object value)
            {
                object v = inner.ConvertFrom(c, culture, value);
                var spin = item as RepositoryItemSpinEdit;
                if (spin == null || (spin.MinValue == 0m && spin.MaxValue == 0m) || !(v is IConvertible) || v is string) return v;
                return Convert.ChangeType(Math.Max(spin.MinValue, Math.Min(spin.MaxValue, Convert.ToDecimal(v))), v.GetType());
            }
            public override object ConvertTo(ITypeDescriptorContext c, CultureInfo culture, object value, Type t) => t == typeof(string) ? item.GetDisplayText(value) : inner.ConvertTo(c, culture, value, t);
            public override bool GetStandardValuesSupported(ITypeDescriptorContext c) => inner.GetStandardValuesSupported(c);
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext c) => inner.GetStandardValues(c);
            public override bool GetPropertiesSupported(ITypeDescriptorContext c) => inner.GetPropertiesSupported(c);
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext c, object value, Attribute[] a) => inner.GetProperties(c, value, a);
        }

        // Drops the RepositoryItem's own editor (spin, time, buttons, checked list...) down under the row.
        class ItemEditor : UITypeEditor
        {
            readonly RepositoryItem item;
            public ItemEditor(RepositoryItem item) { this.item = item; }
            /// <summary>
            /// Every RepositoryItem, even a plain text or spin editor, opens as a 220-pixel
            /// drop-down under the row, whereas DevExpress edits these in place inside the row's
            /// cell.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.DropDown;
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                var svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (svc == null) return value;
                using (var ed = item.CreateEditor())
                {
                    ed.Tag = item; ed.Width = 220; ed.EditValue = value;
                    svc.DropDownControl(ed);
                    return Equals(ed.EditValue, value) ? value : ed.EditValue;
                }
            }
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Editors { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraVerticalGrid.PropertyGridTools { internal static class NamespacePlaceholder { } }
