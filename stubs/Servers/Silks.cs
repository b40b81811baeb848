// Stand-in for Betfair's silk images (content.betfair.com/feeds_images/Horses/SilkColours/<file>): the
// file a runner's COLOURS_FILENAME names is answered with a blank placeholder image (the real art is
// not to be had); other files are not found.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace LanneNex.Stubs.Servers
{
    public class Silks
    {
        public Silks(StubHost host)
        {
            // The placeholder is drawn once, here, so that no request thread draws beside the program's.
            byte[] jpg;
            using (var silk = new Bitmap(40, 33))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(silk)) g.Clear(Color.White);
                silk.Save(ms, ImageFormat.Jpeg);
                jpg = ms.ToArray();
            }
            host.Route("/feeds_images/Horses/SilkColours/", (c, body) =>
            {
                var file = Path.GetFileName(c.Request.Url.AbsolutePath);
                if (!host.Exchange.Locked(() => host.Exchange.Markets.Any(m => m.Runners.Any(r => "c" + r.SelectionId + ".jpg" == file))))
                {
                    StubHost.Reply(c, 404, "text/plain", "not found");
                    return;
                }
                c.Response.ContentType = "image/jpeg";
                c.Response.ContentLength64 = jpg.Length;
                c.Response.OutputStream.Write(jpg, 0, jpg.Length);
                c.Response.Close();
            });
        }
    }
}
