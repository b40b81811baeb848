using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex;
using Xunit;
using Xunit.Abstractions;

namespace LanneNex.Tests
{
    public class ServicesTests
    {
        readonly ITestOutputHelper o;
        public ServicesTests(ITestOutputHelper o) { this.o = o; }

        // Waits for cond, serving the window's messages meanwhile.
        static bool Until(Func<bool> cond, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!cond()) { if (sw.ElapsedMilliseconds > ms) return false; Application.DoEvents(); Thread.Sleep(20); }
            return true;
        }

        // Behind the licence: a Betfair login against the stand-in, then the after-login start and
        // the day's markets in the grid.
        static Form1 MainWindow()
        {
            var stand = TestEnv.Stand;
            TestEnv.WorkFolder();
            Settings1.Default.EXCHANGE = "BETFAIR";
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            Assert.Equal("OK", LoginTask.resp.Error);
            Form1.loginStatus = "OK";
            var f = new Form1();
            f.StartAfterLogin();
            FormMarkets.LoadHeadless();
            f.ReloadRaces(true);
            Until(() => Form1.AllMarketsLoaded);
            return f;
        }

        [Fact]
        public void Explore()
        {
            var sw = Stopwatch.StartNew();
            var f = MainWindow();
            o.WriteLine("betfair " + Form1.betfair + " ex " + Settings1.Default.EXCHANGE);
            o.WriteLine("loaded " + Form1.AllMarketsLoaded + " sel " + Form1.SelectedDetailedMarkets.Count + " start " + sw.ElapsedMilliseconds + " rows " + Form1.maingridviewstatic().RowCount);
            foreach (var m in Form1.SelectedDetailedMarkets) o.WriteLine(m.MarketId + " " + m.MarketName + " " + m.StartDate + " " + m.Exchange + " " + m.MarketStatus + " " + m.EventName);
        }
    }
}
