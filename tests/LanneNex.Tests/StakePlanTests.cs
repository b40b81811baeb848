using System;
using System.Threading;
using System.Windows.Forms;
using CSharpAPI5;
using CSharpAPI5.Utils;
using Xunit;

namespace LanneNex.Tests
{
    public class StakePlanTests
    {
        [Fact]
        public void Probe()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            var st = TestEnv.Stand;
            TestEnv.WorkFolder();
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            Assert.Equal("OK", LoginTask.resp.Error);
            Form1 f = null; Exception err = null;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() => {
                try { f = new Form1(); f.StartAfterLogin(); } catch (Exception e) { err = e; }
                ready.Set();
                Application.Run();
            });
            t.SetApartmentState(ApartmentState.STA); t.IsBackground = true; t.Start();
            Assert.True(ready.WaitOne(60000));
            Assert.Null(err);
            Console.WriteLine("form1 up in " + sw.ElapsedMilliseconds + " plans " + string.Join(",", Form1.StakePlans.Keys));
            f.Invoke(new MethodInvoker(() => Console.WriteLine("invoke ok " + Form1.InO.StakePlanType)));
        }
    }
}
