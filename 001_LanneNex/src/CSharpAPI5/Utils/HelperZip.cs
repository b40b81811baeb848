using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace CSharpAPI5.Utils
{
    public static class HelperZip
    {
        /// <summary>
        /// Writes the files (paths relative to basedir) into a new zip at zipfile, each under its
        /// file name. Returns false, after logging, when the zip could not be written.
        /// </summary>
        public static bool Create(string zipfile, string basedir, string[] files)
        {
            try
            {
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipfile)))
                {
                    foreach (string f in files)
                    {
                        string path = basedir + f;
                        zip.PutNextEntry(new ZipEntry(Path.GetFileName(f.Replace('\\', '/'))) { DateTime = File.GetLastWriteTime(path) });
                        using (FileStream fs = File.OpenRead(path)) fs.CopyTo(zip);
                        zip.CloseEntry();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                return false;
            }
        }
    }
}
