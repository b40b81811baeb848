using System;
using DevExpress.XtraEditors;

namespace CSharpAPI5
{
    /// <summary>
    /// DevExpress combo box that offers the WinForms ComboBox names (SelectedIndex,
    /// SelectedIndexChanged) used by the forms.
    /// </summary>
    public class XComboBox : ComboBoxEdit
    {
        public int SelectedIndex
        {
            get { return this.Properties.Items.IndexOf(this.EditValue); }
            set { this.EditValue = value >= 0 && value < this.Properties.Items.Count ? this.Properties.Items[value] : null; }
        }

        public event EventHandler SelectedIndexChanged
        {
            add { this.EditValueChanged += value; }
            remove { this.EditValueChanged -= value; }
        }

        public XComboBox() : base()
        {

        }
    }
}
