/*
 * Extends the DevExpress LabelControl with a TextAlign property expressed as a WinForms
 * ContentAlignment. The property maps onto the control's horizontal text alignment, so code
 * written against the standard label API can still set and read alignment.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using CSharpAPI5.Utils;
using LanneNex;

using StringAlignment = System.Drawing.StringAlignment;

namespace CSharpAPI5
{
    public class XLabel : LabelControl
    {
        // - - - - - - - - - - - - - - - 
        public ContentAlignment TextAlign
        // - - - - - - - - - - - - - - - 
        {
            get
            {
                // Only horizontal alignment is read, so the getter always reports a Middle value.
                // Near, or any other setting, reads back as MiddleLeft.
                switch (this.Appearance.TextOptions.HAlignment)
                {
                    case HorzAlignment.Center:
                        return ContentAlignment.MiddleCenter;
                    case HorzAlignment.Far:
                        return ContentAlignment.MiddleRight;
                    default:
                        return ContentAlignment.MiddleLeft;
                }
            }

            set
            {
                // Only MiddleCenter and MiddleRight are matched exactly. Any other value, such as
                // TopRight, sets Near, so it then reads back as MiddleLeft.
                switch (value)
                {
                    case ContentAlignment.MiddleCenter:
                        this.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    default:
                        this.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                }
            }
        }

        // - - - - - - - - - -
        public XLabel() : base()
        // - - - - - - - - - -
        {

        }
    }
}
