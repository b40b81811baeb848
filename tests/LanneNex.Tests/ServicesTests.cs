using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex;
using Xunit;

namespace LanneNex.Tests
{
    public class ServicesTests
    {
        static void Log(string s) => File.AppendAllText("/tmp/t3/out.txt", s + "\n");

        static bool Until(Func<bool> cond, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!cond()) { if (sw.ElapsedMilliseconds > ms) return false; Thread.Sleep(50); }
            return true;
        }

        static Form1 form;
        // Behind the licence: a Betfair login against the stand-in, then the after-login start on a
        // thread that keeps the window's message loop, and the day's markets in the grid.
        static Form1 MainWindow()
        {
            var stand = TestEnv.Stand;
            TestEnv.WorkFolder();
            Settings1.Default.EXCHANGE = "BETFAIR";
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            Assert.Equal("OK", LoginTask.resp.Error);
            Form1.loginStatus = "OK";
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() => { form = new Form1(); form.StartAfterLogin(); ready.Set(); Application.Run(); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.Wait(60000));
            FormMarkets.LoadHeadless();
            form.ReloadRaces(true);
            Until(() => Form1.AllMarketsLoaded);
            return form;
        }

        [Fact]
        public void Explore()
        {
            var sw = Stopwatch.StartNew();
            var f = MainWindow();
            Log("betfair " + Form1.betfair + " ex " + Settings1.Default.EXCHANGE);
            Log("loaded " + Form1.AllMarketsLoaded + " sel " + Form1.SelectedDetailedMarkets.Count + " start " + sw.ElapsedMilliseconds + " rows " + Form1.maingridviewstatic().RowCount);
            foreach (var m in Form1.SelectedDetailedMarkets) Log(m.MarketId + " " + m.MarketName + " " + m.StartDate + " " + m.Exchange + " " + m.MarketStatus + " " + m.EventName);
        }
    }
}
