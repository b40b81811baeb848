using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace CSharpAPI5
{
    /// <summary>
    /// Grid that can show a large caption (LabelText, e.g. a message about the market shown)
    /// drawn over its rows, with an optional drop shadow.
    /// </summary>
    public class XtraGridLabel : GridControl
    {
        private string labelText;

        public string LabelText { get { return this.labelText; } set { this.labelText = value; this.Invalidate(); } }
        public Font LabelFont { get; set; }
        public Color Forecolor { get; set; }
        public bool ShowShadow { get; set; }
        public Color ShadowColor { get; set; }
        public Point ShadowOffset { get; set; }

        /// <summary>
        /// The market whose selections the grid shows.
        /// </summary>
        public LanneNex.BFMarket Market { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(this.labelText))
                return;
            Font font = this.LabelFont ?? this.Font;
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            if (this.ShowShadow)
                TextRenderer.DrawText(e.Graphics, this.labelText, font, new Rectangle(this.ShadowOffset, this.ClientSize), this.ShadowColor, flags);
            TextRenderer.DrawText(e.Graphics, this.labelText, font, this.ClientRectangle, this.Forecolor.IsEmpty ? this.ForeColor : this.Forecolor, flags);
        }

        public XtraGridLabel() : base()
        {

        }
    }
}
