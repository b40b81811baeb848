// Stand-in for DevExpress.Utils: appearance, formatting, tool tips and image collections over plain WinForms/GDI+.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable f)
                return FormatString.Contains("{") ? string.Format(FormatString, value) : f.ToString(FormatString, CultureInfo.CurrentCulture);
            return value.ToString();
        }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }

        public ContentAlignment ToContentAlignment()
        {
            int h = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            int v = VAlignment == VertAlignment.Top ? 0 : VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (v * 4 + h));
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceOptionsEx : AppearanceOptions { }

    public class AppearanceObject
    {
        public static Font DefaultFont { get; set; } = Control.DefaultFont;
        Color backColor, foreColor;
        Font font;
        public event EventHandler Changed;
        public AppearanceOptions Options { get; protected set; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; Changed?.Invoke(this, EventArgs.Empty); } }
        public Font Font { get => font ?? DefaultFont; set { font = value; Options.UseFont = value != null; Changed?.Invoke(this, EventArgs.Empty); } }

        // Puts the colours/font that were set on a WinForms control.
        public void ApplyTo(Control c)
        {
            // Controls that can't show a transparent back colour keep their own.
            if (Options.UseBackColor && !backColor.IsEmpty) try { c.BackColor = backColor; } catch (ArgumentException) { }
            if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
            if (font != null) c.Font = font;
        }
    }

    public class AppearanceObjectEx : AppearanceObject
    {
        public AppearanceObjectEx() { base.Options = new AppearanceOptionsEx(); }
        public new AppearanceOptionsEx Options => (AppearanceOptionsEx)base.Options;
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { }
        public bool Handled { get; set; }
    }

    public static class MouseWheelHelper
    {
        public static bool SmartMouseWheelProcessing { get; set; } = true;
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    // Asks its handlers what to show under the mouse over each attached control and shows it in a ToolTip.
    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public void Attach(Control c)
        {
            object shown = null;
            c.MouseMove += (s, e) =>
            {
                var a = new ToolTipControllerGetActiveObjectInfoEventArgs(c, e.Location);
                GetActiveObjectInfo?.Invoke(this, a);
                if (a.Info == null) { if (shown != null) tip.Hide(c); shown = null; return; }
                if (Equals(a.Info.Object, shown)) return;
                shown = a.Info.Object;
                tip.Show(a.Info.Text, c, e.X + 12, e.Y + 18, 5000);
            };
            c.MouseLeave += (s, e) => { tip.Hide(c); shown = null; };
        }

        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    public class ImageCollection : Component
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageList.ImageCollection Images => List.Images;
        public ImageList List { get; } = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        public void AddImage(Image image) { List.Images.Add(image); }
        public Image this[int index] => index >= 0 && index < List.Images.Count ? List.Images[index] : null;
        public int Count => List.Images.Count;
    }
}
