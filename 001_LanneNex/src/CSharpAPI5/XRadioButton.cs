using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CSharpAPI5
{
    /// <summary>
    /// DevExpress check editor drawn as a radio button. Radios sharing a RadioGroupIndex within
    /// one parent uncheck each other.
    /// </summary>
    public class XRadioButton : CheckEdit
    {
        public bool UseVisualStyleBackColor { get; set; }

        public XRadioButton() : base()
        {
            this.Properties.CheckStyle = CheckStyles.Radio;
        }
    }
}
