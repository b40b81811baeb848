/*
 * Callbacks for the bot's background tasks. The price callback turns a queued market into bets. It
 * moves to the window's thread, takes the market id from whichever response arrived, and claims
 * the market in placingBets while it works. For each picked selection it then either records why
 * the selection was skipped or places or simulates the bet, and marks it as placed. The update
 * callback logs the update's outcome and, on success, starts a new task for the market's bets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using CSharpAPI5.Utils;
using LanneNex;

namespace CSharpAPI5
{
    partial class Bot
    {
        /// <summary>
        /// The fresh prices the timer loop asks for (toplace) before a bet on a market it queued in
        /// toPlaceBets: each picked selection without a blocking reason gets the stake of the
        /// chosen plan at its fresh price, the funds are checked, and the bet is placed (or
        /// simulated).
        /// </summary>
        private static void GetMarketPricesTask_OnGetGetMarketPrices(IList<MarketBook> respUK, IList<MarketBook> respAU, GBE_Data.DataObjects.Market market, bool toplace)
        {
            try
            {
                // Only calls flagged toplace go on to betting; any other call ends here.
                if (!toplace) return;
                // The grid and the bet lists belong to the window's thread.
                if (mForm != null && mForm.InvokeRequired)
                {
                    // Invoke runs this same method synchronously on the window's thread with the
                    // same arguments, and then this call returns.
                    mForm.Invoke(new GetMarketPricesTask.OnGetMarketPricesDelegate(GetMarketPricesTask_OnGetGetMarketPrices), new object[] { respUK, respAU, market, toplace });
                    return;
                }

                // The UK response is used when both are given.
                IList<MarketBook> books = respUK ?? respAU;
                int marketId;
                // The id is parsed from the text after the first dot, so "1.123456789" gives
                // 123456789; without a dot, IndexOf returns -1 and the whole string is parsed.
                if (books != null && books.Count > 0) marketId = int.Parse(books[0].MarketId.Substring(books[0].MarketId.IndexOf('.') + 1));
                else if (books == null && market != null) marketId = (int)market.MarketId;
                else return;

                // A market is handled only if it is queued and not already being placed. Every
                // queued copy is removed before the later checks, so a market that fails those
                // checks is dropped from the queue here.
                if (!toPlaceBets.Contains(marketId) || placingBets.Contains(marketId)) return;
                toPlaceBets.RemoveAll(p => p == marketId);
                BFMarket bf = Form1.RowMarket(marketId);
                if (bf == null || Form1.placedBets.Contains(marketId) || !Form1.selectionsToPlace.ContainsKey(marketId)) return;

                placingBets.Add(marketId);
                try
                {
                    Side side = Form1.InO.BetOpt.BET_TYPE;
                    bool lay = side == Side.LAY;
                    Form1.TimestampedPrices prices = books != null
                        ? (lay ? Utilities.GetAllLayPrices(books) : Utilities.GetAllBackPrices(books))
                        : (lay ? Utilities.BQ_GetAllLayPrices(market.Selections) : Utilities.BQ_GetAllBackPrices(market.Selections));
                    bool isuk = respUK != null, isau = respAU != null;
                    bool bsp = Form1.InO.BetOpt.BSP && bf.BSPMarket;

                    // ToList loops over a copy, so changes to the stored list during the loop
                    // don't break the enumeration.
                    foreach (int selectionId in Form1.selectionsToPlace[marketId].ToList())
                    {
                        // placedBetsSelections is keyed by selection id alone, so a selection
                        // marked as placed in any market is skipped here.
                        if (Form1.placedBetsSelections.Contains(selectionId)) continue;
                        // Any existing highlight reason with Type 50 or less stops this selection
                        // without adding another reason.
                        if (Form1.highlight_bet.ContainsKey(marketId) && Form1.highlight_bet[marketId].ContainsKey(selectionId)
                            && Form1.highlight_bet[marketId][selectionId].Any(r => r.Type <= 50)) continue;

                        double price;
                        // A missing price, or one below 1.01, is recorded as an empty-price
                        // reason.
                        if (prices == null || !prices.TryGetValue(selectionId, out price) || price < 1.01)
                        {
                            Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_EMPTY_PRICES, Form1.highlight_bet);
                            continue;
                        }

                        double stake = Form1.GetBotStake(bf, selectionId, price);
                        if (stake <= 0)
                        {
                            Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_INVALID_SIZE, Form1.highlight_bet);
                            continue;
                        }

                        if (Form1.InO.BetOpt.SIMULATION_MODE)
                            PlaceBetInSimulation(marketId, selectionId, side, price, stake, false, bsp);
                        else
                        {
                            // Funds are checked only for real bets; books == null tells CheckFunds
                            // that the prices came from the BQ market object.
                            if (!new Bot().CheckFunds(isuk, isau, books == null, stake, price))
                            {
                                Form1.highlight_bet = Utilities.AddHighlightReason(marketId, selectionId, LanneNex.Constants.NO_BET_INSUFFICIENT_FUNDS, Form1.highlight_bet);
                                continue;
                            }
                            // Falls back to 0 when no withdrawal sequence number is stored for the
                            // market.
                            short wsn = Form1.WithdrawalSeqNo_BQ.ContainsKey(marketId) ? Form1.WithdrawalSeqNo_BQ[marketId] : (short)0;
                            PlaceBet(isuk, isau, marketId, selectionId, side, price, stake, bsp ? (lay ? 1000 : 1.01) : 0, wsn, bsp);
                        }

                        // Reached once the bet has been simulated or passed to PlaceBet; marking
                        // the selection here makes later passes skip it.
                        if (!Form1.placedBetsSelections.Contains(selectionId)) Form1.placedBetsSelections.Add(selectionId);
                        if (!temp_selections_placed.ContainsKey(marketId)) temp_selections_placed.Add(marketId, new List<int>());
                        if (!temp_selections_placed[marketId].Contains(selectionId)) temp_selections_placed[marketId].Add(selectionId);
                    }
                }
                finally
                {
                    // Runs even after an exception, so the market can be claimed again.
                    placingBets.Remove(marketId);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; this includes the OverflowException from a
                // market id too large for int.
                Utilities.Exc(ex);
            }
        }

        // An unmatched bet's in-play persistence was changed: its orders are read again.
        private static void UpdateBetTask_OnUpdateBet(int marketID, UpdateExecutionReport respUK, UpdateExecutionReport respAU)
        {
            try
            {
                // The UK report is used when both are present.
                UpdateExecutionReport r = respUK ?? respAU;
                if (r == null) return;
                Utilities.write("\n" + DateTime.Now.ToLongTimeString() + ": UpdateBet " + marketID + " " + r.Status + " " + r.ErrorCode + "\n", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");
                // On success the market's bets are read again, with 1 passed when the UK report
                // was given and 2 otherwise.
                if (r.Status == ExecutionReportStatus.SUCCESS)
                    new GetMUBetsTask(marketID, respUK != null ? 1 : 2, BetStatus.SETTLED).PerformTask();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
    }
}
