using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace CSharpAPI5
{
    /// <summary>
    /// DevExpress text editor that offers the WinForms TextBox names (PasswordChar, TextAlign,
    /// ReadOnly, TextChanged) used by the forms.
    /// </summary>
    public class XTextBox : TextEdit
    {
        public char PasswordChar
        {
            get { return this.Properties.PasswordChar; }
            set { this.Properties.PasswordChar = value; }
        }

        public bool ReadOnly
        {
            get { return this.Properties.ReadOnly; }
            set { this.Properties.ReadOnly = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get
            {
                switch (this.Properties.Appearance.TextOptions.HAlignment)
                {
                    case HorzAlignment.Center:
                        return HorizontalAlignment.Center;
                    case HorzAlignment.Far:
                        return HorizontalAlignment.Right;
                    default:
                        return HorizontalAlignment.Left;
                }
            }

            set
            {
                this.Properties.Appearance.TextOptions.HAlignment = value == HorizontalAlignment.Center ? HorzAlignment.Center :
                    (value == HorizontalAlignment.Right ? HorzAlignment.Far : HorzAlignment.Near);
            }
        }

        // The text is the edit value, so every change of it is reported as a text change too.
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            this.OnTextChanged(EventArgs.Empty);
        }

        public XTextBox() : base()
        {

        }
    }
}
