using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LanneNex.Utils
{
    // Screenshots for the debugging package.
    public class ScreenCapture
    {
        public Image CaptureScreen()
        {
            return Capture(Screen.PrimaryScreen.Bounds);
        }

        // Saves what the window (a control's handle) shows on screen.
        public void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
        {
            Control c = Control.FromHandle(handle);
            // Saved through a stream: the program's Windows-style path is then mapped like its other files.
            using (Image img = Capture(c.RectangleToScreen(c.ClientRectangle)))
            using (var file = System.IO.File.Create(filename))
                img.Save(file, format);
        }

        static Image Capture(Rectangle r)
        {
            Bitmap bmp = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(bmp))
                g.CopyFromScreen(r.Location, Point.Empty, r.Size);
            return bmp;
        }
    }
}
