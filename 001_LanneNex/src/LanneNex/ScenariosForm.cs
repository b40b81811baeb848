/*
 * Lets the user edit a table of extra scenarios for the selected options and saves them back as
 * text. On load it fills the combo lists and rebuilds rows from EXTRA_SCENARIOS_DETAILS, a
 * comma-separated list of "row_column_itemIndex" entries. Apply turns each row back into that
 * format, clears or sets the EXTRASCENARIOS flag, and calls Form1.AfterLoadNewOptions. The grid
 * handlers keep the delete column labelled "x", remove rows, and re-enable Apply after edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using CSharpAPI5;

namespace LanneNex
{
    public partial class ScenariosForm : XtraFormShadow
    {
        public ScenariosForm()
        {
            InitializeComponent();
        }

        private void ScenariosForm_Load(object sender, EventArgs e)
        {
            b_applyScenarios.Enabled = true;
            string i = "";
            // Builds the 24 favourite labels by adding an ordinal suffix, e.g. 22 gives "22nd" and
            // 4 gives "4th".
            for (int index = 1; index <= 24; index++)
            {
                i = index.ToString();
                if (index == 1 || index == 11 || index == 21) i += "st";
                else
                    if (index == 2 || index == 12 || index == 22) i += "nd";
                    else
                        if (index == 3 || index == 13 || index == 23) i += "rd";
                        else i += "th";

                ifav.Items.Add(i);
            }

            // The odds list is copied from Form1.CommonOddsCol, so stored odds indexes point into
            // that collection's order.
            object[] ia = new object[Form1.CommonOddsCol.Count];
            Form1.CommonOddsCol.CopyTo(ia, 0);
            odds.Items.AddRange(ia);

            List<int[]> ll = new List<int[]>();
            string sc_all = Form1.InO.GetSelOpt(-1).EXTRA_SCENARIOS_DETAILS;
            if (sc_all != null)
                foreach (string sc in sc_all.Split(','))
                {
                    string[] t = sc.Split('_');
                    // Entries with fewer than three parts are skipped, such as the empty string
                    // that an empty details value splits into; non-numeric parts make int.Parse
                    // throw.
                    if (t.Length > 2)
                    {
                        // A new row is created only when the row number reaches the list count, so
                        // rows must appear in order from 0 with no gaps. Example:
                        // "0_0_2,0_1_0,0_2_5" builds a single row {2, 0, 5}.
                        if (ll.Count <= int.Parse(t[0])) ll.Add(new int[3]);
                        ll[int.Parse(t[0])][int.Parse(t[1])] = int.Parse(t[2]);
                    }
                }


            for (int p = 0; p < ll.Count; p++)
            {
                extrascenarios_grid.Rows.Add();
                DataGridViewRow re = extrascenarios_grid.Rows[p];
                for (int i2 = 0; i2 < ll[p].Length; i2++)
                {
                    // Cells 0 to 2 are the three combo columns, and each one gets the item at its
                    // stored index.
                    DataGridViewComboBoxCell cl = (DataGridViewComboBoxCell)re.Cells[i2];
                    cl.Value = cl.Items[ll[p][i2]];
                }

                ((DataGridViewButtonCell)re.Cells[3]).Value = "x";
            }

            // EditOnEnter opens a combo cell for editing as soon as it is entered.
            extrascenarios_grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
        }
        /// <summary>
        /// Set by Apply so a caller can check whether the last save went through.
        /// </summary>
        public bool isok = false;
        private void b_applyScenarios_Click(object sender, EventArgs e)
        {
            int c;
            bool err = false;
            List<Dictionary<int, int>> ll = new List<Dictionary<int, int>>();
            foreach (DataGridViewRow r in extrascenarios_grid.Rows)
            {
                ll.Add(new Dictionary<int, int>());
                for (c = 0; c < r.Cells.Count; c++)
                    if (r.Cells[c] is DataGridViewComboBoxCell)
                    {
                        DataGridViewComboBoxCell cc = (DataGridViewComboBoxCell)r.Cells[c];
                        // The blank new-entry row is never flagged or saved. In any other row, an
                        // empty combo turns red and blocks the save. A filled combo stores its
                        // item index, which matches the index that Load reads back.
                        if (cc.Value != null || r.IsNewRow) { cc.Style.BackColor = System.Drawing.Color.White; if (!r.IsNewRow) ll[ll.Count - 1][cc.ColumnIndex] = cc.Items.IndexOf(cc.Value); }
                        else { cc.Style.BackColor = System.Drawing.Color.Red; err = true; }
                    }
            }

            if (!err)
            {
                string nn = "";
                // Row c of the list is row c of the grid. The new-entry row adds an empty
                // dictionary, so it writes nothing.
                for (c = 0; c < ll.Count; c++)
                    foreach (KeyValuePair<int, int> l in ll[c])
                        nn += c + "_" + l.Key + "_" + l.Value + ",";

                // An empty result means no scenarios, so the details are cleared and the flag is
                // turned off.
                if (nn.Length <= 2)
                {
                    Form1.InO.GetSelOpt(-1).EXTRA_SCENARIOS_DETAILS = "";
                    Form1.InO.GetSelOpt(-1).EXTRASCENARIOS = false;
                }
                else
                {
                    // Drops the trailing comma from the last entry.
                    Form1.InO.GetSelOpt(-1).EXTRA_SCENARIOS_DETAILS = nn.Remove(nn.Length - 1);
                    Form1.InO.GetSelOpt(-1).EXTRASCENARIOS = true;
                }

                b_applyScenarios.Enabled = false;
                isok = true;
            }
            else
                isok = false;

            // Runs whether or not the save succeeded.
            Form1.AfterLoadNewOptions(false);

            b_applyScenarios.Enabled = true;
        }

        private void extrascenarios_grid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            b_applyScenarios.Enabled = true;
        }

        private void extrascenarios_grid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            b_applyScenarios.Enabled = true;
        }

        private void extrascenarios_grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 3 is the delete button. The header row (-1) and the new-entry row are
            // ignored.
            if (e.ColumnIndex == 3 && e.RowIndex >= 0 && !extrascenarios_grid.Rows[e.RowIndex].IsNewRow)
            {
                extrascenarios_grid.Rows.RemoveAt(e.RowIndex);
            }
        }

        private void extrascenarios_grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            ((DataGridViewButtonCell)extrascenarios_grid.Rows[e.RowIndex].Cells[3]).Value = "x";
        }

        /// <summary>
        /// Puts the "x" back on each repaint, so the new-entry row's button also shows it.
        /// </summary>
        private void extrascenarios_grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            ((DataGridViewButtonCell)extrascenarios_grid.Rows[e.RowIndex].Cells[3]).Value = "x";
        }

        private static CultureInfo culture_GB = CultureInfo.GetCultureInfoByIetfLanguageTag("en-GB");
    }
}
