/*
 * Shows the virtual wallet amount from the bet options in a numeric box with two decimals. The box
 * and the options are kept apart: Load copies the option in and disables Apply, any change enables
 * Apply, and only Apply writes the amount back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CSharpAPI5.Utils;

namespace LanneNex
{
    public partial class frmVirtualWallet : XtraFormShadow
    {

        public frmVirtualWallet()
        {
            // Sets the GB culture before the controls are built, so number formatting follows it.
            Application.CurrentCulture = CSharpAPI5.Form1.culture_GB;
            InitializeComponent();

            Utilities.AddNewProperty(this, new Dictionary<string, string>() { { "virtual_wallet_uk", "0" } }, new Dictionary<string, string>());
        }

        private void frmVirtualWallet_Load(object sender, EventArgs e)
        {
            virtual_wallet_uk.Value = (decimal)CSharpAPI5.Form1.InO.BetOpt.VIRTUAL_WALLET_UK;
            apply_virtual_wallet.Enabled = false;
        }

        // The amount goes to the bet options (an amount above zero turns the virtual wallet on).
        private void apply_virtual_wallet_Click(object sender, EventArgs e)
        {
            apply_virtual_wallet.Enabled = false;
            CSharpAPI5.Form1.InO.BetOpt.VIRTUAL_WALLET_UK = (double)virtual_wallet_uk.Value;
        }

        /// <summary>
        /// This handler is wired to ValueChanged, Click and KeyPress alike.
        /// </summary>
        private void virtual_wallet_uk_ValueChanged(object sender, EventArgs e)
        {
            apply_virtual_wallet.Enabled = true;
        }
    }
}
