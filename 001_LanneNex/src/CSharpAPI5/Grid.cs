/*
 * Holds table data as plain objects. Assigning a DataTable to Grid.DataSource adds one GridRow for
 * each data row. Each cell is keyed by its column position as a string ("0", "1", ...) and holds
 * the text of the value's ToString. Each GridRow also carries a CellStyle with back and fore
 * colors.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using CommonGenius.Collections;

namespace CSharpAPI5
{
    public class Grid
    {
        public bool Enabled = false;
        public List<GridRow> Rows;
        public DataTable DataSource
        {
            set
            {
                DataTable d = value as DataTable;

                // Rows already in the list are kept, so assigning two tables in turn appends the
                // second after the first.
                foreach (DataRow dr in d.Rows)
                {
                    Rows.Add(new GridRow());
                    int i = 0;
                    foreach (object o in dr.ItemArray)
                    {
                        Rows[Rows.Count - 1].Cells[(i++) + ""] = o.ToString();
                    }
                }
            }
        }

        public Grid()
        {
            Rows = new List<GridRow>();
        }
    }

    public class GridRow
    {
        public OrderedDictionary<string, string> Cells;
        public CellStyle DefaultCellStyle = new CellStyle();

        public GridRow()
        {
            Cells = new OrderedDictionary<string, string>();
        }
    }

    public class CellStyle
    {
        public Color BackColor;
        public Color ForeColor;
    }

    public class CheckBox
    {
        public bool Checked;
        public bool Visible;
    }
}
