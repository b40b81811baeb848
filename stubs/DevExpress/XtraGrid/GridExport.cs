// Stand-in for the DevExpress grid exporters (ExportToCsv/Xls/Pdf): writes the rows as given (header row first) as a CSV file,
// an Excel 97 (BIFF8) workbook in an OLE compound file, or a plain PDF table in Helvetica.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DevExpress.XtraGrid
{
    internal static class GridExport
    {
        public static void Csv(string path, List<string[]> rows)
        {
            File.WriteAllLines(path, rows.Select(r => string.Join(",", r.Select(v => v == null ? "" : v.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : v))), Encoding.UTF8);
        }

        // ---- XLS: one sheet, strings as LABEL and numbers as NUMBER records ----
        static void Rec(BinaryWriter w, int type, byte[] data) { w.Write((ushort)type); w.Write((ushort)data.Length); w.Write(data); }
        static byte[] Bytes(Action<BinaryWriter> f) { var m = new MemoryStream(); using (var w = new BinaryWriter(m)) f(w); return m.ToArray(); }
        static byte[] Bof(int dt) => Bytes(w => { w.Write((ushort)0x0600); w.Write((ushort)dt); w.Write((ushort)0x0DBB); w.Write((ushort)0x07CC); w.Write(0); w.Write(6); });
        static byte[] Xf(bool style) => Bytes(w => { w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)(style ? 0xFFF5 : 0x0001)); w.Write((byte)0x20); w.Write((byte)0); w.Write((byte)0); w.Write((byte)(style ? 0 : 0xF8)); w.Write(0); w.Write(0); w.Write((ushort)0x20C0); });

        public static void Xls(string path, List<string[]> rows)
        {
            var book = new MemoryStream();
            var w = new BinaryWriter(book);
            Rec(w, 0x0809, Bof(0x0005));
            Rec(w, 0x0042, BitConverter.GetBytes((ushort)1200));
            Rec(w, 0x003D, Bytes(b => { b.Write((ushort)0); b.Write((ushort)0); b.Write((ushort)0x4000); b.Write((ushort)0x2000); b.Write((ushort)0x38); b.Write((ushort)0); b.Write((ushort)0); b.Write((ushort)1); b.Write((ushort)0x258); }));
            for (int i = 0; i < 4; i++)
                Rec(w, 0x0031, Bytes(b => { b.Write((ushort)200); b.Write((ushort)0); b.Write((ushort)0x7FFF); b.Write((ushort)400); b.Write((ushort)0); b.Write((byte)0); b.Write((byte)0); b.Write((byte)0); b.Write((byte)0); b.Write((byte)5); b.Write((byte)0); b.Write(Encoding.ASCII.GetBytes("Arial")); }));
            for (int i = 0; i < 16; i++) Rec(w, 0x00E0, Xf(true));
            Rec(w, 0x00E0, Xf(false));
            Rec(w, 0x0293, Bytes(b => { b.Write((ushort)0x8000); b.Write((byte)0); b.Write((byte)0xFF); }));
            long boundsheet = book.Position + 4;
            Rec(w, 0x0085, Bytes(b => { b.Write(0); b.Write((ushort)0); b.Write((byte)6); b.Write((byte)0); b.Write(Encoding.ASCII.GetBytes("Sheet1")); }));
            Rec(w, 0x000A, new byte[0]);
            int sheetPos = (int)book.Position;
            Rec(w, 0x0809, Bof(0x0010));
            int nrows = Math.Min(rows.Count, 65536), ncols = Math.Min(rows.Count == 0 ? 0 : rows.Max(r => r.Length), 256);
            Rec(w, 0x0200, Bytes(b => { b.Write(0); b.Write(nrows); b.Write((ushort)0); b.Write((ushort)ncols); b.Write((ushort)0); }));
            Rec(w, 0x023E, Bytes(b => { b.Write((ushort)0x06B6); b.Write((ushort)0); b.Write((ushort)0); b.Write((ushort)0x40); b.Write((ushort)0); b.Write((ushort)0); b.Write((ushort)0); b.Write(0); }));
            for (int r = 0; r < nrows; r++)
                for (int c = 0; c < Math.Min(rows[r].Length, 256); c++)
                {
                    string v = rows[r][c] ?? "";
                    if (v.Length == 0) continue;
                    if (r > 0 && double.TryParse(v, NumberStyles.Float, CultureInfo.CurrentCulture, out double d) && (!v.StartsWith("0") || v == "0" || v.StartsWith("0.")))
                        Rec(w, 0x0203, Bytes(b => { b.Write((ushort)r); b.Write((ushort)c); b.Write((ushort)16); b.Write(d); }));
                    else
                    {
                        if (v.Length > 255) v = v.Substring(0, 255);
                        Rec(w, 0x0204, Bytes(b => { b.Write((ushort)r); b.Write((ushort)c); b.Write((ushort)16); b.Write((ushort)v.Length); b.Write((byte)1); b.Write(Encoding.Unicode.GetBytes(v)); }));
                    }
                }
            Rec(w, 0x000A, new byte[0]);
            w.Flush();
            book.Position = boundsheet; w.Write(sheetPos); w.Flush();
            byte[] stream = book.ToArray();
            if (stream.Length < 4096) Array.Resize(ref stream, 4096);
            WriteCompoundFile(path, "Workbook", stream);
        }

        // OLE2 compound file (512-byte sectors) holding one stream: FAT sectors, one directory sector, then the stream.
        static void WriteCompoundFile(string path, string name, byte[] stream)
        {
            const uint Free = 0xFFFFFFFF, End = 0xFFFFFFFE, FatSect = 0xFFFFFFFD;
            int n = (stream.Length + 511) / 512, f = 1;
            while (f * 128 < f + 1 + n) f++;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }); w.Write(new byte[16]);
                w.Write((ushort)0x3E); w.Write((ushort)3); w.Write((ushort)0xFFFE); w.Write((ushort)9); w.Write((ushort)6); w.Write(new byte[6]);
                w.Write(0); w.Write(f); w.Write(f); w.Write(0); w.Write(4096); w.Write(End); w.Write(0); w.Write(End); w.Write(0);
                for (int i = 0; i < 109; i++) w.Write(i < f ? (uint)i : Free);
                for (int i = 0; i < f * 128; i++) w.Write(i < f ? FatSect : i == f ? End : i <= f + n ? (i + 1 == f + 1 + n ? End : (uint)(i + 1)) : Free);
                Action<string, byte, uint, uint, int> entry = (nm, type, child, start, size) =>
                {
                    var nb = Encoding.Unicode.GetBytes(nm); w.Write(nb); w.Write(new byte[64 - nb.Length]); w.Write((ushort)(nb.Length + 2));
                    w.Write(type); w.Write((byte)1); w.Write(Free); w.Write(Free); w.Write(child); w.Write(new byte[16 + 4 + 16]); w.Write(start); w.Write(size); w.Write(0);
                };
                entry("Root Entry", 5, 1, End, 0);
                entry(name, 2, Free, (uint)(f + 1), stream.Length);
                for (int i = 0; i < 2; i++) { w.Write(new byte[66]); w.Write((ushort)0); w.Write(Free); w.Write(Free); w.Write(Free); w.Write(new byte[36]); w.Write(0); w.Write(0L); }
                w.Write(stream); w.Write(new byte[n * 512 - stream.Length]);
            }
        }

        // ---- PDF: landscape A4 pages of a text table, column widths from their longest texts ----
        public static void Pdf(string path, List<string[]> rows)
        {
            const double pageW = 842, pageH = 595, margin = 30, lineH = 11, size = 7;
            int ncols = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
            var len = Enumerable.Range(0, ncols).Select(c => Math.Max(3, Math.Min(60, rows.Max(r => c < r.Length ? (r[c] ?? "").Split('\n').Max(l => l.Length) : 0)))).ToArray();
            double scale = (pageW - 2 * margin) / Math.Max(1, len.Sum());
            var pages = new List<string>();
            var sb = new StringBuilder();
            double y = pageH - margin;
            foreach (var (row, index) in rows.Select((r, i) => (r, i)))
            {
                int lines = row.Length == 0 ? 1 : row.Max(v => (v ?? "").Split('\n').Length);
                if (y - lines * lineH < margin) { pages.Add(sb.ToString()); sb.Clear(); y = pageH - margin; }
                double x = margin;
                for (int c = 0; c < row.Length; c++)
                {
                    var parts = (row[c] ?? "").Split('\n');
                    for (int l = 0; l < parts.Length; l++)
                    {
                        string t = parts[l].TrimEnd('\r'); int max = (int)(len[c] * scale / (size * 0.5));
                        if (t.Length > max) t = t.Substring(0, Math.Max(0, max));
                        sb.AppendFormat(CultureInfo.InvariantCulture, "BT /F{0} {1} Tf {2:0.##} {3:0.##} Td ({4}) Tj ET\n", index == 0 ? 2 : 1, size, x, y - (l + 1) * lineH + 2, PdfText(t));
                    }
                    x += len[c] * scale;
                }
                y -= lines * lineH;
            }
            pages.Add(sb.ToString());
            var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>" };
            var kids = new List<string>();
            foreach (var content in pages)
            {
                kids.Add((objs.Count + 1) + " 0 R");
                objs.Add(string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {2} 0 R >>", pageW, pageH, objs.Count + 2));
                objs.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(content) + " >>\nstream\n" + content + "endstream");
            }
            objs[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            var enc = Encoding.GetEncoding(1252);
            using (var s = File.Create(path))
            {
                var offsets = new List<long>();
                Action<string> put = t => { var b = enc.GetBytes(t); s.Write(b, 0, b.Length); };
                put("%PDF-1.4\n");
                for (int i = 0; i < objs.Count; i++) { offsets.Add(s.Position); put((i + 1) + " 0 obj\n" + objs[i] + "\nendobj\n"); }
                long xref = s.Position;
                put("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n")));
                put("trailer\n<< /Size " + (objs.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }
        static string PdfText(string t)
        {
            var enc = Encoding.GetEncoding(1252, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
            return enc.GetString(enc.GetBytes(t)).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }
    }
}
