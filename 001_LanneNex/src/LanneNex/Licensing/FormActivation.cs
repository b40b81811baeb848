/*
 * The token is checked with Lic.IsValidGUID before any request is made, and the server's reply
 * text is shown in message_label. The caller may set RegistrationPanel so that its
 * ShowRegistration refreshes afterwards. The button is disabled while the request is awaited, so
 * the same token cannot be sent twice at once.
 */
using System;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex.Licensing;

namespace LanneNex
{
    /// <summary>
    /// Enters a licence token: it is registered with the licence server (Lic.RegisterToken) and
    /// the registration panel reads the licence again.
    /// </summary>
    public partial class FormActivation : XtraFormShadow
    {
        public RegistrationPanel RegistrationPanel { get; set; }

        public FormActivation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This handler is async void, so nothing awaits it and its exceptions are caught and
        /// logged here. The finally block re-enables the button on every path, including the
        /// invalid-token return.
        /// </summary>
        private async void activate_button_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming lets a pasted token with surrounding spaces pass the check.
                string token = this.token_textbox.Text.Trim();
                if (!Lic.IsValidGUID(token))
                {
                    this.message_label.Text = "Please enter a valid token.";
                    return;
                }
                this.activate_button.Enabled = false;
                this.message_label.Text = await Lic.RegisterToken(token);
                // The panel is refreshed whatever text the server returned, success or not.
                if (this.RegistrationPanel != null)
                    this.RegistrationPanel.ShowRegistration();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            finally
            {
                this.activate_button.Enabled = true;
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private XLabel token_label;
        private XTextBox token_textbox;
        private XLabel message_label;
        private XButton activate_button;
        private XButton close_button;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.token_label = new CSharpAPI5.XLabel();
            this.token_textbox = new CSharpAPI5.XTextBox();
            this.message_label = new CSharpAPI5.XLabel();
            this.activate_button = new CSharpAPI5.XButton();
            this.close_button = new CSharpAPI5.XButton();
            this.SuspendLayout();
            // 
            // token_label
            // 
            this.token_label.Location = new System.Drawing.Point(12, 15);
            this.token_label.Name = "token_label";
            this.token_label.Size = new System.Drawing.Size(70, 13);
            this.token_label.TabIndex = 0;
            this.token_label.Text = "Licence token:";
            // 
            // token_textbox
            // 
            this.token_textbox.Location = new System.Drawing.Point(100, 12);
            this.token_textbox.Name = "token_textbox";
            this.token_textbox.Size = new System.Drawing.Size(262, 20);
            this.token_textbox.TabIndex = 1;
            // 
            // message_label
            // 
            this.message_label.AutoSize = false;
            this.message_label.Location = new System.Drawing.Point(12, 40);
            this.message_label.Name = "message_label";
            this.message_label.Size = new System.Drawing.Size(350, 30);
            this.message_label.TabIndex = 2;
            // 
            // activate_button
            // 
            this.activate_button.Location = new System.Drawing.Point(206, 76);
            this.activate_button.Name = "activate_button";
            this.activate_button.Size = new System.Drawing.Size(75, 23);
            this.activate_button.TabIndex = 3;
            this.activate_button.Text = "Activate";
            this.activate_button.Click += new System.EventHandler(this.activate_button_Click);
            // 
            // close_button
            // 
            this.close_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.close_button.Location = new System.Drawing.Point(287, 76);
            this.close_button.Name = "close_button";
            this.close_button.Size = new System.Drawing.Size(75, 23);
            this.close_button.TabIndex = 4;
            this.close_button.Text = "Close";
            // 
            // FormActivation
            // 
            this.AcceptButton = this.activate_button;
            this.CancelButton = this.close_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 111);
            this.Controls.Add(this.close_button);
            this.Controls.Add(this.activate_button);
            this.Controls.Add(this.message_label);
            this.Controls.Add(this.token_textbox);
            this.Controls.Add(this.token_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormActivation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activation";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
