/*
 * Helpers for the main form: a one-second CPU and memory sample shown in the ribbon, a stop path
 * that marks the option row that caused the stop and then runs the schedule's follow-up, image
 * loading from the images folder beside the executable, replay of simulated bets from a day log,
 * settlement of simulated bets against the winners text, commission, merging of pending UK bet
 * lists, row selection toggles, and background fetches of last-minute market data. Most of them
 * share static dictionaries keyed by market id, such as matchedBets, selectionBets,
 * placedBetsSelectionsTree, winners and rowsmapHandle. ReadMatchedBetsInSim rebuilds matchedBets
 * on each call and compares it with the previous map, so only markets whose bet text changed are
 * logged, sent for results and refreshed in the grid. Work started off the UI thread reaches
 * controls through Invoke or BeginInvoke, and market fetches run on background threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Net.Sockets;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Web;
using System.Drawing;
using LanneNex;
using LanneNex.betfair.UK.exchange;
using System.IO;
using CoreCompat.Portable.Licensing;
using CoreCompat.Portable.Exceptions;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Views.Base;
using System.Reflection;
using DevExpress.XtraTreeList.Nodes;
using Api_ng_sample_code.TO;
using DevExpress.XtraCharts;
using System.Data.Linq;
using DevExpress.XtraLayout;
using System.Net.Http;
using System.Text.RegularExpressions;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using HtmlAgilityPack;
using System.Web.UI;
using System.Management;
using CSharpAPI5.Utils;
using System.Collections.Concurrent;
using DevExpress.XtraSplashScreen;
using System.CodeDom.Compiler;
using System.Web.UI.HtmlControls;

namespace CSharpAPI5
{
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// Samples this process's CPU and private memory and shows them in the ribbon; the CPU bar
        /// is hidden whenever no counter could be made, and the RAM caption is hidden when memory
        /// reads as zero.
        /// </summary>
        private void GetCPUPercentage(object process)
        {
            try
            {
                PerformanceCounter pc1 = null;
                // The counter is made only when Perf_Process is set, and any failure leaves pc1
                // null. The first NextValue call on a rate counter returns zero, so it only starts
                // the measurement.
                if (Perf_Process)
                {
                    try
                    {
                        pc1 = new PerformanceCounter("Process", "% Processor Time");
                        pc1.InstanceName = performanceProcessId;
                        pc1.NextValue();
                    }
                    catch
                    {
                    }
                }
                // Gives the counter a one-second window, so the second NextValue below reports the
                // average over that second; the calling thread is blocked for that time.
                Thread.Sleep(1000);
                int processvalue = 0;
                long memoryvalue = 0;
                try
                {
                    if (pc1 != null) processvalue = (int)pc1.NextValue();
                }
                catch
                {
                }
                try
                {
                    // Integer division drops the remainder, e.g. 157,286,400 bytes / 1024 / 1024 =
                    // 150 MB; a failure leaves zero, which hides the RAM item.
                    memoryvalue = Process.GetCurrentProcess().PrivateMemorySize64 / 1024 / 1024;
                }
                catch
                {
                }
                // All control changes happen inside this delegate so that they run on the UI
                // thread; the IO item is hidden on every call.
                MethodInvoker update = () =>
                {
                    if (pc1 != null)
                    {
                        cpuusageprogress_barItem.EditValue = processvalue;
                        cpuusageprogress_barItem.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        cpuusageprogress_barItem.Visibility = BarItemVisibility.Never;
                    }
                    if (memoryvalue != 0)
                    {
                        ramusage_barItem.Visibility = BarItemVisibility.Always;
                        ramusage_barItem.Caption = " RAM: " + memoryvalue + " MB ";
                    }
                    else ramusage_barItem.Visibility = BarItemVisibility.Never;
                    iousage_barItem.Visibility = BarItemVisibility.Never;
                };
                // From a worker thread the update is posted without waiting; on the UI thread it
                // runs at once.
                if (InvokeRequired) BeginInvoke(update);
                else update.Invoke();
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException stops performanceTimer, so no more samples are
                // taken; any other exception is only logged and sampling goes on.
                Utilities.Exc(ex);
                Utilities.write("\nCPU InvalidOperationException!\n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                performanceTimer.Stop();
            }
            catch (Exception ex)
            {
                Utilities.write("\nCPU Other exception!\n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Stops the bot because the option property p was hit: it marks that option's grid with a
        /// tick (isgreen) or a cross, presses Stop and then runs the schedule's reload or
        /// after-stop action.
        /// </summary>
        public void StopWithReason(PropertyInfo p, bool isgreen)
        {
            try
            {
                // Nothing at all is done unless Bot.started is set.
                if (!Bot.started) return;
                Image image = isgreen ? GetImage("tick", false) : GetImage("cross", false);
                // Properties declared on StopOptions mark the stop options grid; any other
                // property is taken to belong to the stake plan grid.
                if (p.DeclaringType == typeof(StopOptions))
                {
                    // Queued on the UI thread, so when this method already runs there the caption
                    // and row colour are applied only after StopButton_Click below.
                    layoutControl1.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            layoutControl1.GetItemByControl(stopOptionsGrid).Parent.CaptionImage = image;
                            (layoutControl1.GetItemByControl(stopOptionsGrid).Control as OptionsGrid).ColorRowFromPropertyName(p, isgreen);
                        }
                        catch (Exception a)
                        {
                            Utilities.Exc(a);
                        }
                    }));
                }
                else
                {
                    layoutControl1.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            layoutControl1.GetItemByControl(stakePlansGrid1).Parent.CaptionImage = image;
                            (layoutControl1.GetItemByControl(stakePlansGrid1).Control as SGrid<LanneNex.Stake_Plans.StakePlanPropertiesClass>).ColorRowFromPropertyName(p, isgreen);
                        }
                        catch (Exception a)
                        {
                            Utilities.Exc(a);
                        }
                    }));
                }
                // Called with null sender and arguments, the same handler the Stop button uses.
                StopButton_Click(null, null);
                // What the schedule window sets for a stop: a reload at profit or at loss (with the reload's countdown),
                // or else the action chosen for a winners', losers', profit or loss stop, after its countdown.
                ScheduleOptions so = InO.ScheduleOptions;
                // Winners and losers are told apart only by the property name's ending; any other
                // name falls back to profit or loss by isgreen.
                bool winners = p.Name.EndsWith("WINNERS"), losers = p.Name.EndsWith("LOSERS");
                // A scheduled reload wins over any action. Otherwise the check and action are
                // chosen in the order winners, losers, then profit or loss, e.g. a red stop on a
                // name ending in LOSERS with no reload at loss uses CHECK_AFTER_LOSERS and
                // ACTION_AFTER_LOSERS.
                if (isgreen ? so.SCHEDULE_RELOAD_AT_PROFIT : so.SCHEDULE_RELOAD_AT_LOSS)
                    ThreadPool.QueueUserWorkItem(ScheduleReload);
                else if (winners ? so.CHECK_AFTER_WINNERS : losers ? so.CHECK_AFTER_LOSERS : isgreen ? so.CHECK_AFTER_PROFIT : so.CHECK_AFTER_LOSS)
                    BeginInvoke(new Action<ScheduleOptions.ApplicationActions>(ActAfterStop), winners ? so.ACTION_AFTER_WINNERS : losers ? so.ACTION_AFTER_LOSERS : isgreen ? so.ACTION_AFTER_PROFIT : so.ACTION_AFTER_LOSS);
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        // The schedule's action after a stop, unless Cancel is pressed in the countdown.
        private void ActAfterStop(ScheduleOptions.ApplicationActions action)
        {
            try
            {
                // Every action other than Shutdown_Computer only closes the program.
                bool shutdown = action == ScheduleOptions.ApplicationActions.Shutdown_Computer;
                using (LanneNex.ConfirmWithTimer cwt = new LanneNex.ConfirmWithTimer((shutdown ? "The computer will be shut down" : "The program will be closed") + " in 10 seconds.\n\n Press Cancel if you want to prevent this."))
                    if (cwt.ShowDialog() == DialogResult.Cancel) return;
                // The operating system's own command.
                if (shutdown) Process.Start("shutdown", "/s /t 0");
                // The form closes after the shutdown command too, since that command is only
                // started here.
                Close();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Hides the control's DesignMode with a static check that is true when the running process
        /// is Visual Studio (devenv), so the static image helpers can work without an instance.
        /// </summary>
        public static new bool DesignMode
        {
            get
            {
                return Process.GetCurrentProcess().ProcessName == "devenv";
            }
        }

        /// <summary>
        /// Loads an icon by name: f "tick" gives &lt;exe folder&gt;\images\16x16\tick.png, and a
        /// large icon gives images\{largesize}x{largesize}\. A null name, design mode or a missing
        /// file gives a blank bitmap of the right size; an exception gives null.
        /// </summary>
        public static Image GetImage(string f, bool islarge = false)
        {
            try
            {
                if (f != null && !DesignMode)
                {
                    string path = Path.GetDirectoryName(Application.ExecutablePath) + (!islarge ? "\\images\\16x16\\" : "\\images\\" + largesize + "x" + largesize + "\\") + f + ".png";
                    // Image.FromFile keeps the file open while the image lives.
                    if (File.Exists(path)) return Image.FromFile(path);
                }
                return new Bitmap(islarge ? largesize : 16, islarge ? largesize : 16);
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
                return null;
            }
        }

        /// <summary>
        /// Same as GetImage but reads straight from the images folder, with a blank 16x16 bitmap
        /// when there is no file and null on an exception.
        /// </summary>
        public static Image GetImage2(string f)
        {
            try
            {
                if (f != null && !DesignMode)
                {
                    string path = Path.GetDirectoryName(Application.ExecutablePath) + "\\images\\" + f + ".png";
                    if (File.Exists(path)) return Image.FromFile(path);
                }
                return new Bitmap(16, 16);
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the simulated matched bets from the day log (or from rl_log when reliving): per
        /// market the bet text in matchedBets, the runner names in selectionBets and the selections
        /// in placedBetsSelectionsTree, plus the list of order summaries put in MUBetInSim.
        /// </summary>
        public static void ReadMatchedBetsInSim()
        {
            try
            {
                List<CurrentOrderSummary> simBets = new List<CurrentOrderSummary>();
                // Four-digit year, then two-digit month and day, so the file is "log" plus eight
                // digits plus ".txt", looked up relative to the current directory.
                string date = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                string content;
                if (!relive)
                {
                    // With no log file the method returns and leaves matchedBets and MUBetInSim as
                    // they were.
                    if (File.Exists("log" + date + ".txt"))
                    {
                        StreamReader fileReader = new StreamReader("log" + date + ".txt");
                        content = fileReader.ReadToEnd();
                        fileReader.Close();
                    }
                    else return;
                }
                else content = rl_log;
                StringReader reader = new StringReader(content);
                selectionBets = new Dictionary<int, string>();
                string log = "";
                // The old map is kept so that only markets whose text changed are reported below.
                Dictionary<int, string> previousMatchedBets = matchedBets;
                matchedBets = new Dictionary<int, string>();
                int lastSelectionId = 0;
                int lastMarketId = 0;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = Regex.Split(line, "\t");
                    // Only Place lines count. Fields are market id, selection id, price and size
                    // at 1, 3, 4 and 5; side at 6 is optional and empty by default, and status at
                    // 7 defaults to "M".
                    if (parts[0].Equals("Place") && parts.Length > 2)
                    {
                        int marketId = int.Parse(parts[1]);
                        int selectionId = int.Parse(parts[3]);
                        // culture_GB fixes the decimal point, so the log reads the same whatever
                        // the machine's culture.
                        double price = double.Parse(parts[4], culture_GB);
                        double size = double.Parse(parts[5], culture_GB);
                        string side = "";
                        if (parts.Length > 6) side = parts[6];
                        string status = "M";
                        if (parts.Length > 7) status = parts[7];
                        string runnerName = "";
                        if (runnersNames.ContainsKey(selectionId)) runnerName = runnersNames[selectionId];
                        if (!matchedBets.ContainsKey(marketId)) matchedBets.Add(marketId, "");
                        // Collects each distinct runner name once per market, joined by " | ".
                        if (!selectionBets.ContainsKey(marketId)) selectionBets.Add(marketId, runnerName);
                        else if (!selectionBets[marketId].Contains(runnerName)) selectionBets[marketId] += " | " + runnerName;
                        string bets = "";
                        if (matchedBets[marketId] != "") bets = matchedBets[marketId] + " | ";
                        bets += (!(selectionId == lastSelectionId && marketId == lastMarketId) ? "," + (runnersNames.ContainsKey(selectionId) ? runnersNames[selectionId] : "?") : "")
                            + "|" + status + side + size.ToString("0.00", culture_GB) + "@" + price.ToString("0.00", culture_GB);
                        if (bets.StartsWith(",")) bets = bets.Substring(1);
                        matchedBets[marketId] = bets;

                        // Bets read back from the log carry BetId "-1". Status "M" counts as fully
                        // matched and anything else as still executable; side "B" is a back and
                        // anything else, including empty, a lay.
                        CurrentOrderSummary order = new CurrentOrderSummary();
                        order.MarketId = marketId.ToString();
                        PriceSize priceSize = new PriceSize();
                        priceSize.Price = price;
                        priceSize.Size = size;
                        order.PriceSize = priceSize;
                        order.SelectionId = selectionId;
                        order.BetId = "-1";
                        if (status == "M") order.Status = OrderStatus.EXECUTION_COMPLETE;
                        else order.Status = OrderStatus.EXECUTABLE;
                        if (side == "B") order.Side = Side.BACK;
                        else order.Side = Side.LAY;
                        simBets.Add(order);

                        lastSelectionId = selectionId;
                        lastMarketId = marketId;
                        // This tree is not cleared here, so selections from earlier calls stay in
                        // it.
                        if (!placedBetsSelectionsTree.ContainsKey(marketId)) placedBetsSelectionsTree.Add(marketId, new List<int>());
                        if (!placedBetsSelectionsTree[marketId].Contains(selectionId)) placedBetsSelectionsTree[marketId].Add(selectionId);
                    }
                }
                reader.Close();

                List<int> changedMarkets = new List<int>();
                foreach (KeyValuePair<int, string> market in matchedBets)
                {
                    // A market counts as changed when it is new or its bet text differs from the
                    // previous read.
                    if (!previousMatchedBets.ContainsKey(market.Key) || previousMatchedBets[market.Key] != matchedBets[market.Key])
                    {
                        log += "MatchedBets\t" + market.Key + "\t" + matchedBets[market.Key] + "\n";
                        // The placed selections are joined with spaces, e.g. "5 9".
                        log += "Sel\t" + market.Key.ToString() + "\t" + selectionBets[market.Key] + "\t" + Utilities.ImplodeList<int>(" ", placedBetsSelectionsTree[market.Key]) + "\n";
                        if (highlight_bet.ContainsKey(market.Key))
                        {
                            // Reasons are worked out only for markets in highlight_bet and written
                            // only when one was produced.
                            CalculateMarketReasons(market.Key);
                            if (market_reason_explain.ContainsKey(market.Key))
                            {
                                Utilities.write("MarketReasons\t" + market.Key + "\t" + market_reason_explain[market.Key] + "\n", null, false);
                            }
                        }
                        Utilities.DoRequestResult(market.Key, ref RequestResults, Utilities.GetResultType(RowMarket(market.Key)), false);
                        if (!changedMarkets.Contains(market.Key)) changedMarkets.Add(market.Key);
                    }
                }
                // The whole list is replaced, not merged.
                MUBetInSim = simBets;
                if (log != "")
                {
                    // Written to the same day file; these lines begin with MatchedBets and Sel, so
                    // the Place filter skips them on the next read.
                    Utilities.write(log, "log" + date + ".txt", false);
                }
                // Only the Bets cell of each changed market's grid row is redrawn.
                changedMarkets.ForEach(p => maingridviewstatic().RefreshRowCell(rowsmapHandle[p], maingridviewstatic().Columns["Bets"]));
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        /// <summary>
        /// Known codes map to their symbol; any other code is shown after a space, e.g. "AUD" gives
        /// " AUD".
        /// </summary>
        private string ShowSymbol()
        {
            if (currency.Equals("GBP")) return "£";
            else if (currency.Equals("EUR")) return "€";
            else if (currency.Equals("USD")) return "$";
            else return " " + currency;
        }

        /// <summary>
        /// The name comes from runnersNames by selection id alone; null when the id is unknown or
        /// on an exception.
        /// </summary>
        public string GetRunnerName(int marketId, RunnerPrices runner)
        {
            try
            {
                string name = null;
                if (runnersNames.ContainsKey(runner.selectionId)) name = runnersNames[runner.selectionId];
                return name;
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
                return null;
            }
        }

        /// <summary>
        /// Same lookup as GetRunnerName, taking the selection id directly.
        /// </summary>
        public string GetRunnerName2(int marketId, int selectionId)
        {
            try
            {
                string name = null;
                if (runnersNames.ContainsKey(selectionId)) name = runnersNames[selectionId];
                return name;
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
                return null;
            }
        }

        private void mainGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Settles simulated matched bets that have no settled record yet: each bet's profit is
        /// worked out from the winners text, new results are written to the day's bets file and
        /// added to SettledBets, and P/L is recalculated on the UI thread.
        /// </summary>
        private void GetBetHistoryInSim(int marketId, bool istruequick, bool firstrun = false)
        {
            try
            {
                List<int> markets = new List<int>();
                string date = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                // A market with no winner entry stops here; marketId 0 skips this check and is
                // passed on as it is.
                if (!winners.ContainsKey(marketId) && marketId != 0) return;
                List<MatchedBet> unsettledBets = FindMUBetWithoutSettledBet(marketId, null, null, null);
                // Bets are grouped by bet id, and settled holds any records that already exist for
                // that id.
                foreach (IGrouping<string, MatchedBet> group in unsettledBets.GroupBy(p => p.BetId))
                {
                    List<ClearedOrderSummary> settled = SettledBets.FindAll(p => p.BetId == group.Key);
                    foreach (MatchedBet o in group)
                    {
                        if (!runnersNames.ContainsKey(o.SelectionId)) continue;
                        ClearedOrderSummary bet = new ClearedOrderSummary();
                        // UK markets get the "1." prefix and all others "2.", matching the ids
                        // used for market requests.
                        if (o.Exchange.Equals("UK")) bet.MarketId = "1." + o.MarketId;
                        else bet.MarketId = "2." + o.MarketId;
                        bet.SelectionId = o.SelectionId;
                        bet.PriceMatched = o.Price;
                        bet.SizeSettled = o.Size;
                        bet.BetId = o.BetId;
                        bet.Side = o.Type;
                        bet.PersistenceType = o.Persistence;
                        bet.PlacedDate = o.PlacedDate;
                        bet.SettledDate = Now();
                        if (InO.BetOpt.BSP) bet.OrderType = OrderType.LIMIT_ON_CLOSE;
                        if (!winners.ContainsKey(o.MarketId)) continue;
                        // Text from a '<' or '{' onward is cut off and the shortened winner text
                        // is saved back into winners.
                        if (winners[o.MarketId].IndexOf('<') > -1) winners[o.MarketId] = winners[o.MarketId].Substring(0, winners[o.MarketId].IndexOf('<'));
                        if (winners[o.MarketId].IndexOf('{') > -1) winners[o.MarketId] = winners[o.MarketId].Substring(0, winners[o.MarketId].IndexOf('{'));
                        string runnerName = runnersNames.ContainsKey(o.SelectionId) ? runnersNames[o.SelectionId].Trim() : "?";
                        // Winners are matched by case-insensitive substring of the runner's name.
                        // A lay of 10 at 4.0 loses 10 × (4.0 − 1) = 30 if the runner won and gains
                        // 10 if not; a back of 10 at 4.0 gains 30 or loses 10.
                        if (bet.Side == Side.LAY)
                        {
                            if (!winners[o.MarketId].Trim().ToLower().Contains(runnerName.ToLower())) bet.Profit = bet.SizeSettled;
                            else bet.Profit = -bet.SizeSettled * (bet.PriceMatched - 1);
                        }
                        else
                        {
                            if (winners[o.MarketId].ToLower().Trim().Contains(runnerName.ToLower().Trim())) bet.Profit = bet.SizeSettled * (bet.PriceMatched - 1);
                            else bet.Profit = -bet.SizeSettled;
                        }
                        // Only the first settlement of a bet id is written and stored; the matched
                        // bet is still checked for changes each time.
                        if (settled == null || settled.Count == 0)
                        {
                            Utilities.write(MatchedBet.Output(bet) + "\n", "bets" + date + ".txt", false);
                            SettledBets.Add(bet);
                        }
                        MatchedBet matched = MatchedBets.Find(p => p.BetId == bet.BetId);
                        if (matched != null) matched.CheckForChanges(bet);
                        if (!markets.Contains(o.MarketId)) markets.Add(o.MarketId);
                    }
                    // Runs on the UI thread and waits for it once per group. markets grows across
                    // groups, so later calls include earlier markets; istruequick decides which
                    // list argument receives them.
                    Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            if (!istruequick) CalculatePL(false, markets, new List<int>(), firstrun);
                            else CalculatePL(false, null, markets, firstrun);
                        }
                        catch (Exception e)
                        {
                            Utilities.Exc(e);
                        }
                    }));
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        /// <summary>
        /// A 5% base rate cut by the nextdiscount percentage, e.g. a discount of 20 gives 0.05 ×
        /// 0.8 = 0.04; with no discount the rate is 0.05.
        /// </summary>
        private static double GetUserCommission()
        {
            try
            {
                return 0.05f * (nextdiscount.HasValue ? 1 - (double)nextdiscount.Value / 100 : 1);
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
                return 0;
            }
        }

        /// <summary>
        /// Returns the commission amount on profit, not the net profit, and 0 unless betfair is
        /// true and INCLUDE_COMMISSION is set. Always applies in both modes, OnlyInLive only
        /// outside simulation, and the enum's zero value only in simulation; e.g. profit 50 with no
        /// discount gives 2.5.
        /// </summary>
        public static double CalcCommission(double profit, Form1.CommissionCondition cond)
        {
            try
            {
                if (betfair == true && InO.BetOpt.INCLUDE_COMMISSION)
                {
                    bool apply = cond == Form1.CommissionCondition.Always
                        || (cond == Form1.CommissionCondition.OnlyInLive && !InO.BetOpt.SIMULATION_MODE)
                        || (cond == default(Form1.CommissionCondition) && InO.BetOpt.SIMULATION_MODE);
                    if (apply) return profit * GetUserCommission();
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
            return 0;
        }

        private void UpdateStatus(bool started)
        {
            try
            {
                // Keeps the Start button pressed while the bot runs and released otherwise.
                StartButtonItem.Down = started;
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        /// <summary>
        /// Adds the bets of markets not yet pending to the shared pending list and map; a market
        /// that is already pending is skipped along with its new bets.
        /// </summary>
        public void MergeMarketsUKToCalculate(ref Dictionary<int, List<int>> marketsUK, ref LanneNex.betfair.UK.exchange.Bet[] betsUK)
        {
            try
            {
                foreach (KeyValuePair<int, List<int>> market in marketsUK)
                {
                    // E.g. with 3 bets pending and market 7 mapped to indexes [0, 2], betsUK[0]
                    // and betsUK[2] are added at positions 3 and 4, and market 7 maps to [3, 4].
                    if (!marketsUKToCalculate.ContainsKey(market.Key))
                    {
                        List<int> indexes = new List<int>();
                        foreach (int betIndex in market.Value)
                        {
                            // Each bet is copied into the pending list and its new position
                            // replaces the caller's index.
                            betsUKToCalculate.Add(betsUK[betIndex]);
                            indexes.Add(betsUKToCalculate.Count - 1);
                        }
                        marketsUKToCalculate.Add(market.Key, indexes);
                    }
                }
                // The ref arguments are replaced with copies of the merged map and bets, so later
                // changes to marketsUKToCalculate do not show in the caller's dictionary.
                marketsUK = new Dictionary<int, List<int>>(marketsUKToCalculate);
                betsUK = betsUKToCalculate.ToArray();
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        /// <summary>
        /// The same merge as MergeMarketsUKToCalculate, kept in the separate quick collections.
        /// </summary>
        public void MergeMarketsUKToCalculateQuick(ref Dictionary<int, List<int>> marketsUKQuick, ref Bet[] betsUKQuick)
        {
            try
            {
                foreach (KeyValuePair<int, List<int>> market in marketsUKQuick)
                {
                    if (!marketsUKToCalculateQuick.ContainsKey(market.Key))
                    {
                        List<int> indexes = new List<int>();
                        foreach (int betIndex in market.Value)
                        {
                            betsUKToCalculateQuick.Add(betsUKQuick[betIndex]);
                            indexes.Add(betsUKToCalculateQuick.Count - 1);
                        }
                        marketsUKToCalculateQuick.Add(market.Key, indexes);
                    }
                }
                marketsUKQuick = new Dictionary<int, List<int>>(marketsUKToCalculateQuick);
                betsUKQuick = betsUKToCalculateQuick.ToArray();
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        /// <summary>
        /// Selects every market row, or flips each row's choice when isinvert is set; rows of
        /// markets that already have a matched bet are left as they are.
        /// </summary>
        private void SelectActions(bool isinvert, bool check)
        {
            try
            {
                for (int i = 0; i < mainDataSource.Count; i++)
                {
                    if (!MatchedBets.Any(p => p.MarketId == mainDataSource[i].MarketId))
                    {
                        if (!isinvert) mainDataSource[i].Selected = true;
                        else mainDataSource[i].Selected = !mainDataSource[i].Selected;
                    }
                }
                mainGrid.RefreshDataSource();
                // The pending selections are cleared and the active races rebuilt after every
                // change of choice.
                selectionsToPlace = new Dictionary<int, List<int>>();
                UpdateActiveRaces();
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        /// <summary>
        /// Sets the Selected flag of the grid row with handle rowChanged, unless its market already
        /// has a matched bet, then rebuilds the pending selections.
        /// </summary>
        private void CheckSelection(int rowChanged, bool check)
        {
            try
            {
                GridColumn selectedColumn = maingridviewstatic().Columns["Selected"];
                // The focused row is read before the change so that its selections grid can be
                // redrawn afterwards.
                BFMarket focused = maingridviewstatic().GetFocusedRow() as BFMarket;
                BFMarket row = maingridviewstatic().GetRow(rowChanged) as BFMarket;
                if (!MatchedBets.Any(p => p.MarketId == row.MarketId))
                {
                    row.Selected = check;
                    maingridviewstatic().RefreshRowCell(rowChanged, selectedColumn);
                }
                selectionsToPlace = new Dictionary<int, List<int>>();
                UpdateActiveRaces();
                if (focused != null)
                {
                    RePaintSelectionsGrid(focused.MarketId, true, false, null);
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        private void selectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Select all sets every free row as selected.
                SelectActions(false, true);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void invertSelections_Click(object sender, EventArgs e)
        {
            try
            {
                // Inverting flips each free row's selection.
                SelectActions(true, false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #region Other Action Handlers

        /// <summary>
        /// Writes a header and then the exception to the week's debug file.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Utilities.write("\nUnhandled Exception Log1: ", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt");
            Utilities.Exc(e.Exception);
        }

        private static void AppDomain_ThreadException(object sender, System.UnhandledExceptionEventArgs e)
        {
            Utilities.write("\nUnhandled Exception Log2: ", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt");
            // ExceptionObject is cast to Exception before logging.
            Utilities.Exc((Exception)e.ExceptionObject);
        }

        #endregion

        #region Utils

        /// <summary>
        /// For a market that has a grid row, starts a market info request on a background thread:
        /// exchange "aus" uses 2 and any other exchange 1. Requests are made only when betfair is
        /// true or not set.
        /// </summary>
        internal static void GetLastMinuteMarketInfo(int marketId)
        {
            try
            {
                if (rowsmapHandle.ContainsKey(marketId))
                {
                    BFMarket temp = maingridviewstatic().GetRow(rowsmapHandle[marketId]) as BFMarket;
                    if (temp == null) return;
                    Utilities.writeD("\nGetLastMinuteMarketInfo: " + marketId);
                    if (betfair == true || !betfair.HasValue)
                    {
                        Utils.IApiTask apiTask = new GetMarketInfoTask(marketId, (temp.Exchange.ToLower() == "aus" ? 2 : 1), true);
                        Thread track = new Thread(apiTask.PerformTask);
                        // Background threads do not keep the process alive after the form closes.
                        track.IsBackground = true;
                        track.Start();
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }

        /// <summary>
        /// Requests a market's runners on a background thread: when betfair is true or not set, the
        /// id goes to the Australian set with "2." or to the UK set with "1."; when betfair is
        /// false the request is made with the read-only agent.
        /// </summary>
        public static void GetLastMinuteRunners(int marketId)
        {
            try
            {
                if (rowsmapHandle.ContainsKey(marketId))
                {
                    BFMarket temp = maingridviewstatic().GetRow(rowsmapHandle[marketId]) as BFMarket;
                    if (temp == null) return;
                    Utilities.writeD("\nGetLastMinuteRunners: " + marketId);
                    if (betfair == true || !betfair.HasValue)
                    {
                        ISet<string> UKmarketsForReturn = new HashSet<string>();
                        ISet<string> AusmarketsForReturn = new HashSet<string>();
                        if (temp.Exchange.ToLower() == "aus") AusmarketsForReturn.Add("2." + marketId);
                        else UKmarketsForReturn.Add("1." + marketId);
                        Utils.IApiTask apiTask = new GetMarketTask(UKmarketsForReturn, AusmarketsForReturn, true);
                        Thread track = new Thread(apiTask.PerformTask);
                        track.IsBackground = true;
                        track.Start();
                    }
                    else if (betfair == false)
                    {
                        Utils.IApiTask apiTask = new GetMarketTask_BQ(_readonlyAgent, (betfair == null) ? marketsMap[marketId].Value : marketId);
                        Thread track = new Thread(apiTask.PerformTask);
                        track.IsBackground = true;
                        track.Start();
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }


        public static bool AllMarketsLoaded { get; set; }

        #endregion
    }
}
