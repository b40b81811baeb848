using System;
using System.Collections.Generic;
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
    // The main window behind the licence, once for the class, on a thread of its own that keeps
    // its message loop running (the program's tasks invoke onto it).
    public class MainWindowFixture : IDisposable
    {
        public Form1 Form;
        public string Folder;
        readonly Thread ui;

        public MainWindowFixture()
        {
            var stand = TestEnv.Stand;
            Folder = TestEnv.WorkFolder();
            // The day's database is copied from the template beside the executable, which under
            // the test runner is the runner's folder: the template is put in place here.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "dbcurrent.sdf"),
                Path.Combine(Folder, "db" + Utilities.ToBST(DateTime.Now).ToString("yyyyMMdd") + "_0.sdf"));
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            Assert.Equal("OK", LoginTask.resp.Error);
            Form1.loginStatus = "OK";
            var ready = new ManualResetEventSlim();
            Exception err = null;
            ui = new Thread(() =>
            {
                try { Form = new Form1(); Form.StartAfterLogin(); }
                catch (Exception ex) { err = ex; }
                ready.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.Wait(60000), "main window start");
            if (err != null) throw err;
        }

        public void Ui(Action a) => Form.Invoke(a);
        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Dispose() { }
    }

    public class MarketsBetsTests : IClassFixture<MainWindowFixture>
    {
        readonly MainWindowFixture w;
        public MarketsBetsTests(MainWindowFixture w) { this.w = w; }

        static void Until(Func<bool> cond, string what, int ms = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                if (DateTime.Now > end) throw new Xunit.Sdk.XunitException("timed out: " + what);
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void J7_LoadMarkets()
        {
            var t0 = DateTime.Now;
            Assert.Equal(DialogResult.OK, FormMarkets.LoadHeadless());
            Console.WriteLine("headless " + (DateTime.Now - t0) + " " + Form1.SelectedDetailedMarkets.Count);
            w.Ui(() => w.Form.ReloadRaces(true));
            Console.WriteLine("rows " + Form1.mainDataSource.Count);
            Until(() => Form1.AllPrices != null && Form1.AllPrices.Count > 0, "prices");
            Console.WriteLine("took " + (DateTime.Now - t0));
        }
    }
}
