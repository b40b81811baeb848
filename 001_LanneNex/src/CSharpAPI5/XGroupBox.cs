/*
 * Subclasses the DevExpress GroupControl with only a default constructor, giving the forms a named
 * group box type that adds no behavior of its own.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using CSharpAPI5.Utils;
using LanneNex;


namespace CSharpAPI5
{
    public class XGroupBox : GroupControl
    {
        public XGroupBox() : base()
        {

        }
    }
}
