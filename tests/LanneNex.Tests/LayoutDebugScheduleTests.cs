using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using CSharpAPI5;
using CSharpAPI5.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using LanneNex.Stake_Plans;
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

        // A new working folder whose instances (the common folder) are the test's own.
        static void InOwnCommonFolder(Action<string> test)
        {
            var folder = TestEnv.WorkFolder();
            var common = InstanceManager.common_directory;
            InstanceManager.common_directory = Path.Combine(folder, "common") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(InstanceManager.common_directory);
            try { test(folder); }
            finally { InstanceManager.common_directory = common; }
        }

        // Import debugging package: the zip chosen in the file dialog.
        InstanceInfo Import(string zip)
        {
            InstanceInfo info = null;
            var import = w.F.BeginInvoke(new MethodInvoker(() => info = Form1.ImportPackageToInstance()));
            ChooseFile(zip);
            w.F.EndInvoke(import);
            return info;
        }

        [Fact]
        public void J21_DebuggingPackageBecomesAnInstance() => InOwnCommonFolder(folder =>
        {
            Form1.SaveOptions();
            var zip = Path.Combine(folder, "support.zip");
            // Create debugging package: a screenshot (Yes), then where the zip goes.
            w.Ui(() => Get<DevExpress.XtraBars.Ribbon.BackstageViewButtonItem>("createDebugViewButtonItem").PerformClick());
            Answer(f => f.GetType().Name == "MessageBoxForm", f => Click(f, "Yes"));
            ChooseFile(zip);
            MainWindowFixture.Until(() => File.Exists(zip), "the zip");
            w.Ui(() => { });

            // Import debugging package: an instance named after the zip holds its files.
            var info = Import(zip);
            Assert.Equal("support", info.Name);
            var files = Directory.GetFiles(InstanceInfo.GetAbsolutePath(info.Directory)).Select(Path.GetFileName).ToList();
            Assert.Contains("options.txt", files);
            Assert.Contains(files, n => n.EndsWith(".jpg"));
            Assert.Contains(InstanceManager.Instances, i => i.Name == "support");
        });

        // A file that is no zip makes no instance.
        [Fact]
        public void J21_AFileThatIsNoZipMakesNoInstance() => InOwnCommonFolder(folder =>
        {
            File.WriteAllText(Path.Combine(folder, "notazip.zip"), "this is not a zip");
            Assert.Null(Import(Path.Combine(folder, "notazip.zip")));
            InstanceManager.LoadAllInstances();
            Assert.DoesNotContain(InstanceManager.Instances, i => i.Name == "notazip");
        });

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

        // The schedule's countdown before closing the program, cancelled.
        static void CancelTheClose() => Answer(f => f is ConfirmWithTimer, f =>
        {
            Assert.Contains("program will be closed", All(f).Single(c => c.Name == "message_label").Text);
            Click(f, "Cancel");
        });

        // The bot started or stopped as the ribbon's Start/Stop item does.
        void Bot(string handler) => w.Ui(() => MainWindow.Call(w.F, handler, null, EventArgs.Empty));

        // The bot stopped and started again at once, then stopped: no loop of the bot is left running (a
        // running loop keeps the program from ending).
        [Fact]
        public void J09_StoppedBotLeavesNoLoopRunning()
        {
            Func<Thread> loop = () => (Thread)typeof(Bot).GetField("thread", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Bot("StartButton_Click");
            var first = loop();
            Bot("StopButton_Click"); Bot("StartButton_Click");
            var second = loop();
            Bot("StopButton_Click");
            Assert.True(first.Join(3000) && second.Join(3000));
        }

        // The Stop grid's conditions, checked as each market's P&L is applied with the bot running:
        // a trailing stop (the Amount Loss down from the day's highest P&L) and a winners stop, each marked in
        // the grid and followed by the schedule's action for it.
        [Fact]
        public void J29_StopConditionsStopTheBotAndTheScheduleActs()
        {
            var stop = Form1.InO.StopOpt;
            var so = Form1.InO.ScheduleOptions;
            var rows = Get<OptionsGrid>("stopOptionsGrid").PropertyGrid;
            w.Plan<SP_FixedBack>(Side.BACK);
            try
            {
                stop.MAXIMUM_PROFIT = 0; stop.MAXIMUM_LOSS = 5; stop.TRAILING = true;
                so.CHECK_AFTER_LOSS = so.CHECK_AFTER_WINNERS = true;
                Bot("StartButton_Click");
                w.Settle(4); w.Settle(-3);
                Assert.True(MainWindow.BotStarted);
                w.Settle(-3);   // -2: 6 down from the highest P&L
                Assert.False(MainWindow.BotStarted);
                CancelTheClose();
                w.Ui(() => Assert.Equal(System.Drawing.Color.Red, rows.GetRowByFieldName("TRAILING").Appearance.ForeColor));

                stop.MAXIMUM_LOSS = 0; stop.MAX_WINNERS = 2;
                Bot("StartButton_Click");
                w.Settle(1);
                Assert.False(MainWindow.BotStarted);
                CancelTheClose();
                w.Ui(() => Assert.Equal(System.Drawing.Color.Green, rows.GetRowByFieldName("MAX_WINNERS").Appearance.ForeColor));
            }
            finally
            {
                stop.MAXIMUM_PROFIT = stop.MAXIMUM_LOSS = 100; stop.TRAILING = false; stop.MAX_WINNERS = 0;
                so.CHECK_AFTER_LOSS = so.CHECK_AFTER_WINNERS = false;
                Bot("StopButton_Click");
            }
        }

        // "At x min. after last race", with the bot running: the action's countdown comes x minutes
        // after the start of the last market in the grid.
        [Fact]
        public void J29_ActionAfterTheLastRace()
        {
            TestEnv.WorkFolder();
            var now = Utilities.ToBST(DateTime.Now);
            File.WriteAllText("data" + Form1.selected_date.ToString("yyyyMMdd") + ".txt", Utilities.SerilizeList(new[] {
                new LanneNex.BFMarket { MarketBFHandle = 601, MarketName = "R1 Ascot", StartDate = now.AddMinutes(-5), Exchange = "UK" },
                new LanneNex.BFMarket { MarketBFHandle = 602, MarketName = "R2 Ascot", StartDate = now.AddMinutes(-3), Exchange = "UK" } }));
            w.Ui(() => MainWindow.Call(w.F, "datechooser_SelectedIndexChanged", Form1.selected_date));
            var so = Form1.InO.ScheduleOptions;
            try
            {
                so.CHECK_AFTER_LAST = true; so.NUMERIC_MINUTES_AFTER_LAST = 4;
                Bot("StartButton_Click");
                Thread.Sleep(2500);
                Assert.Empty(Application.OpenForms.OfType<ConfirmWithTimer>().ToList());
                so.NUMERIC_MINUTES_AFTER_LAST = 2;
                CancelTheClose();
            }
            finally { so.CHECK_AFTER_LAST = false; so.NUMERIC_MINUTES_AFTER_LAST = 0; Bot("StopButton_Click"); }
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
