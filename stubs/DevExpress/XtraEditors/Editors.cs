// Stand-in for DevExpress.XtraEditors editors: each wraps the matching WinForms control and carries EditValue/Properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // Hosts one plain control (Inner) plus a strip of editor buttons; keeps EditValue and raises its events.
    public class BaseEdit : Control
    {
        readonly RepositoryItem properties;
        object editValue;
        bool showing;
        readonly FlowLayoutPanel buttonStrip = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        protected Control Inner { get; set; }

        protected BaseEdit(RepositoryItem properties)
        {
            this.properties = properties;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(100, 20);
            Inner = CreateInner();
            Inner.Dock = DockStyle.Fill;
            Controls.Add(Inner);
            Controls.Add(buttonStrip);
            HookInner();
            if (properties is RepositoryItemButtonEdit b) b.Buttons.CollectionChanged += (s, e) => BuildButtons();
        }

        public RepositoryItem Properties => properties;
        public object MenuManager { get; set; }
        /// <summary>
        /// StyleController is only stored, and nothing in this stub reads it. In DevExpress, an
        /// assigned style controller supplies the editor's appearance and border settings.
        /// </summary>
        public object StyleController { get; set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set => SetValue(value, true);
        }

        // Sets the value (from code or from the inner control); show=false when the inner control already shows it.
        protected void SetValue(object value, bool show)
        {
            if (Equals(editValue, value)) { if (show) Show(value); return; }
            if (EditValueChanging != null)
            {
                var e = new ChangingEventArgs(editValue, value);
                EditValueChanging(this, e);
                if (e.Cancel) { Show(editValue); return; }
            }
            if (!properties.RaiseEditValueChanging(this, editValue, value)) { Show(editValue); return; }
            editValue = value;
            if (show) Show(value);
            OnEditValueChanged();
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
        }

        void Show(object value)
        {
            if (showing) return;
            showing = true;
            try { ShowValue(value); } finally { showing = false; }
        }

        // True while the inner control is being filled from EditValue (its change events are then ignored).
        protected bool Showing => showing;

        protected virtual Control CreateInner() => new Label { TextAlign = ContentAlignment.MiddleLeft };
        protected virtual void HookInner() { }
        protected virtual void ShowValue(object value) { Inner.Text = properties.GetDisplayText(value); }
        protected virtual bool HasBuiltInButton => false;

        public override string Text { get => properties.GetDisplayText(EditValue); set => EditValue = value; }

        // Applies the settings in Properties to the inner control; run when the editor is first shown.
        public virtual void ApplyProperties()
        {
            properties.Appearance.ApplyTo(Inner);
            Inner.Enabled = Enabled;
            BuildButtons();
            Show(editValue);
        }

        /// <summary>
        /// ApplyProperties runs only here, when the handle is first created. Later changes to
        /// Properties (ReadOnly, Appearance, mask, text style) reach the inner control only if
        /// ApplyProperties is called again; only the button strip rebuilds by itself. DevExpress
        /// editors apply such property changes as soon as they are made.
        /// </summary>
        protected override void OnCreateControl() { base.OnCreateControl(); ApplyProperties(); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); properties.RaiseClick(this); }

        void BuildButtons()
        {
            buttonStrip.Controls.Clear();
            if (!(properties is RepositoryItemButtonEdit b)) return;
            for (int i = 0; i < b.Buttons.Count; i++)
            {
                var eb = b.Buttons[i];
                if (!eb.Visible || (i == 0 && HasBuiltInButton && (eb.Kind == ButtonPredefines.Combo || eb.Kind == ButtonPredefines.Ellipsis || eb.Kind == ButtonPredefines.DropDown))) continue;
                var btn = new Button { Width = Math.Max(22, TextRenderer.MeasureText(eb.DisplayText, Font).Width + 10), Height = Math.Max(20, Height), Margin = Padding.Empty, Padding = Padding.Empty, Enabled = eb.Enabled, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.ControlText, FlatStyle = FlatStyle.Flat };
                btn.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, eb.DisplayText, Font, btn.ClientRectangle, btn.Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                btn.Click += (s, e) => OnButtonClick(eb);
                buttonStrip.Controls.Add(btn);
            }
        }

        protected virtual void OnButtonClick(EditorButton button)
        {
            if (properties is RepositoryItemButtonEdit b) b.RaiseButtonClick(this, button);
            properties.RaiseClick(this);
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Inner.Enabled = Enabled; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Inner.Font = Font; }

        internal static decimal ToDecimal(object v)
        {
            if (v == null || v is DBNull) return 0m;
            try { return Convert.ToDecimal(v); } catch (Exception) { return decimal.TryParse(v.ToString(), out var d) ? d : 0m; }
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        protected internal TextEdit(RepositoryItemTextEdit properties) : base(properties) { }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        protected TextBox TextBox => Inner as TextBox;

        protected override Control CreateInner() => new TextBox();
        protected override void HookInner()
        {
            if (TextBox == null) return;
            TextBox.TextChanged += (s, e) => { if (!Showing) SetValue(ParseText(TextBox.Text), false); };
            TextBox.Leave += (s, e) => { if (!(EditValue is string)) ShowValue(EditValue); };
        }

        // Text typed by the user becomes the value (kept as a number for numeric masks).
        protected virtual object ParseText(string text)
        {
            if (Properties.Mask.MaskType == Mask.MaskType.Numeric && decimal.TryParse(text, System.Globalization.NumberStyles.Any, Properties.Mask.Culture ?? System.Globalization.CultureInfo.CurrentCulture, out var d)) return d;
            return text;
        }

        protected override void ShowValue(object value)
        {
            if (TextBox == null) { base.ShowValue(value); return; }
            string t = value is string s ? s : Properties.GetDisplayText(value);
            if (TextBox.Text != t) TextBox.Text = t;
        }

        public override string Text { get => TextBox != null ? TextBox.Text : base.Text; set => EditValue = value; }

        public override void ApplyProperties()
        {
            if (TextBox != null)
            {
                var p = Properties;
                TextBox.ReadOnly = p.ReadOnly || (p is RepositoryItemButtonEdit b && b.TextEditStyle == TextEditStyles.DisableTextEditor);
                TextBox.Visible = !(p is RepositoryItemButtonEdit b2 && b2.TextEditStyle == TextEditStyles.HideTextEditor);
                if (p.PasswordChar != '\0') TextBox.PasswordChar = p.PasswordChar;
                TextBox.TextAlign = p.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                    : p.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
            base.ApplyProperties();
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }
        protected internal MemoEdit(RepositoryItemMemoEdit properties) : base(properties) { TextBox.Multiline = true; TextBox.ScrollBars = ScrollBars.Both; TextBox.WordWrap = false; }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        public string[] Lines { get => TextBox.Lines; set => EditValue = string.Join(Environment.NewLine, value ?? new string[0]); }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        protected internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;
        protected override void OnButtonClick(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
            base.OnButtonClick(button);
        }
    }

    public class PopupContainerEdit : ButtonEdit
    {
        public PopupContainerEdit() : this(new RepositoryItemPopupContainerEdit()) { }
        protected internal PopupContainerEdit(RepositoryItemPopupContainerEdit properties) : base(properties) { }
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

        protected override void OnButtonClick(EditorButton button)
        {
            base.OnButtonClick(button);
            var c = Properties.PopupControl;
            if (c == null) return;
            var host = new ToolStripDropDown { Padding = Padding.Empty };
            host.Items.Add(new ToolStripControlHost(c) { Padding = Padding.Empty, AutoSize = false, Size = c.Size });
            c.Visible = true;
            host.Show(this, new Point(0, Height));
        }
    }

    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }
        protected internal SpinEdit(RepositoryItemSpinEdit properties) : base(properties) { base.EditValue = 0m; }
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        NumericUpDown Spin => (NumericUpDown)Inner;
        protected override bool HasBuiltInButton => true;

        protected override Control CreateInner() => new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, DecimalPlaces = 2, TextAlign = HorizontalAlignment.Right };
        protected override void HookInner() { Spin.ValueChanged += (s, e) => { if (!Showing) SetValue(Spin.Value, false); }; }

        public decimal Value { get => ToDecimal(EditValue); set => EditValue = value; }

        protected override void ShowValue(object value)
        {
            decimal d = ToDecimal(value);
            Spin.Value = Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, d));
        }

        public override void ApplyProperties()
        {
            var p = Properties;
            bool limits = p.MinValue != 0m || p.MaxValue != 0m;
            Spin.Minimum = limits ? p.MinValue : decimal.MinValue;
            Spin.Maximum = limits ? p.MaxValue : decimal.MaxValue;
            Spin.Increment = p.Increment;
            int dp = p.Mask.DecimalPlaces;
            Spin.DecimalPlaces = dp >= 0 ? Math.Min(dp, 10) : (p.IsFloatValue ? 2 : 0);
            Spin.ReadOnly = p.ReadOnly;
            Spin.InterceptArrowKeys = !p.ReadOnly;
            base.ApplyProperties();
        }
    }

    // Common part of the list editors over a plain ComboBox.
    public abstract class ComboEditBase : ButtonEdit
    {
        protected ComboEditBase(RepositoryItemButtonEdit properties) : base(properties) { }
        protected ComboBox Combo => (ComboBox)Inner;
        protected override bool HasBuiltInButton => true;
        protected override Control CreateInner() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false };

        protected class Entry
        {
            public object Value; public string Text;
            public override string ToString() => Text;
        }

        protected abstract IEnumerable<Entry> GetEntries();

        protected override void HookInner()
        {
            Combo.DropDown += (s, e) => FillList();
            Combo.SelectedIndexChanged += (s, e) => { if (!Showing && Combo.SelectedItem is Entry en) SetValue(en.Value, false); };
            Combo.TextUpdate += (s, e) => { if (!Showing && Combo.DropDownStyle == ComboBoxStyle.DropDown) SetValue(Combo.Text, false); };
        }

        protected void FillList()
        {
            var sel = EditValue;
            Combo.BeginUpdate();
            Combo.Items.Clear();
            foreach (var e in GetEntries()) Combo.Items.Add(e);
            Combo.EndUpdate();
            ShowValue(sel);
        }

        protected override void ShowValue(object value)
        {
            var hit = Combo.Items.Cast<Entry>().FirstOrDefault(e => Equals(e.Value, value));
            if (hit == null && value != null && GetEntries().Any(e => Equals(e.Value, value))) { FillList(); return; }
            if (hit != null) Combo.SelectedItem = hit;
            else if (Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.Text = Properties.GetDisplayText(value);
            else Combo.SelectedIndex = -1;
        }

        public override string Text { get => Combo.Text; set => EditValue = value; }

        public override void ApplyProperties()
        {
            Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard && AllowsText ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Combo.Enabled = Enabled && !Properties.ReadOnly;
            FillList();
            base.ApplyProperties();
        }

        protected virtual bool AllowsText => false;
    }

    public class ComboBoxEdit : ComboEditBase
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        protected internal ComboBoxEdit(RepositoryItemComboBox properties) : base(properties) { properties.Items.CollectionChanged += (s, e) => { if (IsHandleCreated) FillList(); }; }
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected override bool AllowsText => true;
        protected override IEnumerable<Entry> GetEntries() => Properties.Items.Select(i => new Entry { Value = i, Text = Convert.ToString(i) });
    }

    public class ImageComboBoxEdit : ComboEditBase
    {
        public ImageComboBoxEdit() : this(new RepositoryItemImageComboBox()) { }
        protected internal ImageComboBoxEdit(RepositoryItemImageComboBox properties) : base(properties) { }
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        protected override IEnumerable<Entry> GetEntries() => Properties.Items.Select(i => new Entry { Value = i.Value, Text = i.Description });
    }

    public class LookUpEdit : ComboEditBase
    {
        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }
        protected internal LookUpEdit(RepositoryItemLookUpEditBase properties) : base(properties) { }
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        protected override IEnumerable<Entry> GetEntries()
        {
            var p = (RepositoryItemLookUpEditBase)base.Properties;
            return p.GetRows().Select(r => new Entry { Value = p.GetValue(r), Text = p.GetRowText(r) });
        }
    }

    // Read-only text of the checked items plus a drop-down list of check boxes; EditValue is "v1, v2".
    public class CheckedComboBoxEdit : ButtonEdit
    {
        public CheckedComboBoxEdit() : this(new RepositoryItemCheckedComboBoxEdit()) { }
        protected internal CheckedComboBoxEdit(RepositoryItemCheckedComboBoxEdit properties) : base(properties) { }
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        protected override bool HasBuiltInButton => false;

        public override void ApplyProperties()
        {
            base.ApplyProperties();
            TextBox.ReadOnly = true;
            TextBox.Click -= OnTextClick;
            TextBox.Click += OnTextClick;
        }

        void OnTextClick(object sender, EventArgs e) => ShowPopup();

        protected override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) ShowPopup();
            base.OnButtonClick(button);
        }

        public void ShowPopup()
        {
            var items = Properties.Items;
            var list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None, IntegralHeight = false };
            foreach (var i in items) list.Items.Add(i, i.CheckState);
            list.Width = Math.Max(Width, Properties.PopupFormMinSize.Width);
            list.Height = Math.Max(Math.Min(300, items.Count * list.ItemHeight + 6), Math.Max(40, Properties.PopupFormMinSize.Height));
            list.ItemCheck += (s, e) =>
            {
                ((CheckedListBoxItem)list.Items[e.Index]).CheckState = e.NewValue;
                BeginInvoke(new Action(UpdateValueFromItems));
            };
            var host = new ToolStripDropDown { Padding = Padding.Empty };
            host.Items.Add(new ToolStripControlHost(list) { Padding = Padding.Empty, AutoSize = false, Size = list.Size });
            host.Show(this, new Point(0, Height));
        }

        void UpdateValueFromItems()
        {
            var vals = Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)).ToList();
            SetValue(vals.Count == 0 ? null : string.Join(Properties.SeparatorChar + " ", vals), true);
        }

        // Checks the items whose values are listed in a "v1, v2" string (null clears all).
        public void SetEditValue(object value)
        {
            var wanted = new HashSet<string>((Convert.ToString(value) ?? "").Split(Properties.SeparatorChar).Select(s => s.Trim()).Where(s => s.Length > 0));
            foreach (var i in Properties.Items) i.CheckState = wanted.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
            EditValue = value;
        }

        /// <summary>
        /// Setting EditValue directly leaves every item's CheckState as it was; only SetEditValue
        /// re-checks the items. ShowValue then shows the text of the still-checked items, or the
        /// raw value if none are checked. DevExpress checks the items that match the assigned
        /// value.
        /// </summary>
        public override object EditValue
        {
            get => base.EditValue;
            set { base.EditValue = value; }
        }

        protected override void ShowValue(object value)
        {
            if (TextBox == null) return;
            var t = Properties.GetCheckedText();
            if (t.Length == 0 && value != null) t = Convert.ToString(value);
            TextBox.Text = t;
        }
    }

    public class DateEdit : ButtonEdit
    {
        public DateEdit() : this(new RepositoryItemDateEdit()) { }
        protected internal DateEdit(RepositoryItemButtonEdit properties) : base(properties) { }
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected DateTimePicker Picker => (DateTimePicker)Inner;
        protected override bool HasBuiltInButton => true;
        bool timeSpanValue;

        protected override Control CreateInner() => new DateTimePicker { Format = DateTimePickerFormat.Short };
        protected override void HookInner()
        {
            Picker.ValueChanged += (s, e) => { if (!Showing) SetValue(timeSpanValue ? (object)Picker.Value.TimeOfDay : Picker.Value, false); };
        }

        public DateTime DateTime { get => EditValue is DateTime d ? d : Picker.Value; set => EditValue = value; }

        protected override void ShowValue(object value)
        {
            timeSpanValue = value is TimeSpan;
            // A null or non-date value puts DateTime.Now into the picker, because a DateTimePicker
            // cannot be blank. EditValue stays null, but the editor shows today's date. DevExpress
            // shows empty or null text in that case.
            DateTime d = value is DateTime dt ? dt : value is TimeSpan ts ? DateTime.Today + ts : DateTime.Now;
            if (d < Picker.MinDate) d = Picker.MinDate;
            if (d > Picker.MaxDate) d = Picker.MaxDate;
            Picker.Value = d;
        }

        public override string Text { get => Picker.Text; set => EditValue = DateTime.TryParse(value, out var d) ? (object)d : null; }
    }

    public class TimeEdit : DateEdit
    {
        public TimeEdit() : this(new RepositoryItemTimeEdit()) { }
        protected internal TimeEdit(RepositoryItemTimeEdit properties) : base(properties) { Picker.Format = DateTimePickerFormat.Time; Picker.ShowUpDown = true; }
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)((BaseEdit)this).Properties;
        public DateTime Time { get => DateTime; set => DateTime = value; }
    }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }
        protected internal CheckEdit(RepositoryItemCheckEdit properties) : base(properties) { base.EditValue = false; }
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        ButtonBase Box => (ButtonBase)Inner;
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        protected override Control CreateInner() => new CheckBox { AutoCheck = false, TextAlign = ContentAlignment.MiddleLeft };
        protected override void HookInner() { Inner.Click += (s, e) => { Toggle(); OnClick(e); }; }

        void Toggle()
        {
            if (Properties.ReadOnly || !Enabled) return;
            if (Properties.CheckStyle == CheckStyles.Radio || Properties.RadioGroupIndex >= 0) { if (!Checked) Checked = true; return; }
            Checked = !Checked;
        }

        public bool Checked { get => EditValue is bool b && b; set => EditValue = value; }
        public CheckState CheckState { get => EditValue is bool b ? (b ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate; set => EditValue = value == CheckState.Indeterminate ? null : (object)(value == CheckState.Checked); }

        public override object EditValue
        {
            get => base.EditValue;
            set => base.EditValue = value is CheckState cs ? (cs == CheckState.Indeterminate ? null : (object)(cs == CheckState.Checked)) : value;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (var other in Parent.Controls.OfType<CheckEdit>())
                    if (other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex) other.Checked = false;
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this);
        }

        protected override void ShowValue(object value)
        {
            if (Box is CheckBox cb) cb.CheckState = CheckState;
            else if (Box is RadioButton rb) rb.Checked = Checked;
            var img = Properties.GetStateImage(CheckState);
            Box.Image = img;
        }

        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }

        public override void ApplyProperties()
        {
            if (Properties.CheckStyle == CheckStyles.Radio && !(Inner is RadioButton))
            {
                // Radio style: swap the inner CheckBox for a RadioButton.
                var rb = new RadioButton { AutoCheck = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
                rb.Click += (s, e) => Toggle();
                Controls.Remove(Inner); Inner.Dispose();
                Inner = rb;
                Controls.Add(rb); rb.BringToFront();
            }
            Box.Text = Properties.Caption;
            base.ApplyProperties();
        }
    }

    public class PictureEdit : BaseEdit
    {
        public PictureEdit() : this(new RepositoryItemPictureEdit()) { }
        protected internal PictureEdit(RepositoryItemPictureEdit properties) : base(properties) { }
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        PictureBox Picture => (PictureBox)Inner;
        protected override Control CreateInner() => new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
        public Image Image { get => EditValue as Image; set => EditValue = value; }

        protected override void ShowValue(object value)
        {
            if (value is byte[] bytes && bytes.Length > 0)
                using (var ms = new System.IO.MemoryStream(bytes)) value = new Bitmap(Image.FromStream(ms));
            Picture.Image = value as Image;
        }

        public override void ApplyProperties()
        {
            Picture.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            if (Properties.Appearance.Options.UseBackColor) BackColor = Properties.Appearance.BackColor;
            base.ApplyProperties();
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl() : this(new RepositoryItemProgressBar()) { }
        protected internal ProgressBarControl(RepositoryItemProgressBar properties) : base(properties) { }
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        public int Position { get { return (int)ToDecimal(EditValue); } set { EditValue = value; } }
        ProgressBar Bar => (ProgressBar)Inner;
        protected override Control CreateInner() => new ProgressBar();
        protected override void ShowValue(object value)
        {
            Bar.Minimum = Properties.Minimum; Bar.Maximum = Math.Max(Properties.Minimum + 1, Properties.Maximum);
            int v = (int)ToDecimal(value);
            Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, v));
        }
    }

    public class MarqueeProgressBarControl : BaseEdit
    {
        public MarqueeProgressBarControl() : this(new RepositoryItemMarqueeProgressBar()) { }
        protected internal MarqueeProgressBarControl(RepositoryItemMarqueeProgressBar properties) : base(properties) { }
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        protected override Control CreateInner() => new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 };
        protected override void ShowValue(object value) { }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// As in BaseEdit, StyleController is only stored and never read here. DevExpress would
        /// take appearance settings from it.
        /// </summary>
        public object StyleController { get; set; }
        public bool LineVisible { get; set; }
        LabelAutoSizeMode autoSizeMode;
        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; if (value == LabelAutoSizeMode.Vertical) UpdateHeight(); }
        }
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseTextOptions || Appearance.TextOptions.HAlignment != HorzAlignment.Default) TextAlign = Appearance.TextOptions.ToContentAlignment();
        }

        void UpdateHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            Height = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical + 2;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); UpdateHeight(); }
        protected override void OnCreateControl() { base.OnCreateControl(); ApplyAppearance(); UpdateHeight(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (autoSizeMode == LabelAutoSizeMode.Vertical) UpdateHeight(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!LineVisible) return;
            int textW = TextRenderer.MeasureText(Text ?? "", Font).Width, y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, textW + 4, y, Width - 1, y);
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public object StyleController { get; set; }
    }

    public class CheckButton : CheckBox
    {
        public CheckButton() { base.Appearance = System.Windows.Forms.Appearance.Button; TextAlign = ContentAlignment.MiddleCenter; }
        public object StyleController { get; set; }
    }

    // A button whose right-hand arrow part raises ArrowButtonClick and drops down its DropDownControl (a PopupMenu).
    public class DropDownButton : Button
    {
        const int ArrowWidth = 16;
        public object DropDownControl { get; set; }
        public object MenuManager { get; set; }
        public event EventHandler ArrowButtonClick;
        bool arrowHit;

        protected override void OnMouseDown(MouseEventArgs e) { arrowHit = e.X >= Width - ArrowWidth; base.OnMouseDown(e); }

        protected override void OnClick(EventArgs e)
        {
            if (arrowHit)
            {
                arrowHit = false;
                ArrowButtonClick?.Invoke(this, EventArgs.Empty);
                if (DropDownControl is DevExpress.XtraBars.PopupMenu pm) pm.ShowPopup(PointToScreen(new Point(0, Height)));
                else if (DropDownControl is ContextMenuStrip cms) cms.Show(this, new Point(0, Height));
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int x = Width - ArrowWidth;
            pevent.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
            var cx = x + ArrowWidth / 2; var cy = Height / 2;
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
        }
    }

    public class GroupControl : GroupBox, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// AppearanceCaption is only created, and nothing applies it to the caption. BeginInit and
        /// EndInit do nothing. In DevExpress, AppearanceCaption sets the caption's look.
        /// </summary>
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public class XtraForm : Form
    {
        /// <summary>
        /// Every form returns the same shared UserLookAndFeel.Default object, so a skin or style
        /// set on one form changes all of them. In DevExpress, each XtraForm has its own
        /// LookAndFeel object, which follows the default only until it is set otherwise.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = DevExpress.LookAndFeel.UserLookAndFeel.Default;
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Every overload forwards to the standard WinForms MessageBox. The dialog therefore always has
    /// the system look, not the skinned DevExpress message form.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }
}
