using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;

namespace LanneNex.Properties
{
    /// <summary>
    /// The program ships without its resource file: an image or icon that can't be found is
    /// given as a blank 16x16 placeholder of the type the Resources property returns.
    /// </summary>
    internal class PlaceholderResourceManager : ResourceManager
    {
        public PlaceholderResourceManager(string baseName, Assembly assembly) : base(baseName, assembly) { }

        public override object GetObject(string name, CultureInfo culture)
        {
            try
            {
                object o = base.GetObject(name, culture);
                if (o != null) return o;
            }
            catch (MissingManifestResourceException) { }
            PropertyInfo p = typeof(Resources).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic);
            if (p != null && p.PropertyType == typeof(Icon)) return BlankIcon();
            return new Bitmap(16, 16);
        }

        // A 16x16 32-bit icon with every pixel transparent.
        static Icon BlankIcon()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((short)0); w.Write((short)1); w.Write((short)1);                    // ICONDIR
            w.Write((byte)16); w.Write((byte)16); w.Write((byte)0); w.Write((byte)0);   // ICONDIRENTRY
            w.Write((short)1); w.Write((short)32); w.Write(40 + 16 * 16 * 4 + 16 * 4); w.Write(22);
            w.Write(40); w.Write(16); w.Write(32); w.Write((short)1); w.Write((short)32); // BITMAPINFOHEADER
            w.Write(0); w.Write(16 * 16 * 4 + 16 * 4); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(new byte[16 * 16 * 4 + 16 * 4]);                                   // pixels, AND mask
            ms.Position = 0;
            return new Icon(ms);
        }
    }
}
