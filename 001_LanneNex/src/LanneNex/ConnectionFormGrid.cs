/*
 * Shows a two-column status table. The rows are filled on load from Form1 statics and Settings1.
 * For each of three endpoint settings, a "checking..." row is added and the URL is probed with a
 * HEAD request on a thread-pool task. Each probe's text is written back into its own row on the UI
 * thread through BeginInvoke, so slow endpoints do not hold up the window.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using CSharpAPI5;
using CSharpAPI5.Utils;

namespace LanneNex
{
    /// <summary>
    /// Connection status: the exchange, login and connection state, the results pipe role and
    /// how each Betfair endpoint answers right now (time taken, or the error).
    /// </summary>
    public partial class ConnectionFormGrid : XtraFormShadow
    {
        /// <summary>
        /// The table is bound to the grid in the constructor, so rows added later in Load, and the
        /// Status updates from the probes, show up in the bound grid.
        /// </summary>
        private DataTable rows = new DataTable();

        public ConnectionFormGrid()
        {
            InitializeComponent();
            this.rows.Columns.Add("Item", typeof(string));
            this.rows.Columns.Add("Status", typeof(string));
            this.connection_grid.DataSource = this.rows;
        }

        private void ConnectionFormGrid_Load(object sender, EventArgs e)
        {
            try
            {
                this.rows.Rows.Add("Exchange", Settings1.Default.EXCHANGE);
                this.rows.Rows.Add("Login", Form1.loginStatus);
                // When Form1.InO is null, this row shows "OK".
                this.rows.Rows.Add("Connection", Form1.InO != null && Form1.InO.BetOpt.BAD_CONNECTION ? "Problems" : "OK");
                this.rows.Rows.Add("Results pipe", Utils.Pipe.Pipe.IamServer ? "server" : (Utils.Pipe.Pipe.IamClient ? "client" : "none"));
                this.rows.Rows.Add("Remote service", Form1.serviceclient != null ? Form1.serviceclient.State.ToString() : "not connected");
                foreach (string name in new[] { "BETFAIR_LOGIN_URL", "BETFAIR_BETTING_URL", "BETFAIR_ACCOUNT_URL" })
                {
                    // row and url are new variables on each pass, so each continuation updates the
                    // row of its own endpoint and not the last one.
                    DataRow row = this.rows.Rows.Add(name, "checking...");
                    string url = Settings1.Default[name].ToString();
                    // Check catches every exception and always returns a string, so t.Result does
                    // not rethrow. BeginInvoke is needed because the continuation runs off the UI
                    // thread.
                    Task.Run(() => Check(url)).ContinueWith(t => this.BeginInvoke(new Action(() => row["Status"] = t.Result)));
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private static string Check(string url)
        {
            // The time covers the whole request, including name lookup and connecting, not only
            // the server's reply.
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                // After 5000 ms without an answer, a WebException is raised whose status is shown
                // as the text, for example "Timeout".
                request.Timeout = 5000;
                using (request.GetResponse()) { }
            }
            catch (WebException ex)
            {
                // No response means the server was never reached, so the WebExceptionStatus name
                // is returned in place of a time.
                if (ex.Response == null)
                    return ex.Status.ToString();
                // An HTTP error response is closed and falls through to the timing line.
                ex.Response.Close();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            // Any HTTP answer, even an error status, shows the server is reachable.
            return "answers in " + sw.ElapsedMilliseconds + " ms";
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl connection_grid;
        private DevExpress.XtraGrid.Views.Grid.GridView connection_gridview;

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
            this.connection_grid = new DevExpress.XtraGrid.GridControl();
            this.connection_gridview = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.connection_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connection_gridview)).BeginInit();
            this.SuspendLayout();
            // 
            // connection_grid
            // 
            this.connection_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connection_grid.Location = new System.Drawing.Point(0, 0);
            this.connection_grid.MainView = this.connection_gridview;
            this.connection_grid.Name = "connection_grid";
            this.connection_grid.Size = new System.Drawing.Size(460, 220);
            this.connection_grid.TabIndex = 0;
            // 
            // connection_gridview
            // 
            this.connection_gridview.GridControl = this.connection_grid;
            this.connection_gridview.Name = "connection_gridview";
            this.connection_gridview.OptionsBehavior.Editable = false;
            this.connection_gridview.OptionsView.ShowGroupPanel = false;
            // 
            // ConnectionFormGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 220);
            this.Controls.Add(this.connection_grid);
            this.Name = "ConnectionFormGrid";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connection";
            this.Load += new System.EventHandler(this.ConnectionFormGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.connection_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connection_gridview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
