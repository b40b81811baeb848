using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CSharpAPI5;
using CSharpAPI5.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Xunit;

namespace LanneNex.Tests
{
    // J20 layout, J21 debugging package, J29 scheduled reload and the schedule's choices: through the main
    // window's own ribbon items and handlers; the program's modal windows are answered from the test thread.
    public class LayoutDebugScheduleTests : IClassFixture<LayoutDebugScheduleTests.ClosedBefore>
    {
        readonly MainWindow w;
        public LayoutDebugScheduleTests(ClosedBefore c) { w = c.W; }

        // The main window, started where an earlier close left its layout (Layout.xml in the common folder):
        // the program's own layout (the shipped DefaultLayout.xml) with the Options panel widened to 600.
        public sealed class ClosedBefore : IDisposable
        {
            public readonly MainWindow W;
            public ClosedBefore()
            {
                InstanceManager.common_directory = Path.Combine(TestEnv.WorkFolder(), "common") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(InstanceManager.common_directory);
                File.WriteAllText(InstanceManager.common_directory + "Layout.xml",
                    File.ReadAllText(Path.Combine(TestEnv.Dir, "DefaultLayout.xml")).Replace("\"OptionsDockPanel\" Dock=\"Right\" Width=\"414\"", "\"OptionsDockPanel\" Dock=\"Right\" Width=\"600\""));
                W = new MainWindow();
            }
            public void Dispose() => W.Dispose();
        }

        T Get<T>(string name) => (T)MainWindow.Field(typeof(Form1), name, w.F);
        string Debug => Path.Combine(Form1.cur_directory, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        // Waits for a window of the program, then acts in it on its own thread.
        static void Answer(Func<Form, bool> which, Action<Form> act)
        {
            Form f = null;
            MainWindowFixture.Until(() => (f = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(x => x.Visible && which(x))) != null, "a window");
            f.Invoke(new MethodInvoker(() => act(f)));
        }

        static void Click(Form f, string text) => All(f).OfType<Button>().First(b => b.Text == text).PerformClick();

        // The file dialog: the name typed into its file name box, then Save / Open.
        static void ChooseFile(string path) => Answer(f => f.GetType().FullName.Contains("CommonDialog"), f =>
        {
            All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        });

        [Fact]
        public void J20_SavedLayoutIsRestoredByRestoreDefaultLayout()
        {
            var dir = Path.GetDirectoryName(Application.ExecutablePath);
            string made = Path.Combine(dir, "DefaultLayout2.xml"), shipped = Path.Combine(dir, "DefaultLayout.xml");
            var options = Get<DockPanel>("OptionsDockPanel");
            var reasons = Get<DockPanel>("ReasonsDockPanel");
            int width = 0;
            try
            {
                // Save Layout writes over the maker's copy only; that copy ships as the default layout.
                File.WriteAllText(made, "");
                w.Ui(() => { width = options.Width; Get<BarButtonItem>("barButtonItem3").PerformClick(); });
                File.Move(made, shipped);
                w.Ui(() => { options.Width = width + 120; reasons.Visibility = DockVisibility.Hidden; });
                w.Ui(() => Get<BarButtonItem>("RestoreViewsBarButtonItem").PerformClick());
                w.Ui(() => { Assert.Equal(width, options.Width); Assert.Equal(DockVisibility.Visible, reasons.Visibility); });
            }
            finally { File.Delete(made); File.Delete(shipped); }
        }

        [Fact]
        public void J20_StartRestoresTheLayoutSavedAtClose() => w.Ui(() => Assert.Equal(600, Get<DockPanel>("OptionsDockPanel").Width));

        [Fact]
        public void J20_ViewOptionsKeepsTheOptionsPanelWhereItIs()
        {
            var options = Get<DockPanel>("OptionsDockPanel");
            w.Ui(() => Get<BarButtonItem>("OptionsBarButtonItem").PerformClick());
            w.Ui(() => { Assert.Same(w.F, options.Parent); Assert.Equal(DockingStyle.Right, options.Dock); });
        }

        [Fact]
        public void J21_DebuggingPackageBecomesAnInstance()
        {
            var folder = TestEnv.WorkFolder();
            var common = InstanceManager.common_directory;
            InstanceManager.common_directory = Path.Combine(folder, "common") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(InstanceManager.common_directory);
            try
            {
                Form1.SaveOptions();
                var zip = Path.Combine(folder, "support.zip");
                // Create debugging package: a screenshot (Yes), then where the zip goes.
                w.Ui(() => Get<DevExpress.XtraBars.Ribbon.BackstageViewButtonItem>("createDebugViewButtonItem").PerformClick());
                Answer(f => f.GetType().Name == "MessageBoxForm", f => Click(f, "Yes"));
                ChooseFile(zip);
                MainWindowFixture.Until(() => File.Exists(zip), "the zip");
                w.Ui(() => { });

                // Import debugging package: the zip is chosen, an instance named after it holds its files.
                InstanceInfo info = null;
                var import = w.F.BeginInvoke(new MethodInvoker(() => info = Form1.ImportPackageToInstance()));
                ChooseFile(zip);
                w.F.EndInvoke(import);
                Assert.Equal("support", info.Name);
                var files = Directory.GetFiles(InstanceInfo.GetAbsolutePath(info.Directory)).Select(Path.GetFileName).ToList();
                Assert.Contains("options.txt", files);
                Assert.Contains(files, n => n.EndsWith(".jpg"));
                Assert.Contains(InstanceManager.Instances, i => i.Name == "support");
            }
            finally { InstanceManager.common_directory = common; }
        }

        // The reload time a few seconds ahead, in the program's clock (as SetScheduleTask reads it).
        void ScheduleSoon()
        {
            var now = Utilities.GetLocalTime(Utilities.ToBST(DateTime.Now), Form1.api_time_diff);
            Form1.InO.ScheduleOptions.RELOADATTIME = now.AddSeconds(2);
            Form1.InO.ScheduleOptions.SCHEDULE_RELOAD = true;
            w.Ui(() => w.F.SetScheduleTask());
            Assert.StartsWith("Auto Reload At " + now.AddSeconds(2).TimeOfDay.ToString(@"hh\:mm\:ss"), Get<BarItem>("schedulereload_barItem").Caption);
        }

        void Unschedule()
        {
            Form1.InO.ScheduleOptions.SCHEDULE_RELOAD = false;
            w.Ui(() => w.F.SetScheduleTask());
        }

        [Fact]
        public void J29_ScheduledReloadAsksThenReloads()
        {
            TestEnv.WorkFolder();
            try
            {
                ScheduleSoon();
                // The countdown runs out unanswered: the markets window reloads the day's markets by itself.
                Answer(f => f is ConfirmWithTimer, f => { });
                MainWindowFixture.Until(() => File.Exists(Debug) && File.ReadAllText(Debug).Contains("Reload_Click_Invoke"), "the reload", 30000);
                MainWindowFixture.Until(() => Form1.mainDataSource.Count > 0 && !Application.OpenForms.OfType<FormMarkets>().Any(), "the reloaded markets", 60000);
                Assert.Empty(Application.OpenForms.OfType<ConfirmWithTimer>().ToList());
                // An abort inside the confirmation's ShowDialog leaves the (shown) main window disabled under Mono:
                // the unanswered countdown is over before the reload's wait ends and aborts its thread.
                Assert.DoesNotContain("ThreadAbortException", File.ReadAllText(Debug));
            }
            finally { Unschedule(); }
        }

        [Fact]
        public void J29_ScheduleSettingsDropDownHoldsTheScheduleWindow()
        {
            var container = Get<PopupControlContainer>("scheduleSettingsPopupControlContainer");
            w.Ui(() => ((ToolStripDropDownItem)Get<BarButtonItem>("barButtonItem9").Links.First().ToolStripItem).ShowDropDown());
            w.Ui(() => { Assert.IsType<ScheduleForm>(container.Controls.Cast<Control>().Single()); container.HidePopup(); });
        }

        [Fact]
        public void J29_StopAtLossReloadsTicksAllAndStartsTheBot()
        {
            TestEnv.WorkFolder();
            var so = Form1.InO.ScheduleOptions;
            try
            {
                so.SCHEDULE_RELOAD_AT_LOSS = so.AUTOSELECTALL_RELOAD = so.START_BOT_AFTER_RELOAD = true;
                w.Ui(() => Get<BarItem>("StartButtonItem").PerformClick());
                // The recovery plan stops the bot (its StopBot event): a stop at a loss, then the reload's countdown.
                w.Ui(() => MainWindow.Call(w.F, "Form1_StopBot", null, "stop"));
                Assert.False(MainWindow.BotStarted);
                Answer(f => f is ConfirmWithTimer, f => { });
                MainWindowFixture.Until(() => MainWindow.BotStarted, "the bot started after the reload", 60000);
                Assert.True(Form1.mainDataSource.Count > 0 && Form1.mainDataSource.All(m => m.Selected == true));
            }
            finally { so.SCHEDULE_RELOAD_AT_LOSS = so.AUTOSELECTALL_RELOAD = so.START_BOT_AFTER_RELOAD = MainWindow.BotStarted = false; }
        }

        [Fact]
        public void J29_CancelInTheConfirmationStopsTheReload()
        {
            TestEnv.WorkFolder();
            try
            {
                ScheduleSoon();
                Answer(f => f is ConfirmWithTimer, f => Click(f, "Cancel"));
                MainWindowFixture.Until(() => File.Exists(Debug) && File.ReadAllText(Debug).Contains("ScheduleReload:3"), "the end of the wait", 30000);
                Thread.Sleep(500);
                Assert.DoesNotContain("Reload_Click_Invoke", File.ReadAllText(Debug));
                Assert.Empty(Application.OpenForms.OfType<ConfirmWithTimer>().ToList());
            }
            finally { Unschedule(); }
        }
    }
}
