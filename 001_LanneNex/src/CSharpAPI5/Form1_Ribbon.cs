/*
 * Ribbon and menu handlers of the main form, together with its startup code. Main sets up the skin
 * colours and the global exception handlers, then runs the form. InitilizeSettings fills the
 * no-bet highlight colours and hides controls when the betfair flag is false. It then builds the
 * StakePlans dictionary from fixed instances plus reflection, wires plan events, seeds option
 * properties and reports progress to the UI thread through Invoke. The handlers switch between
 * virtual and real wallet display, zip debugging files, import or export bets.txt and recompute
 * what-if values on the selections grid. Most of them rely on cur_directory, selected_date and
 * form fields that they share.
 */
using static LanneNex.Constants;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanneNex;
using LanneNex.Stake_Plans;
using CSharpAPI5.Utils;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Drawing;

namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {


        /// <summary>
        /// Posts the work to the UI thread with BeginInvoke, so the click returns at once and the
        /// ribbon items change once the UI thread runs the delegate.
        /// </summary>
        private void virtual_wallet_Click(object sender, EventArgs e)
        {
            ribbonControl1.BeginInvoke(new MethodInvoker(
               () =>
               {
                   try
                   {
                       // Virtual mode: account is the virtual starting amount plus bot_wallet plus
                       // both exposure entries. For example 100 + 5 + (-2) + (-3) gives 97.
                       if (InO.BetOpt.VIRTUAL_WALLET)
                       {
                           account = InO.BetOpt.VIRTUAL_WALLET_UK + bot_wallet + exposure[0] + exposure[1];
                           accountFundsBarEditItem.Glyph = GetImage("virtualwallet", false);
                           accountFundsAUBarEditItem.Glyph = GetImage(null, false);
                           accountFundsBarEditItem.Caption = "Virtual Wallet";
                           accountFundsAUBarEditItem.Enabled = false;
                       }
                       else
                       {

                           // Real mode: initial_account becomes the sum of the two real balances,
                           // e.g. 80 + 20 = 100, and the second wallet item is enabled again.
                           initial_account = realaccount + realaccountAU;
                           accountFundsBarEditItem.Glyph = null;
                           accountFundsBarEditItem.Caption = "UK Wallet  ";
                           accountFundsAUBarEditItem.Glyph = null;
                           accountFundsAUBarEditItem.Enabled = true;
                       }

                       // Runs in both branches, so switching mode always clears the amounts shown
                       // in both wallet items.
                       accountFundsBarEditItem.EditValue = null;
                       accountFundsAUBarEditItem.EditValue = null;
                   }
                   catch (Exception ex)
                   {
                       // An exception inside the posted delegate is raised on the UI thread, not
                       // in the click handler, so it has to be caught here.
                       Utilities.Exc(ex);
                   }
               }));
        }

        /// <summary>
        /// Calls the same UpdateServerStatus routine that other callers use, passing null sender
        /// and event arguments.
        /// </summary>
        private void serverstatus_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateServerStatus(null, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }


        private void serverstatus_barItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Opens a new non-modal connection window on every click; earlier windows stay
                // open.
                LanneNex.ConnectionFormGrid f = new LanneNex.ConnectionFormGrid();
                f.Show();

            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Probes path\orig + ext, then path\orig(1) + ext, path\orig(2) + ext and so on until no
        /// file exists. It returns only the file name, not the folder. With report.txt and
        /// report(1).txt present it returns report(2).txt. The extension must include its dot.
        /// </summary>
        string FindUniqueNameWithSuffix(string path, string orig, string origextention)
        {
            try
            {
                int i = 0;
                // With i at 0 no suffix is appended, so the plain name is tried first.
                while (System.IO.File.Exists(
                    path + "\\" + orig +
                        (i == 0 ? "" : "(" + i + ")")
                        + origextention))
                {
                    i++;
                }

                return orig + (i == 0 ? "" : "(" + i + ")") + origextention;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                
            }

            // Only reached when an exception was logged; callers get an empty name.
            return "";
        }



        /// <summary>
        /// Can be started from a background thread, so it re-enters itself on the UI thread through
        /// Invoke and waits there; only the else branch does the work. The dialogs below therefore
        /// always run on the UI thread.
        /// </summary>
        public void SaveDebbugingZip()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Inside this call InvokeRequired is false, so the recursion is one level
                    // deep.
                    this.Invoke(new SaveDebbugingZipDelegate(SaveDebbugingZip));
                }

                else
                {
                    // Stays null unless the user asks for a screenshot, and that decides below
                    // whether the picture is added to the zip.
                    string wndname = null;
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Do you want to include a screenshot of the current window?",
                        "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {


                        LanneNex.Utils.ScreenCapture sc = new LanneNex.Utils.ScreenCapture();

                        // capture entire screen
                        System.Drawing.Image img = sc.CaptureScreen();


                        // File name is the selected date as yyyyMMdd followed by the current clock
                        // time as HHmmss, each part zero-padded, with a .jpg extension.
                        wndname = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00") +
                                                            DateTime.Now.Hour.ToString("00") +
                                                            DateTime.Now.Minute.ToString("00") +
                            DateTime.Now.Second.ToString("00") +
                        ".jpg";

                        // capture this window, and save it
                        sc.CaptureWindowToFile(this.Handle, cur_directory + "\\" + wndname, System.Drawing.Imaging.ImageFormat.Jpeg);

                    }

                    System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                    saveFileDialog1.Filter = "Zip files (*.zip)|*.zip";
                    saveFileDialog1.DefaultExt = ".zip";
                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // A file dialog may change the process working directory. It is reset to
                        // cur_directory so that the relative GetFiles(".") below searches the bot
                        // folder. The cancel branch resets it as well.
                        System.IO.Directory.SetCurrentDirectory(cur_directory);
                        string date = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                        string savepath = saveFileDialog1.FileName;
                        // Candidate files: fixed names, names dated by the selected day, and the
                        // debug log named by the week number of Now().
                        List<string> s = new List<string> { "properties.conf", "data" + date + ".txt", "log" + date + ".txt", "bets.txt", "races" + date + ".txt", "options.txt",
                        "lastv.txt", "willlastv.txt", "currentv" + date + ".txt", 
                        "bets" + date + ".txt", "bets_all" + date + ".txt", "bets_other" + date + ".txt", "bets_remove" + date + ".txt",
                        "debug_" + Utilities.GetWeekNumber(Now())+".txt"};
                        // GetFiles on "." returns names such as .\db<date>_1.sdf. Prefixing
                        // cur_directory + "\" still resolves to the same file in the existence
                        // check and in the zip.
                        s.AddRange(System.IO.Directory.GetFiles(".", "db"+
                            date + "_*.sdf"));
                        if (wndname != null)
                            s.Add(wndname);
                        string[] files_to_save = s.ToArray();
                        List<string> d1 = new List<string>();
                        // Candidates that do not exist are dropped without a message, so the zip
                        // holds only files that are present.
                        foreach (var z in files_to_save)
                        {
                            if (System.IO.File.Exists(cur_directory + "\\" + z))
                                d1.Add(z);
                        }

                        string dir = System.IO.Path.GetDirectoryName(savepath);
                        string fil = System.IO.Path.GetFileName(savepath);
                        // Entries are given relative to cur_directory, which is passed with a
                        // trailing backslash as the base folder.
                        if (HelperZip.Create(savepath, cur_directory + "\\", d1.ToArray()))
                        {
                        }
                    }
                    else
                        System.IO.Directory.SetCurrentDirectory(cur_directory);
                }

            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                

            }
        }
      


            /// <summary>
            /// Starts the zip creation on a background thread; IsBackground lets the process exit
            /// without waiting for it.
            /// </summary>
            private void createDebugginInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Threading.Thread createZipWorker = new System.Threading.Thread(new System.Threading.ThreadStart(this.SaveDebbugingZip));
                createZipWorker.IsBackground = true;
                createZipWorker.Start();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                

            }
        }


        private void l_ntpsync_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs OnTimerNtpSynch on a background thread so the label click does not block
                // the UI.
                System.Threading.Thread update_server_status_thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.OnTimerNtpSynch));
                update_server_status_thread.IsBackground = true;
                update_server_status_thread.Start();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                

            }
        }

        /// <summary>
        /// The dialog starts from the current instance; the form's instance and window title change
        /// only when the user confirms with OK.
        /// </summary>
        private void renameInstanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FormRenameInstance rf = new FormRenameInstance();
                rf.SelectedInstance = SelectedInstance;
                
                if (rf.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    SelectedInstance = rf.SelectedInstance;

                    // The title is rebuilt from bottitle, so InstanceName has to be set before
                    // ToString is called.
                    bottitle.InstanceName = SelectedInstance.Name;
                    this.Text = bottitle.ToString();
                }
            }
            catch (Exception edq)
            {
                Utilities.Exc(edq);
                
            }
        }

        /// <summary>
        /// Copies cur_directory\bets.txt to the chosen path, overwriting it. If bets.txt is
        /// missing, nothing is written and no message appears.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Filter = "Text files (*.txt)|*.txt";
                saveFileDialog1.DefaultExt = ".txt";
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Resets the working directory after the dialog, as the zip export does.
                    System.IO.Directory.SetCurrentDirectory(cur_directory);

                    string savepath = saveFileDialog1.FileName;
                    if (System.IO.File.Exists(cur_directory + "\\bets.txt"))
                    {
                        System.IO.File.Copy(cur_directory + "\\bets.txt", savepath, true);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, whether in the dialog or in the copy, ends here with a generic
                // message; the exception itself is not logged.
                DevExpress.XtraEditors.XtraMessageBox.Show("File cannot be saved. Please choose another path.", "Error");
                
            }
        }

        /// <summary>
        /// Replaces cur_directory\bets.txt with the chosen file and then calls ReadActiveRaces. Any
        /// failure shows the load error message.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
                fd.DefaultExt = ".txt";
                fd.Filter = "Text files (*.txt)|*.txt";
                if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.Directory.SetCurrentDirectory(cur_directory);
                    string date = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                    string openpath = fd.FileName;
                    if (System.IO.File.Exists(fd.FileName))
                    {
                        // The copy overwrites an existing bets.txt, so the previous content is
                        // lost.
                        System.IO.File.Copy(fd.FileName, cur_directory + "\\bets.txt", true);
                        ReadActiveRaces();
                    }
                }
            }
            catch (Exception)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("File cannot be loaded.", "Error");
                
            }
        }

        /// <summary>
        /// Price and stake editors both route into whatif_update, so a change in either recomputes
        /// the what-if column.
        /// </summary>
        private void manual_priceEdit_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                whatif_update();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                
            }
        }

        private void manual_stakeEdit_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                whatif_update();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                
            }
        }




        /// <summary>
        /// Builds a baseline what-if result for the market and a second one that includes a
        /// synthetic order made from the manual price and stake. Every grid row except the first
        /// then gets the value whatif_output derives from the pair.
        /// </summary>
        private void whatif_update()
        {
            try
            {
                // The Tag holds the pending bet arguments; when it holds anything else, or null,
                // nothing is recomputed.
                if (manualbet_confirm.Tag is Form1.BetArguments)
                {
                    Form1.BetArguments a = (Form1.BetArguments)manualbet_confirm.Tag;
                    // default(int) is 0, so a zero market or selection id means no bet is set up
                    // and the grid is left as it is.
                    if (a.marketId != default(int) && a.selectionId != default(int))
                    {
                        // Passing null asks for the result with no extra orders, which serves as
                        // the comparison baseline.
                        var wi_original = handleWhatIf(a.marketId, null);


                        Api_ng_sample_code.TO.PriceSize ps = new Api_ng_sample_code.TO.PriceSize();
                        ps.Price = (double)manual_priceEdit.Value;
                        ps.Size = (double)manual_stakeEdit.Value;

                        // The numeric market id gets the "1." prefix to form the string id, e.g.
                        // 123456 becomes "1.123456". The order is marked EXECUTION_COMPLETE and
                        // carries the bet side from the arguments.
                        Api_ng_sample_code.TO.CurrentOrderSummary cos =
                            new Api_ng_sample_code.TO.CurrentOrderSummary
                            {
                                Status = Api_ng_sample_code.TO.OrderStatus.EXECUTION_COMPLETE,
                                MarketId = "1." + a.marketId.ToString(),
                                Side = a.bettype,
                                SelectionId = a.selectionId,
                                PriceSize = ps
                            };


                        var wi_new = handleWhatIf(a.marketId, new System.Collections.Generic.List<Api_ng_sample_code.TO.CurrentOrderSummary>() { cos });

                        DevExpress.XtraGrid.Views.Grid.GridView gv =
                                                              selectionsGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                        // The loop visits every data row, but the r > 0 check leaves row 0
                        // untouched.
                        for (int r = 0; r < gv.DataRowCount; r++)
                        {
                            if (r > 0)
                            {
                                (gv.GetRow(r) as LanneNex.Selections).what_if = whatif_output(wi_original,
                                                                      int.Parse((gv.GetRow(r) as LanneNex.Selections).selectionId.ToString()),
                                                                      wi_new);

                                // Writes the same value through the view, so the grid shows the
                                // updated cell as well as the changed row object.
                                gv.SetRowCellValue(r, "what_if", (gv.GetRow(r) as LanneNex.Selections).what_if);
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                
            }
        }

        /// <summary>
        /// Repaints only when refreshButton.Tag holds an int, which is passed on to
        /// RePaintSelectionsGrid; any other Tag, including null, does nothing.
        /// </summary>
        private void refreshButton_selections_Click(object sender, EventArgs e)
        {
            try
            {
                if (refreshButton.Tag is int)
                {
                    RePaintSelectionsGrid((int)refreshButton.Tag);

                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                
            }
        }

        public static System.Globalization.CultureInfo CultureFromCurrency { get; set; }

        public event RestartOnTimeThreadDelegate RestartOnTimeThreadEvent;

        /// <summary>
        /// Plain read and write of the afterStart field, with no checks.
        /// </summary>
        public int AfterStart
        {
            get
            {
                return afterStart;
            }
            set
            {
                afterStart = value;
            }
        }


        /// <summary>
        /// Filled from the first command-line argument in Main; stays unset when none is given.
        /// </summary>
        private static string defaultinstancename { get; set; }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            try
            {
                // Only the first argument is used, with surrounding whitespace trimmed.
                if (args.Length > 0 && args[0] != null)
                    defaultinstancename = args[0].Trim();


                // Must run before any window is created, which is why it comes first in Main.
                Application.SetCompatibleTextRenderingDefault(false);

                // Catches exceptions that escape non-UI threads, such as the background threads
                // started by the handlers, and logs them.
                AppDomain.CurrentDomain.UnhandledException +=
                   new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                var dir = new FileInfo(cur_directory);
                // A saved THEME setting overrides DefaultSkinName; with no saved theme the default
                // skin stays.
                if (!String.IsNullOrEmpty(Settings1.Default.THEME))
                {
                    DefaultSkinName = Settings1.Default.THEME;
                    Settings1.Default.Save();
                }
                // The skin is applied before its colours are read below, so the stored colours
                // match the active skin.
                UserLookAndFeel.Default.SkinName = DefaultSkinName;
                AppearanceObject.DefaultFont = new Font(DefaultFont, DefaultFontSize);
                // Disabled colours come from the common skin and enabled colours from the grid row
                // element. They are read once here, so a later skin change does not update these
                // fields.
                Skin currentSkin = CommonSkins.GetSkin(UserLookAndFeel.Default);
                DisabledControlColor = currentSkin.Colors.GetColor(CommonColors.DisabledControl);
                DisabledControlTextColor = currentSkin.Colors.GetColor(CommonColors.DisabledText);
                Skin gridSkin = GridSkins.GetSkin(UserLookAndFeel.Default);
                EnabledControlTextColor = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
                EnabledControlColor = gridSkin[GridSkins.SkinGridRow].Color.BackColor;

              

                // Form skinning is enabled before the main form is constructed, so the form picks
                // it up when it is created.
                SkinManager.EnableFormSkins();
                Application.EnableVisualStyles();

                // Handles exceptions on the UI thread; it is attached before Application.Run so it
                // covers the whole message loop.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

                MouseWheelHelper.SmartMouseWheelProcessing = false;
                // The instance is kept in mainform before the message loop starts.
                mainform = new Form1();

                
                // Blocks until the main form closes; exceptions thrown out of the startup steps
                // land in the catch below.
                Application.Run(mainform);



            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                
            }
        }

        private static void CurrentDomain_UnhandledException(object sender,
                                 UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so the cast yields null for a thrown object that
            // is not an Exception. Such cases are ignored.
            var ex = e.ExceptionObject as Exception;

            if (ex == null)
            {
                return;
            }
            else
            { 
                Utilities.Exc(ex);
                
            }
        }




        /// <summary>
        /// Fills lookup tables, registers stake plans, seeds option properties and computes the
        /// first stake. Progress messages go through this.Invoke, which blocks until the UI thread
        /// has applied each one, so the 14 steps appear in order.
        /// </summary>
        public void InitilizeSettings()
        {
            try
            {
                ExchangesMapping.Init();
                // Each no-bet reason code gets a highlight colour. MediumAquamarine is used twice
                // and Black twice, so those pairs of reasons cannot be told apart by colour.
                highlight_colors[NO_BET_BACK_LAY_RATIO] = Color.Red;
                highlight_colors[NO_BET_MAX_LAY_PRICE] = Color.Purple;
                highlight_colors[NO_BET_MAX_NO_RUNNERS] = Color.Yellow;
                highlight_colors[NO_BET_MIN_LAY_PRICE] = Color.Blue;
                highlight_colors[NO_BET_MIN_NO_RUNNERS] = Color.Black;
                highlight_colors[NO_BET_UNSETTLED_BETS] = Color.Violet;
                highlight_colors[NO_BET_INSUFFICIENT_FUNDS] = Color.Gray;
                highlight_colors[NO_BET_INVALID_SIZE] = Color.Brown;
                highlight_colors[NO_BET_BSP_BELOW_MINIMUM_STAKE] = Color.Crimson;
                highlight_colors[NO_BET_MAX_LIABILITY] = Color.Silver;
                highlight_colors[NO_BET_MARIA_STAKE_PRICE] = Color.DarkGreen;
                highlight_colors[NO_BET_EXTRA_ODDS_RANGE] = Color.Gold;
                highlight_colors[NO_BET_NO_PLACED_BETS] = Color.Coral;
                highlight_colors[NO_BET_TRAP_ZERO] = Color.MediumAquamarine;
                highlight_colors[NO_BET_LAST_WINNER_DOESNT_MATCH] = Color.MediumAquamarine;
                highlight_colors[NO_BET_EXCLUDE_FAVOURITE] = Color.LightBlue;
                highlight_colors[NO_BET_ONLYIF_FAVOURITE] = Color.Fuchsia;
                highlight_colors[NO_BET_BSB_OUT_OF_ODDS_RANGE] = Color.Lime;
                highlight_colors[NO_BET_EMPTY_PRICES] = Color.CadetBlue;
                highlight_colors[NO_BET_OUTSIDE_BOOK] = Color.Cyan;
                highlight_colors[NO_BET_MAX_PLACEWINNERS] = Color.Chocolate;
                highlight_colors[NO_BET_MIN_PLACEWINNERS] = Color.Ivory;
                highlight_colors[NO_BET_RESERVE] = Color.Bisque;
                highlight_colors[NO_BET_DUTCHING_MIN_TWO_QUALIFIED_BETS] = Color.Goldenrod;
                highlight_colors[NO_BET_MIN_MATCHED_AMOUNT] = Color.CornflowerBlue;
                highlight_colors[NO_BET_NOT_SUPPORTED] = Color.DarkOliveGreen;
                highlight_colors[NO_BET_DUTCHING_OUTSIDE_BOOK] = Color.DarkCyan;
                highlight_colors[NO_BET_EARLY_MARKET_SUSPENTION] = Color.Black;
                highlight_colors[NO_BET_MARKET_SUSPENDED_EARLY] = Color.DarkBlue;
                highlight_colors[NO_BET_SELECTION_CHANGED] = Color.Khaki;
                highlight_colors[NO_BET_DUTCHING_MIN_BOOK] = Color.Linen;
                highlight_colors[NO_BET_DUTCHING_MAX_BOOK] = Color.SpringGreen;
                highlight_colors[NO_BET_BAD_CONNECTION] = Color.IndianRed;

                // With betfair false, exchange-specific items and the second wallet items are
                // hidden. The icon is the same in both branches.
                if (betfair == false)
                {
                    requestsps.Visible = false;
                    bf_link.Visible = false;
                    bf_statuslink.Visible = false;
                    serverstatus_barItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    label_count.Visible = false;
                    label6.Visible = false;
                    NEXT_STAKEAUBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    accountFundsAUBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    
                    this.Icon = LanneNex.Properties.Resources.bot;
                    notifyIcon1.Icon = LanneNex.Properties.Resources.bot;
                }
                else
                {
                    this.Icon = LanneNex.Properties.Resources.bot;
                    notifyIcon1.Icon = LanneNex.Properties.Resources.bot;
                }

                if (betfair == false)
                {
                    // Minimum stake is 0.5 for GBP, EUR and USD and 1 for every other currency,
                    // SGD included. With betfair true this method leaves minimumStake unchanged.
                    if (currency == "GBP" || currency == "EUR" || currency=="USD")
                        minimumStake = 0.5;
                    else if(currency=="SGD")
                        minimumStake = 1;
                    else
                        minimumStake = 1;
                }


                #region List of Stake Plans
                // Seven fixed stake labels; each registered plan's name is appended after them
                // further down.
                var names = new[] { "Fixed stake", "% of bank stake", "Fixed liability stake", "% bank liability stake",
                                             "Recovery stake", "Fibonacci stake", "Maria stake"};

                var sn = new List<string>(names);

                // A new dictionary keyed by codename replaces any earlier one. The fixed plans are
                // added first, so they win over reflection for the same codename.
                StakePlans = new Dictionary<string, IStake_Plan>();

                StakePlans.Add(Lay14.codename, new Lay14());
                StakePlans.Add(Lay88.codename, new Lay88());
                StakePlans.Add(TargetProfit.codename, new TargetProfit());
                // Dutching is the only fixed plan that receives this form.
                StakePlans.Add(Dutching.codename, new Dutching(this));
                StakePlans.Add(LanneNex.DutchingSetProfit.codename, new LanneNex.DutchingSetProfit());
                StakePlans.Add(LanneNex.CustomMultiplier.codename, new LanneNex.CustomMultiplier());
                StakePlans.Add(AccumulatorsBack.codename, new AccumulatorsBack());

                // Finds every type in this assembly that implements IStake_Plan and has a public
                // parameterless constructor.
                var typesWithMyAttribute =
                    from t in Assembly.GetExecutingAssembly().GetTypes()
                    where t.GetInterfaces().Contains(typeof(IStake_Plan))
                         && t.GetConstructor(Type.EmptyTypes) != null
                    select t;

                foreach (var t in typesWithMyAttribute)
                {
                    PropertyInfo propertyInfoCodename = t.GetProperty("codename");

                    if (propertyInfoCodename != null)
                    {
                        // The value is read with a null target, so codename has to be a static
                        // property for this step to succeed.
                        Object codenameValue = propertyInfoCodename.GetValue(null, null);

                        // Codenames that are not strings, or that are already registered, are
                        // skipped, so a type is never registered twice.
                        if (codenameValue is string && !StakePlans.ContainsKey(codenameValue as string))
                        {
                            StakePlans.Add(codenameValue as string,
                                Activator.CreateInstance(t) as IStake_Plan);
                        }
                    }

                }




                // Wires plan events to the form. Recovery plans raise StopBot and RecoveryStatus.
                // StakePlanBase plans raise ValueChanged. Form1_RecoveryStatus is also subscribed
                // to every plan's StakePlanStatusChanged, so recovery plans can reach it through
                // two events.
                foreach (var x in StakePlans)
                {
                    if (StakePlans[x.Key] is IRecoveryPlan)
                    {
                        (StakePlans[x.Key] as IRecoveryPlan).StopBot += new RecoveryData.StopBotEventHandler(Form1_StopBot);
                        (StakePlans[x.Key] as IRecoveryPlan).RecoveryStatus += new RecoveryData.RecoveryStatusEventHandler(Form1_RecoveryStatus);
                    }

                    if (StakePlans[x.Key] is StakePlanBase)
                    {
                        (StakePlans[x.Key] as StakePlanBase).ValueChanged += stake_plans_Changed;
                    }

                    if (StakePlans[x.Key] is IStake_Plan)
                    {

                        StakePlans[x.Key].StakePlanStatusChanged += new StakePlanStatusEventHandler(Form1_RecoveryStatus);
                    }

                }
                foreach (var x in StakePlans) sn.Add(x.Value.name);
                names = sn.ToArray();
                #endregion

                // Sets the results source option: source0 for the betfair case, source1 and
                // source3 otherwise.
                if(betfair==true)
                {
                    myproperties["source0_results"] = "1";
                }
                else
                {
                    myproperties["source1_results"] = "1";
                    myproperties["source3_results"] = "3";
                    
                }



                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 1/14 ...");
                           }));
                // Adds three option defaults, each with its starting value, plus an empty second
                // dictionary.
                Utilities.AddNewProperty(this, new Dictionary<string, string>()
                    {
                        { "BANK_UPWARDS_ONLY", "0" },
                        { "CONS_WINNERS", "5" },
                        { "CONS_LOSERS", "5" },
                       
                    }, new Dictionary<string, string>());


                if (betfair == false)
                {
                    // BSP is switched off whenever the betfair flag is false.
                    InO.BetOpt.BSP = false;
                }

                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {   
                               IncreaseProgressBar("Adding options values 2/14 ...");
                           }));

               
                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 3/14 ...");
                           }));

               
                // Recovery and Fibonacci counters start at zero before CalculateNextStake_Global
                // runs below.
                loss_to_recover2 = 0d;
                loss_in_recovery2 = 0d;
                countLossesInRecovery2 = 0;
                countWinsInRecovery2 = 0;
                countLossesInFibonacci2 = 0;
                indexInFibonacci2 = 0;

              

                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 4/14 ...");
                           }));
            

                // Builds the odds list from 1.01 up to just below 1000, each step taken by
                // GetDriftedPrice and formatted with two decimals in the GB culture. The loop ends
                // only if GetDriftedPrice keeps increasing the price.
                for (double dr = 1.01; dr < 1000; dr = Utilities.GetDriftedPrice(dr))
                {
                    CommonOddsCol.Add(dr.ToString("0.00", culture_GB));
                }




               
                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 5/14 ...");
                           }));

                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 6/14 ...");
                           }));


                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 7/14 ...");
                           }));

               

                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 8/14 ...");
                           }));


                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 9/14 ...");
                           }));


                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 10/14 ...");
                           }));


                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 11/14 ...");
                           }));


                this.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               IncreaseProgressBar("Adding options values 12/14 ...");
                           }));

                
                // lastPLCalculation is true only while CalculateNextStake_Global runs here, and it
                // is reset right after.
                lastPLCalculation = true;

                CalculateNextStake_Global();
                lastPLCalculation = false;

                string ver_ = "v. " + version;
                version_barItem.Caption = ver_;

                // The bsb flag chooses which of the two bot names goes into the window title.
                if (bsb)
                    bottitle.BotName = "Black Swan Bot";
                else
                    bottitle.BotName = "BetBotPRO";

                // The title's simulation marker follows the SIMULATION_MODE option.
                if (InO.BetOpt.SIMULATION_MODE)
                {
                    bottitle.IsSimMode = true;
                }
                else
                    bottitle.IsSimMode = false;

                this.Text = bottitle.ToString();


                this.Text = bottitle.ToString();
                this.Invoke(
                           new MethodInvoker(
                               () =>
                               {
                                   IncreaseProgressBar("Adding options values 13/14 ...");
                               }));


                // The label text follows the TRAILING stop option.
                if (InO.StopOpt.TRAILING)
                    label9.Text = "Trailing Stop";
                else
                    label9.Text = "Max Loss";



                // With dbp on and betfair false, the "All trap strategy" entry is dropped.
                // List.Remove drops only its first occurrence and does nothing if it is absent.
                if (dbp == true)
                {
                    if (betfair == false)
                    {
                        var ls = new List<string>(dbp_strategy_names);
                        ls.Remove("All trap strategy");
                        dbp_strategy_names = ls.ToArray();
                    }
                }


                multiple_selections.SelectedIndexChanged += multiple_selections_SelectedIndexChanged;
                multiple_selections_exclude_fav.CheckedChanged += multiple_selections_exclude_fav_CheckedChanged;
                multiple_selections_onlyif_fav.CheckedChanged += multiple_selections_onlyif_fav_CheckedChanged;

                // Every control name listed by a plan is added to myproperties with the value "0".
                // Plans with null controls are skipped.
                foreach (var z in StakePlans)
                    if (z.Value.controls != null)
                    {
                        foreach (var y in z.Value.controls)
                            myproperties.Add(y, "0");
                    }


                // Registers all collected properties, the stake plan controls included, in one
                // call.
                Utilities.AddNewProperty(this, myproperties, new Dictionary<string, string>());

                // A configured initial account overrides the current one only when it is greater
                // than zero.
                if (InO.INITIAL_ACCOUNT > 0d)
                {
                    initial_account = InO.INITIAL_ACCOUNT;
                }

                this.Invoke(
                           new MethodInvoker(
                               () =>
                               {
                                   IncreaseProgressBar("Adding options values 14/14 ...");
                               }));

            }
            catch (Exception ex)
            {

                Utilities.Exc(ex);

                
            }

        }

        /// <summary>
        /// Can be raised from plan code on any thread, so the update is posted to the UI thread. It
        /// marks the current recovery options as in or out of recovery when such options exist.
        /// </summary>
        private void Form1_RecoveryStatus(bool inrecovery, string text)
        {
            this.BeginInvoke(new MethodInvoker(
               () =>
               {
                   try
                   {
                       SP_Recovery sp = InO.GetCurrentSPOpt<SP_Recovery>();
                       if (sp != null)
                           sp._CurrentInRecovery = inrecovery;


                   }
                   catch (Exception ex)
                   {
                       Utilities.Exc(ex);
                       
                   }
               }));



        }

        /// <summary>
        /// Ignores both arguments and stops the bot, giving the Cycles property of SP_Recovery as
        /// the reason.
        /// </summary>
        private void Form1_StopBot(List<string> markcontrols, string text)
        {
            try
            {
                
                StopWithReason(typeof(SP_Recovery).GetProperty("Cycles"), false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                
            }
        }

        /// <summary>
        /// Counts data&lt;date&gt;*.pdf files in the current working directory and returns
        /// data&lt;date&gt;#(count - 1 + i).pdf. With three files and i = 1 that gives #3. With no
        /// files, or on error, it returns #0 whatever i is.
        /// </summary>
        public static string FindNextExportFilename(int i)
        {
            DirectoryInfo hdDirectoryInWhichToSearch = new DirectoryInfo(".");
            string s = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
            try
            {
                FileInfo[] filesInDir = hdDirectoryInWhichToSearch.GetFiles("data" + s + "*.pdf");

                if (filesInDir != null && (filesInDir.Length != 0))
                {
                    return "data" + s + "#" + (((filesInDir.Length) - 1 + i).ToString()) + ".pdf";
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                
                
            }

            // Reached when no matching PDF exists or the search failed.
            return "data" + s + "#" + 0 + ".pdf";
        }

    }
}
