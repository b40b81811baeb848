using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using LanneNex;

namespace CSharpAPI5.Utils
{
    /// <summary>
    /// Helpers shared by the whole program: logging, UK dates, the key/value property store,
    /// HTTP, files and exports. The price and selection helpers are in Utilities.Prices.cs.
    /// </summary>
    public static partial class Utilities
    {
        public enum ExportFileType { CSV, XLS, PDF }

        static readonly object writeLock = new object();
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        #region logging
        // Appends text to a file of the working folder; null means the day's log
        // (log<yyyyMMdd>.txt). With stamp the text is preceded by the time.
        public static void write(string text, string file = null, bool stamp = false)
        {
            try
            {
                lock (writeLock)
                    File.AppendAllText(file ?? "log" + GetDateSuffix() + ".txt", (stamp ? Form1.Now().ToString("HH:mm:ss ", inv) : "") + text);
            }
            catch { }
        }

        public static void writeT(string text, string file) { write(text, file, true); }

        // Debug text goes to the weekly debug file.
        public static void writeD(string text) { write(text, Form1.debugweek); }

        public static void Exc(this Exception ex) { Exc(ex == null ? "null exception" : ex.ToString()); }

        public static void Exc(string message)
        {
            try { write("\n" + Form1.Now().ToString("yyyy-MM-dd HH:mm:ss", inv) + " " + message, Form1.debugweek); }
            catch { }
        }
        #endregion

        #region dates
        static TimeZoneInfo uk;
        static TimeZoneInfo UK
        {
            get
            {
                if (uk == null)
                    try { uk = TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time"); }
                    catch { uk = TimeZoneInfo.FindSystemTimeZoneById("Europe/London"); }
                return uk;
            }
        }

        // ISO 8601 week (Monday to Sunday; week 1 holds the year's first Thursday).
        public static int GetWeekNumber(DateTime date)
        {
            DayOfWeek d = inv.Calendar.GetDayOfWeek(date);
            if (d >= DayOfWeek.Monday && d <= DayOfWeek.Wednesday) date = date.AddDays(3);
            return inv.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        // UK time (GMT or BST) of a local or UTC time.
        public static DateTime ToBST(DateTime time) { return TimeZoneInfo.ConvertTime(time, UK); }

        public static bool IsDSTInUK() { return UK.IsDaylightSavingTime(DateTime.UtcNow); }

        public static DateTime GetLocalTime(DateTime time) { return GetLocalTime(time, TimeSpan.Zero); }

        // A UK time (or a UTC/local one, by its Kind) shifted by diff, shown in the time zone the
        // user picked (Options.TIMEZONE).
        public static DateTime GetLocalTime(DateTime time, TimeSpan diff)
        {
            var from = time.Kind == DateTimeKind.Utc ? TimeZoneInfo.Utc : time.Kind == DateTimeKind.Local ? TimeZoneInfo.Local : UK;
            var to = CSharpAPI5.WJS.Utils.TimeZoneInformation.GetTimeZone(CSharpAPI5.WJS.Utils.TimeZoneInformation.TimeZoneNames[Form1.InO.TIMEZONE]).Zone;
            return TimeZoneInfo.ConvertTime(time.Add(diff), from, to);
        }

        public static bool IsToday(DateTime date) { return date.Date == ToBST(DateTime.Now).Date; }

        // The selected day as yyyyMMdd, the suffix of the day files.
        public static string GetDateSuffix() { return Form1.selected_date.ToString("yyyyMMdd", inv); }
        #endregion

        #region properties
        // The user's saved settings: one KEY=value line per setting in properties.conf of the
        // working folder. Keys are the control names in upper case.
        const string propertiesFile = "properties.conf";

        static Dictionary<string, string> LoadProperties()
        {
            var d = new Dictionary<string, string>();
            if (File.Exists(propertiesFile))
                foreach (string line in File.ReadAllLines(propertiesFile))
                {
                    int i = line.IndexOf('=');
                    if (i > 0) d[line.Substring(0, i)] = line.Substring(i + 1);
                }
            return d;
        }

        static void SaveProperties(Dictionary<string, string> d)
        {
            lock (writeLock) File.WriteAllLines(propertiesFile, d.Select(p => p.Key + "=" + p.Value).ToArray());
        }

        public static string GetProperty(string key)
        {
            string v;
            return LoadProperties().TryGetValue(key.ToUpper(), out v) ? v : "";
        }

        // Stores each default whose key is not saved yet, then shows the saved values in the
        // form's controls of those names. encrypted: control name -> password of values kept
        // encrypted.
        public static void AddNewProperty(Control form, Dictionary<string, string> defaults, Dictionary<string, string> encrypted)
        {
            var props = LoadProperties();
            foreach (var p in defaults)
                if (!props.ContainsKey(p.Key.ToUpper()))
                    props[p.Key.ToUpper()] = encrypted.ContainsKey(p.Key) && p.Value != "" ? EncDec.Encrypt(p.Value, encrypted[p.Key]) : p.Value;
            SaveProperties(props);

            foreach (var p in defaults)
            {
                Control c = form.Controls.Find(p.Key, true).FirstOrDefault();
                if (c == null) continue;
                string v = props[p.Key.ToUpper()];
                SetControlValue(c, encrypted.ContainsKey(p.Key) && v != "" ? EncDec.Decrypt(v, encrypted[p.Key]) : v);
            }
        }

        public static void SaveControlProperty(List<Control> controls, Dictionary<string, string> encrypted)
        {
            var props = LoadProperties();
            foreach (Control c in controls)
            {
                string v = GetControlValue(c);
                props[c.Name.ToUpper()] = encrypted.ContainsKey(c.Name) && v != "" ? EncDec.Encrypt(v, encrypted[c.Name]) : v;
            }
            SaveProperties(props);
        }

        static string GetControlValue(Control c)
        {
            if (c is DevExpress.XtraEditors.CheckEdit) return ((DevExpress.XtraEditors.CheckEdit)c).Checked ? "1" : "0";
            if (c is DevExpress.XtraEditors.SpinEdit) return ((DevExpress.XtraEditors.SpinEdit)c).Value.ToString(inv);
            return c.Text;
        }

        static void SetControlValue(Control c, string v)
        {
            if (c is DevExpress.XtraEditors.CheckEdit) ((DevExpress.XtraEditors.CheckEdit)c).Checked = v == "1";
            else if (c is DevExpress.XtraEditors.SpinEdit) ((DevExpress.XtraEditors.SpinEdit)c).Value = v == "" ? 0 : decimal.Parse(v, inv);
            else c.Text = v;
        }
        #endregion

        #region http and outside services
        static void UseProxy(WebRequest r)
        {
            if (GetProperty("PROXY_SUPPORT") == "1" && frmLogin.webProxy != null) r.Proxy = frmLogin.webProxy;
        }

        // Posts form data and returns the response text.
        public static string HttpPost(string url, string data)
        {
            var req = WebRequest.Create(url);
            UseProxy(req);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes(data);
            using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var resp = req.GetResponse())
            using (var r = new StreamReader(resp.GetResponseStream()))
                return r.ReadToEnd();
        }

        // The headers of a HEAD request, e.g. to see whether a feed changed size.
        public static WebHeaderCollection GetHeadContent(string url)
        {
            var req = WebRequest.Create(url);
            UseProxy(req);
            req.Method = "HEAD";
            using (var resp = req.GetResponse()) return resp.Headers;
        }

        public static LanneNex.betfair.UK.exchange.BFExchangeService GetBFExchangeService_UK()
        {
            var s = new LanneNex.betfair.UK.exchange.BFExchangeService();
            if (GetProperty("PROXY_SUPPORT") == "1" && frmLogin.webProxy != null) s.Proxy = frmLogin.webProxy;
            return s;
        }

        public static LanneNex.betfair.AU.exchange.BFExchangeService GetBFExchangeService_AU()
        {
            var s = new LanneNex.betfair.AU.exchange.BFExchangeService();
            if (GetProperty("PROXY_SUPPORT") == "1" && frmLogin.webProxy != null) s.Proxy = frmLogin.webProxy;
            return s;
        }

        public static LanneNex.vendor.api.VendorService GetBFVendorService()
        {
            var s = new LanneNex.vendor.api.VendorService();
            if (GetProperty("PROXY_SUPPORT") == "1" && frmLogin.webProxy != null) s.Proxy = frmLogin.webProxy;
            return s;
        }
        #endregion

        #region files, lists and export
        // Lists travel (pipe, data files, remote service) as base64 of their binary form, so the
        // [NonSerialized] fields stay out.
        public static string SerilizeList<T>(IEnumerable<T> list)
        {
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, new List<T>(list));
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static List<T> DeserilizeList<T>(string s)
        {
            using (var ms = new MemoryStream(Convert.FromBase64String(s)))
                return (List<T>)new BinaryFormatter().Deserialize(ms);
        }

        public static string HashString(string s)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        public static string ImplodeList<T>(string separator, IEnumerable<T> list) { return string.Join(separator, list); }

        // Comma separated text to a table with as many columns as the longest line.
        public static DataTable ParseCSV(string data)
        {
            var t = new DataTable();
            foreach (string line in data.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != ""))
            {
                string[] cells = line.Split(',');
                while (t.Columns.Count < cells.Length) t.Columns.Add();
                t.Rows.Add(cells);
            }
            return t;
        }

        // "row_column_value" triples joined by commas (the scenarios grid) to one int[] per row.
        public static List<int[]> ParseGridValues(string s, int columns)
        {
            var rows = new List<int[]>();
            foreach (string[] t in s.Split(',').Select(p => p.Split('_')).Where(t => t.Length > 2))
            {
                int r = int.Parse(t[0]);
                while (rows.Count <= r) rows.Add(new int[columns]);
                rows[r][int.Parse(t[1])] = int.Parse(t[2]);
            }
            return rows;
        }

        // A null file name exports to data<yyyyMMdd>.<type> in the working folder; open shows the
        // file afterwards. Errors are logged, or passed on when rethrow is set.
        public static void ExportGridTo(GridView view, string fileName, ExportFileType type, bool open, bool rethrow)
        {
            try
            {
                if (fileName == null) fileName = "data" + GetDateSuffix() + "." + type.ToString().ToLower();
                if (type == ExportFileType.CSV) view.ExportToCsv(fileName);
                else if (type == ExportFileType.XLS) view.ExportToXls(fileName);
                else view.ExportToPdf(fileName);
                if (open) Process.Start(fileName);
            }
            catch (Exception ex)
            {
                if (rethrow) throw;
                ex.Exc();
            }
        }

        public static void SaveStrategy(Form1 form)
        {
            using (var d = new SaveFileDialog { Filter = "Settings (*.txt)|*.txt|All files (*.*)|*.*", FileName = "settings.txt" })
                if (d.ShowDialog(form) == DialogResult.OK)
                    File.WriteAllText(d.FileName, Form1.InO.ToString());
        }

        // Loads a settings file (asked for when fileName is null) as the current options.
        public static void LoadStrategy(string fileName, Form1 form)
        {
            if (fileName == null)
                using (var d = new OpenFileDialog { Filter = "Settings (*.txt)|*.txt|All files (*.*)|*.*" })
                {
                    if (d.ShowDialog(form) != DialogResult.OK) return;
                    fileName = d.FileName;
                }
            // A file that is no settings file aborts the load (LoadNewOptions logs why): the options in use stay.
            Options kept = Form1.InO;
            try { Form1.LoadNewOptions(fileName); }
            catch { Form1.InO = kept; return; }
            Form1.AfterLoadNewOptions(false);
            Form1.SaveOptions();
        }

        // Settled bets of a day (the "B" lines of bets<yyyyMMdd>.txt, the last line of each bet):
        // [0] = P/L per market.
        public static Dictionary<int, double>[] ReadPL(DateTime date)
        {
            var pl = new Dictionary<int, double>();
            foreach (var b in ReadSettledBets("bets" + date.ToString("yyyyMMdd", inv) + ".txt"))
            {
                int m = int.Parse(b.MarketId.Substring(b.MarketId.IndexOf('.') + 1));
                pl[m] = (pl.ContainsKey(m) ? pl[m] : 0) + b.Profit;
            }
            return new[] { pl };
        }

        static List<Api_ng_sample_code.TO.ClearedOrderSummary> ReadSettledBets(string file)
        {
            if (!File.Exists(file)) return new List<Api_ng_sample_code.TO.ClearedOrderSummary>();
            return File.ReadAllLines(file).Where(l => l.StartsWith("B;")).Select(l => MatchedBet.ParseBet(l.Trim().Split(';')))
                .Where(b => b != null).GroupBy(b => b.BetId).Select(g => g.Last()).OrderBy(b => b.SettledDate).ToList();
        }

        // Figures of one day's log: pl and maxloss (lowest running P/L) from the day's settled
        // bets, nomarkets (markets bet on) and sim (1 when the bets were simulated).
        public static Dictionary<string, float> AnalizeLogs(string logFile)
        {
            var places = File.ReadAllLines(logFile).Select(l => l.Split('\t')).Where(c => c[0] == "Place" && c.Length > 1).ToList();
            double run = 0, low = 0;
            foreach (var b in ReadSettledBets(Path.Combine(Path.GetDirectoryName(logFile), "bets" + Path.GetFileName(logFile).Substring(3))))
                low = Math.Min(low, run += b.Profit);
            return new Dictionary<string, float>
            {
                { "pl", (float)run }, { "maxloss", (float)low },
                { "nomarkets", places.Select(c => c[1]).Distinct().Count() },
                { "sim", places.Any(c => c.Length > 2 && c[2] == "SIM") ? 1 : 0 }
            };
        }
        #endregion

        #region misc
        public static string ShowWithCurrency(double value, string currency)
        {
            string symbol = currency == "GBP" ? "£" : currency == "EUR" ? "€" : currency == "USD" ? "$" : currency + " ";
            return symbol + value.ToString("0.00", Form1.culture_GB);
        }

        // Decimal odds as the simplest fraction {numerator, denominator} of the winnings,
        // e.g. 3.5 gives {5, 2}.
        public static int[] ToFranctionalOdds(double odds)
        {
            for (int den = 1; ; den++)
                if (Math.Abs((odds - 1) * den - Math.Round((odds - 1) * den)) < 0.01 || den == 100)
                    return new[] { (int)Math.Round((odds - 1) * den), den };
        }

        // 1 -> "1st", 2 -> "2nd", 11 -> "11th", 23 -> "23rd".
        public static string AddOrdinal(int n)
        {
            if (n % 100 >= 11 && n % 100 <= 13) return n + "th";
            return n + (n % 10 == 1 ? "st" : n % 10 == 2 ? "nd" : n % 10 == 3 ? "rd" : "th");
        }

        // The key of the entry whose value is nearest the target.
        public static int GetIndexOfClosestNumber(List<KeyValuePair<int, double>> list, double target)
        {
            return list.OrderBy(p => Math.Abs(p.Value - target)).First().Key;
        }

        // Builds the repeating timer that drives a flow step (one tick a second), ticking on the
        // main window's thread: a download the step starts there reports back there, after the
        // step has hooked its end.
        public class RunTimer
        {
            public System.Timers.Timer Create(System.Timers.ElapsedEventHandler handler)
            {
                var t = new System.Timers.Timer(1000);
                t.SynchronizingObject = Form1.mainform;
                t.Elapsed += handler;
                t.Start();
                return t;
            }
        }
        #endregion
    }
}
