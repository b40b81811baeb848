/*
 * A countdown dialog that closes itself with OK, or with Cancel if the user presses it. A Windows
 * Forms timer ticks once a second and lowers secondsLeft. The outcome is passed through a static
 * flag, so whoever shows the dialog can read it after the window is gone. Both buttons stop the
 * timer before closing, so no tick can run on a closing form.
 */
using System;
using System.Windows.Forms;
using CSharpAPI5;

namespace LanneNex
{
    /// <summary>
    /// Asks before a scheduled action. Cancel stops the action (confirmWithTimer_cancel); OK, or
    /// the end of the countdown, lets it go ahead.
    /// </summary>
    public partial class ConfirmWithTimer : XtraFormShadow
    {
        /// <summary>
        /// Set by Cancel; read by the caller once the dialog is gone.
        /// </summary>
        public static bool confirmWithTimer_cancel = false;

        private int secondsLeft;

        public ConfirmWithTimer(string message, int seconds = 10)
        {
            // The flag is static and shared, so it is reset here; otherwise a Cancel on an earlier
            // dialog would carry over to this one.
            confirmWithTimer_cancel = false;
            InitializeComponent();
            this.message_label.Text = message;
            this.secondsLeft = seconds;
            this.ShowCountdown();
        }

        private void ShowCountdown()
        {
            this.countdown_label.Text = "Going ahead in " + this.secondsLeft + " s";
        }

        private void countdown_timer_Tick(object sender, EventArgs e)
        {
            // With the default 10 seconds, the label shows 9, 8, … and the ninth tick brings it to
            // 1. That tick closes the form with OK, about 9 s after the dialog opened.
            this.secondsLeft--;
            this.ShowCountdown();
            // The last second is the caller's: ScheduleReload aborts this window's thread when its own wait of as many
            // seconds ends, so the window is gone before then.
            if (this.secondsLeft <= 1)
            {
                this.countdown_timer.Stop();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            this.countdown_timer.Stop();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancel_button_Click(object sender, EventArgs e)
        {
            this.countdown_timer.Stop();
            // The flag is set before Close, so it is already true when the caller sees the Cancel
            // result.
            confirmWithTimer_cancel = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private XLabel message_label;
        private XLabel countdown_label;
        private XButton ok_button;
        private XButton cancel_button;
        private Timer countdown_timer;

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
            this.components = new System.ComponentModel.Container();
            this.message_label = new CSharpAPI5.XLabel();
            this.countdown_label = new CSharpAPI5.XLabel();
            this.ok_button = new CSharpAPI5.XButton();
            this.cancel_button = new CSharpAPI5.XButton();
            this.countdown_timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // message_label
            // 
            this.message_label.AutoSize = false;
            this.message_label.Location = new System.Drawing.Point(12, 12);
            this.message_label.Name = "message_label";
            this.message_label.Size = new System.Drawing.Size(330, 60);
            this.message_label.TabIndex = 0;
            // 
            // countdown_label
            // 
            this.countdown_label.Location = new System.Drawing.Point(12, 80);
            this.countdown_label.Name = "countdown_label";
            this.countdown_label.Size = new System.Drawing.Size(120, 13);
            this.countdown_label.TabIndex = 1;
            // 
            // ok_button
            // 
            this.ok_button.Location = new System.Drawing.Point(186, 104);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(75, 23);
            this.ok_button.TabIndex = 2;
            this.ok_button.Text = "OK";
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // cancel_button
            // 
            this.cancel_button.Location = new System.Drawing.Point(267, 104);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(75, 23);
            this.cancel_button.TabIndex = 3;
            this.cancel_button.Text = "Cancel";
            this.cancel_button.Click += new System.EventHandler(this.cancel_button_Click);
            // 
            // countdown_timer
            // 
            this.countdown_timer.Enabled = true;
            this.countdown_timer.Interval = 1000;
            this.countdown_timer.Tick += new System.EventHandler(this.countdown_timer_Tick);
            // 
            // ConfirmWithTimer
            // 
            this.AcceptButton = this.ok_button;
            this.CancelButton = this.cancel_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 139);
            this.Controls.Add(this.cancel_button);
            this.Controls.Add(this.ok_button);
            this.Controls.Add(this.countdown_label);
            this.Controls.Add(this.message_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConfirmWithTimer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Confirm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
