/*
 * Fills the market grid's lookup tables and runs the form's timed work. When the grid gets new
 * data, the handler reads the selections table into the runner-name maps and indexes every grid
 * row by its market handle; other grid events then format and size rows from those markets.
 * Several System.Timers handlers run off the UI thread: a clock tick requests account funds,
 * prunes closed markets from the placed-bet trackers and flushes logs; another tick posts to the
 * UI thread to update clocks and fire the after-last-race action; a winners tick fetches results
 * from the exchange API on a background thread. The time-sync handler sets api_time_diff, which
 * the clock display and the daily reload schedule both pass to Utilities.GetLocalTime. PipeStatus
 * decides once whether this process is the pipe server or a client.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using LanneNex.Flows;
using System.Diagnostics;
using System.Drawing;



using System.ServiceModel;

using System.Web.Services.Description;
using CSharpAPI5.Utils;

using CSharpAPI5.DB;
using ExceptionReporting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraEditors;
using CSharpAPI5.WJS.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HtmlAgilityPack;
using System.Net;

namespace CSharpAPI5
{
	public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
	{
        #region rowdata
        /// <summary>
        /// Rebuilds the runner and market lookups whenever the grid is bound to new data. It first
        /// reads all selections in one database session, then walks every grid row to index its
        /// market. The per-row Dictionary.Add calls throw on a repeated market handle, and the
        /// catch then ends the pass with the dictionaries only partly filled.
        /// </summary>
        private void mainGrid_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                maingridviewstatic().Appearance.Row.Font = new Font(maingridviewstatic().Appearance.Row.Font.FontFamily, DefaultFontSize - 1);
                String yyyyMMdd = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");

                using (LanneNex.db selDB = DB.Utils.GetDB(false, false))
                {
                    // With an empty selections table the runner maps stay as they were, and only
                    // the per-row indexing below runs.
                    if (selDB.SelectionsTable.Any())
                    {
                        // AllRunners is replaced, not merged, so a market missing from this read
                        // loses its runner names; runnersNames and runnersNamesMarkets below are
                        // only ever added to.
                        AllRunners = new Dictionary<int, Dictionary<int, String>>();
                        // Group the selections by market id, so each market gets its own runner
                        // dictionary keyed by Sel_sid.
                        selDB.SelectionsTable.GroupBy(p => p.Sel_mid).ForEach(m =>
                        {
                            AllRunners[m.Key] = new Dictionary<int, String>();

                            // A display name carries the upper-cased location in brackets unless
                            // the location is REST_BETFAIR. For example, a selection named Alpha
                            // with location au becomes "Alpha (AU)". Entries are written in
                            // ascending Sel_sid order, so a repeated Sel_sid within a market keeps
                            // the last one.
                            m
                            .Select(p => new { seltime = p.Sel_sid, selname = p.Sel_loc == Globals.REST_BETFAIR ? p.Sel_name : (p.Sel_name+" ("+p.Sel_loc.ToUpper()+")") })
                            .OrderBy(p => p.seltime)
                            .ToList()
                            .ForEach(s => AllRunners[m.Key][s.seltime] = s.selname);

                            // The same suffix is written back into Sel_name of the loaded
                            // selection objects, so later readers of those objects see the
                            // decorated name.
                            m.ToList().ForEach(r =>
                                r.Sel_name = r.Sel_loc == Globals.REST_BETFAIR ? r.Sel_name : (r.Sel_name+" ("+r.Sel_loc.ToUpper()+")"));
                        });

                        // runnersNames keeps the first name seen for a selection id across all
                        // markets and never overwrites it, even if a later read decorates it
                        // differently.
                        foreach (KeyValuePair<int, Dictionary<int, string>> pair in AllRunners)
                        {
                            if (!runnersNamesMarkets.Contains(pair.Key))
                                runnersNamesMarkets.Add((Int32)pair.Key);
                            foreach (KeyValuePair<int, string> pair2 in pair.Value)
                            {
                                if (!runnersNames.ContainsKey(pair2.Key))
                                    runnersNames[pair2.Key] = pair2.Value;
                            }
                        }

                        // Redraws only the rows whose market now has runner names, and skips
                        // handles listed in suspendedMarkets.
                        for (Int32 i = 0; i < this.mainGridView.RowCount; i++)
                        {
                            Int32 marketHandle = (this.mainGridView.GetRow(i) as LanneNex.BFMarket).MarketBFHandle;
                            if (suspendedMarkets.Contains(marketHandle))
                                continue;

                            if (runnersNamesMarkets.Contains(marketHandle))
                                mainGridView.RefreshRow(i);
                        }
                    }
                }

                // These per-row lookups are rebuilt from scratch on every data-source change. The
                // race dictionaries are keyed by the handle as a string, while rowsmapHandle maps
                // the integer handle to its current row index.
                races_time = new Dictionary<String, DateTime>();
                races_exchanges = new Dictionary<String, String>();
                rowsmapHandle = new Dictionary<Int32, Int32>();
                races_numberofwinners = new Dictionary<String, Int32>();
                races_resultsource = new Dictionary<String, Int32>();

                // BFMarkets is created only once and then grows; a market already present keeps
                // its stored object rather than the new row's instance.
                if (BFMarkets == null) BFMarkets = new Dictionary<Int32, LanneNex.BFMarket>();

                Int32 total = mainGridView.RowCount;

                for (Int32 i = 0; i < mainGridView.RowCount; i++)
                {
                    Int32 mid = ((LanneNex.BFMarket)mainGridView.GetRow(i)).MarketBFHandle;
                    LanneNex.BFMarket market = mainGridView.GetRow(i) as LanneNex.BFMarket;

                    races_time.Add(mid.ToString(), market.StartDate);
                    races_exchanges.Add(mid.ToString(), market.Exchange);
                    rowsmapHandle.Add(mid, i);

                    races_numberofwinners.Add(mid.ToString(), market.NumberOfWinners);

                    if (!BFMarkets.ContainsKey(mid))
                    {
                        BFMarkets.Add(mid, market);

                        // Markets with EventType 0 go into BFMarkets but are left out of
                        // AllMarkets. AllMarkets groups markets by their event type as a string
                        // and holds at most one entry per MarketId.
                        if (BFMarkets[mid].EventType != 0)
                        {
                            LanneNex.BFMarket new_market = BFMarkets[mid];

                            if (!AllMarkets.ContainsKey(new_market.EventType.ToString()))
                                AllMarkets.Add(new_market.EventType.ToString(), new List<LanneNex.BFMarket>());

                            if (AllMarkets[new_market.EventType.ToString()].Find(new Predicate<LanneNex.BFMarket>(p => p.MarketId == new_market.MarketId)) == null)
                                AllMarkets[new_market.EventType.ToString()].Add(new_market);
                        }
                    }

                    maingridviewstatic().RefreshRow(i);

                    // Sleeping one millisecond and pumping messages for each row keeps the window
                    // and the splash screen responsive while a long grid is indexed on the UI
                    // thread.
                    Thread.Sleep(1);
                    Application.DoEvents();

                    if (this.splashscreen1 != null && this.splashscreen1.IsHandleCreated && this.splashscreen1.Visible)
                    {
                        this.splashscreen1.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                            {
                                // The splash bar position is set to the market handle of the row
                                // just indexed.
                                splashscreen1.progress_popupProgressBarControl.Position = mid;
                            }));
                    }
                    if (this.sp != null && this.sp.IsHandleCreated && this.sp.Visible)
                    {
                        this.sp.progress_textedit.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                            {
                                if (total > 0)
                                {
                                }
                                else
                                {
                                }
                            }));
                    }
                    else
                    {
                        if (ribbonStatusBar1.IsHandleCreated)
                        {
                            ribbonStatusBar1.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                            {
                            }));
                        }
                    }
                }

                // Column widths are fitted once, after all rows have been refreshed.
                mainGridView.BestFitColumns();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        #endregion

        #region client_DownloadDataCompleted
        /// <summary>
        /// Handles a finished silk image download. The UserState must be the Selections object the
        /// download was started for. A cancelled or empty result is ignored, and only selections
        /// still present in AllSilks get the image; the selections grid is then refreshed so the
        /// image shows.
        /// </summary>
        public static void client_DownloadDataCompleted(Object sender, DownloadDataCompletedEventArgs e)
        {
           
            try
            {
                if (!e.Cancelled && e.Result != null)
                {
                    LanneNex.Selections model  = e.UserState as LanneNex.Selections;
                    if (AllSilks.ContainsKey(model.selectionId))
                    {
                        String strSilksURL = AllSilks[model.selectionId].SilkURL;

                        // The MemoryStream is left open because GDI+ needs the source stream for
                        // as long as the Image is in use.
                        System.IO.MemoryStream ms = new MemoryStream(e.Result);
                        Image silk = System.Drawing.Image.FromStream(ms);
                        model.SilkImage = silk;

                        ((Form1)Form1.GetThisForm()).selectionsGridView.RefreshData();
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        #endregion

        /// <summary>
        /// Fills the unbound marketInfo column with the market's local start: the culture_GB
        /// month-day pattern followed by a 24-hour HH:mm time. Other columns and rows that aren't
        /// markets are left unset.
        /// </summary>
        private void mainGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            try
            {
                if (e.Column.Name == "marketInfo")
                {
                    LanneNex.BFMarket market = e.Row as LanneNex.BFMarket;

                    if (market != null)
                    {
                        e.Value = market.LocalStartDate.ToString("M",culture_GB) + " " + market.LocalStartDate.ToString("HH:mm",culture_GB);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Sizes each row to fit the taller of the cached winners text and the bets text, at 20
        /// pixels per line. For example, WinnersCached with two newline characters gives three
        /// lines, and a Bets value that isn't a string counts as one line, so the row is 60 pixels
        /// high. There is no catch here, so every row must hold a BFMarket.
        /// </summary>
        private void mainGridView_CalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e)
        {
            LanneNex.BFMarket market = maingridviewstatic().GetRow(e.RowHandle) as LanneNex.BFMarket;

            e.RowHeight =
                Math.Max((market.WinnersCached != null ? market.WinnersCached.Count(p => p == '\n') : 0) + 1,
                    (market.Bets is String ? (market.Bets as String).Count(p => p == '\n') : 0)
                    + 1) * 20;
        }

        /// <summary>
        /// Reads an integer from a grid cell and falls back to a default when the text doesn't
        /// parse. numberOfRunners for horse racing gets the HORSE_RACING default, and every other
        /// unparsable case gets OTHER. A null cell throws on ToString, and the catch returns 0.
        /// </summary>
        private Int32 parsedefaultvalues(Object cell, String columnname, Int32 eventtype)
        {
            Int32 number = 0;
            try
            {
                if (Int32.TryParse(cell.ToString(), out number))
                {
                    return number;
                }
                else if (columnname == "numberOfRunners" && eventtype == (Int32)LanneNex.EventTypes.HORSE_RACING)
                {
                    return (Int32)LanneNex.EventTypeDefaultRunners.HORSE_RACING;
                }
                else
                    return (Int32)LanneNex.EventTypeDefaultRunners.OTHER;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                return number;
            }
        }


        #region ReasonExplain

        /// <summary>
        /// Builds the readable explanation of why a market is highlighted from highlight_bet and
        /// stores it in market_reason_explain. Each selection adds a comma-separated entry: GLOBAL
        /// for key 0, otherwise the runner name with the selection id in braces, or (RES) when
        /// AllRunners has no such runner. Each Reason then appends |HH:mm:ss#text. For example, key
        /// 0 with one reason at 14:02:05 yields GLOBAL|14:02:05# followed by that reason's
        /// reason_text.
        /// </summary>
        public static void CalculateMarketReasons(Int32 marketId)
        {
            try
            {
                if (highlight_bet.ContainsKey(marketId))
                {
                    String str_reason = "";
                    foreach (KeyValuePair<Int32, List<Reason>> pairSel in highlight_bet[marketId])
                    {
                        if (pairSel.Key == 0)
                            str_reason += ",GLOBAL";
                        else
                        {
                            // AllRunners must hold this market; otherwise the lookup throws and
                            // the catch leaves the stored explanation unchanged.
                            if (betfair == true)
                                str_reason += "," + (AllRunners[marketId].ContainsKey(pairSel.Key) ?
                                    AllRunners[marketId][pairSel.Key] + "{" + pairSel.Key + "}" : "(RES)");
                            else
                                str_reason += "," + (AllRunners[marketId].ContainsKey(pairSel.Key) ?
                                AllRunners[marketId][pairSel.Key] + "{" + pairSel.Key + "}" : "(RES)");
                        }

                        // Each Reason.Time must have a value and reason_text must cover every Type
                        // used; otherwise the catch abandons the update for the whole market.
                        foreach (Reason reasonObj in pairSel.Value)
                            str_reason += "|" + reasonObj.Time.Value.ToString("HH:mm:ss",culture_GB) + "#" + reason_text[reasonObj.Type];
                    }
                    // Every entry is written with a leading comma, so only the first one needs
                    // stripping.
                    if (str_reason.StartsWith(","))
                        str_reason = str_reason.Substring(1);

                    if (!market_reason_explain.ContainsKey(marketId))
                        market_reason_explain.Add(marketId, "");

                    if (market_reason_explain[marketId] != str_reason)
                    {
                        market_reason_explain[marketId] = str_reason;
                    }
                }
                else
                {
                    // Once the market has no highlights, its last explanation moves to
                    // market_reason_explain_final, overwriting any earlier final text. It is also
                    // dropped from the live map, so a later highlight starts a fresh live entry.
                    if (market_reason_explain.ContainsKey(marketId))
                    {
                        if (!market_reason_explain_final.ContainsKey(marketId))
                            market_reason_explain_final.Add(marketId, market_reason_explain[marketId]);
                        else market_reason_explain_final[marketId] = market_reason_explain[marketId];

                        market_reason_explain.Remove(marketId);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        #endregion

        #region Timer events

        /// <summary>
        /// Sets the offset between API time and local BST time. It tries the configured time
        /// servers in order and stops at the first one whose step succeeds; that server is shown in
        /// the status bar hint and stored in InO.USE_NTPSYNC. A failing attempt shows a cross and
        /// moves on to the next server. With no servers listed, nothing is updated.
        /// </summary>
        public void OnTimerNtpSynch()
        {
            // Iterates a copy, so another thread changing timeservers cannot invalidate the
            // enumeration.
            List<String> ts = new List<String>(timeservers);
            foreach (String server in ts)
            {
                try
                {
                    DateTime? ntpTime = DateTime.Now;

                    if (!ntpTime.HasValue)
                        api_time = Utilities.ToBST(DateTime.Now);
                    else
                    {
                        Utilities.writeT("NTP: " + ntpTime.Value.ToLongTimeString()+"\n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt");
                        api_time = ntpTime.Value.ToUniversalTime();
                    }

                    // The clock display and SetScheduleTask both give api_time_diff to
                    // Utilities.GetLocalTime, so every shown time and the reload due time move
                    // with it.
                    api_time_diff = api_time.Subtract(Utilities.ToBST(DateTime.Now));

                    ntpBarStaticItem.Glyph = GetImage("tick");
                    ntpBarStaticItem.Hint = server;
                    InO.USE_NTPSYNC = server;
                    break;
                }
                catch (Exception ex)
                {
                    ntpBarStaticItem.Glyph = GetImage("cross");
                    ntpBarStaticItem.Hint = "None";
                    Utilities.Exc(ex);
                }
            }
        }

        /// <summary>
        /// Adapter that lets the System.Timers.Timer Elapsed event drive the parameterless sync.
        /// </summary>
        public void OnTimerNtpSynch(object source,
                                    System.Timers.ElapsedEventArgs e)
        {
            OnTimerNtpSynch();
        }

        // The last market's start that the schedule's "after last race" action was taken for.
        private DateTime actedAfterLast;

        /// <summary>
        /// System.Timers raises Elapsed on a pool thread, so all the work is posted to the UI
        /// thread through the ribbon control. BeginInvoke returns at once, so a slow tick doesn't
        /// hold the timer thread.
        /// </summary>
        public void OnTimerOneSecond(object source,
                                    System.Timers.ElapsedEventArgs e)
        {
            this.ribbonControl1.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        DateTime now = Now();
                        DateTime local_time = Utilities.GetLocalTime(Utilities.ToBST(DateTime.Now), api_time_diff);
                        TimeSpan t = local_time.Subtract(loggedin_time);
                        dateTimeBarEditItem.EditValue = local_time;
                        timeBarEditItem.EditValue = local_time;

                        // Uptime is shown in whole minutes since appStartedUTC; using UTC on both
                        // sides keeps local clock changes from affecting it.
                        timecounterBarEditItem.EditValue = (int)(DateTime.UtcNow - appStartedUTC).TotalMinutes;

                        requestsPSbarEditItem.Caption = "Reqs: " + LoginTask.GetRequestsPerSecond() + "/sec.";

                        // The schedule's action x minutes after the start of the last market in the
                        // grid (once for that start), while the bot runs.
                        ScheduleOptions so = InO.ScheduleOptions;
                        if (Bot.started && so.CHECK_AFTER_LAST && mainDataSource.Count > 0)
                        {
                            // actedAfterLast starts at the default DateTime, so the first
                            // qualifying last start always fires. The comparison is with the
                            // latest start, so adding a later market re-arms the action. For
                            // example, with a last start of 15:00 and NUMERIC_MINUTES_AFTER_LAST
                            // of 30, ActAfterStop runs on the first tick at or after 15:30 and not
                            // again for that start.
                            DateTime last = mainDataSource.Max(m => m.StartDate);
                            if (last != actedAfterLast && Utilities.ToBST(now) >= last.AddMinutes(so.NUMERIC_MINUTES_AFTER_LAST))
                            {
                                actedAfterLast = last;
                                ActAfterStop(so.ACTION_AFTER_LAST);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Exc(ex);
                    }
                }));
        }

        /// <summary>
        /// Periodic housekeeping on the timer thread. Account funds are requested on every tick,
        /// and a direct call with both arguments null does only that plus recording the login time.
        /// The rest is skipped while a non-default date is chosen, unless relive is set.
        /// </summary>
        public void OnTimerClock(object source,
                                    System.Timers.ElapsedEventArgs e)
        {
            try
            {
                GetAccountRequest();

                // A default DateTime means no login time yet; the first tick records it, and the
                // clock tick measures elapsed time from it.
                if (loggedin_time == new DateTime())
                {
                    loggedin_time = Now();
                }

                if (datechooserindex != 0 && !relive)
                    return;

                if (e == null && source == null)
                    return;

                // Runner names load on a background thread so the tick doesn't wait; no new thread
                // starts while runnerNamesProcedureRunning or AllMarketsLoaded is set.
                if (!runnerNamesProcedureRunning && !AllMarketsLoaded)
                {
                    threadNames = new Thread(GetRunnerNames);
                    threadNames.IsBackground = true;
                    threadNames.Start();
                }

                for (Int32 i = 0; i < this.mainGridView.RowCount; i++)
                {
                    LanneNex.BFMarket market = this.mainGridView.GetRow(i) as LanneNex.BFMarket;
                    // Rows without a market, or with handle 0, are skipped.
                    if (market == null || market.MarketBFHandle == 0)
                    {
                        continue;
                    }
                    Int32 mid = market.MarketId;

                    // This covers markets with placed bets, or every market when dbp is on and
                    // dbp_zero_applied is non-zero. A closed market is dropped from both
                    // placed-bet selection trackers, and the unsettled count is recomputed.
                    if (placedBets.Contains(mid) || (dbp && dbp_zero_applied!=0))
                    {
                        if (closedMarkets.Contains(mid))
                        {
                            if (placedBetsSelections.Contains(mid))
                                placedBetsSelections.Remove(mid);
                            if (placedBetsSelectionsTree.ContainsKey(mid))
                                placedBetsSelectionsTree.Remove(mid);

                            SetUnsettledBets();
                        }
                    }
                }

                FlushDlogs();
                FlushDebug();

                // Each errorlog value is a sequence whose last pair holds a count. When those
                // latest counts add up to more than 5 the connection is flagged bad; otherwise the
                // flag is cleared, on every tick. An empty errorlog sums to 0.
                if (errorlog.Values.Sum(p=>p.Last().Value) > 5)
                {
                    InO.BetOpt.BAD_CONNECTION = true;
                }
                else
                {
                    InO.BetOpt.BAD_CONNECTION = false;
                }
                 
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
		}

        /// <summary>
        /// Starts the account funds request on background threads so the clock tick never blocks on
        /// the network. With betfair set, two GetAccountFundsTask instances (arguments 1 and 2) run
        /// in parallel; otherwise a single GetAccountFundsTask_BQ runs with _secure. Background
        /// threads don't keep the process alive at exit.
        /// </summary>
        private void GetAccountRequest()
        {
            try
            {
                if (betfair == true)
                {
                    IApiTask gat = new GetAccountFundsTask(1);
                    Thread gatThread = new Thread(new ThreadStart(gat.PerformTask));
                    gatThread.IsBackground = true;
                    gatThread.Start();

                    IApiTask gat_ = new GetAccountFundsTask(2);
                    Thread gatThread_ = new Thread(new ThreadStart(gat_.PerformTask));
                    gatThread_.IsBackground = true;
                    gatThread_.Start();
                }
                else
                {
                    IApiTask gat = new GetAccountFundsTask_BQ(_secure);
                    Thread gatThread = new Thread(new ThreadStart(gat.PerformTask));
                    gatThread.IsBackground = true;
                    gatThread.Start();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        #endregion
        #region Helper methods to keep track of bet settlements

        // Set the 'Unsettled Bets' counter to the placed bets minus the settled ones
        public static void SetUnsettledBets()
        {
            try
            {
                // The result is not clamped, so it goes negative if the settled counts exceed
                // placedBets. For example, 10 placed, 3 settled UK and 2 settled AU give 5.
                Int32 new_unsettled = (placedBets.Count - settledUK - settledAU);
                unsettled = new_unsettled;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #endregion

        #region async proc

        /// <summary>
        /// Runs the reload handler with a null sender and null arguments; ScheduleReload calls this
        /// through Invoke so it runs on the UI thread.
        /// </summary>
        public void Reload_Click_Invoke()
        {
            try
            {
                Utilities.write("Reload_Click_Invoke:1", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

                Reload_Click(null, null); 
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Runs on its own thread and shows the cancel prompt with o's text as the message.
        /// ShowDialog blocks this thread until the dialog closes or the thread is aborted.
        /// </summary>
        public void AskToCancel(Object o)
        {
            try
            {
                // ScheduleReload aborts this thread; the window is disposed with it (under Mono it stays otherwise).
                using (LanneNex.ConfirmWithTimer cwt = new LanneNex.ConfirmWithTimer(o.ToString()))
                {
                    cwt.Focus();
                    cwt.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Timer callback for the daily reload, run on a thread-pool thread. It shows the cancel
        /// prompt on a separate thread, waits ten seconds whatever the user does, then aborts the
        /// prompt thread. The reload goes ahead unless the static confirmWithTimer_cancel flag was
        /// set, and Invoke blocks this thread until the reload handler finishes on the UI thread.
        /// </summary>
        public void ScheduleReload(Object o)
        {
            Utilities.write("ScheduleReload:1", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

            Thread t = new Thread(new ParameterizedThreadStart(AskToCancel));
            t.Start("Races will be reloaded in 10 seconds.\n\n Press Cancel if you want to prevent this.");
            Thread.Sleep(10000);
            
            Utilities.write("ScheduleReload:2", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

            t.Abort();

            Utilities.write("ScheduleReload:3", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

            if (!LanneNex.ConfirmWithTimer.confirmWithTimer_cancel)
            {
                Utilities.write("ScheduleReload:4", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

                Invoke(new MethodInvoker(Reload_Click_Invoke));
            }
        }

        /// <summary>
        /// Arms the daily reload. Any previous timer is disposed first, so at most one schedule is
        /// pending. The first due time is the reload time of day minus the current local time of
        /// day, pushed forward a day when negative, and the period is one day. For example, a
        /// reload at 06:00 with local time 22:30 gives -16:30, which becomes 07:30.
        /// </summary>
        public void SetScheduleTask()
        {
            if (t_schedule != null)
                t_schedule.Dispose();

            if (InO.ScheduleOptions.SCHEDULE_RELOAD)
            {
                Utilities.write("SetScheduleTask:1", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

                tc = new TimerCallback(ScheduleReload);
                TimeSpan RELOADATTIME_TS = InO.ScheduleOptions.RELOADATTIME.TimeOfDay;
                TimeSpan NOW_TS = Utilities.GetLocalTime(Utilities.ToBST(DateTime.Now), api_time_diff).TimeOfDay;
                TimeSpan due_TS = RELOADATTIME_TS.Subtract(NOW_TS);

                Utilities.write("SetScheduleTask:2", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

                if (due_TS.TotalSeconds < 0)
                    due_TS = due_TS.Add(TimeSpan.FromDays(1));

                t_schedule = new System.Threading.Timer(tc, null, due_TS, TimeSpan.FromDays(1));

                // Only the part of the time zone display name up to the first closing bracket is
                // shown; a name without one gives an empty suffix.
                String timezone = TimeZoneInformation.GetTimeZone(TimeZoneInformation.TimeZoneNames[InO.TIMEZONE]).DisplayName;

                Utilities.write("SetScheduleTask:3", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

                schedulereload_barItem.Caption = "Auto Reload At " + RELOADATTIME_TS.ToString() + " " + timezone.Substring(0, timezone.IndexOf(")") + 1);
                schedulereload_barItem.Enabled = true;
            }
            else
            {
                schedulereload_barItem.Caption = "Auto Reload At ";
                schedulereload_barItem.Enabled = false;
            }
        }
        #endregion

        public void MoveToNext()
		{
		}

        #region ResultsFromApi

        /// <summary>
        /// When false, OnMarketWinners does nothing.
        /// </summary>
        public static Boolean UseAPIWinners { get; set; }

        /// <summary>
        /// Asks the exchange API for the winners of markets that are suspended or closed but have
        /// no WinnersCached yet. Each such market is keyed by its MarketId text with its
        /// ExchangeID, and a repeated MarketId makes Add throw so the catch ends the pass. Only
        /// markets reported with at least one WINNER runner become Result objects, and these are
        /// used only when this process is the pipe server.
        /// </summary>
        private void GetWinnersFromApi()
        {
            try
            {
                Dictionary<String, Int32> unsettledmarkets = new Dictionary<String, Int32>();

                BFMarkets.Where(p => (p.Value.MarketStatus == MarketStatus.SUSPENDED || p.Value.MarketStatus == MarketStatus.CLOSED)
                    && String.IsNullOrEmpty(p.Value.WinnersCached))
                    .ToList()
                    .ForEach(p => unsettledmarkets.Add(p.Value.MarketId.ToString(), p.Value.ExchangeID));

                if (unsettledmarkets.Count > 0)
                {
                    Utilities.writeT("\nResults from api: " + unsettledmarkets.Count + "\n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt");
                    LanneNex.SOAPApi.TestCalls apiCall = new LanneNex.SOAPApi.TestCalls(SessionTokenManager.GetSessionToken());
                    LanneNex.SOAPApi.ListMarketBookResult markets = apiCall.GetMarketBook(unsettledmarkets);
                    if (markets.result != null)
                    {
                        List<Result> results = new List<Result>();
                        markets.result.FindAll(p => p.status == "SUSPENDED" || p.status == "CLOSED").ForEach(m =>
                        {
                            List<LanneNex.SOAPApi.Runner> winners = m.runners.FindAll(f => f.status == "WINNER");
                            if (winners.Count > 0)
                            {
                                // Keeps the number after the first dot of the API market id, so
                                // 1.234567 becomes 234567; an id with no dot is parsed whole.
                                Result r = new Result() { MarketId = Int32.Parse(m.marketId.Substring(m.marketId.IndexOf(".") + 1)) };
                                r.Winner = new List<String>();
                                winners.ForEach(p => r.Winner.Add(p.selectionId.ToString()));
                                results.Add(r);
                            }
                        });
                        if (results.Count > 0)
                        {
                            // Results are posted to clients only if some client request has Source
                            // 0, and fed into the local results handler only when SOURCE0_RESULTS
                            // is set.
                            List<KeyValuePair<IClientRequests, List<String>>> reqs = LanneNex.ResultsManager.ClientRequests.Where(p => (p.Key as RequestResult).Source == 0).ToList();

                            if (LanneNex.Utils.Pipe.Pipe.IamServer && reqs.Count() > 0)
                            {
                                LanneNex.ResultsManager.PostBFResults(results);
                            }

                            if (LanneNex.Utils.Pipe.Pipe.IamServer && InO.BetOpt.SOURCE0_RESULTS)
                            {
                                GetResultsTask_OnGetResults(results.ToArray(), false, false, true);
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
        /// Timer handler; the API call runs on its own background thread so a slow response doesn't
        /// hold up the timer.
        /// </summary>
        public void OnMarketWinners(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!UseAPIWinners)
                    return;

                Thread t = new Thread(new ThreadStart(GetWinnersFromApi));
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        #endregion

        #region performance_counters

        /// <summary>
        /// Decides once whether this process serves or joins the inter-process pipe, based on its
        /// performance-counter instance name. Windows gives a second process with the same name a
        /// #n suffix, so a name without # starts the server, and a name with # starts a client
        /// unless the pipe is disabled. If the counters fail, -999 is used, which has no # and so
        /// starts the server. The work runs only while performanceProcessId is null.
        /// </summary>
        private void PipeStatus(Object process)
        {
            try
            {
                Process p = process as System.Diagnostics.Process;

                if (performanceProcessId == null)
                {
                    try
                    {
                        performanceProcessId = LanneNex.Utils.ProcessPerformanceCounter.GetInstanceName(p.ProcessName, p.Id);
                    }
                    catch (LanneNex.Utils.CountersProblem)
                    {
                        performanceProcessId = "-999";
                    }

                    Utilities.write("\n" + performanceProcessId + " pipestatus \n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);

                    if (performanceProcessId != null && !performanceProcessId.Contains("#"))
                    {
                        Utilities.write("\nserver pipestatus \n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                        LanneNex.Utils.Pipe.Pipe.StartServer();
                    }
                    else if (performanceProcessId != null)
                    {
                        Utilities.write("\nclient pipestatus \n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                        if (!LanneNex.Utils.Pipe.Pipe.Disabled)
                        {
                            LanneNex.Utils.Pipe.Pipe.StartClient();
                        }
                    }

                    MethodInvoker m = new MethodInvoker(() =>
                    {
                        // Caption marks: [S] for server, [s] for server with the pipe disabled,
                        // [C] for client, and nothing otherwise.
                        instancename_barItem.Caption = "  " + performanceProcessId + " " +
                            (LanneNex.Utils.Pipe.Pipe.IamServer ?
                                (LanneNex.Utils.Pipe.Pipe.Disabled ? "[s]" : "[S]") : LanneNex.Utils.Pipe.Pipe.IamClient ?
                                "[C]" : "");
                    }
                    );


                    // The caption update runs on the UI thread, and is posted there if this was
                    // called from another thread.
                    if (this.InvokeRequired)
                    {
                        Utilities.write("\nbegin invoke pipestatus \n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                        this.BeginInvoke(m);
                    }
                    else
                    {
                        Utilities.write("\n invoke pipestatus \n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                        m();
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                Utilities.Exc(ex);
                // An InvalidOperationException that names the stored instance name clears it, so
                // the next call looks the name up again and picks the pipe role afresh.
                if (performanceProcessId != null && ex.Message.Contains(performanceProcessId))
                {
                    Utilities.write("\nPossibly pipe status is changed.\n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                    performanceProcessId = null;
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        #endregion
	}
}
