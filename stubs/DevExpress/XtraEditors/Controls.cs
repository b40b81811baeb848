// Stand-in for DevExpress.XtraEditors.Controls and DevExpress.XtraEditors.Mask: editor buttons, item collections, event args, masks.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, Delete, OK, Plus, Minus, Redo, Undo, DropDown, Search, Clear }
    public enum CheckStyles { Standard, Radio, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16, UltraFlat, UserDefined }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }

        // Text drawn on the plain button that stands for this one.
        public string DisplayText
        {
            get
            {
                // Each Kind becomes a short text mark on a plain button, with Glyph and any
                // unlisted kind showing "..."; DevExpress draws a glyph image for each Kind
                // instead.
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Up: return "^";
                    case ButtonPredefines.Down: case ButtonPredefines.Combo: case ButtonPredefines.DropDown: return "v";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    default: return "...";
                }
            }
        }
    }

    // A Collection<T> that says when it changes and takes arrays, as the designer code adds items.
    public class ChangingCollection<T> : Collection<T>
    {
        public event EventHandler CollectionChanged;
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
        protected void OnChanged() => CollectionChanged?.Invoke(this, EventArgs.Empty);
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    public class EditorButtonCollection : ChangingCollection<EditorButton> { }

    public class ComboBoxItemCollection : ChangingCollection<object>
    {
        public void AddRange(object[] items) { base.AddRange(items); }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value, string description, CheckState state) { Value = value; Description = description; CheckState = state; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    public class CheckedListBoxItemCollection : ChangingCollection<CheckedListBoxItem> { }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() => Description;
    }

    public class ImageComboBoxItemCollection : ChangingCollection<ImageComboBoxItem> { }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption) { Width = width; FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : ChangingCollection<LookUpColumnInfo> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public CultureInfo Culture { get; set; }

        public void Assign(MaskProperties m)
        {
            EditMask = m.EditMask; MaskType = m.MaskType; UseMaskAsDisplayFormat = m.UseMaskAsDisplayFormat; Culture = m.Culture;
        }

        // Formats a value by the mask when the mask is also the display format (numeric/date masks are .NET format strings).
        public string Format(object value)
        {
            if (!UseMaskAsDisplayFormat || string.IsNullOrEmpty(EditMask) || !(value is IFormattable f)) return null;
            // RegEx, Regular and Simple masks give null here, so they never shape the shown text
            // even with UseMaskAsDisplayFormat set, whereas DevExpress applies those masks to
            // display text as well.
            if (MaskType != MaskType.Numeric && MaskType != MaskType.DateTime && MaskType != MaskType.DateTimeAdvancingCaret) return null;
            try { return f.ToString(EditMask, Culture ?? CultureInfo.CurrentCulture); } catch (FormatException) { return null; }
        }

        // Decimal places a numeric mask shows ("n2", "f3", "#0.00", "c"), or -1 when it doesn't say.
        public int DecimalPlaces
        {
            get
            {
                if (MaskType != MaskType.Numeric || string.IsNullOrEmpty(EditMask)) return -1;
                string m = EditMask.Trim();
                if (m.Length >= 1 && "nNfFcCpP".IndexOf(m[0]) >= 0)
                    return m.Length > 1 && int.TryParse(m.Substring(1), out int d) ? d : 2;
                int dot = m.IndexOf('.');
                if (dot < 0) return 0;
                int n = 0;
                for (int i = dot + 1; i < m.Length && (m[i] == '0' || m[i] == '#'); i++) n++;
                return n;
            }
        }
    }
}
