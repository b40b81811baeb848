/*
 * Runs the betting bot: a foreground polling thread walks the markets in the main grid and, as
 * each race's start nears, first fetches last-minute market data and then runs a long chain of
 * checks. Each failed check is stored as a highlight reason in Form1.highlight_bet, keyed by
 * market and selection, with selection 0 for the market as a whole. A market that clears every
 * blocking reason is added to toPlaceBets, and a fresh price request is sent to its exchange; the
 * result comes back through the price events subscribed in the static constructor. Start records
 * race start times and launches the loop, each new Start supersedes the previous loop through the
 * createdthreads stack, and Stop ends it by clearing started. The placement callbacks record bet
 * ids and, on failure, unmark the market and queue the selection in placedBetsSelections_todelete,
 * which the loop drains under a lock at the top of each tick.
 */
using LanneNex;
using LanneNex.betfair.UK.exchange;
using LanneNex.com.betdaq.gbextrader;
using LanneNex.Stake_Plans;
using CSharpAPI5.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using Api_ng_sample_code.TO;

namespace CSharpAPI5
{
    partial class Bot
    {
        /// <summary>
        /// Holds the most recently started polling thread. Older threads are not joined or aborted;
        /// they end on their own when they see a newer id on top of createdthreads.
        /// </summary>
        private static Thread thread = null;

        /// <summary>
        /// Main form, set in the static constructor and looked up again in Start if it is still
        /// null then.
        /// </summary>
        public static Form mForm = null;

        public delegate void CheckTimerDelegate(System.Object source, System.Timers.ElapsedEventArgs e);

        public delegate void OnTimerDelegate(String id);

        private delegate void SetHeightCallBack(System.Object source, System.Timers.ElapsedEventArgs e);

        /// <summary>
        /// A fixed en-GB culture keeps a dot as the decimal separator when prices and sizes are
        /// written to the logs and when odds text is parsed, whatever the machine's regional
        /// settings are.
        /// </summary>
        static CultureInfo culture_GB;

        /// <summary>
        /// Managed thread ids, one pushed by each Start call. OnTimer compares its own id with
        /// Peek(), so only the newest loop keeps running.
        /// </summary>
        private static Stack<int> createdthreads = new Stack<int>();

        /// <summary>
        /// Shared run flag. Start sets it and Stop clears it, and the loop reads it once per tick
        /// and again before each grid row, so a Stop takes effect partway through a pass.
        /// </summary>
        public static bool started = false;

        /// <summary>
        /// Market ids that passed every check in OnTimer, added just before the fresh price request
        /// for that market is sent.
        /// </summary>
        private static List<int> toPlaceBets;

        private static List<int> placingBets;

        /// <summary>
        /// Stamped with DateTime.Now by Start and on every loop tick, so it holds the time of the
        /// loop's latest tick.
        /// </summary>
        public static DateTime livetimer = new DateTime();

        /// <summary>
        /// Maps a market id to selection ids. The failure paths of both placement callbacks remove
        /// the failed selection and drop the market key once its list is empty.
        /// </summary>
        private static Dictionary<int, List<int>> temp_selections_placed = new Dictionary<int, List<int>>();

        /// <summary>
        /// Selections whose placement failed. The callbacks add to it and the loop empties it, and
        /// both sides lock on this list object, so the callbacks and the loop never touch it at the
        /// same time.
        /// </summary>
        private static List<int> placedBetsSelections_todelete = new List<int>();

        /// <summary>
        /// Race start times keyed by the market id as a string. Start adds only keys that are
        /// absent, so a market keeps the first start date read from the grid.
        /// </summary>
        public static Dictionary<String, DateTime> races_time = new Dictionary<String, DateTime>();

        private delegate void SetStatusCallBack(bool start);

        /// <summary>
        /// Read once from the settings when the class is initialised: only the text "1" turns
        /// in-play betting on, and a later change to the setting has no effect until restart.
        /// </summary>
        private static bool bet_inplay = Settings1.Default.BET_INPLAY == "1";

        /// <summary>
        /// Runs once, before the first use of Bot. It subscribes the bot's handlers to the static
        /// task events. If any step throws, the exception is logged, and the lists created after
        /// that step stay null.
        /// </summary>
        static Bot()
        {
            try
            {
                culture_GB = CultureInfo.GetCultureInfoByIetfLanguageTag("en-GB");

                started = false;
                mForm = Form1.GetThisForm();

                // Both price tasks, with and without the _BQ suffix, raise into the same handler,
                // so price results from either exchange family follow one path.
                GetMarketPricesTask.OnGetMarketPrices += GetMarketPricesTask_OnGetGetMarketPrices;
                GetMarketPricesTask_BQ.OnGetMarketPrices += GetMarketPricesTask_OnGetGetMarketPrices;
                PlaceBetTask.OnPlaceBet += PlaceBetTask_OnPlaceBet;
                UpdateBetTask.OnUpdateBet += UpdateBetTask_OnUpdateBet;
                PlaceBetTask_BQ.OnPlaceBet_BQ += PlaceBetTask_OnPlaceBet_BQ;

                toPlaceBets = new List<int>();

                placingBets = new List<int>();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private static void UpdateStatus(bool start)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Starts the loop which waits for markets to be close for placing a bet.
        /// </summary>
        public static void Start()
        {
            // started is set before the try, so it stays true even if the rest of Start throws.
            // Calling Start a second time creates a new loop, and the previous one exits at its
            // next check.
            started = true;
            try
            {
                if (mForm == null) mForm = Form1.GetThisForm();

                // Rows that are not BFMarket objects are skipped. Start is the only place shown
                // that fills races_time, so markets added to the grid later are ignored by the
                // loop until Start runs again.
                var view = Form1.maingridviewstatic();

                for (int i = 0; i < view.RowCount; i++)
                {
                    BFMarket market = view.GetRow(i) as BFMarket;
                    if (market == null) continue;

                    if (!races_time.ContainsKey(market.MarketId.ToString()))
                        races_time.Add(market.MarketId.ToString(), (DateTime)market.StartDate);
                }

                Utilities.write("\nThread ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + ", " + System.Threading.Thread.CurrentThread.Name + " creates new thread\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");

                // The thread is named with its creation time as HH:mm:ss, and the debug log lines
                // around it identify threads by that name and their managed id.
                thread = new Thread(new ThreadStart(OnTimer));
                thread.Name = Form1.Now().ToString("HH:mm:ss");

                Utilities.write("\nThread ID:" + thread.ManagedThreadId.ToString() + ", " + thread.Name.ToString() + " created\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");

                // A foreground thread keeps the process alive until the loop returns. It returns
                // when started becomes false.
                thread.IsBackground = false;
                thread.Start();

                // The id is pushed after thread.Start(). The new thread sleeps at least 200 ms
                // before its first Peek, which in practice leaves time for this push.
                createdthreads.Push(thread.ManagedThreadId);

                Bot.livetimer = DateTime.Now;

                UpdateStatus(true);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        public static void Stop()
        {
            // Only clears the flag. The loop returns at its next started check, either after its
            // current sleep or before the next grid row; the thread is not joined.
            started = false;
            try
            {

                UpdateStatus(false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Records a bet locally instead of sending it to an exchange. It logs the bet, builds a
        /// CurrentOrderSummary, appends it to Form1.MatchedBets as a MatchedBet when the market's
        /// exchange is known, refreshes the grid cell and rereads the simulated matched bets.
        /// </summary>
        public static void PlaceBetInSimulation(Int32 market_ID, Int32 selectionId, Side bettype, Double price, Double size, bool asunmatched, bool isBSP)
        {
            try
            {
                // Builds an eight-digit year, month, day string from Form1.selected_date. It names
                // the daily log and bets files, so all writes for one selected day go to the same
                // files.
                String NOW_DATE = Form1.selected_date.Year.ToString("0000") + Form1.selected_date.Month.ToString("00") + Form1.selected_date.Day.ToString("00");

                // Marking the market as placed makes OnTimer skip it from then on, because the
                // placing branch there requires the market to be absent from Form1.placedBets.
                if (!Form1.placedBets.Contains(market_ID)) Form1.placedBets.Add(market_ID);

                // Raises the count that OnTimer compares with BetOpt.UNSETTLED to block new
                // markets once the limit is reached.
                Form1.unsettled++;

                // Tab-separated line: the tag "Place", market, "SIM", selection, price and size to
                // two decimals, the first letter of the side (B or L), then U for unmatched or M
                // for matched.
                Utilities.write("Place\t" + market_ID.ToString() + "\t" + "SIM\t" + selectionId + "\t" + price.ToString("0.00", culture_GB) + "\t" + size.ToString("0.00", culture_GB) + "\t" + bettype.ToString().Substring(0, 1) + "\t" + (asunmatched ? "U" : "M") + "\n", "log" + NOW_DATE + ".txt", false);

                var current_order = new CurrentOrderSummary();

                current_order.MarketId = market_ID.ToString();
                var price_size = new PriceSize();
                price_size.Price = price;

                current_order.SelectionId = selectionId;
                price_size.Size = size;

                current_order.PriceSize = price_size;
                // Only BSP bets get LIMIT_ON_CLOSE; otherwise the OrderType is left at its default
                // value.
                if (isBSP)
                    current_order.OrderType = OrderType.LIMIT_ON_CLOSE;
                // Simulated bet ids continue from the largest numeric id already in MatchedBets.
                // For example, ids 200 and 201 give "202", and an empty list starts at "200". A
                // non-numeric BetId makes Convert.ToInt64 throw, and the catch below logs it.
                current_order.BetId = Form1.MatchedBets.Count > 0 ? (Form1.MatchedBets.Max(p => Convert.ToInt64(p.BetId)) + 1).ToString() : "200";

                // asunmatched decides whether the simulated order appears still open (EXECUTABLE)
                // or fully matched (EXECUTION_COMPLETE).
                if (asunmatched)
                    current_order.Status = OrderStatus.EXECUTABLE;
                else
                    current_order.Status = OrderStatus.EXECUTION_COMPLETE;
                current_order.Side = bettype;
                current_order.PlacedDate = Form1.Now();

                // When the market has no entry in races_exchanges, nothing is added to MatchedBets
                // or the bets file; only the log line, placedBets and the unsettled count change.
                if (Form1.races_exchanges.ContainsKey(market_ID.ToString()))
                {
                    var exchange = Form1.races_exchanges[current_order.MarketId];

                    // The bets file is written before the prefix is added below, so it holds the
                    // plain numeric market id.
                    Utilities.write(MatchedBet.Output(current_order, exchange) + ";" + current_order.BetId + "\n", "bets" + NOW_DATE + ".txt");

                    // The prefix follows the exchange: market 12345 on "UK", matched without
                    // regard to case, becomes "1.12345", and any other exchange gives "2.12345".
                    if (exchange.Equals("UK", StringComparison.OrdinalIgnoreCase))
                        current_order.MarketId = "1." + market_ID;
                    else
                        current_order.MarketId = "2." + market_ID;

                    Form1.MatchedBets.Add(new MatchedBet(current_order, exchange));

                    // Only the Bets column of the market's row is redrawn, located through
                    // rowsmapHandle. A market without a row handle throws here, and the catch logs
                    // it.
                    Form1.maingridviewstatic().RefreshRowCell(Form1.rowsmapHandle[market_ID], Form1.maingridviewstatic().Columns["Bets"]);
                }

                // Runs whether or not the exchange was known, so the simulated matched bets are
                // always reread after a call.
                Form1.ReadMatchedBetsInSim();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        //Timer running in a different thread for check if a market is closed and apply the strategy
        public static void OnTimer()
        {
            // Polling loop for one thread: it sleeps, checks that it is still the current loop,
            // drains failed selections, then walks every grid row. Each market goes through two
            // time windows, one for last-minute data and one for the checks that decide placement.
            // Reasons are added or removed on each pass, so a market whose blocking conditions
            // clear on a later tick becomes eligible then.
            try
            {
                // The side is read once when the thread starts. The book check uses this copy,
                // while the ratio check further down reads BET_TYPE again on every pass.
                var sideIsLay = Form1.InO.BetOpt.BET_TYPE == Side.LAY;

                while (true)
                {
                    // The relive mode polls every 200 ms instead of 300 ms.
                    if (!Form1.relive) Thread.Sleep(300);
                    else Thread.Sleep(200);

                    Bot.livetimer = DateTime.Now;

                    if (!started) return;

                    // Only the thread whose id is on top of createdthreads keeps working. Each
                    // call to Start pushes a new id, so any earlier loop that sees a different id
                    // on top returns here and never runs the loop body again.
                    if (createdthreads.Peek() != Thread.CurrentThread.ManagedThreadId)
                    {
                        Utilities.write("I am suspending my self...", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");
                        // The earlier thread exits here.
                        return;
                    }

                    // Removing failed selections from Form1.placedBetsSelections at the start of
                    // each tick undoes the bookkeeping for placements the callbacks reported as
                    // failed. The list is cleared inside the same lock so that no queued id is
                    // lost.
                    lock (placedBetsSelections_todelete)
                    {
                        foreach (int selectionId in placedBetsSelections_todelete)
                        {
                            if (Form1.placedBetsSelections.Contains(selectionId))
                                Form1.placedBetsSelections.Remove(selectionId);
                        }
                        placedBetsSelections_todelete.Clear();
                    }

                    // RowCount is re-read on every iteration, and each row has its own try, so an
                    // exception in one market is logged and the loop moves on to the next row.
                    for (int i = 0; i < Form1.maingridviewstatic().RowCount; i++)
                    {
                        try
                        {
                            if (!started) return;

                            // Current time converted through Utilities.ToBST before it is compared
                            // with the stored race start time.
                            var now_bst = Utilities.ToBST(Form1.Now());

                            var bf = Form1.maingridviewstatic().GetRow(i) as BFMarket;
                            if (bf == null) continue;

                            Int32 marketId = bf.MarketId;

                            // Outside relive, in-running markets are skipped on each pass while
                            // in-play betting is off.
                            if (bf.InRunning && !bet_inplay && !Form1.relive) continue;
                            // In relive with in-play betting off, an in-running market is put in
                            // both suspendedMarkets and closedMarkets, so the closed check below
                            // skips it on this and every later pass.
                            if (bf.InRunning && Form1.relive)
                            {
                                if (!bet_inplay)
                                {
                                    if (!Form1.suspendedMarkets.Contains(marketId))
                                        Form1.suspendedMarkets.Add(marketId);
                                    if (!Form1.closedMarkets.Contains(marketId))
                                        Form1.closedMarkets.Add(marketId);
                                }
                            }

                            if (Form1.closedMarkets.Contains(marketId)) continue;

                            if (!Form1.rowsmapHandle.ContainsKey(marketId)) continue;

                            if (!races_time.ContainsKey(marketId.ToString())) continue;

                            // ts is negative before the race. With SECONDS_BEFORE_PLACE_BET = 30,
                            // the last-minute fetches begin once ts reaches -90 seconds, and the
                            // placement checks begin at -30.
                            TimeSpan ts = now_bst.Subtract(races_time[marketId.ToString()]);
                            if (ts.TotalSeconds >= -(Form1.InO.BetOptTop.SECONDS_BEFORE_PLACE_BET + 60))
                            {
                                // The flag is set before the fetch, so the request is made only
                                // once per market. The continue leaves the rest of this market for
                                // the next tick, and each tick starts at most one of the two
                                // last-minute fetches for a given market.
                                if (bf.Status == MarketStatus.OPEN && !bf.InRunning && !bf.LastMinuteMarketInfo)
                                {
                                    bf.LastMinuteMarketInfo = true;
                                    Form1.GetLastMinuteMarketInfo(marketId);

                                    Thread.Sleep(10);

                                    continue;
                                }
                                // The runners fetch happens only when reserves are excluded, which
                                // is what the reserve check further down needs.
                                if (Form1.InO.BetOpt.DONT_BET_ON_RESERVES && bf.Status == MarketStatus.OPEN && !bf.InRunning && !bf.LastMinuteRunners)
                                {
                                    bf.LastMinuteRunners = true;
                                    Form1.GetLastMinuteRunners(marketId);

                                    Thread.Sleep(10);
                                    continue;
                                }
                            }

                            if (ts.TotalSeconds >= -Form1.InO.BetOptTop.SECONDS_BEFORE_PLACE_BET)
                            {
                                // Placement checks need the market's runners to be loaded and no
                                // bet recorded yet; a failed placement removes the market from
                                // placedBets, which lets it through here again.
                                if (Form1.AllRunners.ContainsKey(marketId))
                                {
                                    if (!Form1.placedBets.Contains(marketId))
                                    {
                                        try
                                        {
                                            // Works on the copy returned by
                                            // Utilities.CloneDictionary instead of the shared
                                            // Form1.selectionsToPlace, which other threads can
                                            // change during the pass.
                                            var selectionsToPlace_ = Utilities.CloneDictionary(Form1.selectionsToPlace);
                                            if (selectionsToPlace_.ContainsKey(marketId))
                                            {
                                                // Both price tables must have been updated recently.
                                                // The difference is measured against
                                                // Form1.Now().Ticks, and one tick is 100 ns, so the
                                                // limit of 3,000,000,000 is 300 seconds; staler
                                                // prices skip the market without adding a reason.
                                                if (Form1.AllPrices.ContainsKey(marketId) && Form1.AllPrices2.ContainsKey(marketId) && Form1.Now().Ticks - Form1.AllPrices[marketId].TimeStamp <= 3000000000 && Form1.Now().Ticks - Form1.AllPrices2[marketId].TimeStamp <= 3000000000)
                                                {
                                                    // This reason is only added or removed here and does
                                                    // not skip the market on its own. Whether it blocks
                                                    // depends on its Type in the minimum-type test
                                                    // further down.
                                                    if (Form1.InO.BetOpt.BAD_CONNECTION)
                                                    {
                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_BAD_CONNECTION, Form1.highlight_bet);
                                                    }
                                                    else
                                                    {
                                                        Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_BAD_CONNECTION);
                                                    }

                                                    // A limit of 0 turns this check off. With UNSETTLED
                                                    // = 3 and three unsettled bets, the market is
                                                    // skipped, and the reason goes on its first
                                                    // selection when the market has any.
                                                    if (Form1.InO.BetOpt.UNSETTLED <= Form1.unsettled && Form1.InO.BetOpt.UNSETTLED > 0)
                                                    {
                                                        if (selectionsToPlace_.TryGetValue(marketId, out List<int> val)) { if (val.Count > 0) { Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionsToPlace_[marketId][0], LanneNex.Constants.NO_BET_UNSETTLED_BETS, Form1.highlight_bet); }; }
                                                        continue;
                                                    }
                                                    else
                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_UNSETTLED_BETS);

                                                    double bookper;

                                                    // The book check runs only when the limit for the
                                                    // current side is above zero. Because && binds
                                                    // tighter than ||, this reads as (lay and
                                                    // MIN_LAY_BOOK > 0) or (back and MAX_BACK_BOOK > 0).
                                                    if (sideIsLay && Form1.InO.GetMarketOpt(bf).MIN_LAY_BOOK > 0 || (!sideIsLay && Form1.InO.GetMarketOpt(bf).MAX_BACK_BOOK > 0))
                                                    {
                                                        bookper = Utilities.GetBookPercentage(Form1.AllPrices[marketId]) * 100;

                                                        // A book of 0 always counts as outside. For example,
                                                        // a lay with MIN_LAY_BOOK = 100 and a book of 98
                                                        // percent is blocked, and so is a back with
                                                        // MAX_BACK_BOOK = 105 and a book of 110.
                                                        if (bookper == 0
                                                            || (sideIsLay && bookper < Form1.InO.GetMarketOpt(bf).MIN_LAY_BOOK)
                                                            || (!sideIsLay && bookper > Form1.InO.GetMarketOpt(bf).MAX_BACK_BOOK))
                                                        {
                                                            Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_OUTSIDE_BOOK, Form1.highlight_bet);
                                                            continue;
                                                        }
                                                        else
                                                            Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_OUTSIDE_BOOK);
                                                    }
                                                    else
                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_OUTSIDE_BOOK);

                                                    // An empty selection list for the market is flagged
                                                    // here but not skipped; the placement loop below
                                                    // finds nothing to place for it.
                                                    if (selectionsToPlace_.ContainsKey(marketId) && selectionsToPlace_[marketId].Count == 0)
                                                    {
                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, Form1.NO_SELECTION_OR_BACK_LAY_PRICE_NULL, Form1.highlight_bet);
                                                    }

                                                    else
                                                    {
                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, Form1.NO_SELECTION_OR_BACK_LAY_PRICE_NULL);
                                                    }

                                                    List<double> odds;
                                                    Dictionary<int, bool> reasons;

                                                    if (selectionsToPlace_.ContainsKey(marketId))
                                                    {
                                                        if (Form1.StakePlans.ContainsKey(Form1.InO.StakePlanType))
                                                        {
                                                            odds = new List<double>();

                                                            foreach (int sel in selectionsToPlace_[marketId])
                                                            {
                                                                if (Form1.AllPrices[marketId].ContainsKey(sel))
                                                                    odds.Add(Form1.AllPrices[marketId][sel]);

                                                            }

                                                            // Market-level stake plan check over the odds of the
                                                            // selections that have a price, so the array can be
                                                            // shorter than the selection list. In the returned
                                                            // map, false adds the reason and true removes it.
                                                            reasons = Form1.StakePlans[Form1.InO.StakePlanType].Check(odds.ToArray(), marketId);

                                                            if (reasons != null)
                                                            {
                                                                foreach (KeyValuePair<int, bool> kvp in reasons)
                                                                {
                                                                    if (!kvp.Value)
                                                                    {
                                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, kvp.Key, Form1.highlight_bet);
                                                                    }
                                                                    else
                                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, kvp.Key);
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // A limit of 0 turns this off. A null
                                                    // TotalAmountMatched makes the lifted < comparison
                                                    // false, so a market with no matched amount is never
                                                    // flagged by this check.
                                                    if (Form1.InO.GetMarketOpt(bf).MIN_MATCHED_AMOUNT > 0)
                                                    {
                                                        if (Form1.BFMarkets.ContainsKey(marketId) &&
                                                            Form1.BFMarkets[marketId].TotalAmountMatched < Form1.InO.GetMarketOpt(bf).MIN_MATCHED_AMOUNT
                                                            && Form1.BFMarkets[marketId].TotalAmountMatched != null)
                                                        {
                                                            Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_MIN_MATCHED_AMOUNT, Form1.highlight_bet);
                                                            continue;
                                                        }
                                                        else
                                                            Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_MIN_MATCHED_AMOUNT);
                                                    }

                                                    // Place-winner limits are recorded on selection 0
                                                    // without skipping; the minimum-type test below
                                                    // decides whether they block.
                                                    if (bf.NumberOfWinners > Form1.InO.GetMarketOpt(bf).MAX_PLACEWINNERS)
                                                    {
                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_MAX_PLACEWINNERS, Form1.highlight_bet);
                                                    }
                                                    else
                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_MAX_PLACEWINNERS);

                                                    if (bf.NumberOfWinners < Form1.InO.GetMarketOpt(bf).MIN_PLACEWINNERS)
                                                    {
                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_MIN_PLACEWINNERS, Form1.highlight_bet);
                                                    }
                                                    else
                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_MIN_PLACEWINNERS);

                                                    // The runner-count limits treat 0 as off, as the
                                                    // second part of each condition shows.
                                                    if (Form1.InO.GetMarketOpt(bf).MAX_NO_RUNNERS > 0 && bf.NumberOfActiveRunners > Form1.InO.GetMarketOpt(bf).MAX_NO_RUNNERS)
                                                    {
                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_MAX_NO_RUNNERS, Form1.highlight_bet);
                                                    }
                                                    else
                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_MAX_NO_RUNNERS);

                                                    if (bf.NumberOfActiveRunners < Form1.InO.GetMarketOpt(bf).MIN_NO_RUNNERS && Form1.InO.GetMarketOpt(bf).MIN_NO_RUNNERS > 0)
                                                    {
                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_MIN_NO_RUNNERS, Form1.highlight_bet);
                                                    }
                                                    else
                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_MIN_NO_RUNNERS);

                                                    // The on/off switch is read from the market's
                                                    // options, but the scenario rows come from
                                                    // GetSelOpt(-1).
                                                    if (Form1.InO.GetSelOpt(bf).EXTRASCENARIOS && !String.IsNullOrEmpty(Form1.InO.GetSelOpt(-1).EXTRA_SCENARIOS_DETAILS))
                                                    {
                                                        var check_ord = false;

                                                        // Each scenario is a row of three integers: [0] is
                                                        // passed to GetTheFavourite to pick a selection, [1]
                                                        // picks the test (0 flags a price below the
                                                        // threshold, 1 flags one above it), and [2] indexes
                                                        // the odds in CommonOddsCol.
                                                        var scenarios = Utilities.ParseGridValues(Form1.InO.GetSelOpt(-1).EXTRA_SCENARIOS_DETAILS, 3);

                                                        foreach (int[] scenario in scenarios)
                                                        {
                                                            var sel_temp_id = Utilities.GetTheFavourite(Form1.AllPrices[marketId], scenario[0]);

                                                            if (Form1.AllPrices.ContainsKey(marketId) && Form1.AllPrices[marketId].ContainsKey(sel_temp_id))
                                                            {
                                                                var selectionsPrice = Form1.AllPrices[marketId][sel_temp_id];
                                                                // Example: for the scenario {1, 0, k}, where
                                                                // CommonOddsCol[k] is "2.50" and the chosen
                                                                // selection is priced 2.2, 2.2 < 2.5, so check_ord
                                                                // becomes true and the market is skipped.
                                                                var oddValue = double.Parse(Form1.CommonOddsCol[scenario[2]].ToString(), culture_GB);

                                                                if ((scenario[1] == 0 && selectionsPrice < oddValue)
                                                                    ||
                                                                    (scenario[1] == 1 && selectionsPrice > oddValue))
                                                                {
                                                                    check_ord = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                check_ord = true;
                                                            }
                                                        }

                                                        // A single matching scenario, or a chosen selection
                                                        // without a price, is enough to skip the market.
                                                        if (check_ord)
                                                        {
                                                            Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_EXTRA_ODDS_RANGE, Form1.highlight_bet);
                                                            continue;
                                                        }
                                                        else
                                                            Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_EXTRA_ODDS_RANGE);
                                                    }
                                                    else
                                                    {
                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_EXTRA_ODDS_RANGE);
                                                    }

                                                    // Market-level gate: the smallest reason Type on
                                                    // selection 0 is found, and 50 or below skips the
                                                    // market. For example, reasons of Type 40 and 120
                                                    // give 40 and skip it. An empty list leaves 99999
                                                    // and does not block.
                                                    if (Form1.highlight_bet.ContainsKey(marketId) && Form1.highlight_bet[marketId].Count > 0 && Form1.highlight_bet[marketId].ContainsKey(0))
                                                    {
                                                        int minreason = 99999;
                                                        Form1.highlight_bet[marketId][0].ForEach(r => { minreason = Math.Min(minreason, r.Type); });

                                                        if (minreason <= 50) continue;
                                                    }

                                                    // Per-selection checks. A selection that fails a
                                                    // hard condition is left with reasons on its own
                                                    // key, and the later placeit loop uses those reasons
                                                    // to decide.
                                                    foreach (var selectionId in selectionsToPlace_[marketId])
                                                    {
                                                        // The favourite-position filters are bypassed only
                                                        // when the market has a Selected value and the
                                                        // strategy is SG_Favourites.
                                                        if (!bf.Selected.HasValue || Form1.InO.Strategy != typeof(SG_Favourites))
                                                        {
                                                            // XTHFAVOURITE_EXCLUDE = n passes n - 1 to
                                                            // GetTheFavourites and flags this selection when it
                                                            // is the first id returned; 0 turns the filter off.
                                                            if (Form1.InO.GetSelOpt(bf).XTHFAVOURITE_EXCLUDE > 0)
                                                            {
                                                                var favs = Utilities.GetTheFavourites(Form1.AllPrices[marketId], Form1.InO.GetSelOpt(bf).XTHFAVOURITE_EXCLUDE - 1);
                                                                if (favs != null && favs.Length > 0 && favs[0] == selectionId)
                                                                {
                                                                    Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_EXCLUDE_FAVOURITE, Form1.highlight_bet);
                                                                }
                                                                else
                                                                    Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_EXCLUDE_FAVOURITE);
                                                            }
                                                            else
                                                                Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_EXCLUDE_FAVOURITE);

                                                            // This filter is the reverse of the one above: the
                                                            // selection is flagged when the first id returned
                                                            // for XTHFAVOURITE_ONLYIF_FAV - 1 is a different
                                                            // selection.
                                                            if (Form1.InO.GetSelOpt(bf).XTHFAVOURITE_ONLYIF_FAV > 0)
                                                            {
                                                                var favs = Utilities.GetTheFavourites(Form1.AllPrices[marketId], Form1.InO.GetSelOpt(bf).XTHFAVOURITE_ONLYIF_FAV - 1);
                                                                if (favs != null && favs.Length > 0 && favs[0] != selectionId)
                                                                {
                                                                    Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_ONLYIF_FAVOURITE, Form1.highlight_bet);
                                                                }
                                                                else
                                                                    Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_ONLYIF_FAVOURITE);
                                                            }
                                                            else
                                                                Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_ONLYIF_FAVOURITE);
                                                        }

                                                        // Selections are built on first use. A reserve gets
                                                        // a reason and moves straight to the next selection,
                                                        // so the later checks and the removal of the -50
                                                        // reason are skipped for it.
                                                        if (Form1.InO.BetOpt.DONT_BET_ON_RESERVES)
                                                        {
                                                            if (bf.Selections == null)
                                                            {
                                                                bf.AddSelections();
                                                            }

                                                            var sel = bf.Selections.Find(p => p.selectionId == selectionId);

                                                            if (sel != null && sel.IsReserve())
                                                            {
                                                                Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_RESERVE, Form1.highlight_bet);
                                                                continue;
                                                            }
                                                            else
                                                                Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_RESERVE);
                                                        }

                                                        // Per-selection stake plan check, using the
                                                        // selection's price or 0.0 when it has none.
                                                        if (Form1.StakePlans.ContainsKey(Form1.InO.StakePlanType))
                                                        {
                                                            var reasons2 = Form1.StakePlans[Form1.InO.StakePlanType].Check(selectionId, Form1.AllPrices[marketId].ContainsKey(selectionId) ? Form1.AllPrices[marketId][selectionId] : 0.0);

                                                            if (reasons2 != null)
                                                            {
                                                                foreach (KeyValuePair<int, bool> kvp in reasons2)
                                                                {
                                                                    if (!kvp.Value)
                                                                    {
                                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, kvp.Key, Form1.highlight_bet);
                                                                    }
                                                                    else
                                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, kvp.Key);
                                                                }
                                                            }
                                                        }

                                                        // A selection missing from runnersNames is flagged
                                                        // but not skipped here.
                                                        if (!Form1.runnersNames.ContainsKey(selectionId))
                                                        {
                                                            Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_SELECTION_CHANGED, Form1.highlight_bet);
                                                        }
                                                        else
                                                            Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_SELECTION_CHANGED);



                                                        // Without a price, the selection only gets a debug
                                                        // line; none of the checks below run for it and none
                                                        // of its reasons are changed.
                                                        if (!Form1.AllPrices[marketId].ContainsKey(selectionId))
                                                        {
                                                            Utilities.writeT("#2: " + selectionId + "\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");
                                                        }
                                                        else
                                                        {
                                                            // Stake plans other than STAKE_MARIA require both
                                                            // price tables to hold at least 1.01 for the
                                                            // selection; otherwise the selection is skipped
                                                            // without a reason.
                                                            if (Form1.InO.StakePlanType != "STAKE_MARIA")
                                                            {
                                                                if (Form1.AllPrices[marketId].ContainsKey(selectionId) && Form1.AllPrices2[marketId].ContainsKey(selectionId) && Form1.AllPrices[marketId][selectionId] >= 1.01 && Form1.AllPrices2[marketId][selectionId] >= 1.01)
                                                                {
                                                                    // Under SG_1stSelection, a price outside the limits
                                                                    // skips the selection without flagging it; other
                                                                    // strategies record a reason and go on.
                                                                    if (Form1.AllPrices[marketId][selectionId] > Form1.InO.GetMarketOpt(bf).MAX_LAY_PRICE)
                                                                    {
                                                                        if (Form1.InO.Strategy == typeof(SG_1stSelection))
                                                                        {
                                                                            continue;
                                                                        }

                                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_MAX_LAY_PRICE, Form1.highlight_bet);
                                                                    }
                                                                    else
                                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_MAX_LAY_PRICE);

                                                                    if (Form1.AllPrices[marketId][selectionId] < Form1.InO.GetMarketOpt(bf).MIN_LAY_PRICE)
                                                                    {
                                                                        if (Form1.InO.Strategy == typeof(SG_1stSelection))
                                                                        {
                                                                            continue;
                                                                        }

                                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_MIN_LAY_PRICE, Form1.highlight_bet);
                                                                    }
                                                                    else
                                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_MIN_LAY_PRICE);
                                                                }
                                                                else
                                                                    continue;
                                                            }

                                                            // For STAKE_MARIA, a new StakeMaria is built for
                                                            // each selection from the market's prices and the
                                                            // current plan options. ManageReasons updates
                                                            // highlight_bet through ref with the result of
                                                            // Check1.
                                                            if (Form1.InO.StakePlanType == "STAKE_MARIA")
                                                            {
                                                                var stakeManager = new StakeMaria(Form1.AllPrices[marketId], Form1.InO.GetCurrentSPOpt<SP_Maria>());
                                                                stakeManager.ManageReasons(marketId, selectionId, ref Form1.highlight_bet, stakeManager.Check1(selectionId));
                                                            }

                                                            // The ratio check is skipped only when BSP betting
                                                            // is on and the market is a BSP market, and also
                                                            // when BACK_LAY_RATIO is 0.
                                                            if ((!Form1.InO.BetOpt.BSP || !bf.BSPMarket) && Form1.InO.GetMarketOpt(bf).BACK_LAY_RATIO > 0)
                                                            {
                                                                if (Form1.AllPrices.ContainsKey(marketId) && Form1.AllPrices[marketId].ContainsKey(selectionId) && Form1.AllPrices2[marketId].ContainsKey(selectionId))
                                                                {
                                                                    // The argument order follows the side: for LAY,
                                                                    // AllPrices goes first and AllPrices2 second, and
                                                                    // for BACK they are swapped. A null ratio counts as
                                                                    // a failure.
                                                                    var ratio = Utilities.CheckLayBackRatio(Form1.InO.BetOpt.BET_TYPE == Side.LAY ? Form1.AllPrices[marketId][selectionId] : Form1.AllPrices2[marketId][selectionId], Form1.InO.BetOpt.BET_TYPE == Side.LAY ? Form1.AllPrices2[marketId][selectionId] : Form1.AllPrices[marketId][selectionId]);

                                                                    if (ratio == null || ratio > Form1.InO.GetMarketOpt(bf).BACK_LAY_RATIO)
                                                                    {
                                                                        Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_BACK_LAY_RATIO, Form1.highlight_bet);
                                                                    }
                                                                    else
                                                                        Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_BACK_LAY_RATIO);
                                                                }
                                                                else
                                                                    continue;
                                                            }
                                                            else
                                                            {
                                                                if (Form1.highlight_bet.ContainsKey(marketId))
                                                                {
                                                                    Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, LanneNex.Constants.NO_BET_BACK_LAY_RATIO);
                                                                }
                                                            }

                                                            // The per-selection gate uses the same rule as the
                                                            // market gate: any reason of Type 50 or below ends
                                                            // the checks for this selection.
                                                            if (Form1.highlight_bet.ContainsKey(marketId) && Form1.highlight_bet[marketId].ContainsKey(selectionId))
                                                            {
                                                                int minreason = 99999;
                                                                Form1.highlight_bet[marketId][selectionId].ForEach(r => { minreason = Math.Min(minreason, r.Type); });

                                                                if (minreason <= 50) continue;
                                                            }

                                                            // Reached only by a selection that passed every gate
                                                            // above, and that clears any reason of Type -50 for
                                                            // it.
                                                            Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, selectionId, -50);
                                                        }
                                                    }

                                                    // Bet-count limits go to the helper below, which
                                                    // records its own reason and skips the market when
                                                    // it returns false.
                                                    if (!CheckNumberOfBets(bf)) continue;

                                                    if (Form1.StakePlans.ContainsKey(Form1.InO.StakePlanType))
                                                    {
                                                        // This check reads the live Form1.selectionsToPlace
                                                        // rather than the copy; if the key has been removed
                                                        // since the copy was made, the indexer throws and
                                                        // the row's catch logs it.
                                                        var reasons3 = Form1.StakePlans[Form1.InO.StakePlanType].Check(marketId, Form1.selectionsToPlace[marketId].ToArray(), Form1.AllPrices[marketId]);

                                                        if (reasons3 != null)
                                                        {
                                                            // OrderBy on the bool puts false before true, so
                                                            // failed reasons are added before passed ones are
                                                            // removed.
                                                            foreach (KeyValuePair<int, bool> kvp in reasons3.OrderBy(p => p.Value))
                                                            {
                                                                if (!kvp.Value)
                                                                {
                                                                    Form1.highlight_bet = Utilities.AddHighlightReason(marketId, 0, kvp.Key, Form1.highlight_bet);
                                                                }
                                                                else
                                                                    Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, marketId, 0, kvp.Key);
                                                            }
                                                        }
                                                    }

                                                    // Market-level reasons block here at any Type below
                                                    // 300, a wider range than the 50 used by the earlier
                                                    // gate.
                                                    if (Form1.highlight_bet.ContainsKey(marketId) && Form1.highlight_bet[marketId].ContainsKey(0) && Form1.highlight_bet[marketId][0].Any(p => p.Type < 300)) continue; //Other rules not accepted.

                                                    // At least one selection must be free of reasons of
                                                    // Type 50 or below. For example, if selection A's
                                                    // smallest Type is 20 and selection B's is 300, B
                                                    // qualifies and the market goes ahead.
                                                    bool placeit = false;
                                                    foreach (int selectionId in selectionsToPlace_[marketId])
                                                    {
                                                        if (Form1.highlight_bet.ContainsKey(marketId) && Form1.highlight_bet[marketId].ContainsKey(selectionId))
                                                        {
                                                            int minreason = 99999;
                                                            Form1.highlight_bet[marketId][selectionId].ForEach(r => { minreason = Math.Min(minreason, r.Type); });

                                                            if (minreason <= 50) continue;
                                                        }

                                                        placeit = true;
                                                        break;
                                                    }

                                                    if (!placeit) continue;

                                                    //This is the routine for placing a bet if the strategy conditions apply.
                                                    toPlaceBets.Add(marketId);

                                                    //We request the last information for this market
                                                    if (Form1.betfair == false)
                                                        new GetMarketPricesTask_BQ(Form1._readonlyAgent, marketId, true).PerformTask();
                                                    else if (Form1.races_exchanges[marketId.ToString()] == "UK")
                                                    {
                                                        // UK markets use the exchange argument 1 and other
                                                        // exchanges use 2, the same split that PlaceBet and
                                                        // the GetMUBetsTask request in the callback use.
                                                        IApiTask tk = new GetMarketPricesTask(marketId, 1, true);
                                                        tk.PerformTask();
                                                    }
                                                    else
                                                    {
                                                        IApiTask tk = new GetMarketPricesTask(marketId, 2, true);
                                                        tk.PerformTask();
                                                    }
                                                }
                                            }
                                        }
                                        catch (InvalidOperationException ex)
                                        {
                                            // List and Dictionary enumerators throw
                                            // InvalidOperationException when their collection
                                            // changes during a foreach. That is logged here, and
                                            // the market is tried again on the next tick.
                                            Utilities.Exc(ex);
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
                }
            }
            catch (Exception ex)
            {
                // Only exceptions outside the per-row try arrive here, for example from the drain
                // of failed selections. After logging, the method returns and this thread's loop
                // stops.
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Counts the market's qualified selections and checks the count against MIN_NO_BETS and
        /// MAX_NO_BETS, each of which is off at 0. Both limits record the same reason. With MIN 2
        /// and MAX 4, a count of 1 or 5 returns false, and a count of 3 clears the reason and
        /// returns true.
        /// </summary>
        private static bool CheckNumberOfBets(BFMarket bf)
        {
            // When both limits are 0, QualifiedSelections is not called at all.
            if (Form1.InO.GetMarketOpt(bf).MAX_NO_BETS == 0 && Form1.InO.GetMarketOpt(bf).MIN_NO_BETS == 0) return true;
            var close_bets = Utilities.QualifiedSelections(bf.MarketId).Count();

            if (Form1.InO.GetMarketOpt(bf).MIN_NO_BETS > 0 && close_bets < Form1.InO.GetMarketOpt(bf).MIN_NO_BETS)
            {
                Form1.highlight_bet = Utilities.AddHighlightReason(bf.MarketId, 0, LanneNex.Constants.NO_BET_NO_PLACED_BETS, Form1.highlight_bet);
                return false;
            }
            else
                Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, bf.MarketId, 0, LanneNex.Constants.NO_BET_NO_PLACED_BETS);

            if (Form1.InO.GetMarketOpt(bf).MAX_NO_BETS > 0 && close_bets > Form1.InO.GetMarketOpt(bf).MAX_NO_BETS)
            {
                Form1.highlight_bet = Utilities.AddHighlightReason(bf.MarketId, 0, LanneNex.Constants.NO_BET_NO_PLACED_BETS, Form1.highlight_bet);
                return false;
            }
            else
                Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, bf.MarketId, 0, LanneNex.Constants.NO_BET_NO_PLACED_BETS);

            return true;
        }

        /// <summary>
        /// Checks whether the account balance covers a stake and returns false when it does not.
        /// Any exception is logged and the method returns true.
        /// </summary>
        public bool CheckFunds(bool isbf_uk, bool isbf_au, bool isbq, Double stake, Double price)
        {
            try
            {
                // Stakes below the minimum are costed as minimum plus stake at price 1.01. With a
                // minimum of 2 and a stake of 1.5, a back needs 3.5, and a lay liability is (1.01
                // - 1) × 3.5 = 0.035. A lay of 10 at 4.0 needs (4.0 - 1) × 10 = 30.
                Double minimumstake2 = stake < Form1.minimumStake ? Form1.minimumStake + stake : stake;

                Double price_1 = stake < Form1.minimumStake ? 1.01 : price;

                // Back bets test only the two betfair balances. isbq counts only in the lay test,
                // where it shares realaccount with UK.
                if (Form1.InO.BetOpt.BET_TYPE == Side.BACK && ((isbf_uk && Form1.realaccount < minimumstake2) || (isbf_au && Form1.realaccountAU < minimumstake2)))
                {
                    return false;
                }

                if (Form1.InO.BetOpt.BET_TYPE == Side.LAY && (((isbf_uk || isbq) && Form1.realaccount < (price_1 - 1) * minimumstake2) || (isbf_au && Form1.realaccountAU < (price_1 - 1) * minimumstake2)))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            return true;
        }

        /// <summary>
        /// Records the selection in placedBetsSelectionsTree and sends the bet: PlaceBetTask for UK
        /// or AU, PlaceBetTask_BQ otherwise. The result arrives later through the OnPlaceBet events
        /// subscribed in the static constructor.
        /// </summary>
        public static void PlaceBet(bool isbf_uk, bool isbf_au, Int32 marketId, Int32 selectionId, Side bettype, Double price, Double stake, Double bsprangeodds, short WithdrawalSeqNo, bool placebsp)
        {
            try
            {
                // A market without a grid row is ignored, because the betfair path needs that row
                // to read TurningInPlay.
                if (!Form1.rowsmapHandle.ContainsKey(marketId)) return;

                if (!Form1.placedBetsSelectionsTree.ContainsKey(marketId))
                    Form1.placedBetsSelectionsTree.Add(marketId, new List<int>());

                if (!Form1.placedBetsSelectionsTree[marketId].Contains(selectionId))
                    Form1.placedBetsSelectionsTree[marketId].Add(selectionId);

                if (isbf_uk || isbf_au)
                {
                    var market = Form1.maingridviewstatic().GetRow(Form1.rowsmapHandle[marketId]) as BFMarket;
                    var keepInPlay = Form1.InO.BetOpt.KEEP_BETS_INPLAY && market.TurningInPlay;

                    // The stake is rounded to two decimals. A BSP bet passes 0.1 where other bets
                    // pass Form1.minimumStake, and the price is given twice. keepInPlay needs both
                    // the KEEP_BETS_INPLAY option and a market marked TurningInPlay.
                    var tk = new PlaceBetTask(marketId, selectionId, 0, bettype, price, Math.Round(stake, 2), isbf_uk ? 1 : 2, placebsp ? 0.1 : Form1.minimumStake, price, keepInPlay, bsprangeodds, placebsp);
                    tk.PerformTask();
                }
                else
                {
                    // The _BQ task receives the side as one lower-case letter ("b" or "l"), always
                    // uses BettingExchangeType.UK, and takes KEEP_BETS_INPLAY without the
                    // TurningInPlay condition.
                    var tk = new PlaceBetTask_BQ(Form1._secure, marketId, selectionId, 0, bettype.ToString().ToLower().Substring(0, 1), price, Math.Round(stake, 2), BettingExchangeType.UK, Form1.minimumStake, price, WithdrawalSeqNo, Form1.InO.BetOpt.KEEP_BETS_INPLAY);
                    tk.PerformTask();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Adds one Form1.BotBets entry per instruction report, keyed by BetId, and attaches the
        /// reason to it. Objects other than an IList of PlaceInstructionReport are ignored.
        /// </summary>
        public static void RegisterBotBet(Int32 mid, Int32 sid, object o, Form1.BetReason r)
        {
            try
            {
                // A zero id is only written to the file "test"; registration still continues with
                // that id.
                if (mid == 0 || sid == 0)
                    Utilities.write("\nmid or sid = 0 !!!!!!!!!!!!!!!!!!!!!!!", "test");

                if (o is IList<PlaceInstructionReport>)
                {
                    IList<PlaceInstructionReport> x = o as IList<PlaceInstructionReport>;

                    for (int j = 0; j < x.Count(); j++)
                    {
                        var resp = x[j];

                        // A BetId already present reuses its entry, so the same bet reported twice
                        // stays as one entry; the check below keeps each reason on it only once.
                        var pl = Form1.BotBets.Find(p => p.BetId == resp.BetId);

                        if (pl == null)
                        {
                            pl = new Form1.PlacedBotBets() { MarketId = mid, SelectionId = sid, BetId = resp.BetId };

                            Form1.BotBets.Add(pl);
                        }

                        if (!pl.Reason.Contains(r))
                            pl.Reason.Add(r);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Handles a betfair placement result. On success it registers the bet, logs its id and
        /// requests bet updates. On BET_ACTION_ERROR it records a funds reason when that applies
        /// and undoes the placed marks so the loop can try again. The finally block refreshes the
        /// unsettled bets in every case.
        /// </summary>
        private static void PlaceBetTask_OnPlaceBet(int market_ID, PlaceExecutionReport respUK, PlaceExecutionReport respAU, double lessthanminimum, double orig_price, Int32 selection_id, Side bettype)
        {
            try
            {
                try
                {
                    // The UK report is used when both are present. If both are null, reading
                    // respAU.ErrorCode below throws, the inner catch logs it, and the finally
                    // still runs.
                    if (respUK != null)
                        RegisterBotBet(market_ID, selection_id, respUK.InstructionReports, Form1.BetReason.PlacedBet);
                    else if (respAU != null)
                        RegisterBotBet(market_ID, selection_id, respAU.InstructionReports, Form1.BetReason.PlacedBet);

                    // Adds a null placeholder for the market the first time only, because
                    // Dictionary.Add would throw on a duplicate key.
                    if (!Form1.tradedinfo.ContainsKey(market_ID)) Form1.tradedinfo.Add(market_ID, null);

                    Utilities.write("\n" + System.DateTime.Now.ToLongTimeString() + ": onPLACEBET running", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");

                    ExecutionReportErrorCode statuskey_p = respUK != null ? respUK.ErrorCode : respAU.ErrorCode;

                    // Any top-level code other than BET_ACTION_ERROR is treated as placed and
                    // marks the market. Only the first instruction report is examined, and an
                    // empty report list throws at ElementAt(0).
                    if (statuskey_p != ExecutionReportErrorCode.BET_ACTION_ERROR)
                    {
                        if (!Form1.placedBets.Contains(market_ID)) Form1.placedBets.Add(market_ID);
                        InstructionReportErrorCode betresult_r = respUK != null ? respUK.InstructionReports.ElementAt(0).ErrorCode : respAU.InstructionReports.ElementAt(0).ErrorCode;

                        // For BET_IN_PROGRESS, only the debug dump runs; no bet id is recorded,
                        // but the update request below still goes out.
                        if (betresult_r == InstructionReportErrorCode.BET_IN_PROGRESS)
                        {
                            DebugBET_IN_PROGRESS(respUK, respAU);
                        }
                        else
                        {
                            String NOW_DATE = Form1.selected_date.Year.ToString("0000") + Form1.selected_date.Month.ToString("00") + Form1.selected_date.Day.ToString("00");
                            Int64 betresultid = respUK != null ? System.Convert.ToInt64(respUK.InstructionReports[0].BetId) : System.Convert.ToInt64(respAU.InstructionReports[0].BetId);

                            Utilities.write("PlaceFinal\t" + market_ID.ToString() + "\t" + betresultid + "\n", "log" + NOW_DATE + ".txt", false);

                            // Each id is stored once, and an existing mapping from bet id to
                            // market is kept.
                            if (!Form1.placedBetsIds.Contains(betresultid)) Form1.placedBetsIds.Add(betresultid);
                            if (!Form1.placedBetsIdsMapMarkets.ContainsKey(betresultid)) Form1.placedBetsIdsMapMarkets.Add(betresultid, market_ID);

                            Utilities.write("Place\t" + market_ID.ToString() + "\n", "log" + NOW_DATE + ".txt", false);
                        }

                        //Request updates to the bets

                        if (Form1.matchedBets.ContainsKey(market_ID)) Form1.matchedBets.Remove(market_ID);

                        // The cached matched bets are dropped just before this request, and the
                        // request asks exchange 1 or 2 for SETTLED bets, following the report that
                        // was used.
                        IApiTask tk4 = new GetMUBetsTask(market_ID, respUK != null ? 1 : 2, Api_ng_sample_code.TO.BetStatus.SETTLED);
                        tk4.PerformTask();
                    }
                    else
                    {
                        if (respUK != null)
                        {
                            Utilities.write("\n" + System.DateTime.Now.ToLongTimeString() + ": " + respUK.InstructionReports[0].ErrorCode.ToString() + "\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");

                            if (respUK.InstructionReports[0].ErrorCode == InstructionReportErrorCode.INSUFFICIENT_FUNDS || respUK.InstructionReports[0].ErrorCode == InstructionReportErrorCode.LOSS_LIMIT_EXCEEDED)
                            {
                                // Inside this branch the condition of the ternary is already true,
                                // so NO_BET_INSUFFICIENT_FUNDS is what gets recorded. Any other
                                // error code is only written to the debug log.
                                Form1.highlight_bet = Utilities.AddHighlightReason(market_ID, selection_id, respUK.InstructionReports[0].ErrorCode == InstructionReportErrorCode.INSUFFICIENT_FUNDS || respUK.InstructionReports[0].ErrorCode == InstructionReportErrorCode.LOSS_LIMIT_EXCEEDED ? LanneNex.Constants.NO_BET_INSUFFICIENT_FUNDS : LanneNex.Constants.NO_BET_INVALID_SIZE, Form1.highlight_bet);
                            }
                        }
                        else if (respAU != null)
                        {
                            Utilities.write("\n" + System.DateTime.Now.ToLongTimeString() + ": " + respAU.InstructionReports[0].ErrorCode.ToString() + "\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");

                            if (respAU.InstructionReports[0].ErrorCode == InstructionReportErrorCode.INSUFFICIENT_FUNDS || respAU.InstructionReports[0].ErrorCode == InstructionReportErrorCode.LOSS_LIMIT_EXCEEDED)
                            {
                                Form1.highlight_bet = Utilities.AddHighlightReason(market_ID, selection_id, respAU.InstructionReports[0].ErrorCode == InstructionReportErrorCode.INSUFFICIENT_FUNDS || respAU.InstructionReports[0].ErrorCode == InstructionReportErrorCode.LOSS_LIMIT_EXCEEDED ? LanneNex.Constants.NO_BET_INSUFFICIENT_FUNDS : LanneNex.Constants.NO_BET_INVALID_SIZE, Form1.highlight_bet);
                            }
                        }

                            //Remove this price as the one placed.
                            if (Form1.placedBets.Contains(market_ID)) Form1.placedBets.Remove(market_ID);
                            // Unmarking the market and queueing the selection lets OnTimer
                            // evaluate the market again on its next tick, after it has drained
                            // this queue under the same lock.
                            lock (placedBetsSelections_todelete)
                            {
                                if (!placedBetsSelections_todelete.Contains(selection_id))
                                    placedBetsSelections_todelete.Add(selection_id);
                            }

                            // Removes the failed selection from temp_selections_placed and drops
                            // the market's key when no selections remain, which keeps empty lists
                            // out of the dictionary.
                            if (temp_selections_placed.ContainsKey(market_ID))
                            {
                                if (temp_selections_placed[market_ID].Contains(selection_id))
                                {
                                    temp_selections_placed[market_ID].Remove(selection_id);
                                    if (temp_selections_placed[market_ID].Count == 0) temp_selections_placed.Remove(market_ID);
                                }
                            }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Exc(ex);
                }
            }
            finally
            {
                // Runs after success, failure or a caught exception alike.
                Form1.SetUnsettledBets();
            }
        }

        /// <summary>
        /// Writes a BET_IN_PROGRESS header and then the first instruction report's error code and
        /// bet id, using the UK response when present and the AU one otherwise.
        /// </summary>
        private static void DebugBET_IN_PROGRESS(PlaceExecutionReport respUK, PlaceExecutionReport respAU)
        {
            try
            {
                Utilities.write("\n" + PlaceBetsErrorEnum.BET_IN_PROGRESS.ToString() + " DEBUG ERROR\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");

                String s = "";

                if (respUK != null)
                {
                    if (respUK.InstructionReports.Count > 0)
                    {
                        s += "respUK.betResults != null\n";

                        if (respUK.InstructionReports.Count > 0)
                        {
                            s += "respUK.betResults[0].resultCode: " + respUK.InstructionReports[0].ErrorCode.ToString();

                            s += "respUK.betResults[0].betId: " + respUK.InstructionReports[0].BetId;
                        }
                    }
                    else
                        s += "respUK.betResults == null\n";

                    Utilities.write("\n" + s + "\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");
                }
                else if (respAU != null)
                {
                    if (respAU.InstructionReports.Count > 0)
                    {
                        s += "respAU.betResults != null\n";

                        if (respAU.InstructionReports.Count > 0)
                        {
                            s += "respAU.betResults[0].resultCode: " + respAU.InstructionReports[0].ErrorCode.ToString();

                            s += "respAU.betResults[0].betId: " + respAU.InstructionReports[0].BetId;
                        }
                    }
                    else
                        s += "respAU.betResults == null\n";

                    Utilities.write("\n" + s + "\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Handles a PlaceBetTask_BQ result. Success records the first order handle as the bet id
        /// and requests the bet list; failure logs the description and, for the two recognised
        /// errors, records a reason. SetUnsettledBets runs after either branch.
        /// </summary>
        private static void PlaceBetTask_OnPlaceBet_BQ(PlaceOrdersNoReceiptResponse response, Int32 market_ID, Int32 selection_id)
        {
            try
            {
                // When called off the UI thread while a form is active, the handler re-enters
                // itself through Invoke, which blocks until the UI thread has run it. With no
                // active form, it runs on the calling thread.
                if (Form.ActiveForm != null && Form.ActiveForm.InvokeRequired)
                {
                    Form.ActiveForm.Invoke(new PlaceBetTask_BQ.OnPlaceBetDelegate_BQ(PlaceBetTask_OnPlaceBet_BQ), new object[] { response, market_ID, selection_id });
                }
                else
                {

                    // Counts as placed when the return code is 0 or at least one order handle came
                    // back.
                    if (response.ReturnStatus.Code == 0 || (response.OrderHandles != null && response.OrderHandles.Length > 0))
                    {
                        if (!Form1.placedBets.Contains(market_ID)) Form1.placedBets.Add(market_ID);

                        String NOW_DATE = Form1.selected_date.Year.ToString("0000") + Form1.selected_date.Month.ToString("00") + Form1.selected_date.Day.ToString("00");

                        // Only the first handle is logged and recorded as a bet id.
                        long[] OrderHandles = response.OrderHandles;

                        Utilities.write("PlaceFinal\t" + market_ID.ToString() + "\t" + OrderHandles[0] + "\n", "log" + NOW_DATE + ".txt");

                        if (!Form1.placedBetsIds.Contains(OrderHandles[0])) Form1.placedBetsIds.Add(OrderHandles[0]);
                        if (!Form1.placedBetsIdsMapMarkets.ContainsKey(OrderHandles[0])) Form1.placedBetsIdsMapMarkets.Add(OrderHandles[0], market_ID);

                        Utilities.write("Place\t" + market_ID.ToString() + "\n", "log" + NOW_DATE + ".txt");

                        // Fetches bets from Form1._maxSequenceNo onwards on the secure agent.
                        IApiTask tk = new GetMUBetsTask_BQ(Form1._secureAgent, Form1._maxSequenceNo);
                        tk.PerformTask();
                    }
                    else
                    {
                        Utilities.write("\n" + System.DateTime.Now.ToLongTimeString() + ": " + response.ReturnStatus.Description + "\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");


                        // Only this description gets the full undo: the reason is recorded, the
                        // market is unmarked, the selection is queued for removal and the temp
                        // entry is cleared.
                        if (response.ReturnStatus.Description == "NoUnmatchedAmount")
                        //error with ReturnStatus.InnerText NoUnmatchedAmount -> Size Error
                        {
                            Form1.highlight_bet = Utilities.AddHighlightReason(market_ID, selection_id, LanneNex.Constants.NO_BET_INVALID_SIZE, Form1.highlight_bet);

                            if (Form1.placedBets.Contains(market_ID)) Form1.placedBets.Remove(market_ID);
                            lock (placedBetsSelections_todelete)
                            {
                                if (!placedBetsSelections_todelete.Contains(selection_id))
                                    placedBetsSelections_todelete.Add(selection_id);
                            }

                            if (temp_selections_placed.ContainsKey(market_ID))
                            {
                                if (temp_selections_placed[market_ID].Contains(selection_id))
                                {
                                    temp_selections_placed[market_ID].Remove(selection_id);
                                    if (temp_selections_placed[market_ID].Count == 0) temp_selections_placed.Remove(market_ID);
                                }

                            }
                        }
                        else if (response.ReturnStatus.Code == 241)
                        {
                            // Code 241 records the funds reason, but the market stays in
                            // placedBets, so the loop does not retry it. Other failure codes are
                            // only logged.
                            Form1.highlight_bet = Utilities.AddHighlightReason(market_ID, selection_id, LanneNex.Constants.NO_BET_INSUFFICIENT_FUNDS, Form1.highlight_bet);
                        }
                    }

                    // Runs once per handled response; on the Invoke path it runs inside the
                    // marshalled call only.
                    Form1.SetUnsettledBets();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
    }
}
