// Stand-in for DevExpress.XtraEditors.Repository: editor settings (RepositoryItem*) that also make their editor and display text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; private set; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; private set; } = new FormatInfo();
        public UserLookAndFeel LookAndFeel { get; private set; } = new UserLookAndFeel();
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocused { get; set; } = true;
        public string NullText { get; set; } = "";
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public BorderStyles BorderStyle { get; set; }

        // Plain field events so that Clone() hands the copy the same handlers without sharing later subscriptions.
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);

        public virtual string EditorTypeName => "TextEdit";

        public virtual BaseEdit CreateEditor() => new TextEdit(this as RepositoryItemTextEdit ?? new RepositoryItemTextEdit());

        // The text an editor or grid cell shows for a value: lookup/format/mask, then CustomDisplayText handlers.
        public virtual string GetDisplayText(object value)
        {
            string text = FormatValue(value);
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(value, text);
                CustomDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        protected virtual string FormatValue(object value)
        {
            if (value == null || value is DBNull) return NullText ?? "";
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>
        /// In this stub the clone's Appearance gets only the back colour, fore colour and font
        /// whose Use flags are set, plus the two text alignments. DevExpress's Clone copies the
        /// whole appearance object.
        /// </summary>
        public virtual RepositoryItem Clone()
        {
            var c = (RepositoryItem)MemberwiseClone();
            c.Appearance = new AppearanceObject();
            if (Appearance.Options.UseBackColor) c.Appearance.BackColor = Appearance.BackColor;
            if (Appearance.Options.UseForeColor) c.Appearance.ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseFont) c.Appearance.Font = Appearance.Font;
            c.Appearance.TextOptions.HAlignment = Appearance.TextOptions.HAlignment;
            c.Appearance.TextOptions.VAlignment = Appearance.TextOptions.VAlignment;
            c.DisplayFormat = new FormatInfo { FormatType = DisplayFormat.FormatType, FormatString = DisplayFormat.FormatString };
            c.LookAndFeel = new UserLookAndFeel { SkinName = LookAndFeel.SkinName };
            c.CopyParts(this);
            return c;
        }

        // Gives a clone its own copies of mutable parts (collections, masks).
        protected virtual void CopyParts(RepositoryItem source) { }

        internal bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        {
            if (EditValueChanging == null) return true;
            var e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging(sender, e);
            return !e.Cancel;
        }

        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);

        /// <summary>
        /// BeginInit and EndInit have empty bodies in this stub, so nothing is held back between
        /// them. DevExpress uses this pair to suspend change notifications while the designer sets
        /// properties.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        // Reads a member of a data-source row (property, DataRowView column) by name.
        internal static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var p = TypeDescriptor.GetProperties(row).Find(member, true);
            return p != null ? p.GetValue(row) : null;
        }

        internal static IEnumerable<object> Rows(object dataSource)
        {
            if (dataSource is IListSource ls) dataSource = ls.GetList();
            return dataSource is IEnumerable en && !(dataSource is string) ? en.Cast<object>() : Enumerable.Empty<object>();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; private set; } = new MaskProperties();
        public char PasswordChar { get; set; }
        public override BaseEdit CreateEditor() => new TextEdit(this);

        protected override string FormatValue(object value)
        {
            if (value == null || value is DBNull) return NullText ?? "";
            return Mask.Format(value) ?? base.FormatValue(value);
        }

        protected override void CopyParts(RepositoryItem source)
        {
            Mask = new MaskProperties();
            Mask.Assign(((RepositoryItemTextEdit)source).Mask);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "MemoEdit";
        public override BaseEdit CreateEditor() => new MemoEdit(this);
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {        // A plain button editor starts with one (ellipsis) button; the derived editors get theirs from the designer.
        public RepositoryItemButtonEdit() { if (GetType() == typeof(RepositoryItemButtonEdit)) Buttons.Add(new EditorButton()); }

        public EditorButtonCollection Buttons { get; private set; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public override string EditorTypeName => "ButtonEdit";
        public override BaseEdit CreateEditor() => new ButtonEdit(this);

        internal void RaiseButtonClick(object sender, EditorButton button) => ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));

        protected override void CopyParts(RepositoryItem source)
        {
            base.CopyParts(source);
            Buttons = new EditorButtonCollection();
            foreach (var b in ((RepositoryItemButtonEdit)source).Buttons)
                Buttons.Add(new EditorButton(b.Kind) { Caption = b.Caption, Visible = b.Visible, Enabled = b.Enabled, Tag = b.Tag });
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
        public override string EditorTypeName => "SpinEdit";
        public override BaseEdit CreateEditor() => new SpinEdit(this);
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; private set; } = new ComboBoxItemCollection();
        public override string EditorTypeName => "ComboBoxEdit";
        public override BaseEdit CreateEditor() => new ComboBoxEdit(this);

        protected override void CopyParts(RepositoryItem source)
        {
            base.CopyParts(source);
            Items = new ComboBoxItemCollection();
            Items.AddRange(((RepositoryItemComboBox)source).Items);
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public ImageComboBoxItemCollection Items { get; private set; } = new ImageComboBoxItemCollection();
        public HorzAlignment GlyphAlignment { get; set; }
        public object LargeImages { get; set; }
        public object SmallImages { get; set; }
        public override string EditorTypeName => "ImageComboBoxEdit";
        public override BaseEdit CreateEditor() => new ImageComboBoxEdit(this);

        public ImageComboBoxItem GetItem(object value) => Items.FirstOrDefault(i => Equals(i.Value, value) || (value != null && i.Value != null && i.Value.ToString() == value.ToString()));

        protected override string FormatValue(object value) => GetItem(value)?.Description ?? base.FormatValue(value);

        protected override void CopyParts(RepositoryItem source)
        {
            base.CopyParts(source);
            Items = new ImageComboBoxItemCollection();
            Items.AddRange(((RepositoryItemImageComboBox)source).Items);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = "";
        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public object Images { get; set; }
        public int ImageIndexChecked { get; set; } = -1;
        public int ImageIndexUnchecked { get; set; } = -1;
        public int ImageIndexGrayed { get; set; } = -1;
        public HorzAlignment GlyphAlignment { get; set; }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public override string EditorTypeName => "CheckEdit";
        public override BaseEdit CreateEditor() => new CheckEdit(this);

        internal void RaiseCheckedChanged(object sender)
        {
            CheckedChanged?.Invoke(sender, EventArgs.Empty);
            CheckStateChanged?.Invoke(sender, EventArgs.Empty);
        }

        protected override string FormatValue(object value) => value is bool b ? (b ? "Checked" : "Unchecked") : base.FormatValue(value);

        // Picture for a state when Images/ImageIndex* are set.
        public Image GetStateImage(System.Windows.Forms.CheckState state)
        {
            int i = state == System.Windows.Forms.CheckState.Checked ? ImageIndexChecked : state == System.Windows.Forms.CheckState.Unchecked ? ImageIndexUnchecked : ImageIndexGrayed;
            if (Images is ImageCollection ic) return ic[i];
            if (Images is System.Windows.Forms.ImageList il && i >= 0 && i < il.Images.Count) return il.Images[i];
            return null;
        }
    }

    // Shared by the list editors: rows from DataSource, shown by DisplayMember, valued by ValueMember.
    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public DefaultBoolean AllowNullInput { get; set; }

        public IEnumerable<object> GetRows() => Rows(DataSource);
        public object GetValue(object row) => GetMember(row, ValueMember);
        public string GetRowText(object row) => Convert.ToString(GetMember(row, DisplayMember));
        public object GetRowByValue(object value) => GetRows().FirstOrDefault(r => Equals(GetValue(r), value));

        protected override string FormatValue(object value)
        {
            if (value == null || value is DBNull) return NullText ?? "";
            var row = GetRowByValue(value);
            return row != null ? GetRowText(row) : base.FormatValue(value);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; private set; } = new LookUpColumnInfoCollection();
        public override string EditorTypeName => "LookUpEdit";
        public override BaseEdit CreateEditor() => new LookUpEdit(this);
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemLookUpEditBase
    {
        CheckedListBoxItemCollection items = new CheckedListBoxItemCollection();
        object itemsSource;
        public char SeparatorChar { get; set; } = ',';
        public Size PopupFormMinSize { get; set; }
        public override string EditorTypeName => "CheckedComboBoxEdit";
        public override BaseEdit CreateEditor() => new CheckedComboBoxEdit(this);

        // With a DataSource the items are made from its rows (value by ValueMember, text by DisplayMember).
        public CheckedListBoxItemCollection Items
        {
            get
            {
                if (DataSource != null && !ReferenceEquals(itemsSource, DataSource))
                {
                    itemsSource = DataSource;
                    items.Clear();
                    foreach (var r in GetRows()) items.Add(new CheckedListBoxItem(GetValue(r), GetRowText(r), System.Windows.Forms.CheckState.Unchecked));
                }
                return items;
            }
        }

        internal void RefreshItems() { itemsSource = null; }

        public string GetCheckedText() => string.Join(SeparatorChar + " ", Items.Where(i => i.CheckState == System.Windows.Forms.CheckState.Checked).Select(i => i.ToString()));

        protected override string FormatValue(object value) => value == null ? "" : Convert.ToString(value);

        protected override void CopyParts(RepositoryItem source)
        {
            base.CopyParts(source);
            items = new CheckedListBoxItemCollection();
            foreach (var i in ((RepositoryItemCheckedComboBoxEdit)source).Items) items.Add(new CheckedListBoxItem(i.Value, i.Description, i.CheckState));
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "TimeEdit";
        public override BaseEdit CreateEditor() => new TimeEdit(this);
        protected override string FormatValue(object value) =>
            Mask.Format(value) ?? (value is DateTime d && string.IsNullOrEmpty(DisplayFormat.FormatString) ? d.ToLongTimeString() : base.FormatValue(value));
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; } = new RepositoryItemTimeEdit();
        public override string EditorTypeName => "DateEdit";
        public override BaseEdit CreateEditor() => new DateEdit(this);
        protected override string FormatValue(object value) =>
            Mask.Format(value) ?? (value is DateTime d && string.IsNullOrEmpty(DisplayFormat.FormatString) ? d.ToShortDateString() : base.FormatValue(value));
        protected override void CopyParts(RepositoryItem source)
        {
            base.CopyParts(source);
            CalendarTimeProperties = (RepositoryItemTimeEdit)((RepositoryItemDateEdit)source).CalendarTimeProperties.Clone();
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public System.Windows.Forms.Control PopupControl { get; set; }
        public override string EditorTypeName => "PopupContainerEdit";
        public override BaseEdit CreateEditor() => new PopupContainerEdit(this);
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool ShowMenu { get; set; } = true;
        public override string EditorTypeName => "PictureEdit";
        public override BaseEdit CreateEditor() => new PictureEdit(this);
        protected override string FormatValue(object value) => value is Image ? "" : base.FormatValue(value);
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public bool ShowTitle { get; set; }
        public override string EditorTypeName => "ProgressBarControl";
        public override BaseEdit CreateEditor() => new ProgressBarControl(this);

        protected override string FormatValue(object value)
        {
            if (!ShowTitle || value == null) return "";
            double v = Convert.ToDouble(value), span = Math.Max(1, Maximum - Minimum);
            return ((v - Minimum) * 100 / span).ToString("0") + "%";
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        public override string EditorTypeName => "MarqueeProgressBarControl";
        public override BaseEdit CreateEditor() => new MarqueeProgressBarControl(this);
    }

    public class RepositoryItemCollection : ChangingCollection<RepositoryItem>
    {
        public RepositoryItem this[string name] => this.FirstOrDefault(i => i.Name == name);

        // Makes and adds the settings object of an editor named like "ButtonEdit" or "SpinEdit".
        public RepositoryItem Add(string editorName)
        {
            var t = typeof(RepositoryItem).Assembly.GetTypes().FirstOrDefault(x => typeof(RepositoryItem).IsAssignableFrom(x) && !x.IsAbstract
                && (x.Name == "RepositoryItem" + editorName || Activator.CreateInstance(x) is RepositoryItem r && r.EditorTypeName == editorName));
            var item = (RepositoryItem)Activator.CreateInstance(t ?? typeof(RepositoryItemTextEdit));
            Add(item);
            return item;
        }
    }

    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { container?.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}
