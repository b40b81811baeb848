/*
 * Startup splash window built on the DevExpress splash screen. It shows a logo, a marquee bar, a
 * progress bar and a status label, and the label text can be changed through splash commands.
 */
using DevExpress.XtraSplashScreen;
using CSharpAPI5;
using System;

namespace LanneNex
{
    public class SplashScreen1 : SplashScreen
    {
        #region Enums
        public enum SplashScreenCommand
        {
            Inc1,
            ShowOnly,
        }
        #endregion
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl ProgressLabelControl;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        /// <summary>
        /// This field is public so callers can move the progress bar directly. Its maximum is
        /// int.MaxValue.
        /// </summary>
        public DevExpress.XtraEditors.ProgressBarControl progress_popupProgressBarControl;
        private System.ComponentModel.IContainer components = null;

        public SplashScreen1()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates pictureEdit2, and it replaces
            // the designer image.
            pictureEdit2.Image = Form1.GetImage2("bbplogo2");
        }

        /// <summary>
        /// The base handler runs first. Both Inc1 and ShowOnly change the label only when the
        /// argument is a string, and other arguments are ignored.
        /// </summary>
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
            if (cmd is SplashScreenCommand)
            {
                if ((SplashScreenCommand)cmd == SplashScreenCommand.Inc1 || (SplashScreenCommand)cmd == SplashScreenCommand.ShowOnly)
                {
                    if (arg is string)
                    { ProgressLabelControl.Text = arg.ToString(); }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen1));
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ProgressLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.progress_popupProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(12, 207);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(509, 12);
            this.marqueeProgressBarControl1.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl1.Location = new System.Drawing.Point(12, 241);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(143, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Copyright © 2013 LanneNexPRO";
            // 
            // ProgressLabelControl
            // 
            this.ProgressLabelControl.Location = new System.Drawing.Point(12, 182);
            this.ProgressLabelControl.Name = "ProgressLabelControl";
            this.ProgressLabelControl.Size = new System.Drawing.Size(50, 13);
            this.ProgressLabelControl.TabIndex = 7;
            this.ProgressLabelControl.Text = "Starting...";
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.EditValue = resources.GetObject("pictureEdit2.EditValue");
            this.pictureEdit2.Location = new System.Drawing.Point(12, 12);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new System.Drawing.Size(510, 159);
            this.pictureEdit2.TabIndex = 9;
            // 
            // progress_popupProgressBarControl
            // 
            this.progress_popupProgressBarControl.Location = new System.Drawing.Point(12, 225);
            this.progress_popupProgressBarControl.Name = "progress_popupProgressBarControl";
            this.progress_popupProgressBarControl.Properties.Maximum = int.MaxValue;
            this.progress_popupProgressBarControl.Size = new System.Drawing.Size(509, 10);
            this.progress_popupProgressBarControl.TabIndex = 10;
            // 
            // SplashScreen1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 274);
            this.Controls.Add(this.pictureEdit2);
            this.Controls.Add(this.progress_popupProgressBarControl);
            this.Controls.Add(this.ProgressLabelControl);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Name = "SplashScreen1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
