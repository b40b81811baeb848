/*
 * Chooses which runners each staking strategy bets on, records quick-result winners from traded
 * prices, reads earlier races' winning traps from the main grid, and handles the main form's
 * menus, checkboxes, tray and closing. Markets are found through rowsmapHandle, which maps a
 * market id to its grid row handle. The previous race is taken to be the row just above that
 * handle. Strategy choices update the shared highlight_bet dictionary of no-bet reasons, and
 * several handlers set lastPLCalculation before calling CalculateNextStake_Global. On close, the
 * log buffers are flushed, settings, layout and the CSV export are saved, and then the process is
 * killed.
 */
using static LanneNex.Constants;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Reflection;
using System.Drawing.Design;


using Api_ng_sample_code.TO; 
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using CSharpAPI5.Utils;

namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {        
        #region quick results and delay until race jump
        /// <summary>
        /// Set to true in this file just before every call to CalculateNextStake_Global; it is not
        /// read here.
        /// </summary>
        private static bool lastPLCalculation = false;
        #endregion

        /// <summary>
        /// Builds quickWinners[marketId] from tradedinfo. Runners with a last traded price are
        /// sorted lowest price first, and the first NumberOfWinners of them are kept. For example,
        /// with one winner and prices 2.5, 4.0 and none, only the 2.5 runner's selection id is
        /// stored. Nothing changes if the market has no grid row or its row is not a BFMarket.
        /// </summary>
        public void GetQuickResult(int marketId)
        {
            try
            {
                if (!rowsmapHandle.ContainsKey(marketId)) return;
                
                LanneNex.BFMarket mgdr = maingridviewstatic().GetRow(rowsmapHandle[marketId]) as LanneNex.BFMarket;
                if (mgdr == null) return;

                MarketBook resultmb = null;
                if (tradedinfo.ContainsKey(marketId))
                    resultmb = tradedinfo[marketId];

                #region betfair api
                double QR_CUTOFF_BF = double.Parse(global::LanneNex.Settings1.Default.QUICK_RESULTS_CUTOFF_BF.ToString(), culture_GB);

                List<KeyValuePair<long, double>> tobe_favs = new List<KeyValuePair<long, double>>();
                var asksizes = new Dictionary<int, Dictionary<double, double>>();
                
                if (resultmb != null)
                {
                    int max = resultmb.NumberOfWinners;
                    // The Where comes before OrderBy, so runners that never traded are left out;
                    // if fewer runners traded than there are winners, fewer ids are taken.
                    var taken = resultmb.Runners.Where(n=>n.LastPriceTraded.HasValue).OrderBy(n=>n.LastPriceTraded).Take(max);
                    foreach (Runner runner in taken)
                    {

                        if (runner.LastPriceTraded.HasValue)
                        {
                            var price = (double) runner.LastPriceTraded.Value;
                                tobe_favs.Add(new KeyValuePair<long, double>(runner.SelectionId, price));
                        }
                    }
                }
                #endregion                 

                // An existing list is replaced with an empty one so ids from an earlier call do
                // not pile up; with no traded info the entry stays empty.
                if (quickWinners.ContainsKey(marketId)) quickWinners[marketId] = new List<long>();

                foreach (KeyValuePair<long, double> r in tobe_favs)
                {
                    // The entry is only created when there is at least one winner to add, so a
                    // market that had no entry and has no traded runners still has none.
                    if (!quickWinners.ContainsKey(marketId)) quickWinners.Add(marketId, new List<long>());
                    quickWinners[marketId].Add(r.Key);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Scans the string from its last character backwards, treating '_' as 0 and skipping
        /// zeros, and returns the first non-zero digit found. For example, "312_" becomes "3120",
        /// the trailing 0 is skipped and the result is trap 2. A non-digit met before any non-zero
        /// digit, an empty string, or a string of only zeros all give false and trap 0.
        /// </summary>
        private bool GetLastWinningTrap(string lastwintrap, out int sel_trap)
        {
            sel_trap = 0;
            try
            {
                var temp = lastwintrap.Replace('_', '0');
                int trap = 0;

                for (int i = temp.Length - 1; i >= 0; i--)
                {
                    // Parsing one character at a time means each trap must be a single digit.
                    if (! Int32.TryParse(temp[i].ToString(), out trap))
                    {
                        sel_trap = 0;
                        return false;
                    }

                    if (trap == 0) continue;
                    sel_trap = trap;
                    return true;
                }

                sel_trap = 0;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            return false;

        }

        /// <summary>
        /// Reads the winning trap of the race in the grid row just above this market's row, through
        /// Utilities.GetWinnerTrap on its Winners text. Row handle 0 has no row above it, so it
        /// gives false. An unknown market id throws inside the try, is logged, and gives false.
        /// </summary>
        public bool GetPreviousWinTrap(int marketid, out int sel_trap)
        {

            sel_trap = 0;
            
            try
            {
                int rh = rowsmapHandle[marketid];                                
                if (rh > 0)
                {
                    LanneNex.BFMarket mgdr = maingridviewstatic().GetRow(--rh) as LanneNex.BFMarket;
                    if (!String.IsNullOrEmpty(mgdr.Winners))
                        return Int32.TryParse(Utilities.GetWinnerTrap(mgdr.Winners), out sel_trap);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            return false;
        }

        /// <summary>
        /// True only when the two rows above this market both parse to the same winning trap; this
        /// needs a row handle of 2 or more. For example, rows above with winners parsing to 4 and 4
        /// give true. If the nearer row's Winners is empty, sel_trap1 stays 0, so the result is
        /// true only when the farther row also parses to 0. Any parse failure gives false.
        /// </summary>
        public bool GetTwoPreviousWinTrap(int marketid)
        {
            try
            {
                int rh = rowsmapHandle[marketid];
                int sel_trap1 = 0;
                int sel_trap2 = 0;
                bool ok = false;

                if (rh > 1)
                {
                    LanneNex.BFMarket mgdr = maingridviewstatic().GetRow(--rh) as LanneNex.BFMarket;
                    if (!String.IsNullOrEmpty(mgdr.Winners))
                    {
                        ok = Int32.TryParse(Utilities.GetWinnerTrap(mgdr.Winners), out sel_trap1);
                        if (!ok) return false;

                    }

                    mgdr = maingridviewstatic().GetRow(--rh) as LanneNex.BFMarket;
                    if (!String.IsNullOrEmpty(mgdr.Winners))
                    {
                        ok = Int32.TryParse(Utilities.GetWinnerTrap(mgdr.Winners), out sel_trap2);
                        if (!ok) return false;
                        if (sel_trap1 == sel_trap2) return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            return false;
        }


        /// <summary>
        /// Returns the price objects of the runners that the active strategy (InO.Strategy) wants.
        /// When marketPrices is non-null they come from the live market books; otherwise they come
        /// from bq_selections. It returns null when the market has no AllRunners entry or the
        /// strategy type matches no branch. Besides choosing runners, it can change highlight_bet,
        /// dbp_zero_applied and the trap sequence index.
        /// </summary>
        public object[] DBP_SelectRunners(int marketId, IList<MarketBook> marketPrices, GBE_Data.DataObjects.Selection[] bq_selections)
        {
            object[] vl = null;
            try
            {
                Dictionary<int, string> runners = null;

                // Both branches load the same dictionary, so the only early exit here is a market
                // missing from AllRunners.
                if (marketPrices != null && AllRunners.ContainsKey(marketId))                
                    runners = AllRunners[marketId];
                else if (AllRunners.ContainsKey(marketId)) //we make sure we have the appropriate dictionary from the betquant, traps, selection csv
                    runners = AllRunners[marketId];
                else
                    return null;
                
                // Last-trap strategy: bet the trap that won the race in the row above.
                if (InO.Strategy == typeof(LanneNex.Stake_Plans.SG_LastTrap))
                {
                    int lasttrap = 0;
                    LanneNex.Stake_Plans.SG_LastTrap opt = InO.GetStrategyOpt<LanneNex.Stake_Plans.SG_LastTrap>();
                    bool hasperviouswin = GetPreviousWinTrap(marketId, out lasttrap);
                    if (hasperviouswin)
                    {
                        #region lasttrap
                        // Without TwoInARow, any known previous winner clears this market's
                        // NO_BET_LAST_WINNER_DOESNT_MATCH reason.
                        if (! opt.TwoInARow)
                        {
                            highlight_bet = Utilities.RemoveReasons(highlight_bet, marketId, 0, NO_BET_LAST_WINNER_DOESNT_MATCH);
                        }
                        else 
                        {
                            // With TwoInARow, the reason is cleared only when the two previous
                            // races share a winning trap. Otherwise it is added, but only once
                            // TimeToPlaceOnMarket is true. lasttrap stays set either way, so
                            // prices are still returned and the reason is the only signal.
                            if (GetTwoPreviousWinTrap(marketId))
                            {
                                highlight_bet = Utilities.RemoveReasons(highlight_bet, marketId, 0, NO_BET_LAST_WINNER_DOESNT_MATCH);
                            }
                            else
                            {
                                if(TimeToPlaceOnMarket(marketId))
                                    highlight_bet = Utilities.AddHighlightReason(marketId, 0, NO_BET_LAST_WINNER_DOESNT_MATCH, highlight_bet);

                            }

                        }
                        #endregion
                    }
                    else
                    {
                        // No previous winner: before any bet is placed, and without TwoInARow, the
                        // reason is cleared and a positive FirstWinTrap stands in as the trap to
                        // bet.
                        if (placedBets.Count == 0 && !opt.TwoInARow)
                        {
                            highlight_bet = Utilities.RemoveReasons(highlight_bet, marketId, 0, NO_BET_LAST_WINNER_DOESNT_MATCH);
                            if (opt.FirstWinTrap > 0) lasttrap = opt.FirstWinTrap;
                        }
                        else
                        {
                            if (TimeToPlaceOnMarket(marketId))
                                highlight_bet = Utilities.AddHighlightReason(marketId, 0, NO_BET_LAST_WINNER_DOESNT_MATCH, highlight_bet);
                        }
                    }


                    // A trap of 0 means neither a previous winner nor a FirstWinTrap was
                    // available.
                    if (lasttrap == 0)
                        return null;

                    int[] sel_ids = new int[] { Utilities.GetSelectionByTrap(runners, lasttrap) };
                    // A selection id of 0 is treated as no runner in that trap.
                    if (sel_ids.Length == 0 || sel_ids[0] == 0) return null;

                    if (marketPrices != null)
                    {
                        var sel_prices = Utilities.GetRunnerPricesOfSelections(marketPrices, sel_ids);
                        vl = sel_prices;
                    }
                    else
                    {
                        var bq_prices = Utilities.BQ_GetRunnerPricesOfSelections(bq_selections, sel_ids);
                        vl = bq_prices;
                    }


                }
                else if (InO.Strategy == typeof(LanneNex.Stake_Plans.SG_TrapSequence))
                {                    
                    LanneNex.Stake_Plans.SG_TrapSequence opt = InO.GetStrategyOpt<LanneNex.Stake_Plans.SG_TrapSequence>();

                    // Wraps the index back to the start once it passes the end. For example, with
                    // 3 traps and index 3, the index becomes 0. With an empty sequence the next
                    // test fails and null is returned.
                    if (! (opt.TrapSequence.Count > opt._CurrentSequenceIndex)) //if this has exceeded, reset to first
                    {
                        opt._CurrentSequenceIndex = 0;
                    }

                    if (opt.TrapSequence.Count > opt._CurrentSequenceIndex)
                    {
                        // The Multiplier of the current sequence item is used as the trap number.
                        int[] sel_ids = new int[] { Utilities.GetSelectionByTrap(runners, (int)opt.TrapSequence[opt._CurrentSequenceIndex].Multiplier) };

                        // No runner in this trap. If the bot is running and this market has no bet
                        // yet, the NO_BET_TRAP_ZERO reason is added and the sequence moves on.
                        // dbp_zero_applied makes this happen only once per market, however often
                        // the method is called for it. In other cases the code falls through to
                        // the price lookup with id 0.
                        if (sel_ids.Length == 0 || sel_ids[0] == 0)
                            if (!placedBets.Contains(marketId) && (Bot.started)) //no selection id, and havent betted 
                            {
                                if (dbp_zero_applied != marketId)
                                {
                                    dbp_zero_applied = marketId;
                                    highlight_bet = Utilities.AddHighlightReason(marketId, 0, NO_BET_TRAP_ZERO, highlight_bet);
                                    opt._CurrentSequenceIndex++;
                                }
                                return vl; 
                            }
                        // Cleared so that the next market with an empty trap is handled afresh.
                        dbp_zero_applied = 0;

                        if (marketPrices != null)
                        {
                            var sel_prices = Utilities.GetRunnerPricesOfSelections(marketPrices, sel_ids);
                            vl = sel_prices;
                        }
                        else
                        {
                            var bq_prices = Utilities.BQ_GetRunnerPricesOfSelections(bq_selections, sel_ids);
                            vl = bq_prices;
                        }
                    }
                }
                else if (InO.Strategy == typeof(LanneNex.Stake_Plans.SG_MultipleFavs))
                {                   

                    LanneNex.Stake_Plans.SG_MultipleFavs opt = InO.GetStrategyOpt<LanneNex.Stake_Plans.SG_MultipleFavs>();
                    
                    // MultipleFavs holds 1-based positions into this favourites array. For
                    // example, [1, 3] with favourites [a, b, c] picks a and c; positions past the
                    // end are skipped. Only live prices are used, so with marketPrices null this
                    // branch returns null.
                    int[] favourites = Utilities.GetTheFavourites(AllPrices[marketId],
                        0, 100, false, 0);
                    

                    List<object> sel_prices = new List<object>();
                    for (int i = 0; i < opt.MultipleFavs.Count; i++)
                    {

                        if (marketPrices != null)
                        {
                            if (favourites.Length > opt.MultipleFavs[i] - 1)
                                sel_prices.Add(Utilities.GetRunnerPricesOfSelection(marketPrices, favourites[opt.MultipleFavs[i] - 1]));
                        }

                    }

                    if (sel_prices.Count > 0)
                        vl = sel_prices.ToArray();
                }
                else if (InO.Strategy == typeof(LanneNex.Stake_Plans.SG_MultipleTrap))
                {
                    LanneNex.Stake_Plans.SG_MultipleTrap opt = InO.GetStrategyOpt<LanneNex.Stake_Plans.SG_MultipleTrap>();
                    

                    List<object> sel_prices = new List<object>();
                    for (int i = 0; i < opt.MultipleTraps.Count; i++)
                    {
                        // One lookup per configured trap Number, keeping only the first price
                        // object of each; traps with no prices add nothing.
                        int[] sel_ids = new int[] { Utilities.GetSelectionByTrap(runners, opt.MultipleTraps[i].Number) };

                        if (marketPrices != null)
                        {
                            Runner[] runnerPrices = Utilities.GetRunnerPricesOfSelections(marketPrices, sel_ids);
                            if (runnerPrices != null && runnerPrices.Length > 0)
                                sel_prices.Add(runnerPrices[0]);
                        }
                        else
                        {
                            var bqPrices = Utilities.BQ_GetRunnerPricesOfSelections(bq_selections, sel_ids);
                            if (bqPrices != null && bqPrices.Length > 0)
                                sel_prices.Add(bqPrices[0]);
                        }
                    }
                    if (sel_prices.Count > 0)
                        vl = sel_prices.ToArray();
                }
                else if (InO.Strategy == typeof(LanneNex.Stake_Plans.SG_AllTrap))
                {
                    // Every selection id known for the market is requested.
                    int[] sel_ids = new int[runners.Keys.Count];
                    runners.Keys.CopyTo(sel_ids, 0);

                    if (marketPrices != null)
                    {                        
                        var sel_prices = Utilities.GetRunnerPricesOfSelections(marketPrices, sel_ids);
                        vl = sel_prices;
                    }
                    else
                    {
                        var bq_prices = Utilities.BQ_GetRunnerPricesOfSelections(bq_selections, sel_ids);
                        vl = bq_prices;
                    }

                }
                else if (InO.Strategy == typeof(LanneNex.Stake_Plans.SG_1stSelection))
                {                    
                    // Picks the first entry in the favourites array whose price in
                    // AllPrices[marketId] lies within the market's MIN_LAY_PRICE to MAX_LAY_PRICE,
                    // bounds included. For example, with prices 1.8 then 2.4 and a range of 2.0 to
                    // 3.0, the second runner is chosen.
                    LanneNex.BFMarket mgdr = maingridviewstatic().GetRow(rowsmapHandle[marketId]) as LanneNex.BFMarket;
                    if (mgdr == null) return null;
                    int[] sel_ids = null;
                    int[] favourites = Utilities.GetTheFavourites(AllPrices[marketId], 
                                                            0, 
                                                            100, 
                                                            false, 
                                                            0);


                    foreach (int num in favourites)
                    {
                        if (AllPrices[marketId][num] <= InO.GetMarketOpt(mgdr).MAX_LAY_PRICE &&
                            AllPrices[marketId][num] >= InO.GetMarketOpt(mgdr).MIN_LAY_PRICE)
                        {
                            sel_ids = new int[] { num };
                            
                            break;
                        }
                    }

                    // Live prices are used only when a runner qualified and marketPrices is given;
                    // every other case goes to the bq_selections lookup.
                    if (sel_ids != null && sel_ids.Length > 0 && marketPrices != null)
                    {
                        var sel_prices = Utilities.GetRunnerPricesOfSelections(marketPrices, sel_ids);
                        vl = sel_prices;
                    }
                    else
                    {
                        var bq_prices = Utilities.BQ_GetRunnerPricesOfSelections(bq_selections, sel_ids);
                        vl = bq_prices;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            // Any exception is logged, and whatever vl held at that point is returned, so an early
            // failure gives null.
            return vl;
        }

        public void Load_DBP_Strategies()
        {
        }

        private void EnableDisableBBP(bool enable)
        {
        }

        /// <summary>
        /// Reacts to a change on the options object. It recalculates the next stake, or, for
        /// underscore properties, only refreshes the two property grids. It then records the change
        /// as a StakePlansTable row. The value is read by reflection from the current stake plan's
        /// options. Only bool, DateTime, int and double values fill a typed column; other types are
        /// inserted with only the name and time. Names the stake plan type lacks are not recorded.
        /// sender must be an Options.
        /// </summary>
        private void SPInO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                        if (!e.PropertyName.StartsWith("_")) //never calculate again if underscore getter, because we have already done it
                        {
                            lastPLCalculation = true;
                            CalculateNextStake_Global();
                        }
                        else
                        {
                            // Refreshing both grids makes newly computed underscore values show
                            // up.
                            stakePlansGrid1.PropertyGridControl.Refresh();
                            strategiesGrid.PropertyGridControl.Refresh();
                        }

                var spman = new LanneNex.StakePlansTable()
                {
                    Spla_created = Now(),
                    Spla_name = e.PropertyName
                };

                PropertyInfo prinfo = (sender as Options).StakePlan.GetProperty(e.PropertyName);
                if(prinfo != null)
                {
                    object val = prinfo.GetValue((sender as Options).GetSPOpt((sender as Options).StakePlan), null);
                    if (val is bool)
                        spman.Spla_bool = (bool?)val;
                    else if (val is DateTime)
                        spman.Spla_time = (DateTime?)val;
                    else if (val is int)
                        spman.Spla_integer = (int?)val;
                    else if (val is double)
                        spman.Spla_decimal = (double?)val;
                    
                    using (var db = CSharpAPI5.DB.Utils.GetDB(false, false))
                    {
                        db.StakePlansTable.InsertOnSubmit(spman);
                        // ContinueOnConflict makes LINQ to SQL attempt every change and report
                        // conflicts together, instead of stopping at the first.
                        db.SubmitChanges(ConflictMode.ContinueOnConflict);
                    }
                }                
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void scheduleMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                    LanneNex.ScheduleForm sc = new LanneNex.ScheduleForm();

                    // Schedule setup is done by SetScheduleTask.
                    SetScheduleTask();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {                
                // Saving and loading strategies both go through Utilities using this form's state.
                Utilities.SaveStrategy(this);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void requestsps_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {                
                // Flushing first makes the opened file include all buffered log text.
                FlushDlogs();

                // The date is built the same way as in FlushDlogs, so this opens the file just
                // written; Process.Start opens it with its associated program.
                string date = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");                
                Process.Start("dlog" + date + ".txt");
                
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void FlushDebug()
        {
            try
            {
                // Debug text goes to a weekly file named from the week number of Now().
                Utilities.write(debug.ToString(), "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", true);
                // Emptying the buffer after writing keeps the next flush from repeating this text.
                debug.Length = 0;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void FlushDlogs()
        {
            try
            {
                string date = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");                
                // Appends to the file for the selected date and then empties the buffer so that
                // no text is written twice.
                // The file name is yyyyMMdd, e.g. 2 March 2024 gives dlog20240302.txt.
                Utilities.write(dlogs.ToString(), "dlog" + date + ".txt", false);
                dlogs.Length = 0;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void multiple_selections_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void multiple_selections_exclude_fav_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking one of the two favourite options unchecks the other, so they are never
                // both checked. The other box's handler is detached while it changes so it does
                // not fire back. Unchecking a box leaves the other as it is.
                if (multiple_selections_exclude_fav.Checked)
                {
                    multiple_selections_onlyif_fav.CheckedChanged -= new EventHandler(multiple_selections_onlyif_fav_CheckedChanged);
                    multiple_selections_onlyif_fav.Checked = !multiple_selections_exclude_fav.Checked;
                    multiple_selections_onlyif_fav.CheckedChanged += new EventHandler(multiple_selections_onlyif_fav_CheckedChanged);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void multiple_selections_onlyif_fav_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (multiple_selections_onlyif_fav.Checked)
                {
                    multiple_selections_exclude_fav.CheckedChanged -= new EventHandler(multiple_selections_exclude_fav_CheckedChanged);
                    multiple_selections_exclude_fav.Checked = !multiple_selections_onlyif_fav.Checked;
                    multiple_selections_exclude_fav.CheckedChanged += new EventHandler(multiple_selections_exclude_fav_CheckedChanged);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void TRAILING_CheckedChanged(object sender, EventArgs e)
        {
        }
               

        /// <summary>
        /// Shutdown runs in order: flush both logs, store the window size, save the dock layout and
        /// theme settings, export the grid to CSV, release the instance lock, log an INSTANCE_CLOSE
        /// event, compact the database, and finally kill the process. Most steps have their own try
        /// so a failure in one still lets the later ones run.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            FlushDlogs();
            FlushDebug();
            try
            {
                if (InO != null)
                {
                    InO.WINDOW_SIZE_HEIGHT = Size.Height;
                    InO.WINDOW_SIZE_WIDTH = Size.Width;
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            try
            {
                // The dock layout is stored in the shared common_directory.
                dockManager1.SaveLayoutToXml(LanneNex.InstanceManager.common_directory + "\\Layout.xml");
                if (File.Exists("temp.txt")) File.Delete("temp.txt");

                // The theme setting is only rewritten when the active skin differs from the saved
                // one.
                if (DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName != LanneNex.Settings1.Default.THEME)
                    LanneNex.Settings1.Default.THEME = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;                

                LanneNex.Settings1.Default.Save();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            // Runs the CSV export once; a failure is logged and the close carries on.
            try
            {
                // The CSV name uses the selected date as yyyyMMdd, matching the dlog file for that
                // date.
                string date = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                string filename = "data" + date + ".csv";

                Utilities.ExportGridTo(maingridviewstatic(), filename, Utilities.ExportFileType.CSV, false, true);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            try
            {
                if (SelectedInstance != null)
                {
                    // Unlocking under lockThis keeps it from overlapping other code that takes the
                    // same lock.
                    lock (lockThis)
                    {
                        LanneNex.InstanceManager.Unlock(SelectedInstance);
                    }
                }

            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            using (var db = CSharpAPI5.DB.Utils.GetDB(false, false))
            {
                db.EventsTable.InsertOnSubmit(new LanneNex.EventsTable()
                {
                    Even_created = Now(),
                    Even_type = "INSTANCE_CLOSE"
                });
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
            }

            // Compaction runs after the close event has been written.
            CSharpAPI5.DB.Utils.CompactDB(null);

            try
            {
                // Kill ends the process at once, including any threads still running, so nothing
                // after this point runs.
                Process p = Process.GetCurrentProcess();
                p.CloseMainWindow();
                p.Kill();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }     

        private void Form1_Resize(object sender, EventArgs e)
        {
            try
            {
                // Hides the form to the tray only when MINIMIZE_TRAY is set; the tray icon shows
                // the window title.
                if (WindowState == FormWindowState.Minimized && InO.BetOpt.MINIMIZE_TRAY)
                {
                    Hide();
                    notifyIcon1.Visible = true;
                    notifyIcon1.Text = Text;
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Reverses the tray minimise: shows the form, restores it and hides the icon.
                Show();
                WindowState = FormWindowState.Normal;
                notifyIcon1.Visible = false;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void Remote_Button_Click(object sender, EventArgs e)
        {
            try
            {
                string url = "";
                WebClient webClient = new WebClient();
                byte[] datas = webClient.DownloadData(url);
                string data = Encoding.ASCII.GetString(datas);
                if (data != "OK")
                    return;
            }
            catch (Exception ex)
            {

                Utilities.Exc(ex);
            }
        }

        private void bf_link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link comes from settings and is marked visited once opened.
                Process.Start(global::LanneNex.Settings1.Default.BETFAIR_CHARGES_LINK);
                bf_link.LinkVisited = true;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void bf_statuslink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://service.betfair.info");
                bf_statuslink.LinkVisited = true;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void C_INITIAL_STAKE_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (initial_stake > 0)
                {
                    // Moves the shown next stake by the difference between the new INITIAL_STAKE
                    // setting and the old initial_stake. For example, a next stake of 12, an old
                    // initial stake of 10 and a new setting of 15 give 17. Settings are parsed
                    // with culture_GB. With no initial stake yet, no shift is made, and the AU
                    // value shifts only when it exists.
                    NEXT_STAKEBarEditItem.EditValue = next_stake_bet - initial_stake + double.Parse(LanneNex.Settings1.Default["INITIAL_STAKE"].ToString(), culture_GB);

                    if (next_stake_betAU.HasValue)
                    {
                        NEXT_STAKEAUBarEditItem.EditValue = (next_stake_betAU - initial_stake) + double.Parse(LanneNex.Settings1.Default["INITIAL_STAKE"].ToString(), culture_GB);
                    }
                }
                lastPLCalculation = true;
                CalculateNextStake_Global();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void check_simulation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change here only warns once the grid holds more than one row, since the
                // change applies after races are reloaded.
                if(mainGridView.RowCount > 1)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("You have to Reload races in order the change to take effect.", "Notice");
                }
                
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void C_SECONDS_BEFORE_PLACE_BET_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DateTime date = Utilities.ToBST(DateTime.Now);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void fibonacci_custom_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                stake_plans_Changed(sender, e);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Utilities.LoadStrategy(null, this);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void use_quick_results_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Turning quick results on rebuilds MUBetInSim from the current matched bets, if
                // there are any.
                if ((sender as XCheckBox).Checked)
                {
                    if (matchedBets != null)
                    {
                        MUBetInSim = Utilities.MatchedBetsToMUBets(matchedBets);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void bank_upwards_only_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculates the next stake whenever this option changes.
                lastPLCalculation = true;
                CalculateNextStake_Global();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void resultsource_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Shared by the result-source checkboxes: checking restores the normal text
                // colour. Any change clears the tooltip and stops and disposes a Timer kept in the
                // box's Tag. sender must be an XCheckBox.
                if ((sender as XCheckBox).Checked)
                    (sender as XCheckBox).ForeColor = SystemColors.ControlText;


                XCheckBox qCheckBox = sender as XCheckBox;
                resultsource_tooltip.SetToolTip(qCheckBox, null);
                if (qCheckBox.Tag is Timer)
                {
                    Timer t = qCheckBox.Tag as Timer;
                    t.Stop();
                    t.Dispose();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void sportinglife_results_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each result-source checkbox forwards to the shared handler.
                resultsource_CheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void thedogs_results_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                resultsource_CheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void tab_results_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                resultsource_CheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void rssbetfair_results_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                resultsource_CheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #region scenarios_menu

        /// <summary>
        /// Shows the scenarios dialog modally and returns its isok result. It then removes the
        /// NO_BET_EXTRA_ODDS_RANGE reason from every market in highlight_bet.
        /// </summary>
        private bool extrascenarios_form()
        {
            bool ret = false;
            try
            {
                LanneNex.ScenariosForm sc = new LanneNex.ScenariosForm();
                sc.ShowDialog();
                ret = sc.isok;


                // Keys are copied first so the loop does not enumerate highlight_bet while it is
                // reassigned by RemoveReasons.
                int[] keys = new int[highlight_bet.Keys.Count];
                highlight_bet.Keys.CopyTo(keys, 0);

                foreach (int k in keys)
                {
                    highlight_bet = Utilities.RemoveReasons(highlight_bet, k, 0, NO_BET_EXTRA_ODDS_RANGE);
                }

            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            return ret;
        }

        private void extraScenariosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike extrascenarios_form, this only shows the dialog; it neither reads isok
                // nor clears reasons.
                LanneNex.ScenariosForm sc = new LanneNex.ScenariosForm();
                sc.ShowDialog();

            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #endregion
        
        private void loadRacesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                LanneNex.FormMarkets fm = new LanneNex.FormMarkets(false, false);
                // The market picker is sized to 80% of the main form, e.g. 1000x800 gives 800x640;
                // races reload only when it closes with OK.
                fm.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.8));
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    ReloadRaces(true);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void timeZoneToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                LanneNex.TimeZoneForm tzone_form = new LanneNex.TimeZoneForm();
                // The dialog gets this form through theForm so it can act on it.
                tzone_form.theForm = this;
                tzone_form.ShowDialog();


            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void stake_plans_Changed(object sender, System.EventArgs e)
        {
        }

        private void dbp_strategies_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }    
}
