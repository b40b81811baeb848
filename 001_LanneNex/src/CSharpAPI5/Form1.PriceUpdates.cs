/*
 * Handles a price update for one market and turns it into grid, price-cache and bet-tracking state
 * on the UI thread; the update arrives as UK or AU market books or as a BQ market object. The
 * handler derives the market id, records status and runner counts, then branches on status. OPEN
 * refreshes the AllPrices caches and falls through to the selection logic that fills
 * selectionsToPlace and the highlight_bet reasons. CLOSED builds winner results and clears bet
 * tracking, while SUSPENDED clears or keeps tracking depending on the matchedBets markers. Results
 * reach GetResultsTask_OnGetResults through BeginInvoke, so they are processed after the handler
 * returns, and SaveMarketReasonsInFile logs a market's collected no-bet reasons and moves them
 * from highlight_bet into highlight_bet_final.
 */
using static LanneNex.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using LanneNex;
using CSharpAPI5.Utils;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Views.Grid;

using Api_ng_sample_code.TO;

namespace CSharpAPI5
{
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// The first non-null input in the order respUK, respAU, market decides which path every
        /// later branch takes. When toplace is true the update is dropped once it is on the UI
        /// thread.
        /// </summary>
        private void GetMarketPricesTask_OnGetGetMarketPrices(IList<MarketBook> respUK, IList<MarketBook> respAU, GBE_Data.DataObjects.Market market, bool toplace)
        {
            try
            {
                // Control.Invoke blocks the caller until this same handler has run on the grid's
                // thread, so the dictionaries and grid rows below are only touched from that
                // thread.
                if (mainGrid.InvokeRequired)
                {
                    mainGrid.Invoke(new Utils.GetMarketPricesTask.OnGetMarketPricesDelegate(GetMarketPricesTask_OnGetGetMarketPrices), new object[] { respUK, respAU, market, toplace });
                    return;
                }

                if (toplace)
                    return;

                #region update market list
                // When both lists are null, the market object (Betdaq) is read instead.
                if (respUK != null || respAU != null || market != null)
                {
                    // These defaults stand until a source overwrites them; a BQ status outside 0
                    // to 3 leaves MarketStatus at OPEN.
                    int MarketId = 0;
                    var MarketStatus = Api_ng_sample_code.TO.MarketStatus.OPEN;
                    bool IsMarketInRunning = false;
                    int NumberOfRunners = 0;
                    IList<MarketBook> marketList = null;
                    if (respUK != null)
                    {
                        marketList = respUK;
                        // UK ids are split on the dot and the part after it is parsed, e.g.
                        // "1.234567" gives 234567; only the first book's id is used.
                        String[] Id = respUK.ElementAt(0).MarketId.Split('.');
                        MarketId = int.Parse(Id[1]);
                    }
                    else if (respAU != null)
                    {
                        marketList = respAU;
                        // AU ids drop the "1." and "2." prefixes instead, e.g. "2.345678" becomes
                        // "345678" and parses to 345678.
                        String Id = respAU.ElementAt(0).MarketId.Replace("1.", "").Replace("2.", "");
                        MarketId = int.Parse(Id);
                    }
                    else
                    {
                        MarketId = (int)market.MarketId;
                    }

                    // tradedinfo gets the latest first book only for markets it already holds; no
                    // new keys are added here.
                    if (tradedinfo.ContainsKey(MarketId))
                        tradedinfo[MarketId] = marketList.ElementAt(0);

                    // An update for a market with no row in the main grid is dropped before any
                    // state below changes.
                    if (!rowsmapHandle.ContainsKey(MarketId))
                        return;

                    var r = mainGridView.GetRow(rowsmapHandle[MarketId]) as BFMarket;
                    // When the row has no Selected value, the selections grid is repainted if it
                    // shows this market and the row status is SUSPENDED or RUNNING.
                    if (!r.Selected.HasValue)
                    {
                        if (selectionsGrid.MainView != null
                            && (selectionsGrid.MainView as GridView).RowCount > 0
                            && (selectionsGrid.MainView as GridView).GetRow(0) is Selections)
                        {
                            if ((((selectionsGrid.MainView as GridView).GetRow(0) as Selections).MarketID).ToString() == MarketId.ToString())
                            {
                                if (r.MarketStatus == Form1.MarketStatus.SUSPENDED || r.MarketStatus == Form1.MarketStatus.RUNNING)
                                    RePaintSelectionsGrid(MarketId, false, true);
                            }
                        }

                    }

                    if (respUK != null || respAU != null)
                    {
                        // Status, bet delay and runner counts all come from the first book only.
                        MarketStatus = marketList.ElementAt(0).Status;

                        // A positive BetDelay is read as in-running, e.g. a delay of 5 gives true
                        // and 0 gives false.
                        IsMarketInRunning = (marketList.ElementAt(0).BetDelay > 0);
                        NumberOfRunners = marketList.ElementAt(0).NumberOfRunners;

                        // The active-runner count is written straight onto the grid row object,
                        // which later row refreshes display.
                        r.NumberOfActiveRunners = marketList.ElementAt(0).NumberOfActiveRunners;
                    }
                    else
                    {
                        // BQ status codes map as 2 to OPEN, 0 and 1 to CLOSED, and 3 to SUSPENDED.
                        switch (market.MarketStatus)
                        {
                            case 2: MarketStatus = Api_ng_sample_code.TO.MarketStatus.OPEN; break;
                            case 0: MarketStatus = Api_ng_sample_code.TO.MarketStatus.CLOSED; break;
                            case 1: MarketStatus = Api_ng_sample_code.TO.MarketStatus.CLOSED; break;
                            case 3: MarketStatus = Api_ng_sample_code.TO.MarketStatus.SUSPENDED; break;
                        }
                        IsMarketInRunning = market.IsCurrentlyInRunning;
                        NumberOfRunners = 0;

                        // The add-then-set keeps one entry per market holding the latest
                        // withdrawal sequence number.
                        if (!WithdrawalSeqNo_BQ.ContainsKey(MarketId))
                            WithdrawalSeqNo_BQ.Add(MarketId, 0);
                        WithdrawalSeqNo_BQ[MarketId] = market.WithdrawalSeqNo;

                        if (market.Selections != null)
                        {
                            // Only selections whose Status equals 2 are counted; with no
                            // selections the count stays 0.
                            NumberOfRunners = new List<GBE_Data.DataObjects.Selection>(market.Selections).FindAll(s => s.Status == 2).Count;
                        }
                    }

                    // The event is registered on every update that gets this far, before the
                    // status branches, using the status and in-running flag just derived.
                    RegisterMarketEvent(MarketId, MarketStatus, IsMarketInRunning);

                    if (MarketStatus == Api_ng_sample_code.TO.MarketStatus.OPEN)
                    {
                        // A market seen OPEN again is no longer treated as suspended with
                        // unsettled bets.
                        if (unsettledMarketsSuspended.Contains(MarketId)) unsettledMarketsSuspended.Remove(MarketId);

                        if (!NoRunners.ContainsKey(MarketId))
                            NoRunners.Add(MarketId, NumberOfRunners);
                        else
                            NoRunners[MarketId] = NumberOfRunners;


                        if (!AllPrices.ContainsKey(MarketId))
                        {
                            // runners prices are updated later anyway
                            AllPrices.Add(MarketId, new TimestampedPrices());
                        }

                        if (!AllPrices2.ContainsKey(MarketId))
                        {
                            // runners prices are updated later anyway
                            AllPrices2.Add(MarketId, new TimestampedPrices());
                        }

                        // AllPrices always holds the side the strategy bets on and AllPrices2 the
                        // opposite side: lay prices first for a LAY strategy, back prices first
                        // otherwise.
                        if (InO.BetOpt.BET_TYPE == Side.LAY)
                        {
                            if (respUK != null || respAU != null)
                            {
                                AllPrices[MarketId] = Utilities.GetAllLayPrices(marketList);
                                AllPrices2[MarketId] = Utilities.GetAllBackPrices(marketList);
                            }
                            else
                            {
                                AllPrices[MarketId] = Utilities.BQ_GetAllLayPrices(market.Selections);
                                AllPrices2[MarketId] = Utilities.BQ_GetAllBackPrices(market.Selections);
                            }
                        }
                        else
                        {
                            if (respUK != null || respAU != null)
                            {
                                AllPrices[MarketId] = Utilities.GetAllBackPrices(marketList);
                                AllPrices2[MarketId] = Utilities.GetAllLayPrices(marketList);
                            }
                            else
                            {
                                AllPrices[MarketId] = Utilities.BQ_GetAllBackPrices(market.Selections);
                                AllPrices2[MarketId] = Utilities.BQ_GetAllLayPrices(market.Selections);
                            }
                        }

                        if (!BFMarkets.ContainsKey(MarketId))
                        {
                            BFMarkets.Add(MarketId, new BFMarket());
                        }
                        // The matched total is rebuilt from zero on each update by summing
                        // TotalMatched over the first book's runners, e.g. runners with 100 and
                        // 250 matched give 350; BQ markets take the market's own total instead.
                        BFMarkets[MarketId].TotalAmountMatched = 0;
                        if (respUK != null || respAU != null)
                        {
                            foreach (Api_ng_sample_code.TO.Runner runner in (marketList.ElementAt(0)).Runners)
                            {
                                BFMarkets[MarketId].TotalAmountMatched = BFMarkets[MarketId].TotalAmountMatched + runner.TotalMatched;
                            }
                        }
                        else
                        {
                            BFMarkets[MarketId].TotalAmountMatched = (double?)market.TotalAmountMatched;
                        }

                        // While in running, the row image is set to OPEN with the in-play flag on.
                        if (IsMarketInRunning)
                        {
                            Utilities.OutputMarketStatusWithImages2(Api_ng_sample_code.TO.MarketStatus.OPEN, true, rowsmapHandle[MarketId]);

                            // Quick results run only outside relive mode with the option on;
                            // exchange books also need a tradedinfo entry, while BQ markets go to
                            // DecideAboutQuickWinner.
                            if (!relive && InO.BetOpt.USE_QUICK_RESULTS)
                            {
                                if ((respUK != null || respAU != null) && tradedinfo.ContainsKey(MarketId))
                                {
                                    GetQuickResult(MarketId);
                                }

                                if (respUK == null && respAU == null)
                                    DecideAboutQuickWinner(MarketId);
                            }


                            // In relive mode the market is recorded once as having gone in play.
                            if (relive && !wentInPlay.Contains(MarketId))
                            {
                                wentInPlay.Add(MarketId);
                            }

                            SaveMarketReasonsInFile(MarketId);
                        }
                        else if (!placedBets.Contains(MarketId))
                        {
                            // Before the off and with no bet placed, the row is only repainted,
                            // and only when its runner names are known and it still has a row
                            // handle.
                            if (AllRunners.ContainsKey(MarketId) && AllRunners[MarketId] != null && rowsmapHandle.ContainsKey(MarketId))
                                maingridviewstatic().RefreshRow(rowsmapHandle[MarketId]);
                        }

                    }
                    else if (MarketStatus == Api_ng_sample_code.TO.MarketStatus.CLOSED)
                    {
                        // A Betdaq market (both lists null) brings no books, so no winners here.
                        var markets = respUK ?? respAU ?? new List<MarketBook>();

                        #region SaveResultsHistoryUKOrAU                        
                        // Each book yields one result holding the names of its WINNER runners,
                        // looked up in AllRunners by market and selection id; books without a
                        // winner add nothing.
                        List<Utils.Result> results = new List<Utils.Result>();
                        foreach (MarketBook market_book in markets)
                        {
                            var rs = new Utils.Result();
                            var winnerns = new List<string>();
                            // The result id uses the same prefix stripping as the AU id above.
                            rs.MarketId = Convert.ToInt32(market_book.MarketId.Replace("1.", "").Replace("2.", ""));
                            foreach (Api_ng_sample_code.TO.Runner runner in market_book.Runners)
                            {
                                if (runner.Status == RunnerStatus.WINNER)
                                {
                                    winnerns.Add(AllRunners[rs.MarketId][(int)runner.SelectionId]);
                                }
                            }
                            rs.Winner = winnerns;
                            if (winnerns.Count != 0)
                                results.Add(rs);
                        }
                        #endregion

                        // BeginInvoke queues the call, so GetResultsTask_OnGetResults runs on the
                        // UI thread after this handler has returned, and its exceptions are logged
                        // there rather than reaching the outer catch.
                        MethodInvoker method = new MethodInvoker
                        (
                            () =>
                            {
                                try
                                {
                                    GetResultsTask_OnGetResults(results.ToArray(), true, false, false);
                                }
                                catch (Exception ex)
                                {
                                    Utilities.Exc(ex);
                                }
                            }
                        );
                        BeginInvoke(method);

                        Utilities.OutputMarketStatusWithImages2(Api_ng_sample_code.TO.MarketStatus.CLOSED, false, rowsmapHandle[MarketId]);

                        // Closed markets are also kept in suspendedMarkets, at most once.
                        if (!suspendedMarkets.Contains(MarketId))
                            suspendedMarkets.Add(MarketId);


                        // CloseMarket takes closedMarkets and RequestResults by reference so it
                        // can update both for this market.
                        Utilities.CloseMarket(ref closedMarkets, MarketId, ref RequestResults, Utilities.GetResultType(RowMarket(MarketId)), false);

                        // Bet tracking is cleared only when the market has no matchedBets entry or
                        // that entry lacks the "|M" marker; markets with matched bets keep their
                        // tracking.
                        if (!matchedBets.ContainsKey(MarketId) || !matchedBets[MarketId].Contains("|M"))
                        {
                            if (placedBets.Contains(MarketId))
                                placedBets.Remove(MarketId);

                            if (placedBetsIds.Contains(MarketId))
                                placedBetsIds.Remove(MarketId);

                            if (placedBetsSelectionsTree.ContainsKey(MarketId))
                            {
                                // Each selection id recorded under this market is removed from the
                                // flat placedBetsSelections set before the tree entry itself is
                                // dropped.
                                foreach (int sid in placedBetsSelectionsTree[MarketId])
                                    if (placedBetsSelections.Contains(sid))
                                        placedBetsSelections.Remove(sid);
                            }

                            if (placedBetsSelectionsTree.ContainsKey(MarketId))
                                placedBetsSelectionsTree.Remove(MarketId);

                            if (selectionBets.ContainsKey(MarketId))
                                selectionBets.Remove(MarketId);

                            if (checkMarketStatus.Contains(MarketId))
                                checkMarketStatus.Remove(MarketId);

                            // With tracking cleared, the unsettled-bet view is rebuilt and pending
                            // reasons are logged before the row is repainted.
                            SetUnsettledBets();

                            SaveMarketReasonsInFile(MarketId);

                            maingridviewstatic().RefreshRow(rowsmapHandle[MarketId]);
                        }


                        // Unsettled bet history is requested only in live mode. The argument is 1
                        // for UK (and Betdaq) and 2 for AU.
                        if (!InO.BetOpt.SIMULATION_MODE)
                        {
                            if (respAU != null)
                                RequestUnsettledBetHistory(2);
                            else
                                RequestUnsettledBetHistory(1);
                        }

                        // A closed market stops here, so neither the selection logic nor the row
                        // sweep below runs for it.
                        return;
                    }
                    else if (MarketStatus == Api_ng_sample_code.TO.MarketStatus.SUSPENDED)
                    {
                        // Suspension clears bet tracking only when matchedBets holds none of the
                        // "|M", "|U" or "SP?" markers; a market carrying "SP?" is instead kept in
                        // suspendedMarkets.
                        Utilities.OutputMarketStatusWithImages2(Api_ng_sample_code.TO.MarketStatus.SUSPENDED, false, rowsmapHandle[MarketId]);

                        if (!matchedBets.ContainsKey(MarketId) || 
                         (!matchedBets[MarketId].Contains("|M") &&
                         !matchedBets[MarketId].Contains("|U") &&
                         !matchedBets[MarketId].Contains("SP?")
                         )
                         )
                        {
                            maingridviewstatic().RefreshRowCell(rowsmapHandle[MarketId], maingridviewstatic().Columns["Bets"]);

                            // In dbp mode a suspended market without those markers is also
                            // recorded in suspendedMarkets.
                            if (dbp && !suspendedMarkets.Contains(MarketId))
                                suspendedMarkets.Add(MarketId);

                            // openPriceContinue is set for every suspended market that has none of
                            // the markers.
                            openPriceContinue = true;
                            if (placedBets.Contains(MarketId))
                                placedBets.Remove(MarketId);

                            // placedBetsIds is checked and cleared with a long key.
                            if (placedBetsIds.Contains((long)MarketId))
                                placedBetsIds.Remove((long)MarketId);

                            if (placedBetsSelectionsTree.ContainsKey(MarketId))
                            {
                                foreach (int sid in placedBetsSelectionsTree[MarketId])
                                    if (placedBetsSelections.Contains(sid))
                                        placedBetsSelections.Remove(sid);
                            }

                            if (placedBetsSelectionsTree.ContainsKey(MarketId))
                                placedBetsSelectionsTree.Remove(MarketId);

                            if (selectionBets.ContainsKey(MarketId))
                                selectionBets.Remove(MarketId);

                            SetUnsettledBets();
                        }
                        else if (matchedBets.ContainsKey(MarketId) && matchedBets[MarketId].Contains("SP?"))
                        {
                            if (!suspendedMarkets.Contains(MarketId))
                                suspendedMarkets.Add(MarketId);
                        }

                        // Quick results on suspension need exchange books, no relive mode, the
                        // option on, a tradedinfo entry and the first book flagged in-play.
                        if (!relive && (respUK != null || respAU != null) && InO.BetOpt.USE_QUICK_RESULTS && tradedinfo.ContainsKey(MarketId))
                        {
                            var inplay = false;
                            if (respUK != null && respUK[0].IsInplay)
                            { inplay = true; }
                            else if (respAU != null && respAU[0].IsInplay)
                            { inplay = true; }

                            if (inplay)
                            {
                                GetQuickResult(MarketId);
                                if (quickWinners.Count > 0 && quickWinners.ContainsKey(MarketId))
                                {
                                    // Once GetQuickResult has put this market into quickWinners,
                                    // an empty results array is passed on, queued the same way as
                                    // in the closed branch.
                                    var results = new List<Utils.Result>().ToArray();
                                    MethodInvoker method = new MethodInvoker
                                    (
                                        () =>
                                        {
                                            try
                                            {
                                                GetResultsTask_OnGetResults(results, true, false, false);
                                            }
                                            catch (Exception ex)
                                            {
                                                Utilities.Exc(ex);
                                            }
                                        }
                                    );
                                    BeginInvoke(method);
                                }
                            }
                        }

                        // Reasons are saved on every suspension, after the quick-result step.
                        SaveMarketReasonsInFile(MarketId);                        

                        // An exchange market with a placed bet is marked as suspended with
                        // unsettled bets, once, when it has no wallet_pl entry or is listed in
                        // wallet_plQuick; the OPEN branch removes the mark again.
                        if (placedBets.Contains(MarketId) &&
                             (!wallet_pl.ContainsKey(MarketId) || wallet_plQuick.Contains(MarketId)) &&
                             !unsettledMarketsSuspended.Contains(MarketId)
                            )
                        {
                            if (respUK != null || respAU != null)
                            {
                                if (!unsettledMarketsSuspended.Contains(MarketId)) unsettledMarketsSuspended.Add(MarketId);
                            }
                        }

                        return;
                    }
                    else
                    {
                        // Any other status stops here, so only OPEN updates reach the code below.
                        return;
                    }
                #endregion update market list

                #region update onclick price updates
                    // The Selected cell of the market's row decides whether runners are picked for
                    // betting or the selections grid is merely refreshed.
                    var m = mainGridView.GetRowCellValue(rowsmapHandle[MarketId], "Selected");
                    if (m != null && (bool)m)
                    {
                        Api_ng_sample_code.TO.Runner[] runnerl = null;
                        GBE_Data.DataObjects.Selection[] runnerl_BQ = null;

                        // Outside dbp mode, or when the strategy is SG_Favourites, runners come
                        // from the favourites ranked on AllPrices; the WHICH_FAV option is reduced
                        // by one before the call, e.g. 2 becomes 1.
                        if (!dbp || InO.Strategy == typeof(LanneNex.Stake_Plans.SG_Favourites))
                        {
                            var opts = InO.GetStrategyOpt<LanneNex.Stake_Plans.SG_Favourites>();
                            if (respUK != null || respAU != null)
                            {
                                runnerl = Utilities.GetRunnerPricesOfSelections
                                (
                                    marketList,
                                    Utilities.GetTheFavourites
                                    (AllPrices[MarketId], opts.WHICH_FAV - 1, opts.MULTIPLE_SELECTIONS, false, 0)
                                );
                            }
                            else
                            {
                                runnerl_BQ = Utilities.BQ_GetRunnerPricesOfSelections
                                (
                                    market.Selections,
                                    Utilities.GetTheFavourites
                                    (AllPrices[MarketId], opts.WHICH_FAV - 1, opts.MULTIPLE_SELECTIONS, false, 0)
                                );
                            }
                        }
                        else
                        {
                            // In dbp mode DBP_SelectRunners chooses the runners, and the returned
                            // objects are cast to exchange runners or BQ selections according to
                            // the update's source.
                            object[] favs = DBP_SelectRunners(MarketId,
                                ((respUK != null || respAU != null) ? marketList : null),
                                market != null ? market.Selections : null);
                            if (favs != null && favs.Length > 0)
                            {
                                if (respUK != null || respAU != null)
                                {
                                    runnerl = Array.ConvertAll(favs,
                                   delegate (object obj) { return (Api_ng_sample_code.TO.Runner)obj; });
                                }
                                else
                                {
                                    runnerl_BQ = Array.ConvertAll(favs,
                                   delegate (object obj) { return (GBE_Data.DataObjects.Selection)obj; });
                                }
                            }
                        }

                        if (respUK != null || respAU != null)
                        {
                            // The selections grid is repainted only when it shows this market and
                            // either prices auto-refresh or its Tag is false; setting Tag to true
                            // then blocks further repaints until auto-refresh is on or Tag is
                            // reset.
                            if (selectionsGrid.MainView is GridView
                       && (selectionsGrid.MainView as GridView).RowCount > 0
                       && (selectionsGrid.MainView as GridView).GetRow(0) is Selections
                       && ((((selectionsGrid.MainView as GridView).GetRow(0) as Selections).MarketID).ToString() == MarketId.ToString())
                       && ((InO.AUTO_REFRESH_PRICES || (selectionsGrid.Tag is bool && !(bool)selectionsGrid.Tag)))
                            )
                            {
                                selectionsGrid.Tag = true;
                                RePaintSelectionsGrid(MarketId, true, true);
                            }

                            if (runnerl != null && runnerl.Length > 0)
                            {
                                // selectionsToPlace is rebuilt on each update, so runners picked
                                // on earlier updates are not kept.
                                if (!selectionsToPlace.ContainsKey(MarketId))
                                    selectionsToPlace.Add(MarketId, new List<int>());
                                else
                                    selectionsToPlace[MarketId].Clear();

                                foreach (Api_ng_sample_code.TO.Runner runner in runnerl)
                                {
                                    // Runners without any AvailableToLay prices are left out, and
                                    // a runner picked twice is added once.
                                    if (runner == null || runner.ExchangePrices.AvailableToLay == null || runner.ExchangePrices.AvailableToLay.Count == 0)
                                        continue;
                                    if (!selectionsToPlace[MarketId].Contains((int)runner.SelectionId))
                                        selectionsToPlace[MarketId].Add((int)runner.SelectionId);
                                }

                                // Having picked runners clears the market-level empty-prices
                                // reason, stored under selection 0.
                                highlight_bet = Utilities.RemoveReasons(highlight_bet, MarketId, 0, NO_BET_EMPTY_PRICES);
                            }
                            else
                            {
                                // With no runner picked, the reason is added only before the off
                                // and once TimeToPlaceOnMarket allows placing.
                                if (!IsMarketInRunning && TimeToPlaceOnMarket(MarketId))
                                    highlight_bet = Utilities.AddHighlightReason(MarketId, 0, NO_BET_EMPTY_PRICES, highlight_bet);
                            }
                        }
                        else
                        {
                            if (selectionsGrid.MainView is GridView
                       && (selectionsGrid.MainView as GridView).RowCount > 0
                       && (selectionsGrid.MainView as GridView).GetRow(0) is Selections
                       && ((((selectionsGrid.MainView as GridView).GetRow(0) as Selections).MarketID).ToString() == MarketId.ToString())
                       && ((InO.AUTO_REFRESH_PRICES || (selectionsGrid.Tag is bool && !(bool)selectionsGrid.Tag)))
                            )
                            {
                                selectionsGrid.Tag = true;
                                RePaintSelectionsGrid(MarketId, true, true);
                            }

                            if (runnerl_BQ != null && runnerl_BQ.Length > 0)
                            {
                                if (!selectionsToPlace.ContainsKey(MarketId))
                                    selectionsToPlace.Add(MarketId, new List<int>());
                                else
                                    selectionsToPlace[MarketId].Clear();

                                foreach (GBE_Data.DataObjects.Selection runner_bq in runnerl_BQ)
                                {
                                    // For BQ selections PricesAgainst takes the place of the lay
                                    // prices in the check above.
                                    if (runner_bq == null || runner_bq.PricesAgainst == null || runner_bq.PricesAgainst.Length == 0)
                                        continue;
                                    if (!selectionsToPlace[MarketId].Contains((int)runner_bq.Id))
                                        selectionsToPlace[MarketId].Add((int)runner_bq.Id);
                                }

                                highlight_bet = Utilities.RemoveReasons(highlight_bet, MarketId, 0, NO_BET_EMPTY_PRICES);
                            }
                            else
                            {
                                if (!IsMarketInRunning && TimeToPlaceOnMarket(MarketId))
                                    highlight_bet = Utilities.AddHighlightReason(MarketId, 0, NO_BET_EMPTY_PRICES, highlight_bet);
                            }
                        }
                    }
                    else
                    {
                        // Without auto-refresh, waitingforprices works as a countdown decremented
                        // on each unselected update and the grid repaints when it reaches zero,
                        // e.g. a value of 3 repaints on the third update; with auto-refresh on the
                        // counter is not touched.
                        if ((m == null || !(bool)m) && (InO.AUTO_REFRESH_PRICES || (waitingforprices.ContainsKey(MarketId) && --waitingforprices[MarketId] == 0)))
                        {
                            if (selectionsGrid.DataSource != null)
                            {
                                // Only a selections grid bound to a non-empty list whose first
                                // entry belongs to this market is repainted.
                                if (selectionsGrid.DataSource is List<Selections> && (selectionsGrid.DataSource as List<Selections>).Count > 0
                                        && (selectionsGrid.DataSource as List<Selections>)[0].MarketID == MarketId)
                                    RePaintSelectionsGrid(MarketId, true, true);
                            }
                        }
                    }

                    // Picked runners are checked against the cached prices only while no bet is
                    // placed and TimeToPlaceOnMarket holds.
                    if (!placedBets.Contains(MarketId) && selectionsToPlace.ContainsKey(MarketId) && TimeToPlaceOnMarket(MarketId))
                    {
                        int i = 0;
                        string Names = "";
                        string Prices = "";

                        bool at_least_one_runner_with_back_price = false;

                        foreach (int sId in selectionsToPlace[MarketId])
                        {
                            // A picked runner without a cached price gets its own empty-prices
                            // reason before the off and is skipped.
                            if (!AllPrices.ContainsKey(MarketId) || !AllPrices[MarketId].ContainsKey(sId))
                            {
                                if (!IsMarketInRunning)
                                    highlight_bet = Utilities.AddHighlightReason(MarketId, sId, NO_BET_EMPTY_PRICES, highlight_bet);
                                continue;
                            }

                            highlight_bet = Utilities.RemoveReasons(highlight_bet, MarketId, sId, NO_BET_EMPTY_PRICES);

                            // A cached price marks the market as priced even when the runner's
                            // name is unknown and the runner is skipped below.
                            double price = AllPrices[MarketId][sId];
                            at_least_one_runner_with_back_price = true;

                            if (!AllRunners.ContainsKey(MarketId) || !AllRunners[MarketId].ContainsKey(sId))
                            {
                                continue;
                            }
                            string name = AllRunners[MarketId][sId];

                            // Names and prices are joined with " | ", prices in two decimals with
                            // the GB culture, e.g. 2.5 and 10 give "2.50 | 10.00".
                            if (i > 0)
                                Names += " | ";

                            Names += name;

                            if (i > 0)
                                Prices += " | ";

                            Prices += price.ToString("0.00", culture_GB);

                            i++;
                        }
                        // One priced runner clears the market-level reason; with picks but no
                        // cached prices it is added before the off.
                        if (at_least_one_runner_with_back_price)
                        {
                            highlight_bet = Utilities.RemoveReasons(highlight_bet, MarketId, 0, NO_BET_EMPTY_PRICES);
                        }
                        else if (selectionsToPlace.ContainsKey(MarketId) && selectionsToPlace[MarketId].Count > 0)
                            if (!IsMarketInRunning)
                                highlight_bet = Utilities.AddHighlightReason(MarketId, 0, NO_BET_EMPTY_PRICES, highlight_bet);
                    }
                    else if (!placedBets.Contains(MarketId))
                    {
                        // With no bet placed, the market's reasons are dropped unless the first
                        // reason under selection 0 has a Type from 30 to 39, e.g. a Type of 35 is
                        // kept and 12 is removed; each removal is logged to the weekly debug file.
                        if (highlight_bet.ContainsKey(MarketId) && highlight_bet[MarketId].Count > 0 &&
                            highlight_bet[MarketId][0].Count > 0 && (highlight_bet[MarketId][0][0].Type < 30 ||
                                !(highlight_bet[MarketId][0][0].Type < 40)))
                        {
                            Utilities.writeT("\n#90: " + MarketId + "\n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt");
                            highlight_bet.Remove(MarketId);
                        }

                        // The pl cell is repainted after the reasons change.
                        maingridviewstatic().RefreshRowCell(rowsmapHandle[MarketId], this.pl);
                    }
                #endregion update onclick price updates
                }

                // The sweep runs after OPEN updates and after calls with all three inputs null,
                // and walks grid rows in display order until the first row whose start lies in the
                // future.
                DateTime currdate = DateTime.UtcNow;

                for (int rHandle = 0; rHandle < mainGridView.RowCount; rHandle++)
                {
                    BFMarket row = mainGridView.GetRow(rHandle) as BFMarket;
                    if (row.StartDate > currdate)
                        break;

                    int MarketId = row.MarketId;
                    string MarketId2 = MarketId.ToString();

                    // Rows that already show winners are skipped.
                    if (string.IsNullOrEmpty(row.Winners))
                    {
                        // A row counts as closed when its status is CLOSED, when it is SUSPENDED
                        // with a pl value, or when it is SUSPENDED without pl between 30 and 120
                        // minutes after the start, e.g. 45 minutes qualifies and 20 does not.
                        bool closed = false;
                        if (row.Status == Api_ng_sample_code.TO.MarketStatus.CLOSED)
                        {
                            closed = true;
                        }
                        else if (row.Status == Api_ng_sample_code.TO.MarketStatus.SUSPENDED)
                        {
                            if (row.pl != null)
                            {
                                closed = true;
                            }
                            else
                            {
                                var diff = (currdate - row.StartDate).TotalMinutes;
                                if (diff > 30 && diff < 120)
                                {
                                    closed = true;
                                }
                            }
                        }

                        if (closed)
                        {
                            DateTime lastdate;
                            // The first detection only stores the time; later detections refresh
                            // the panels for the row at most once every 120 seconds, storing the
                            // new time each time.
                            if (logClosedMarkets.TryGetValue(MarketId2, out lastdate))
                            {
                                var diff2 = (currdate - lastdate).TotalSeconds;
                                if (diff2 > 120)
                                {
                                    logClosedMarkets[MarketId2] = currdate;
                                    this.Invoke(new MethodInvoker(() =>
                                    {
                                        RefreshPanels(null, row);
                                    }));
                                }
                            }
                            else
                            {
                                logClosedMarkets.Add(MarketId2, currdate);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are passed to Utilities.Exc and not rethrown, so a failing update
                // keeps whatever state was changed before the failure.
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Logs a market's no-bet reasons when their count has changed since the last save, then
        /// moves them out of highlight_bet.
        /// </summary>
        void SaveMarketReasonsInFile(int marketId)
        {
            try
            {
                // highlight_bet holds per market the reasons keyed by selection, with 0 for the
                // market itself; a save happens only when no snapshot exists or the number of
                // keyed entries differs from the snapshot's.
                if (highlight_bet.ContainsKey(marketId) && (!highlight_bet_final.ContainsKey(marketId) || highlight_bet_final[marketId].Count != highlight_bet[marketId].Count))
                {
                    // NO_BET lines are written only while no bet is placed on the market; each
                    // reason appears as its Type and time, e.g. "12#14:03:22", or "12#" when it
                    // has no time.
                    if (!placedBets.Contains(marketId))
                    {
                        var ds = new List<string>();
                        foreach (var entry in highlight_bet[marketId])
                        {
                            entry.Value.ForEach(delegate (Reason item)
                            {
                                ds.Add((item.Type).ToString() + "#" + (!item.Time.HasValue ? "" : item.Time.Value.ToString("HH:mm:ss", culture_GB)));
                            });
                            Utilities.write("NO_BET\t" + marketId + "\t" + entry.Key + "\t" + string.Join(",", ds.ToArray()) + "\n");
                        }
                    }

                    // CalculateMarketReasons runs first so that market_reason_explain holds the
                    // explanation written next.
                    CalculateMarketReasons(marketId);

                    if (market_reason_explain.ContainsKey(marketId))
                        Utilities.write("\nMarketReasons\t" + marketId + "\t" + market_reason_explain[marketId] + "\n");

                    // The snapshot stores highlight_bet's entry before it is removed, so the next
                    // reasons for the market start afresh and are compared with this snapshot.
                    if (!highlight_bet_final.ContainsKey(marketId))
                        highlight_bet_final.Add(marketId, highlight_bet[marketId]);
                    else
                        highlight_bet_final[marketId] = highlight_bet[marketId];

                    // A debug line tagged #89 goes to the weekly debug file before the reasons are
                    // removed.
                    Utilities.writeT("\n#89: " + marketId + "\n", "debug_" + Utilities.GetWeekNumber(Now()) + ".txt");
                    highlight_bet.Remove(marketId);
                }
            }
            catch (Exception ex)
            {
                // As in the handler, failures are only logged.
                Utilities.Exc(ex);
            }
        }
    }
}
