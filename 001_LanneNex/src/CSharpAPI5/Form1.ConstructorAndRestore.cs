/*
 * Sets up the main form and restores its state from the dated files it keeps in the working
 * directory. The constructor fixes the working directory, culture and grid images, creates the
 * shared market and price dictionaries, and wires the tasks' static events to this form's
 * handlers; any exception there ends the process. PopulateDateChooser and PopulateDateChooser2
 * build newest-first date lists from dated file names. Last_day_recovery rebuilds stake-plan state
 * and recovery counters from a recent log and writes the current stake-plan reports back.
 * AnalyzePrevious summarises the latest earlier day, while splash, wait-form and heartbeat helpers
 * report progress around these steps.
 */
using System;
using System.IO;
using System.Web;
using System.Data.SqlClient;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using CSharpAPI5.Utils;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraCharts;
using Newtonsoft.Json;
using DevExpress.XtraGrid.Columns;
using LanneNex.Stake_Plans;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using System.Management;
using HtmlAgilityPack;
using System.Diagnostics;
using System.Data.SqlServerCe;
using DevExpress.XtraGrid;
using System.Reflection;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraPrinting.Native;
using DevExpress.Utils.Menu;
using LanneNex;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.Utils.Skinning;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Net.Mail;
using System.Net.NetworkInformation;

namespace CSharpAPI5
{
    public partial class Form1 : RibbonForm
    {
        #region PROPERTIES
        private Dictionary<string, DateTime> logClosedMarkets = new Dictionary<string, DateTime>();
        private object lockThis = new object();
        private System.Timers.Timer _keepAliveTimer = new System.Timers.Timer();
        public bool in_recovery = false;
        /// <summary>
        /// Collects dates from names shaped like data + yyyyMMdd + .pdf in the working directory
        /// and returns them newest first. The four-letter prefix puts the eight digits at index 4,
        /// and 4 + 8 + 4 gives the 16-character minimum. A name whose digits don't parse or don't
        /// form a real date throws inside the inner try and is skipped. If listing the directory
        /// fails, the error is logged and an empty list is returned.
        /// </summary>
        List<DateTime> PopulateDateChooser2()
        {
            List<DateTime> dts = new List<DateTime>();

            try
            {
                DirectoryInfo ff = new DirectoryInfo(".");
                FileInfo[] Files = ff.GetFiles("data*.pdf");
                foreach (FileInfo f in Files)
                {
                    // On Windows a three-letter extension in a search pattern can also match
                    // longer extensions such as .pdfx, so the suffix is checked again here.
                    if (!f.Name.EndsWith(".pdf"))
                        continue;

                    try
                    {
                        if (f.Name.Length >= 16)
                        {
                            string date = f.Name.Substring(4, 8);
                            DateTime dt = new DateTime(
                                int.Parse(date.Substring(0, 4)),
                                int.Parse(date.Substring(4, 2)),
                                int.Parse(date.Substring(6, 2))
                            );

                            // Several files can carry the same date, for example with extra text
                            // after the digits, so each date is added only once.
                            if(!dts.Contains(dt))
                                dts.Add(dt);
                        }
                    }
                    catch { }
                }

                // Sorting ascending and then reversing leaves the list in descending order, with
                // the newest date at index 0.
                dts.Sort();
                dts.Reverse();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            return dts;
        }
        /// <summary>
        /// Builds the same kind of newest-first list from races + yyyyMMdd + .txt names. The
        /// five-letter prefix puts the digits at index 5, and a plain name of 17 characters passes
        /// the length check. When RELIVE is "1", files are listed from RELIVE_DATA_DIR instead of
        /// the working directory. Unlike PopulateDateChooser2, repeated dates are not filtered out.
        /// </summary>
        private List<DateTime> PopulateDateChooser()
        {
            List<DateTime> dts = new List<DateTime>();

            try
            {
                DirectoryInfo ff;
                if(Utilities.GetProperty("RELIVE") == "1")
                    ff = new DirectoryInfo(Utilities.GetProperty("RELIVE_DATA_DIR"));
                else
                    ff = new DirectoryInfo(".");

                FileInfo[] Files = ff.GetFiles("races*.txt");
                foreach (FileInfo f in Files)
                {
                    if (!f.Name.EndsWith(".txt"))
                        continue;

                    try
                    {
                        if (f.Name.Length > 16)
                        {
                            string date = f.Name.Substring(5, 8);
                            DateTime dt = new DateTime(
                                int.Parse(date.Substring(0, 4)),
                                int.Parse(date.Substring(4, 2)),
                                int.Parse(date.Substring(6, 2))
                            );

                            // With relive set, dates earlier than RELIVE_START_DAY are dropped;
                            // CompareTo > 0 means the start day comes after the file's date.
                            if (relive && DateTime.Parse(Settings1.Default.RELIVE_START_DAY).CompareTo(dt) > 0)
                            {
                                continue;
                            }

                            dts.Add(dt);
                            // For each relive date that is kept, the matching log file in the
                            // working directory is deleted, so that date starts with no log.
                            if (relive)
                            {
                                if (File.Exists("log" + dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") + ".txt"))
                                {
                                    File.Delete("log" + dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") + ".txt");
                                }
                            }
                        }
                    }
                    catch { }
                }
                dts.Sort();
                dts.Reverse();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            return dts;
        }
        /// <summary>
        /// Restores stake-plan state and the recovery and Fibonacci counters from the newest log
        /// that holds a pl or pl_anchor line, checking today and the five days before (BST). Each
        /// file is read from its last line backwards, so the newest value of each setting wins, and
        /// the scan stops at the first pl or pl_anchor line met. Values are parsed into the ...2
        /// fields and copied to the live fields only for such a day. Otherwise they are zeroed and
        /// the next older day is tried.
        /// </summary>
        private void Last_day_recovery(bool delete_current)
        {
            try
            {
                DateTime now = Utilities.ToBST(DateTime.Now);
                // The active stake plan is initialised before any log entries are imported into
                // it.
                if (StakePlans.ContainsKey(InO.StakePlanType))
                    StakePlans[InO.StakePlanType].init();

                bool found = false, found_pl = false;
                int? days = null;

                for (int i = 0; i <= 5; i++)
                {
                    DateTime newday = now.AddDays(-i);
                    string fn = newday.Year.ToString("0000") + newday.Month.ToString("00") + newday.Day.ToString("00");

                    found = false;
                    // found_pl is set true at the start of every day, so the first pl or pl_anchor
                    // line met always ends the scan of that file.
                    found_pl = true;

                    if (File.Exists("log" + fn + ".txt"))
                    {
                        StreamReader rFile = new StreamReader("log" + fn + ".txt");
                        string[] lines = rFile.ReadToEnd().Split('\n');
                        rFile.Close();

                        // After reversal the newest entries come first, so everything read before
                        // the stop line was written after the last pl or pl_anchor line.
                        Array.Reverse(lines);
                        // Keys each setting as name + tab + field, so only the first occurrence in
                        // reversed order, the newest, is taken. Later repeats match no branch and
                        // do nothing. A new set is made for each day.
                        HashSet<string> seen = new HashSet<string>();

                        foreach (string line in lines)
                        {
                            string[] cols = Regex.Split(line, "\t");

                            // A line whose upper-cased first column is a stake-plan code passes
                            // columns 1 and 2 to that plan as a key/value pair, for example
                            // CODE\tkey\tvalue, the same form written at the end of this method.
                            // Such lines skip every check below.
                            if (cols.Length > 0 && StakePlans.ContainsKey(cols[0].ToUpper()))
                            {
                                if (cols.Length > 2)
                                {
                                    StakePlans[cols[0].ToUpper()].import(new KeyValuePair<string, string>(cols[1], cols[2]));
                                }
                                continue;
                            }

                            if (cols.Length > 0 && string.Compare(cols[0], "recovery", true) == 0)
                            {
                                if (cols.Length > 2 && string.Compare(cols[1], "loss", true) == 0 && seen.Add(cols[0].ToLower() + "\t" + cols[1].ToLower()))
                                {
                                    // Decimal values are parsed with culture_GB, so '.' is the
                                    // decimal separator whatever the machine culture is.
                                    loss_to_recover2 = double.Parse(cols[2], culture_GB);
                                    continue;
                                }
                                else if (cols.Length > 2 && string.Compare(cols[1], "countwinsrecovery", true) == 0 && seen.Add(cols[0].ToLower() + "\t" + cols[1].ToLower()))
                                {
                                    countWinsInRecovery2 = int.Parse(cols[2]);
                                    continue;
                                }
                                else if (cols.Length > 2 && string.Compare(cols[1], "countlossesinrecovery", true) == 0 && seen.Add(cols[0].ToLower() + "\t" + cols[1].ToLower()))
                                {
                                    countLossesInRecovery2 = int.Parse(cols[2]);
                                    continue;
                                }
                                else if (cols.Length > 2 && string.Compare(cols[1], "lossinrecovery", true) == 0 && seen.Add(cols[0].ToLower() + "\t" + cols[1].ToLower()))
                                {
                                    loss_in_recovery2 = double.Parse(cols[2], culture_GB);
                                    continue;
                                }
                            }
                            else if (cols.Length > 0 && string.Compare(cols[0], "fibonacci", true) == 0)
                            {
                                if (cols.Length > 2 && string.Compare(cols[1], "countlossesinfibonacci", true) == 0 && seen.Add(cols[0].ToLower() + "\t" + cols[1].ToLower()))
                                {
                                    countLossesInFibonacci2 = int.Parse(cols[2]);
                                    continue;
                                }
                                else if (cols.Length > 2  && string.Compare(cols[1], "indexinfibonacci", true) == 0 && seen.Add(cols[0].ToLower() + "\t" + cols[1].ToLower()))
                                {
                                    indexInFibonacci2 = int.Parse(cols[2]);
                                    continue;
                                }
                            }
                            else if (cols.Length > 1 && string.Compare(cols[0], "bank_rachet", true) == 0)
                            {
                                
                                // bank_rachet and bank_rachetAU are only ever raised, and only
                                // when the current stake-plan options are SP_PercBankBack with
                                // AdjustUpwardsOnly. They keep the largest value over all lines
                                // and days read: lines of 100 and 120 leave 120 in either order.
                                if ((object)InO.GetSPOpt() is SP_PercBankBack && InO.GetCurrentSPOpt<SP_PercBankBack>().AdjustUpwardsOnly)
                                {
                                    if (bank_rachet < double.Parse(cols[1], Form1.culture_GB))
                                        bank_rachet = double.Parse(cols[1], Form1.culture_GB);
                                }
                            }
                            else if (cols.Length > 1 && string.Compare(cols[0], "bank_rachetAU", true) == 0)
                            {
                                if ((object)InO.GetSPOpt() is SP_PercBankBack && InO.GetCurrentSPOpt<SP_PercBankBack>().AdjustUpwardsOnly)
                                {
                                    if (bank_rachetAU < double.Parse(cols[1], Form1.culture_GB))
                                        bank_rachetAU = double.Parse(cols[1], Form1.culture_GB);
                                }
                            }
                            else if (cols.Length > 2 && string.Compare(cols[0], "pl", true) == 0)
                            {
                                // A pl line needs at least three columns, while a pl_anchor line
                                // counts with any number of columns.
                                found = true;

                                if (found_pl)
                                    break;
                            }
                            else if (cols.Length > 0 && string.Compare(cols[0], "pl_anchor", true) == 0)
                            {
                                found = true;
                                if (found_pl)
                                    break;
                            }
                            else if (cols.Length > 0 && string.Compare(cols[0], "_anchor", true) == 0)
                            {
                                found_pl = true;
                            }
                        }

                        if (found && found_pl)
                        {
                            // days records which day was used; 0 means today's log, which the
                            // deletion step below checks.
                            days = i;

                            loss_to_recover = loss_to_recover2;
                            countLossesInRecovery = countLossesInRecovery2;
                            countWinsInRecovery = countWinsInRecovery2;
                            loss_in_recovery = loss_in_recovery2;
                            countLossesInFibonacci = countLossesInFibonacci2;
                            indexInFibonacci = indexInFibonacci2;

                            break;
                        }
                        else
                        {
                            // Zeroing stops counters from a day without a pl line leaking into the
                            // next older day. Stake-plan imports and bank_rachet values read from
                            // that day are kept.
                            loss_to_recover2 = 0;
                            loss_in_recovery2 = 0;
                            countLossesInRecovery2 = 0;
                            countWinsInRecovery2 = 0;
                            countLossesInFibonacci2 = 0;
                            indexInFibonacci2 = 0;
                        }
                    }
                }

                // With delete_current, the log and bets files of selected_date are removed. If
                // today's log was the recovery source (days == 0), a new log is started with a
                // pl_anchor line, so a later recovery still finds a stop line in it. Errors while
                // deleting or writing are swallowed.
                if (delete_current)
                {
                    string thisday = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                    try
                    {
                        if (File.Exists("log" + thisday + ".txt"))
                            File.Delete("log" + thisday + ".txt");
                        if (File.Exists("bets" + thisday + ".txt"))
                            File.Delete("bets" + thisday + ".txt");

                        if (days == 0)
                            Utilities.write("pl_anchor\n", "log" + thisday + ".txt", false);
                    }
                    catch { }
                }

                // Each stake plan's i_reports text is split into lines and written as code, tab,
                // key, tab, value by turning ": " into a tab. For example "x: 5" becomes
                // code\tx\t5, which the import branch above reads back; empty lines are skipped.
                string anchor = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                foreach (KeyValuePair<string, LanneNex.Stake_Plans.IStake_Plan> kpv in Form1.StakePlans)
                {
                    foreach (var l in StakePlans[kpv.Key].i_reports.Split('\n'))
                    {
                        if (l != "")
                            Utilities.write(StakePlans[kpv.Key].code + "\t" + l.Replace(": ", "\t") + "\n", "log" + anchor + ".txt", false);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        /// <summary>
        /// Moves the splash screen on by one step with the given caption. While sp exists and log
        /// is true, the current progress value and text are also appended to this week's debug
        /// file. Errors are logged, not thrown.
        /// </summary>
        private void IncreaseProgressBar(string text, bool log = true)
        {
            try
            {
                if (sp != null)
                {
                    if (log)
                        Utilities.write("\n>" + sp.progressBar1.Value + " / " + text + "<", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                }
                if (splashscreen1 != null)
                {
                    splashscreen1.ProcessCommand(LanneNex.SplashScreen1.SplashScreenCommand.Inc1, text);
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }
        /// <summary>
        /// Logs the close, then closes sp and splashscreen1 in that order; if closing sp throws,
        /// the error is logged and splashscreen1 is not closed.
        /// </summary>
        private void CloseSplash()
        {
            try
            {
                Utilities.write("Close", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                sp.Close();
                splashscreen1.Close();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        /// <summary>
        /// Creates both splash windows and shows splashscreen1 modally. ShowDialog returns only
        /// after that window closes, so the logo chosen by betfair is set on sp after that point.
        /// </summary>
        private void DoSplash()
        {
            try
            {
                sp = new Splash();
                splashscreen1 = new SplashScreen1();
                ((System.Windows.Forms.Form)splashscreen1).Focus();
                splashscreen1.ShowDialog();

                if (betfair != false)
                    sp.pictureBox1.Image = LanneNex.Properties.Resources.logo;
                else
                    sp.pictureBox1.Image = LanneNex.Properties.Resources.logobq;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        #endregion

        /// <summary>
        /// Removes this handler from the process that raised Exited, so that Process object no
        /// longer holds a reference to this form through it.
        /// </summary>
        private void p_Exited(object sender, EventArgs e)
        {
            Process p = sender as Process;
            p.Exited -= p_Exited;
        }
        private void TAIsActivated()
        {
        }

        #region THREADS
        /// <summary>
        /// Posts uid set to the URL-encoded stri to HEARTBEAT_URL, passing the product version read
        /// in the constructor as the v query value. The response is not used and errors are only
        /// logged.
        /// </summary>
        public void SendHeartBeat()
        {
            try
            {
                string url = Settings1.Default.HEARTBEAT_URL + "?v=" + version;
                string res = CSharpAPI5.Utils.Utilities.HttpPost(url, "uid=" + HttpUtility.UrlEncode(stri));
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        public string CheckLogIntegrity(double totalpl)
        {
            return "!";
        }
        /// <summary>
        /// Looks back from yesterday over up to 30 days (BST) for the first existing daily log,
        /// analyses it with Utilities.AnalizeLogs and returns "pl;yyyyMMdd;nomarkets;sim", with pl
        /// shown to two decimals. Today's log is never checked because i starts at 1. Returns an
        /// empty string when no log is found or when anything throws, including a key missing from
        /// the analysis result.
        /// </summary>
        string AnalyzePrevious()
        {
            string res = "";
            try
            {
                DirectoryInfo ff = new DirectoryInfo(".");
                FileInfo[] Files = ff.GetFiles("log*.txt");

                Dictionary<string, float> maxloss_pl_sim = new Dictionary<string, float>();
                string strBack = "";
                List<string> weeks = new List<string>();

                DateTime bst = Utilities.ToBST(DateTime.Now);
                for (int i = 1; i <= 30; i++)
                {
                    DateTime newday = bst.AddDays(-i);
                    strBack = newday.Year.ToString("0000") + newday.Month.ToString("00") + newday.Day.ToString("00");
                    if (File.Exists("log" + strBack + ".txt"))
                    {
                        Dictionary<string, float> maxloss_pl_nm_sim = Utilities.AnalizeLogs("log" + strBack + ".txt");

                        float pl = maxloss_pl_nm_sim["pl"];
                        maxloss_pl_sim.Add("maxloss", maxloss_pl_nm_sim["maxloss"]);
                        maxloss_pl_sim.Add("pl", maxloss_pl_nm_sim["pl"]);
                        maxloss_pl_sim.Add("nomarkets", maxloss_pl_nm_sim["nomarkets"]);
                        maxloss_pl_sim.Add("sim", maxloss_pl_nm_sim["sim"]);

                        // Only the newest log found is used, so each Add runs once and never meets
                        // a duplicate key.
                        break;
                    }
                }

                if (maxloss_pl_sim.Count > 0)
                {
                    res = maxloss_pl_sim["pl"].ToString("0.00", culture_GB) + ";" + strBack + ";" + maxloss_pl_sim["nomarkets"] + ";" + maxloss_pl_sim["sim"];
                }
            }
            catch (Exception)
            {
            }
            return res;
        }
        #endregion

        System.Timers.Timer performanceTimer = null;
        System.Timers.Timer pipestatusTimer = null;

        /// <summary>
        /// Sets DefaultSkinName before showing WaitForm1 over this form, so the wait form is drawn
        /// with that skin. Errors are logged.
        /// </summary>
        public void OpenWaitForm()
        {
            try
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = DefaultSkinName;
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(this, typeof(WaitForm1), false, false, false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        /// <summary>
        /// Static, so code without a Form1 reference can close the wait form shown by OpenWaitForm;
        /// errors are logged.
        /// </summary>
        public static void CloseWaitForm()
        {
            try
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        System.Windows.Forms.ToolTip resultsource_tooltip = new System.Windows.Forms.ToolTip();
        private string timezonedisplayname = "";
        public LanneNex.InstanceInfo SelectedInstance { get; set; }
        public bool openPricesProcedureRunning = false;
        public bool runnerNamesProcedureRunning = false;
        public bool openPriceContinue = true;
        public bool openPriceFromHistory = false;

        private int datechooserindex = 0;
        private int counter = 0;

        #region bottitle

        public Form1.BotTitle bottitle = new Form1.BotTitle();
        private bool networkcounters = false;
        private frmLogin loginForm = null;

        private bool Perf_Process = false;
        private bool Perf_Memory = false;
        private bool Perf_BytesReceived = false;
        private bool Perf_BytesSent = false;
        private string networkdperformanceid = "";
        protected List<int> MarketsCheckedForMapping = new List<int>();

        #endregion

        private Dictionary<string, string> ProcessedSettledBets = new Dictionary<string, string>();
        private List<Form1.PLByMarket> ProcessedPL = new List<Form1.PLByMarket>();
        private double manual_bet_stake = 2;
        private Dictionary<int, Dictionary<int, int>> manualSelectionsDict = new Dictionary<int, Dictionary<int, int>>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Any exception anywhere in construction is logged and then the process exits with code 0,
        /// so no partly built form is left running.
        /// </summary>
        public Form1()
        {
            try
            {
                // FileInfo.Directory is the parent folder of cur_directory, and Create does
                // nothing if that folder already exists.
                FileInfo di = new FileInfo(cur_directory);
                di.Directory.Create(); 
                
                // Every relative file name used in this class (log, bets, races, data and debug
                // files) resolves against this directory, so it must be set before any of them is
                // touched.
                Directory.SetCurrentDirectory(cur_directory);

                // version is the assembly's product version, which is written to the debug log and
                // sent by SendHeartBeat.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
                version = fileVersionInfo.ProductVersion;

                // Lists the installed .NET Framework setup keys for the debug log. ?. leaves
                // version_names null when the key is missing, and the loop is then skipped.
                Microsoft.Win32.RegistryKey installed_versions = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
                string[] version_names = installed_versions?.GetSubKeyNames();
                string strii = "Version: ";
                if (version_names != null)
                {
                    foreach (string sName in version_names)
                        strii += sName + " | ";
                }
                Utilities.write(strii, "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                Utilities.write("\nBBP version: " + version, "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

                if (Utilities.GetProperty("BOTNAME") == "BSB")
                    bsb = true;

                dbp = true;
                base.Icon = null;

                // Makes culture_GB the default for this thread, so parsing and formatting without
                // an explicit culture use it as well.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture_GB;

                // InitializeComponent must run before mainGridView and the repository items below
                // are used.
                InitializeComponent();
                maingridviewst = mainGridView;

                DevExpress.Utils.ImageCollection _statusimages = new DevExpress.Utils.ImageCollection();
                // A status gets an image and a combo item only if it has an entry in
                // MarketStatusImages and its png file exists. Each item uses (int)ms as its image
                // index, which matches its position in the collection only while every lower
                // status also had its image added.
                foreach (MarketStatus ms in (MarketStatus[])Enum.GetValues(typeof(MarketStatus)))
                {
                    if(MarketStatusImages.ContainsKey(ms))
                    {
                        string imagefile = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\images\\16x16\\" + MarketStatusImages[ms] + ".png";
                        if (File.Exists(imagefile))
                        {
                            _statusimages.AddImage(System.Drawing.Image.FromFile(imagefile));
                            this.repositoryItemImageComboBox_status.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ms.ToString(), (int)ms, (int)ms));
                        }
                    }
                }
                this.repositoryItemImageComboBox_status.LargeImages = _statusimages;

                // The check-edit image indices assume all three files exist: 0 empty (unchecked),
                // 1 check box (checked), 2 bullets (grayed). If one file is missing, the later
                // indices shift.
                DevExpress.Utils.ImageCollection _globalimages = new DevExpress.Utils.ImageCollection();
                string picture_empty = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\images\\16x16\\picture_empty.png";
                if (File.Exists(picture_empty))
                    _globalimages.AddImage(System.Drawing.Image.FromFile(picture_empty));
                string check_box = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\images\\16x16\\check_box.png";
                if (File.Exists(check_box))
                    _globalimages.AddImage(System.Drawing.Image.FromFile(check_box));
                string text_list_bullets = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\images\\16x16\\text_list_bullets.png";
                if (File.Exists(text_list_bullets))
                    _globalimages.AddImage(System.Drawing.Image.FromFile(text_list_bullets));
                this.repositoryItemCheckEdit_image.Images = _globalimages;
                this.repositoryItemCheckEdit_image.ImageIndexChecked = 1;
                this.repositoryItemCheckEdit_image.ImageIndexUnchecked = 0;
                this.repositoryItemCheckEdit_image.ImageIndexGrayed = 2;
                this.repositoryItemCheckEdit_image.CheckStyle = CheckStyles.Style16;


                runnersNames = new Dictionary<int, string>();
                runnersNamesMarkets = new List<int>();
                AllRunners = new Dictionary<int, Dictionary<int, string>>();
                // AllRunners_BQ, AllPrices_BQ and AllPrices2_BQ point to the same dictionary
                // objects as their unsuffixed names, so a change through one name is seen through
                // the other.
                AllRunners_BQ = AllRunners;
                suspendedMarkets = new List<int>();
                closedMarkets = new List<int>();
                RequestResults = new Dictionary<int, List<int>>();
                selectionsToPlace = new Dictionary<int, List<int>>();
                AllPrices = new Dictionary<int, TimestampedPrices>();
                AllPrices2 = new Dictionary<int, TimestampedPrices>();
                AllPrices_BQ = AllPrices;
                AllPrices2_BQ = AllPrices2;
                WithdrawalSeqNo_BQ = new Dictionary<int, short>();
                NoRunners = new Dictionary<int, int>();
                AllMinMaxPrices = new Dictionary<int, Dictionary<int, double>>();

                // Attaches this form's handlers to the tasks' static events. The plain and _BQ
                // price tasks share one handler, SportingLife and TheDogs share the NonBF results
                // handler, and Tab has its own AUS handler. Errors from all four result sources go
                // to DisableResultSource.
                CSharpAPI5.Utils.GetEventTypesTask.OnGetEventTypes += new GetEventTypesTask.OnGetEventTypesDelegate(GetEventTypesTask_OnGetEventTypes);
                CSharpAPI5.Utils.GetMarketPricesTask_BQ.OnGetMarketPrices += new GetMarketPricesTask_BQ.OnGetMarketPricesDelegate(GetMarketPricesTask_OnGetGetMarketPrices);
                CSharpAPI5.Utils.GetMarketTradedVolumeCompressed.OnGetMarketTradedVolumeCompressed += new GetMarketTradedVolumeCompressed.OnGetMarketTradedVolumeCompressedDelegate(GetMarketTradedVolumeCompressed_OnGetMarketTradedVolumeCompressed);
                CSharpAPI5.Utils.GetMarketPricesTask.OnGetMarketPrices += new GetMarketPricesTask.OnGetMarketPricesDelegate(GetMarketPricesTask_OnGetGetMarketPrices);
                CSharpAPI5.Utils.GetMarketTask_BQ.OnGetMarket_BQ += new GetMarketTask_BQ.OnGetMarketDelegate_BQ(GetMarketTask_OnGetGetMarket_BQ);
                CSharpAPI5.Utils.GetMarketInfoTask.OnGetMarketInfo += new GetMarketInfoTask.OnGetMarketInfoDelegate(GetMarketInfoTask_OnGetGetMarketInfo);
                CSharpAPI5.Utils.GetMarketTask.OnGetMarket += new GetMarketTask.OnGetMarketDelegate(GetMarketTask_OnGetGetMarket);
                CSharpAPI5.Utils.GetBetHistoryTask.OnGetBetHistory += new GetBetHistoryTask.OnGetBetHistoryDelegate(GetBetHistoryTask_OnGetBetHistory);
                CSharpAPI5.Utils.GetBetHistoryTask_BQ.OnGetBetHistory_BQ += new GetBetHistoryTask_BQ.OnGetBetHistoryDelegate_BQ(GetBetHistoryTask_OnGetBetHistory_BQ);
                CSharpAPI5.Utils.GetMUBetsTask.OnGetMUBets += new GetMUBetsTask.OnGetMUBetsDelegate(GetMUBetsTask_OnGetMUBets);
                CSharpAPI5.Utils.GetMUBetsTask_BQ.OnGetMUBets_BQ += new GetMUBetsTask_BQ.OnGetMUBetsDelegate_BQ(GetMUBetsTask_OnGetMUBets_BQ);
                CSharpAPI5.Utils.GetAccountFundsTask.OnGetAccountFunds += new GetAccountFundsTask.OnGetAccountFundsDelegate(GetAccountFundsTask_OnGetAccountFunds);
                CSharpAPI5.Utils.GetAccountFundsTask_BQ.OnGetAccountFunds_BQ += new GetAccountFundsTask_BQ.OnGetAccountFundsDelegate_BQ(GetAccountFundsTask_OnGetAccountFunds_BQ);
                CSharpAPI5.Utils.GetMarketTradedVolume.OnGetMarketTradedVolume += new GetMarketTradedVolume.OnGetMarketTradedVolumeDelegate(GetMarketTradedVolumeTask_OnGetMarketTradedVolume);
                CSharpAPI5.Utils.GetResultsTask.OnGetResults += new GetResultsTask.OnGetResultsDelegate(GetResultsTask_OnGetResults);
                CSharpAPI5.Utils.GetResultsTask_SportingLife.OnGetResults_SportingLife += new GetResultsTask_SportingLife.OnGetResultsDelegate_SportingLife(GetResultsTask_OnGetResults_NonBF);
                CSharpAPI5.Utils.GetResultsTask_TheDogs.OnGetResults_TheDogs += new GetResultsTask_TheDogs.OnGetResultsDelegate_TheDogs(GetResultsTask_OnGetResults_NonBF);
                CSharpAPI5.Utils.GetResultsTask_Tab.OnGetResults_Tab += new GetResultsTask_Tab.OnGetResultsDelegate_Tab(GetResultsTask_OnGetResults_NonBF_AUS);
                CSharpAPI5.Utils.GetResultsTask_SportingLife.OnError += new GetResultsTask_SportingLife.ErrorHandler(DisableResultSource);
                CSharpAPI5.Utils.GetResultsTask.OnError += new GetResultsTask.ErrorHandler(DisableResultSource);
                CSharpAPI5.Utils.GetResultsTask_Tab.OnError += new GetResultsTask_Tab.ErrorHandler(DisableResultSource);
                CSharpAPI5.Utils.GetResultsTask_TheDogs.OnError += new GetResultsTask_TheDogs.ErrorHandler(DisableResultSource);

                // MINUTES_AFTER_START_SHOW_PRICES must be an integer; a bad value throws here and,
                // through the outer catch, ends the process.
                AfterStart = int.Parse(Settings1.Default["MINUTES_AFTER_START_SHOW_PRICES"].ToString(), culture_GB);


                // The name is unique to each install folder. Backslashes are replaced because
                // Windows reserves them in mutex names for namespace prefixes such as Global\.
                mutexName = System.Windows.Forms.Application.StartupPath.Replace("\\", "_");
                try
                {
                }
                catch
                {
                    mutex = new Mutex(true, mutexName);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                Environment.Exit(0);
            }
        }

        #region WAIT FORM
        #endregion
        /// <summary>
        /// Aborts the worker thread if there is one; Thread.Abort raises ThreadAbortException
        /// inside that thread.
        /// </summary>
        private void OnRestartOnTimeThread()
        {
            if (thread != null)
                thread.Abort();
        }

    }
}
