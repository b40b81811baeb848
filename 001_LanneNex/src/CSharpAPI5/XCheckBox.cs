using DevExpress.XtraEditors;

namespace CSharpAPI5
{
    /// <summary>
    /// DevExpress check editor under the WinForms check box name used by the forms.
    /// </summary>
    public class XCheckBox : CheckEdit
    {
        public bool UseVisualStyleBackColor { get; set; }

        public XCheckBox() : base()
        {

        }
    }
}
