/*
 * Dialog that lists every time zone's display name and stores the chosen position in
 * Form1.InO.TIMEZONE when OK is pressed. The constructor fills the combo in TimeZoneNames order,
 * so a combo position equals the stored index. Load preselects the current value, and OK reads the
 * selected position back.
 */
using System;
using System.Linq;
using CSharpAPI5;
using CSharpAPI5.WJS.Utils;

namespace LanneNex
{
    /// <summary>
    /// Picks the time zone the times are shown in (InO.TIMEZONE, an index into
    /// TimeZoneInformation.TimeZoneNames); the main window follows the option's change.
    /// </summary>
    public partial class TimeZoneForm : XtraFormShadow
    {
        /// <summary>
        /// Set by the caller before showing; it is used only to copy the window icon.
        /// </summary>
        public Form1 theForm;

        public TimeZoneForm()
        {
            InitializeComponent();
            // Items are added in TimeZoneNames order, so position i corresponds to
            // TimeZoneNames[i]; sorting or filtering here would shift every stored index.
            this.timezone_combo.Properties.Items.AddRange(TimeZoneInformation.TimeZoneNames.Select(n => TimeZoneInformation.GetTimeZone(n).DisplayName).ToArray());
        }

        private void TimeZoneForm_Load(object sender, EventArgs e)
        {
            if (this.theForm != null)
                this.Icon = this.theForm.Icon;
            // The range check stops a negative or stale TIMEZONE from throwing; an out-of-range
            // value leaves the combo empty.
            if (Form1.InO != null && Form1.InO.TIMEZONE >= 0 && Form1.InO.TIMEZONE < this.timezone_combo.Properties.Items.Count)
                this.timezone_combo.EditValue = this.timezone_combo.Properties.Items[Form1.InO.TIMEZONE];
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            // IndexOf returns -1 when nothing is selected, and the option then keeps its old
            // value. If two display names were equal, the first position would be returned.
            int i = this.timezone_combo.Properties.Items.IndexOf(this.timezone_combo.EditValue);
            if (i >= 0 && Form1.InO != null)
                Form1.InO.TIMEZONE = i;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ComboBoxEdit timezone_combo;
        private XButton ok_button;
        private XButton cancel_button;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel closes through its DialogResult without touching InO; OK has no DialogResult of
        /// its own, and ok_button_Click sets it before closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.timezone_combo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ok_button = new CSharpAPI5.XButton();
            this.cancel_button = new CSharpAPI5.XButton();
            ((System.ComponentModel.ISupportInitialize)(this.timezone_combo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // timezone_combo
            // 
            this.timezone_combo.Location = new System.Drawing.Point(12, 12);
            this.timezone_combo.Name = "timezone_combo";
            this.timezone_combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.timezone_combo.Size = new System.Drawing.Size(400, 20);
            this.timezone_combo.TabIndex = 0;
            // 
            // ok_button
            // 
            this.ok_button.Location = new System.Drawing.Point(256, 44);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(75, 23);
            this.ok_button.TabIndex = 1;
            this.ok_button.Text = "OK";
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // cancel_button
            // 
            this.cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_button.Location = new System.Drawing.Point(337, 44);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(75, 23);
            this.cancel_button.TabIndex = 2;
            this.cancel_button.Text = "Cancel";
            // 
            // TimeZoneForm
            // 
            this.AcceptButton = this.ok_button;
            this.CancelButton = this.cancel_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 79);
            this.Controls.Add(this.cancel_button);
            this.Controls.Add(this.ok_button);
            this.Controls.Add(this.timezone_combo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TimeZoneForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Time zone";
            this.Load += new System.EventHandler(this.TimeZoneForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.timezone_combo.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
