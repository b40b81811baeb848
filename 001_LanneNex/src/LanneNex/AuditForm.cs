/*
 * When the form loads, it reads the selected day's bets file from Form1.cur_directory and turns
 * each "B" and "MU" line into a grid row of strings. It also sums the profit field of the "B"
 * lines. The table is bound to the grid and the label is written only after the whole file is
 * read, so an exception partway leaves both unset and goes to Utilities.Exc.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CSharpAPI5;
using CSharpAPI5.Utils;

namespace LanneNex
{
    /// <summary>
    /// Audit of the chosen day's bets: the lines of bets&lt;date&gt;.txt (settled "B" and
    /// matched/unmatched "MU" lines, as MatchedBet.Output writes them) and the settled total.
    /// </summary>
    public partial class AuditForm : XtraFormShadow
    {
        public AuditForm()
        {
            InitializeComponent();
        }

        private void AuditForm_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable t = new DataTable();
                foreach (string c in new[] { "Type", "MarketId", "SelectionId", "BetId", "Side", "Size", "Price", "Profit", "Placed" })
                    t.Columns.Add(c, typeof(string));
                decimal total = 0;
                int settled = 0;
                // The name is "bets" plus Form1.selected_date in yyyyMMdd form plus ".txt".
                string file = Path.Combine(Form1.cur_directory, "bets" + Form1.selected_date.ToString("yyyyMMdd") + ".txt");
                // A missing file is not an error: the grid gets an empty table and the label shows
                // 0 bets and P&L 0.00.
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] f = line.Split(';');
                        // The length checks stop short lines from throwing on the field indexes.
                        // Lines of any other type, and blank lines, are skipped.
                        if (f[0] == "B" && f.Length >= 10)
                        {
                            // B;market;selection;bet;ordertype;side;size;price;profit;placed;...
                            t.Rows.Add("Settled", f[1], f[2], f[3], f[5], f[6], f[7], f[8], new DateTime(long.Parse(f[9])).ToString("HH:mm:ss"));
                            // The profit field is parsed with Form1.culture_GB, the same culture
                            // the label uses to format the total. A malformed value throws and
                            // ends the load.
                            total += decimal.Parse(f[8], Form1.culture_GB);
                            settled++;
                        }
                        else if (f[0] == "MU" && f.Length >= 11)
                        {
                            // MU;exchange;market;selection;bet;transaction;side;status;size;price;placed;...
                            t.Rows.Add(f[7], f[2], f[3], f[4], f[6], f[8], f[9], "", new DateTime(long.Parse(f[10])).ToString("HH:mm:ss"));
                        }
                    }
                this.bets_grid.DataSource = t;
                // t.Rows.Count counts the "MU" rows as well as the settled ones. A file with 3 "B"
                // and 2 "MU" lines shows "5 bets, 3 settled".
                this.total_label.Text = string.Format(Form1.culture_GB, "{0:yyyy-MM-dd}: {1} bets, {2} settled, P&L {3:0.00}", Form1.selected_date, t.Rows.Count, settled, total);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl bets_grid;
        private DevExpress.XtraGrid.Views.Grid.GridView bets_gridview;
        private XLabel total_label;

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
            this.bets_grid = new DevExpress.XtraGrid.GridControl();
            this.bets_gridview = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.total_label = new CSharpAPI5.XLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bets_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bets_gridview)).BeginInit();
            this.SuspendLayout();
            // 
            // bets_grid
            // 
            this.bets_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bets_grid.Location = new System.Drawing.Point(0, 0);
            this.bets_grid.MainView = this.bets_gridview;
            this.bets_grid.Name = "bets_grid";
            this.bets_grid.Size = new System.Drawing.Size(700, 380);
            this.bets_grid.TabIndex = 0;
            // 
            // bets_gridview
            // 
            this.bets_gridview.GridControl = this.bets_grid;
            this.bets_gridview.Name = "bets_gridview";
            this.bets_gridview.OptionsBehavior.Editable = false;
            this.bets_gridview.OptionsView.ShowGroupPanel = false;
            // 
            // total_label
            // 
            this.total_label.AutoSize = false;
            this.total_label.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.total_label.Location = new System.Drawing.Point(0, 380);
            this.total_label.Name = "total_label";
            this.total_label.Size = new System.Drawing.Size(700, 20);
            this.total_label.TabIndex = 1;
            // 
            // AuditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.bets_grid);
            this.Controls.Add(this.total_label);
            this.Name = "AuditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Audit";
            this.Load += new System.EventHandler(this.AuditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bets_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bets_gridview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
