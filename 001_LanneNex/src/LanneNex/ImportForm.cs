/*
 * Open fills an in-memory table with one row per usable line of the chosen file, and every row
 * starts ticked. The grid edits that table directly. Import then appends the rows that are still
 * ticked to bets.txt in Form1.cur_directory and calls Form1.ReadActiveRaces. Opening another file
 * replaces the rows. Importing leaves them in place, so pressing Import twice appends the same
 * rows twice.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CSharpAPI5;
using CSharpAPI5.Utils;
using DevExpress.XtraEditors;

namespace LanneNex
{
    /// <summary>
    /// Imports selections from an exported selections file (the bets.txt format: "market";"name";
    /// "start";"selection", a blank selection meaning the whole market): the ticked rows are added
    /// to the instance's bets.txt and the active races are read again.
    /// </summary>
    public partial class ImportForm : XtraUserControl
    {
        /// <summary>
        /// Backs the grid. Its column order (Import, MarketId, MarketName, StartTime, SelectionId)
        /// must match the Rows.Add call in open_button_Click.
        /// </summary>
        private DataTable rows = new DataTable();

        public ImportForm()
        {
            InitializeComponent();
            this.rows.Columns.Add("Import", typeof(bool));
            foreach (string c in new[] { "MarketId", "MarketName", "StartTime", "SelectionId" })
                this.rows.Columns.Add(c, typeof(string));
            this.selections_grid.DataSource = this.rows;
        }

        private void open_button_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog { DefaultExt = ".txt", Filter = "Text files (*.txt)|*.txt" };
                if (fd.ShowDialog() != DialogResult.OK) return;
                // The table is cleared only after a file has been chosen, so cancelling the dialog
                // keeps the current rows.
                this.rows.Rows.Clear();
                foreach (string line in File.ReadAllLines(fd.FileName))
                {
                    // Each field is trimmed of spaces and then of double quotes. For example,
                    // "1.2"; "R1";"12:00";"" gives 1.2, R1, 12:00 and an empty selection. A
                    // semicolon inside a quoted field still splits it. Lines with fewer than four
                    // fields are skipped, and fields after the fourth are dropped.
                    string[] f = line.Split(';').Select(p => p.Trim().Trim('"')).ToArray();
                    if (f.Length >= 4)
                        this.rows.Rows.Add(true, f[0], f[1], f[2], f[3]);
                }
                this.file_label.Text = fd.FileName;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                XtraMessageBox.Show("File cannot be loaded.", "Error");
            }
        }

        private void import_button_Click(object sender, EventArgs e)
        {
            try
            {
                // A checkbox cell holding DBNull counts as unticked.
                var chosen = this.rows.Rows.Cast<DataRow>().Where(r => r["Import"] is bool && (bool)r["Import"]).ToList();
                // The true argument opens bets.txt for appending and creates it if it is absent.
                // Each row is written quoted again, in the same format it was read, and ends with
                // \n only.
                using (StreamWriter sw = new StreamWriter(Path.Combine(Form1.cur_directory, "bets.txt"), true))
                    foreach (DataRow r in chosen)
                        sw.Write(string.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\"\n", r["MarketId"], r["MarketName"], r["StartTime"], r["SelectionId"]));
                Form1.ReadActiveRaces();
                this.file_label.Text = chosen.Count + " selections imported.";
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl selections_grid;
        private DevExpress.XtraGrid.Views.Grid.GridView selections_gridview;
        private XLabel file_label;
        private XButton open_button;
        private XButton import_button;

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
            this.selections_grid = new DevExpress.XtraGrid.GridControl();
            this.selections_gridview = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.file_label = new CSharpAPI5.XLabel();
            this.open_button = new CSharpAPI5.XButton();
            this.import_button = new CSharpAPI5.XButton();
            ((System.ComponentModel.ISupportInitialize)(this.selections_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selections_gridview)).BeginInit();
            this.SuspendLayout();
            // 
            // selections_grid
            // 
            this.selections_grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.selections_grid.Location = new System.Drawing.Point(3, 32);
            this.selections_grid.MainView = this.selections_gridview;
            this.selections_grid.Name = "selections_grid";
            this.selections_grid.Size = new System.Drawing.Size(494, 265);
            this.selections_grid.TabIndex = 2;
            // 
            // selections_gridview
            // 
            this.selections_gridview.GridControl = this.selections_grid;
            this.selections_gridview.Name = "selections_gridview";
            this.selections_gridview.OptionsView.ShowGroupPanel = false;
            // 
            // file_label
            // 
            this.file_label.Location = new System.Drawing.Point(174, 8);
            this.file_label.Name = "file_label";
            this.file_label.Size = new System.Drawing.Size(0, 13);
            this.file_label.TabIndex = 3;
            // 
            // open_button
            // 
            this.open_button.Location = new System.Drawing.Point(3, 3);
            this.open_button.Name = "open_button";
            this.open_button.Size = new System.Drawing.Size(80, 23);
            this.open_button.TabIndex = 0;
            this.open_button.Text = "Open...";
            this.open_button.Click += new System.EventHandler(this.open_button_Click);
            // 
            // import_button
            // 
            this.import_button.Location = new System.Drawing.Point(89, 3);
            this.import_button.Name = "import_button";
            this.import_button.Size = new System.Drawing.Size(80, 23);
            this.import_button.TabIndex = 1;
            this.import_button.Text = "Import";
            this.import_button.Click += new System.EventHandler(this.import_button_Click);
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.file_label);
            this.Controls.Add(this.import_button);
            this.Controls.Add(this.open_button);
            this.Controls.Add(this.selections_grid);
            this.Name = "ImportForm";
            this.Size = new System.Drawing.Size(500, 300);
            ((System.ComponentModel.ISupportInitialize)(this.selections_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selections_gridview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
