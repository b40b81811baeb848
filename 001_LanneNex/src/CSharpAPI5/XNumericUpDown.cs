/*
 * Lets forms written for a WinForms NumericUpDown drive a DevExpress spin editor instead.
 * DecimalPlaces and ThousandsSeparator are kept in fields and together rebuild the edit mask.
 * Increment, Maximum and Minimum read and write Properties directly, and ValueChanged forwards to
 * EditValueChanged.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace CSharpAPI5
{
    /// <summary>
    /// DevExpress spin editor that offers the WinForms NumericUpDown names used by the forms.
    /// The limits and steps are kept in Properties.
    /// </summary>
    public class XNumericUpDown : SpinEdit, ISupportInitialize
    {
        private int decimalPlaces;

        public int DecimalPlaces
        {
            get { return this.decimalPlaces; }
            set
            {
                this.decimalPlaces = value;
                this.Properties.IsFloatValue = value > 0;
                // The mask is "n" or "f" plus the places, e.g. 2 places give "n2" (1,234.50) with
                // separators and "f2" (1234.50) without; 0 places also turns float values off.
                this.Properties.Mask.EditMask = (this.ThousandsSeparator ? "n" : "f") + value;
            }
        }

        private bool thousandsSeparator;

        public bool ThousandsSeparator
        {
            get { return this.thousandsSeparator; }
            set
            {
                this.thousandsSeparator = value;
                // Re-running the DecimalPlaces setter rebuilds the mask, so the two properties may
                // be set in either order.
                this.DecimalPlaces = this.decimalPlaces;
            }
        }

        public decimal Increment
        {
            get { return this.Properties.Increment; }
            set { this.Properties.Increment = value; }
        }

        public decimal Maximum
        {
            get { return this.Properties.MaxValue; }
            set { this.Properties.MaxValue = value; }
        }

        public decimal Minimum
        {
            get { return this.Properties.MinValue; }
            set { this.Properties.MinValue = value; }
        }

        public event EventHandler ValueChanged
        {
            add { this.EditValueChanged += value; }
            remove { this.EditValueChanged -= value; }
        }

        // The designer code brackets the settings with these, as for a NumericUpDown.
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public XNumericUpDown() : base()
        {

        }
    }
}
