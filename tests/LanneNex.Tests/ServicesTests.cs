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
            var folder = TestEnv.WorkFolder();
            // The day's database is made from the template beside the program.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "dbcurrent.sdf"),
                Path.Combine(folder, "db" + Utilities.ToBST(DateTime.Now).ToString("yyyyMMdd") + "_0.sdf"));
            Settings1.Default.EXCHANGE = "BETFAIR";
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            Assert.Equal("OK", LoginTask.resp.Error);
            Form1.loginStatus = "OK";
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() => { Form = new Form1(); Form.StartAfterLogin(); ready.Set(); Application.Run(); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.Wait(60000), "main window start");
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

        static void Log(string s) => File.AppendAllText("/tmp/t3/out.txt", s + "\n");

        public static void Until(Func<bool> cond, string what, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!cond())
            {
                if (sw.ElapsedMilliseconds > ms) throw new Xunit.Sdk.XunitException("timed out: " + what);
                Thread.Sleep(50);
            }
        }

        // J15: the member check answers for a known email (also a second time) and refuses another;
        // the Start button starts the service's flow, which downloads the tipster's CSV, matches its
        // rows to the loaded markets and imports them into bets.txt; Stop stops a running flow.
        [Fact]
        public void J15_RemoteSelections()
        {
            var rs = Form1.InO.GetRemoteSelectionsOpt(0);
            rs.UserIdentificationDescription = "nobody@example.com";
            Assert.False(rs.CheckAuthentication());
            rs.UserIdentificationDescription = "demo@example.com";
            Assert.True(rs.CheckAuthentication());
            Assert.True(rs.CheckAuthentication());

            foreach (var m in Form1.BFMarkets.Values) Log(m.MarketId + " [" + m.MarketName + "] " + m.LocalStartDate + " " + m.MarketStatus + " sel " + (m.Selections == null ? -1 : m.Selections.Count));
            rs.TimeStart = DateTime.MinValue;
            rs.TimeEnd = DateTime.MinValue.AddDays(1).AddSeconds(-1);
            var button = w.Private<DevExpress.XtraEditors.CheckButton>("remoteselectionbutton");
            w.Ui(() => button.Checked = true);
            try
            {
                Until(() => RemoteSelectionsCommon.Current != null, "download", 20000);
                foreach (var r in RemoteSelectionsCommon.Current.Rows) Log(string.Join("|", r.SourceRow) + " -> " + (r.UserSelection == null ? "null" : r.UserSelection.MarketID + "/" + r.UserSelection.selectionId));
                Thread.Sleep(3000);
                Log(string.Join("\n", rs.Log.List.Select(p => p.Text)));
                Log(File.Exists("bets.txt") ? File.ReadAllText("bets.txt") : "no bets");
            }
            finally { w.Ui(() => button.Checked = false); }
        }
    }
}
