using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CSharpAPI5.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using LanneNex;

namespace CSharpAPI5
{
    public partial class Form1
    {
        /// <summary>
        /// The start: the splash, then the login window; only after a login the rest of the start
        /// (StartAfterLogin) runs behind the splash. Closing the login window without a login ends
        /// the program.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                ShowSplash();
                Thread.Sleep(1000);
                HideSplash();

                loginForm = new frmLogin();
                loginForm.DefaultInstanceName = defaultinstancename;
                loginForm.ShowDialog();
                if (loginStatus != "OK" || loginForm.SelectedInstance == null)
                {
                    // A refused login has locked its instance all the same (HandleInstance).
                    if (loginStatus == "NOT_OK") InstanceManager.Unlock(loginForm.SelectedInstance);
                    Environment.Exit(0);
                    return;
                }
                SelectedInstance = loginForm.SelectedInstance;

                ShowSplash();
                StartAfterLogin();
                HideSplash();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Everything after a successful login: the instance folder, the options (defaults written
        /// to options.txt when there is none), the settings, the last day's recovery, the ribbon
        /// bindings, time zones, keep-alive, schedule, layout, timers and the date chooser.
        /// </summary>
        public void StartAfterLogin()
        {
            if (!IsHandleCreated) CreateHandle();  // InitilizeSettings invokes onto this window
            Directory.SetCurrentDirectory(cur_directory);
            // The login may have narrowed EXCHANGE from BOTH to the exchange chosen.
            betfair = Settings1.Default.EXCHANGE == "BETFAIR" ? true : Settings1.Default.EXCHANGE == "BETDAQ" ? (bool?)false : null;
            if (SelectedInstance != null)
            {
                bottitle.InstanceName = SelectedInstance.Name;
                instancename_barItem.Caption = SelectedInstance.Name;
            }
            selected_date = Utilities.ToBST(DateTime.Now).Date;

            // The defaults are made first in any case: the first options object also readies the
            // option types that reading options.txt needs (PropertiesClass).
            InO = Options.CreateDefaultOptions(-1);
            if (!File.Exists("options.txt"))
                SaveOptions();
            LoadNewOptions("options.txt");
            AfterLoadNewOptions(true);

            // InitilizeSettings calls Invoke, so it runs on a worker thread while this thread
            // keeps serving those calls.
            Thread settings = new Thread(InitilizeSettings);
            settings.IsBackground = true;
            settings.Start();
            while (!settings.Join(50))
                Application.DoEvents();

            Last_day_recovery(false);
            BindItems();
            SetImages();
            PopulateTimezones();
            SetTimeZone();
            StartKeepAlive();
            SetScheduleTask();
            RestoreDefaultLayout();
            // The layout saved at the last close (Form1_FormClosing).
            if (File.Exists(LanneNex.InstanceManager.common_directory + "\\Layout.xml")) dockManager1.RestoreLayoutFromXml(LanneNex.InstanceManager.common_directory + "\\Layout.xml");

            // The results queue (served by the pipe server), the pipe's hand-on to this window and
            // the table of the below-minimum bets.
            ResultsManager.CreateManager(this);
            LanneNex.Utils.Pipe.Pipe.Form = this;
            BetfairAllowedBets.Initialize();

            timer = new System.Timers.Timer(1000);
            timer.Elapsed += OnTimerOneSecond;
            timerClock = new System.Timers.Timer(10000);
            timerClock.Elapsed += OnTimerClock;
            timerClock.Elapsed += OnMarketWinners;
            timerFiveMinute = new System.Timers.Timer(300000);
            timerFiveMinute.Elapsed += OnTimerFiveMinute;
            timerFiveMinute.Elapsed += OnTimerNtpSynch;
            timerPipeStatus = new System.Timers.Timer(10000);
            timerPipeStatus.Elapsed += pipestatus_Elapsed;
            timer.Start();
            timerClock.Start();
            timerFiveMinute.Start();
            timerPipeStatus.Start();

            // The day's database is first opened here, checked against the template's version.
            try { using (DB.Utils.GetDB(false, true)) { } }
            catch (Exception ex) { Utilities.Exc(ex); }
            // The first start of a day has no markets yet: an empty market file for the date chooser.
            if (!File.Exists("data" + selected_date.ToString("yyyyMMdd", culture_GB) + ".txt"))
                SaveMarketToFile(new List<BFMarket>(), false);
            reviewHistoryBarEditItem.EditValue = selected_date;   // its handler switches to the day
        }

        // The splash is modal (DoSplash), so it runs on a thread of its own.
        private void ShowSplash()
        {
            splashscreen1 = null;
            Thread t = new Thread(DoSplash);
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            for (int i = 0; i < 100 && (splashscreen1 == null || !splashscreen1.IsHandleCreated); i++)
                Thread.Sleep(50);
        }

        private void HideSplash()
        {
            if (splashscreen1 != null && splashscreen1.IsHandleCreated)
                splashscreen1.Invoke(new MethodInvoker(CloseSplash));
        }

        public void OnTimerFiveMinute(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The result feeds of the markets that wait for a result are read off the timer
                // and UI threads.
                Thread t = new Thread(() =>
                {
                    try { new GetResultsTask(betfair != false, false).PerformTask(); }
                    catch (Exception ex) { Utilities.Exc(ex); }
                });
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void UpdateServerStatus(object sender, EventArgs e)
        {
            UpdateConnectionInfo();
        }

        #region Ribbon: views, theme, debug, instances, help

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Shows or hides the column of each market's menu path.
                menupath.Visible = MenuPathBarButtonItem.Down;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private bool themesLoaded;
        private void ribbonGalleryBarItem1_Popup(object sender, EventArgs e)
        {
            try
            {
                if (!themesLoaded)
                    DevExpress.XtraBars.Helpers.SkinHelper.InitSkinGallery(ribbonGalleryBarItem1, true);
                themesLoaded = true;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void backstageViewButtonItem1_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            try
            {
                OptionsDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void registrationPanel1_Load(object sender, EventArgs e)
        {
            try
            {
                registrationPanel1.ShowRegistration();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        // "debug view": debug logging on or off.
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            DEBUG = DEBUG_MODE = barButtonItem6.Down;
        }

        // "get oldest unsettled"
        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                MatchedBet b = GetOldestUnsettledMarketFromPlaceDate(null);
                DevExpress.XtraEditors.XtraMessageBox.Show(b == null ? "No unsettled bet." : "Market " + b.MarketId + ", placed " + b.PlacedDate.ToString("G", culture_GB));
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void openApplicationDataDirectoryToolStripMenuItem_Click(object sender, BackstageViewItemEventArgs e)
        {
            try
            {
                Process.Start(cur_directory);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        // Launch new Instance: a new instance folder, opened by a second copy of the program.
        private void createNewInstanceButton_Click(object sender, EventArgs e)
        {
            try
            {
                InstanceInfo info = new InstanceManager().CreateInstance(null, false);
                if (info != null)
                    Process.Start(Application.ExecutablePath, "\"" + info.Name + "\"");
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        // Import debugging package: the package becomes a new instance, opened by a second copy.
        private void barButtonItem13_ItemClick_2(object sender, ItemClickEventArgs e)
        {
            try
            {
                InstanceInfo info = ImportPackageToInstance();
                if (info != null)
                    Process.Start(Application.ExecutablePath, "\"" + info.Name + "\"");
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Unpacks a debugging package (SaveDebbugingZip) into a new instance named after the zip
        /// file, and returns it, or null when cancelled or on failure.
        /// </summary>
        public static InstanceInfo ImportPackageToInstance()
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.Filter = "Zip files (*.zip)|*.zip";
                fd.DefaultExt = ".zip";
                if (fd.ShowDialog() != DialogResult.OK)
                    return null;
                new ICSharpCode.SharpZipLib.Zip.ZipFile(fd.FileName).Close();   // a file that is no zip makes no instance
                InstanceInfo info = new InstanceManager().CreateInstance(Path.GetFileNameWithoutExtension(fd.FileName), true);
                new ICSharpCode.SharpZipLib.Zip.FastZip().ExtractZip(fd.FileName, InstanceInfo.GetAbsolutePath(info.Directory), null);
                return info;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                return null;
            }
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Manual.pdf"));
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor.example/support");
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #endregion
    }
}
