/*
 * Defines a borderless splash form, centred on screen and kept off the taskbar, with a picture at
 * the top, a read-only centred text box below it and a progress bar at the bottom. The three
 * controls are public so other code can update them while the form shows.
 */
#region Using Directives

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CSharpAPI5;
using Newtonsoft.Json.Linq;

#endregion

namespace LanneNex {
    /// <summary>
    /// Summary description for splash.
    /// </summary>
    public class Splash : XtraFormShadow {
        public System.Windows.Forms.ProgressBar progressBar1;
        public System.Windows.Forms.PictureBox pictureBox1;
        public CSharpAPI5.XTextBox progress_textedit;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        public Splash()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The range is set after InitializeComponent so it replaces the designer default; code
            // setting progressBar1.Value must keep it within 0 to 20 or the ProgressBar throws.
            progressBar1.Minimum= 0;
            progressBar1.Maximum= 20;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progress_textedit = new CSharpAPI5.XTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(220, 80);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 115);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(220, 18);
            this.progressBar1.TabIndex = 1;
            // 
            // progress_textedit
            // 
            this.progress_textedit.BackColor = System.Drawing.Color.LightSlateGray;
            this.progress_textedit.Font = new System.Drawing.Font(CSharpAPI5.Form1.DefaultFont, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.progress_textedit.ForeColor = System.Drawing.Color.Black;
            this.progress_textedit.Location = new System.Drawing.Point(3, 89);
            this.progress_textedit.Name = "progress_textedit";
            this.progress_textedit.ReadOnly = true;
            this.progress_textedit.Size = new System.Drawing.Size(220, 21);
            this.progress_textedit.TabIndex = 2;
            this.progress_textedit.TabStop = false;
            this.progress_textedit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Splash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSlateGray;
            this.ClientSize = new System.Drawing.Size(227, 141);
            this.Controls.Add(this.progress_textedit);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Splash";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
