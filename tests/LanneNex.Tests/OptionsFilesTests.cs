/*
 * These xUnit tests drive the running main window held by the shared MainWindow fixture, so
 * Form1's static state (InO, mainDataSource, selectionsToPlace) carries from one test to the next;
 * a test that changes a setting others read puts it back. Work that touches forms or options goes
 * through w.Ui so it runs on the window's thread, and private handlers are reached by name with
 * MainWindow.Call. After each action the files the program wrote in the current folder are read
 * back and checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex.Stake_Plans;
using Xunit;

namespace LanneNex.Tests
{
    public class OptionsFilesTests : IClassFixture<MainWindow>
    {
        readonly MainWindow w;
        public OptionsFilesTests(MainWindow w) { this.w = w; }
        /// <summary>
        /// File names carry the chosen date as yyyyMMdd, so 1 July 2024 gives data20240701.txt.
        /// </summary>
        static string Day => Form1.selected_date.ToString("yyyyMMdd");

        // Two markets in the grid as the date chooser loads a day (data<date>.txt).
        void LoadMarkets()
        {
            // Handles 501 and 502 are the ids the selection tests use later, in
            // selectionsToPlace[502] and in the import rows.
            var ms = new[] { new BFMarket { MarketBFHandle = 501, MarketName = "R1 Ascot", StartDate = DateTime.Today.AddHours(14), Exchange = "UK" },
                             new BFMarket { MarketBFHandle = 502, MarketName = "R2 Kempton", StartDate = DateTime.Today.AddHours(15), Exchange = "UK" } };
            File.WriteAllText("data" + Day + ".txt", Utilities.SerilizeList(ms));
            // Call matches the private handler by name and by its single argument, the date, so
            // the grid fills from the file just written.
            w.Ui(() => MainWindow.Call(w.F, "datechooser_SelectedIndexChanged", Form1.selected_date));
        }

        // J16: an option changed in the grid is written to options.txt at once and is back after
        // the next load; a settings file is loaded as the options (LoadStrategy).
        [Fact]
        public void OptionsAreSavedAtOnceAndRestored()
        {
            TestEnv.WorkFolder();
            // No save is called: setting the property on the UI thread must by itself write
            // options.txt.
            w.Ui(() => Form1.InO.BetOpt.VIRTUAL_WALLET_UK = 1234.5);
            Assert.Contains("1234.5", File.ReadAllText("options.txt"));
            var before = Form1.InO;
            w.Ui(() => Form1.LoadNewOptions("options.txt"));
            // NotSame proves the reload built a new options object, so 1234.5 below was read from
            // the file rather than kept in memory.
            Assert.NotSame(before, Form1.InO);
            Assert.Equal(1234.5, Form1.InO.BetOpt.VIRTUAL_WALLET_UK);

            // The settings file is the saved options with 1234.5 replaced by 777; LoadStrategy
            // must apply it and also write it back to options.txt.
            File.WriteAllText("settings.txt", File.ReadAllText("options.txt").Replace("1234.5", "777"));
            w.Ui(() => Utilities.LoadStrategy("settings.txt", w.F));
            Assert.Equal(777, Form1.InO.BetOpt.VIRTUAL_WALLET_UK);
            Assert.Contains("777", File.ReadAllText("options.txt"));
        }

        // Load Settings with a file that is no settings file keeps the options in use.
        [Fact]
        public void LoadingAFileThatIsNoSettingsFileKeepsTheOptions()
        {
            TestEnv.WorkFolder();
            var before = Form1.InO;
            File.WriteAllText("notes.txt", "this is not a settings file");
            w.Ui(() => Utilities.LoadStrategy("notes.txt", w.F));
            // Same, not Equal: the options object itself must not be replaced.
            Assert.Same(before, Form1.InO);
        }

        // J18: the grid's picks written to bets.txt and read back; an imported file adds picks.
        [Fact]
        public void SelectionsAreExportedAndImported()
        {
            TestEnv.WorkFolder();
            LoadMarkets();
            // The list holds the very BFMarket objects the grid shows, so the Selected values set
            // on the UI thread can be read here.
            var grid = (List<BFMarket>)Form1.mainDataSource.Cast<BFMarket>().ToList();
            w.Ui(() =>
            {
                // Selected has three states (true, null, false), and both true and null must
                // survive the round trip.
                grid[0].Selected = true; grid[1].Selected = null;
                Form1.selectionsToPlace[502] = new List<int> { 7, 8 };
                w.F.UpdateActiveRaces();
                // Everything is cleared before ReadActiveRaces, so the asserts below can pass only
                // on what bets.txt restored.
                grid[0].Selected = false; grid[1].Selected = false; Form1.selectionsToPlace.Remove(502);
                Form1.ReadActiveRaces();
            });
            Assert.Equal(3, File.ReadAllLines("bets.txt").Length);
            Assert.True(grid[0].Selected == true && grid[1].Selected == null);
            Assert.Equal(new[] { 7, 8 }, Form1.selectionsToPlace[502]);

            File.WriteAllText("bets.txt", "");
            w.Ui(() =>
            {
                var imp = new ImportForm();
                // ImportForm's private rows table is filled as the user would fill it: a tick, the
                // market handle as text, the name, then two more columns.
                var rows = (DataTable)MainWindow.Field(typeof(ImportForm), "rows", imp);
                rows.Rows.Add(true, "501", "R1 Ascot", "", "");
                rows.Rows.Add(false, "502", "R2 Kempton", "", "9");
                MainWindow.Call(imp, "import_button_Click", null, EventArgs.Empty);
            });
            Assert.True(grid[0].Selected == true);
            // The unticked row for 502 leaves that market unselected after the import.
            Assert.True(grid[1].Selected == false);
        }

        // J19: Excel and PDF from the ribbon, and the CSV the close writes, hold the grid's rows.
        [Fact]
        public void MarketGridIsExported()
        {
            TestEnv.WorkFolder();
            LoadMarkets();
            w.Ui(() =>
            {
                // The handlers get null sender and arguments.
                MainWindow.Call(w.F, "exporttoexcel_ItemClick", null, null);
                MainWindow.Call(w.F, "pdfBarButtonItem_ItemClick", null, null);
                Utilities.ExportGridTo(Form1.maingridviewstatic(), "data" + Day + ".csv", Utilities.ExportFileType.CSV, false, true);
            });
            var xls = File.ReadAllBytes("data" + Day + ".xls");
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, xls.Take(4));
            // Zero bytes are dropped before the search, so text stored with two bytes per
            // character can still be found as ASCII.
            Assert.Contains("Kempton", System.Text.Encoding.ASCII.GetString(xls.Where(b => b != 0).ToArray()));
            Assert.StartsWith("%PDF", File.ReadAllText("data" + Day + ".pdf"));
            Assert.Contains("Kempton", File.ReadAllText("data" + Day + ".pdf"));
            var csv = File.ReadAllLines("data" + Day + ".csv");
            // Two market rows give three lines, one more than the rows.
            Assert.Equal(3, csv.Length);
            Assert.Contains(csv, l => l.Contains("R1 Ascot"));
        }

        // J22: the chosen time zone moves the displayed times; BST and the week number.
        [Fact]
        public void TimesFollowTheChosenZone()
        {
            var names = CSharpAPI5.WJS.Utils.TimeZoneInformation.TimeZoneNames.ToList();
            int tokyo = names.FindIndex(n => n.EndsWith("Tokyo") || n.StartsWith("Tokyo"));
            // TIMEZONE holds an index into TimeZoneNames, so each zone is found by name, in the
            // forms either naming scheme may use.
            int india = names.FindIndex(n => n == "Asia/Kolkata" || n == "Asia/Calcutta" || n == "India Standard Time");
            // 12:00 is read as UK time. In July that is BST, 11:00 UTC, so Tokyo (UTC+9) gives
            // 20:00 and India (UTC+5:30) gives 16:30.
            var uk = new DateTime(2024, 7, 1, 12, 0, 0, DateTimeKind.Unspecified);
            int keep = Form1.InO.TIMEZONE;
            try
            {
                w.Ui(() => Form1.InO.TIMEZONE = tokyo);
                Assert.Equal(new DateTime(2024, 7, 1, 20, 0, 0), Utilities.GetLocalTime(uk));
                w.Ui(() => Form1.InO.TIMEZONE = india);
                Assert.Equal(new DateTime(2024, 7, 1, 16, 30, 0), Utilities.GetLocalTime(uk));
            }
            finally { w.Ui(() => Form1.InO.TIMEZONE = keep); }
            // ToBST adds an hour only in summer: 12:00 UTC is 13:00 in July and stays 12:00 in
            // January.
            Assert.Equal(13, Utilities.ToBST(new DateTime(2024, 7, 1, 12, 0, 0, DateTimeKind.Utc)).Hour);
            Assert.Equal(12, Utilities.ToBST(new DateTime(2024, 1, 15, 12, 0, 0, DateTimeKind.Utc)).Hour);
            // These are ISO weeks: Monday 30 Dec 2024 falls in week 1 of the next year, and Sunday
            // 3 Jan 2021 in week 53 of the year before.
            Assert.Equal(1, Utilities.GetWeekNumber(new DateTime(2024, 12, 30)));
            Assert.Equal(53, Utilities.GetWeekNumber(new DateTime(2021, 1, 3)));
        }

        // J23: the connection and audit windows open with their figures.
        [Fact]
        public void StatusWindowsShowTheirFigures()
        {
            TestEnv.WorkFolder();
            // The day's bets file holds one settled bet written by MatchedBet's own Output method,
            // with Profit 4, which the audit grid must show.
            File.WriteAllText("bets" + Day + ".txt", (string)MainWindow.Call(typeof(MatchedBet), "Output", new ClearedOrderSummary
                { MarketId = "1.501", SelectionId = 7, BetId = "11", Side = Side.BACK, PriceMatched = 3, SizeSettled = 2, Profit = 4, PlacedDate = DateTime.Now, SettledDate = DateTime.Now, BetStatus = BetStatus.SETTLED }) + "\n");
            Form1.cur_directory = Directory.GetCurrentDirectory() + "/";
            DataTable con = null, audit = null;
            w.Ui(() =>
            {
                var c = new ConnectionFormGrid(); c.Show();
                con = (DataTable)MainWindow.Field(typeof(ConnectionFormGrid), "rows", c);
                var a = new AuditForm(); a.Show();
                // The audit grid is found as the first private GridControl field of the form, not
                // by a field name.
                var grid = a.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(a)).OfType<DevExpress.XtraGrid.GridControl>().First();
                audit = grid.DataSource as DataTable;
                c.Close(); a.Close();
            });
            Assert.Contains(con.Rows.Cast<DataRow>(), r => (string)r[0] == "Login");
            // Removing ".00" lets both "4" and "4.00" pass.
            Assert.Equal("4", audit.Rows[0]["Profit"].ToString().Replace(".00", ""));
        }

        // J27: the day's database is made from the shipped template beside the exe, a stake plan
        // change is written to it through the program's own path and read back; then CompactDB.
        [Fact]
        public void DailyDatabaseKeepsTheRowsWritten()
        {
            string tmpl = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DB", "dbcurrent.sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(tmpl));
            // The program makes the day's database from DB/dbcurrent.sdf beside the executable, so
            // the test's template is copied there first.
            File.Copy(Path.Combine(TestEnv.Dir, "DB", "dbcurrent.sdf"), tmpl, true);
            w.Plan<SP_FixedBack>(Side.BACK);
            // GetSPOpt is found by its exact empty signature; the InitialStake property of its
            // result's type is set to 3.25 on the SP_FixedBack in SPOpt, and that setter must
            // write the value to the database.
            w.Ui(() => Form1.InO.GetType().GetMethod("GetSPOpt", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                .Invoke(Form1.InO, null).GetType().GetProperty("InitialStake").SetValue(Form1.InO.SPOpt.First(p => p.GetType() == typeof(SP_FixedBack)), 3.25));
            var dbu = typeof(Form1).Assembly.GetType("CSharpAPI5.DB.Utils");
            using (var db = (LanneNex.db)MainWindow.Call(dbu, "GetDB", false, false))
                Assert.Contains(db.StakePlansTable.ToList(), r => r.Spla_name == "InitialStake" && r.Spla_decimal == 3.25);
            string con = (string)MainWindow.Field(dbu, "connstr");
            // For example a connection string ending in db20240701_3.sdf.
            Assert.Matches(@"db\d{8}_\d+\.sdf$", con);
            // The "Data Source=" prefix is cut off and backslashes are turned into slashes before
            // the file is looked for.
            Assert.True(File.Exists(con.Substring("Data Source=".Length).Replace('\\', '/')));
            string log = File.Exists(Form1.debugweek) ? File.ReadAllText(Form1.debugweek) : "";
            // The cast makes Call receive a one-element array holding null, not a null params
            // array. The unchanged debugweek log then shows that CompactDB wrote nothing to it.
            MainWindow.Call(dbu, "CompactDB", (string)null);
            Assert.Equal(log, File.Exists(Form1.debugweek) ? File.ReadAllText(Form1.debugweek) : "");
            using (var db = (LanneNex.db)MainWindow.Call(dbu, "GetDB", false, false))
                Assert.NotEmpty(db.InfoTable.ToList());
        }

        // J29: the confirmation goes ahead by itself when its countdown ends.
        [Fact]
        public void ConfirmationActsWhenItsTimeRunsOut()
        {
            DialogResult r = DialogResult.None;
            var sw = System.Diagnostics.Stopwatch.StartNew();
            // ShowDialog blocks the Ui call until the dialog closes itself; OK with no cancel
            // flag, after 0.5 to 5 seconds, is the countdown's doing.
            w.Ui(() => r = new ConfirmWithTimer("Close the program?", 1).ShowDialog());
            Assert.Equal(DialogResult.OK, r);
            Assert.False(ConfirmWithTimer.confirmWithTimer_cancel);
            Assert.InRange(sw.ElapsedMilliseconds, 500, 5000);
        }
    }
}
