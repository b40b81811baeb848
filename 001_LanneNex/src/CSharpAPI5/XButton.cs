using DevExpress.XtraEditors;

namespace CSharpAPI5
{
    /// <summary>
    /// DevExpress button under the WinForms button name used by the forms.
    /// </summary>
    public class XButton : SimpleButton
    {
        // Kept for the designer code; the stand-in's look follows the default skin either way.
        public bool UseSkins { get; set; }

        public XButton() : base()
        {

        }
    }
}
