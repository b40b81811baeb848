using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex;
using LanneNex.Utils.Pipe;
using Xunit;

namespace LanneNex.Tests
{
    // Behind the licence: a Betfair login against the stand-in, the after-login start on a thread
    // of its own that keeps the window's message loop, and the day's markets in the grid.
    public class ServicesWindow
    {
        public Form1 Form;

        public ServicesWindow()
        {
            var stand = TestEnv.Stand;
            TestEnv.WorkFolderWithDatabase();
            Settings1.Default.EXCHANGE = "BETFAIR";
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            Assert.Equal("OK", LoginTask.resp.Error);
            Form1.loginStatus = "OK";
            var ready = new ManualResetEventSlim();
            // The tests give this copy its pipe role themselves: the pipe status timer is stopped
            // before its first tick (ten seconds on), which would make this copy a server or a
            // client of another running copy.
            var ui = new Thread(() => { Form1.mainform = Form = new Form1(); Form.StartAfterLogin(); Private<System.Timers.Timer>("timerPipeStatus").Stop(); ready.Set(); Application.Run(); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.Wait(60000), "main window start");
            // The day's horse and greyhound markets.
            Form1.InO.LoadOptions.EventTypes = new System.Collections.Generic.List<int> { 7, 4339 };
            FormMarkets.LoadHeadless();
            Form.Invoke(new MethodInvoker(() => Form.ReloadRaces(true)));
            ServicesTests.Until(() => Form1.AllMarketsLoaded && Form1.BFMarkets.Count > 0, "markets loaded", 30000);
        }

        public void Ui(Action a) => Form.Invoke(a);
        public T Private<T>(string name) => (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public class ServicesTests : IClassFixture<ServicesWindow>
    {
        readonly ServicesWindow w;
        public ServicesTests(ServicesWindow w) { this.w = w; }

        public static void Until(Func<bool> cond, string what, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!cond())
            {
                if (sw.ElapsedMilliseconds > ms) throw new Xunit.Sdk.XunitException("timed out: " + what);
                Thread.Sleep(50);
            }
        }

        // This copy takes a pipe role as the pipe status timer gives it (the first copy serves), on a
        // pipe of this test run's own.
        internal static string PipeName(string role)
        {
            var name = @"\\.\pipe\BBP_test_" + Process.GetCurrentProcess().Id + "_" + role;
            typeof(Pipe).GetField("PIPENAME", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, name);
            return name;
        }

        // J14: a race in the grid starts, the exchange settles it, and the winner reaches the
        // market's row: the five-minute timer's pass over the rows queues the race for the horse
        // results site (this copy being the pipe server), and the results queue's timer reads it.
        [Fact]
        public void J14_ResultsReachTheRow()
        {
            RaceSettles(w, "7", (m, winner) =>
                // (as the site names it, or as the grid lists the runner: "4. Top Hat", whichever comes first)
                Until(() => (w.Form.Invoke(new Func<string>(() => Form1.RowMarket((int)m.Number)?.Winners)) as string)?.EndsWith(winner) == true, "winner in the row", 20000));
        }

        internal static void RaceSettles(ServicesWindow w, string eventType, Action<Stubs.Servers.Market, string> check)
        {
            var x = TestEnv.Stand.Exchange;
            bool source1 = Form1.InO.BetOpt.SOURCE1_RESULTS;
            try
            {
                PipeName("server");
                Assert.True(Pipe.StartServer() || Pipe.IamServer);
                Form1.InO.BetOpt.SOURCE1_RESULTS = true;
                // The next British race is brought forward (at the stand-in) to start in a moment,
                // and loaded; once it has started, the stand-in's clock moves on past its settling.
                var m = x.Locked(() => x.Markets.Where(k => k.CountryCode == "GB" && k.EventTypeId == eventType && k.StartTime > x.UtcNow()).OrderBy(k => k.StartTime).First());
                var start = DateTime.UtcNow.AddSeconds(3);
                x.Locked(() => m.StartTime = start.AddTicks(-(start.Ticks % TimeSpan.TicksPerSecond)));
                foreach (var f in Directory.GetFiles(".", "navigation_data*")) File.Delete(f);
                FormMarkets.LoadHeadless();
                w.Ui(() => w.Form.ReloadRaces(true));
                Until(() => Form1.AllMarketsLoaded && Form1.AllRunners.ContainsKey((int)m.Number), "market loaded");
                Until(() => DateTime.UtcNow > m.StartTime, "race started");
                x.UtcNow = () => DateTime.UtcNow + x.SettleAfter + TimeSpan.FromMinutes(1);
                var winner = x.Locked(() => m.Runners.First(r => r.SelectionId == m.WinnerId).Name);

                w.Form.OnTimerFiveMinute(null, null);
                check(m, winner);
            }
            finally
            {
                x.UtcNow = () => DateTime.UtcNow;
                Form1.InO.BetOpt.SOURCE1_RESULTS = source1;
            }
        }

        // J15: the member check answers for a known email (also a second time) and refuses another;
        // Start starts the service's flow, which downloads the tipster's CSV, matches its rows to the
        // loaded markets and imports them into bets.txt; Stop stops a waiting flow.
        [Fact]
        public void J15_RemoteSelections()
        {
            var rs = Form1.InO.GetRemoteSelectionsOpt(0);
            int zone = Form1.InO.TIMEZONE;
            var button = w.Private<DevExpress.XtraEditors.CheckButton>("remoteselectionbutton");
            try
            {
                rs.UserIdentificationDescription = "nobody@example.com";
                Assert.False(rs.CheckAuthentication());
                rs.UserIdentificationDescription = "demo@example.com";
                Assert.True(rs.CheckAuthentication());
                Assert.True(rs.CheckAuthentication());

                // The tips are in UK time, which the program takes for UTC outside summer time (an
                // hour less in it): the user shows times in UTC.
                Form1.InO.TIMEZONE = Array.FindIndex(CSharpAPI5.WJS.Utils.TimeZoneInformation.TimeZoneNames, n => TimeZoneInfo.FindSystemTimeZoneById(n) is var z
                    && z.GetUtcOffset(new DateTime(2020, 1, 1)) == TimeSpan.Zero && z.GetUtcOffset(new DateTime(2020, 7, 1)) == TimeSpan.Zero);
                rs.TimeStart = DateTime.MinValue;
                rs.TimeEnd = DateTime.MinValue.AddDays(1).AddSeconds(-1);
                File.WriteAllText("bets.txt", "");
                // Each loaded race still to run today, with the favourite the tipster tips for it (the
                // tipster's file gives times of day, UK time, so a race after midnight is not today's).
                var x = TestEnv.Stand.Exchange;
                var uk = TimeZoneInfo.FindSystemTimeZoneById("Europe/London");
                var tips = x.Locked(() => Form1.BFMarkets.Keys.Select(id => x.Find(id.ToString())).Where(m => !m.Settled && m.StartTime > x.UtcNow()
                        && TimeZoneInfo.ConvertTimeFromUtc(m.StartTime, uk).Date == TimeZoneInfo.ConvertTimeFromUtc(x.UtcNow(), uk).Date)
                    .Select(m => "\"" + m.Number + "\";\"" + m.Name + "\";\"" + m.Runners.OrderBy(r => r.Price).First().SelectionId + "\"").ToList());
                Assert.NotEmpty(tips);
                w.Ui(() => button.Checked = true);
                Until(() => rs.Log.List.Any(p => p.Text.Contains("selections added")), "service imports", 20000);
                var bets = File.ReadAllLines("bets.txt").Select(l => string.Join(";", l.Split(';').Where((f, i) => i != 2))).ToList();
                Assert.All(tips, t => Assert.Contains(t, bets));
                w.Ui(() => button.Checked = false);

                // Before its time window the flow waits; Stop ends it.
                rs.TimeStart = rs.TimeEnd;
                w.Ui(() => button.Checked = true);
                Until(() => rs.Log.List.Any(p => p.Text.Contains("Outside the time range")), "service waits");
                w.Ui(() => button.Checked = false);
                Assert.Contains(rs.Log.List, p => p.Text == "User has stopped the service");
                int n = rs.Log.List.Count;
                Thread.Sleep(1500);
                Assert.Equal(n, rs.Log.List.Count);
            }
            finally
            {
                w.Ui(() => button.Checked = false);
                Form1.InO.TIMEZONE = zone;
                rs.LoadDefault();
            }
        }

        // J24: the ribbon's Remote Service item connects to the service (the stand-in, started
        // here, after a try where none answered), shows this copy's code, and answers the service's request with the grid's markets.
        [Fact]
        public void J24_RemoteService()
        {
            var service = Assembly.LoadFrom(Path.Combine(TestEnv.Dir, "DuplexService.exe"));
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            string url = "net.tcp://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/Duplex";
            probe.Stop();
            var item = w.Private<DevExpress.XtraBars.BarCheckItem>("serviceCheckItem");
            // Tried first where no service answers: the failed client (whose abort throws under Mono) is closed,
            // and the next try reaches the service.
            Settings1.Default.DUPLEX_SERVICE_URL = "net.tcp://127.0.0.1:1/Duplex";
            w.Ui(() => { item.PerformClick(); item.PerformClick(); });
            Settings1.Default.DUPLEX_SERVICE_URL = url;
            using ((IDisposable)service.GetType("DuplexService.Program").GetMethod("Start").Invoke(null, new object[] { url }))
            {
                try
                {
                    w.Ui(() => item.PerformClick());
                    Assert.Equal(Form1.serviceclientcode, w.Private<DevExpress.XtraBars.BarStaticItem>("serviceCodeStaticItem").Caption);
                    var received = (System.Collections.Concurrent.ConcurrentDictionary<string, string>)service.GetType("DuplexService.DuplexService").GetField("Received").GetValue(null);
                    Until(() => received.ContainsKey(Form1.serviceclientcode + "/0"), "markets at the service");
                    Assert.Equal(Utilities.SerilizeList(Form1.mainDataSource), received[Form1.serviceclientcode + "/0"]);
                }
                finally { w.Ui(() => { if (item.Checked) item.PerformClick(); }); }
            }
        }

        // J15: the tipster's site does not answer. While the service's step is between starting
        // the download and waiting for it, the program's log writes are held up (a busy disk): the
        // failure comes back meanwhile, and the service still reports it.
        [Fact]
        public void J15_ServiceReportsAFailureThatComesBackAtOnce()
        {
            var rs = Form1.InO.GetRemoteSelectionsOpt(0);
            var button = w.Private<DevExpress.XtraEditors.CheckButton>("remoteselectionbutton");
            var writes = typeof(Utilities).GetField("writeLock", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            try
            {
                rs.UserIdentificationDescription = "demo@example.com";
                rs.TimeStart = DateTime.MinValue;
                rs.TimeEnd = DateTime.MinValue.AddDays(1).AddSeconds(-1);
                rs.SelectionsUrl = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/tips.csv";
                probe.Stop();
                w.Ui(() => button.Checked = true);
                lock (writes)
                {
                    // The step's first entry is let through; the log is held again before its next.
                    while (!File.ReadAllText("logger.txt").TrimEnd().EndsWith("Init: True")) Monitor.Wait(writes, 0);
                    Thread.Sleep(500);
                }
                // Read from the log's file: the service's thread adds to its list unlocked.
                Until(() => File.ReadAllText("logger.txt").Contains("\tError while downloading file"), "the download error", 5000);
            }
            finally
            {
                w.Ui(() => button.Checked = false);
                rs.LoadDefault();
            }
        }
    }

    // J14 for a greyhound race, in a process of its own: SportingLife's greyhound index is read
    // once a day, so only after this test has brought its race forward.
    public class GreyhoundResultsTests : IClassFixture<ServicesWindow>
    {
        readonly ServicesWindow w;
        public GreyhoundResultsTests(ServicesWindow w) { this.w = w; }

        // SportingLife's result (the winner's trap, "n.") reaches this copy's results, and the
        // row shows the runner.
        [Fact]
        public void J14_GreyhoundResultFromSportingLife()
        {
            ServicesTests.RaceSettles(w, "4339", (m, winner) =>
            {
                ServicesTests.Until(() => Form1.NonBF_UKResults.TryGetValue((int)m.Number, out var r) && winner.StartsWith(r.Winner[0]), "winner from SportingLife", 20000);
                ServicesTests.Until(() => w.Form.Invoke(new Func<string>(() => Form1.RowMarket((int)m.Number)?.Winners)) as string == winner, "the runner in the row");
            });
        }
    }

    // J15 before any market is loaded (a process of its own): the remote selections' Manual
    // Download shows the check's message.
    public class RemoteSelectionsBeforeMarketsTests : IClassFixture<MainWindow>
    {
        readonly MainWindow w;
        public RemoteSelectionsBeforeMarketsTests(MainWindow w) { this.w = w; }

        [Fact]
        public void J15_DownloadBeforeMarketsAsksToWait()
        {
            w.F.BeginInvoke(new EventHandler(RemoteSelectionsCommon.UserTriggerHandler), null, EventArgs.Empty);
            Form box = null;
            ServicesTests.Until(() => (box = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm")) != null, "the check's message");
            box.Invoke(new MethodInvoker(box.Close));
            Assert.StartsWith("Please try downloading the remote selections after the loading of the markets", (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
        }
    }

    // The pipe test runs in a process of its own (a class of its own): the other tests leave this
    // copy with pipe roles of their own.
    public class PipeTests : IClassFixture<ServicesWindow>
    {
        // J14: a result the serving copy sends over the pipe reaches this copy's (the client's)
        // results handler.
        [Fact]
        public void J14_PipeHandsResultToClient()
        {
            var name = ServicesTests.PipeName("client");
            var server = new LanneNex.Utils.Pipe.PipeServer.Server { PipeName = name };
            server.Start();
            // The client tries for a second only (then this copy serves): wait for the server to take
            // connections. The probe stays connected to the end, so no send meets it half closed.
            using (var probe = new System.IO.Pipes.NamedPipeClientStream(".", LanneNex.Utils.Pipe.PipeServer.Protocol.ShortName(name)))
            {
                probe.Connect(20000);
                Assert.True(Pipe.StartClient());
                // A market of the other exchange, which the grid never holds, so no row takes it.
                var x = TestEnv.Stand.Exchange;
                var m = x.Locked(() => x.Markets.First(k => k.CountryCode == "AU"));
                var result = new Result { MarketId = (int)m.Number, Source = 1, Name = m.Name, Winner = new System.Collections.Generic.List<string> { m.Runners[0].Name } };
                // Sent again until it arrives: the server takes the client's connection in the background.
                ServicesTests.Until(() =>
                {
                    server.SendMessage("RES:::" + result.ToString());
                    Thread.Sleep(100);
                    return Form1.NonBF_UKResults.TryGetValue((int)m.Number, out var r) && r.Winner[0] == m.Runners[0].Name;
                }, "result at the client");
            }
        }
    }
}
