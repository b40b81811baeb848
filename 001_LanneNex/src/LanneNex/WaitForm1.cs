/*
 * Designer-built wait form whose caption and description are fixed once in InitializeComponent.
 */
using DevExpress.XtraWaitForm;

namespace LanneNex
{
    /// <summary>
    /// The wait form SplashScreenManager shows while markets load or the service connects.
    /// </summary>
    public partial class WaitForm1 : WaitForm
    {
        public WaitForm1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WaitForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 73);
            this.Name = "WaitForm1";
            this.Text = "Please Wait";
            this.SetCaption("Please Wait");
            this.SetDescription("Loading ...");
            this.ResumeLayout(false);
        }
    }
}
