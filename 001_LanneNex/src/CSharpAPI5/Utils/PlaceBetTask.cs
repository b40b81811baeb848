/*
 * Places one bet on the UK exchange, using a new JSON-RPC client for each call, and reports the
 * result through the static OnPlaceBet event. A stake at or above the minimum is sent directly, as
 * a limit order or a limit-on-close order. A stake below the minimum is first placed larger at an
 * adjusted price. A cancel then cuts it back by the minimum stake, and a replace moves it to the
 * wanted price. Any exchange id other than UK places nothing and raises no event. Nothing here
 * catches exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Api_ng_sample_code;
using Api_ng_sample_code.TO;
using LanneNex;
using DevExpress.Office.Utils;


namespace CSharpAPI5.Utils
{
    class PlaceBetTask : IApiTask
    {

        int m_marketID;
        int m_selectionID;
        int m_asianLineID;
        Side m_betType;
        double m_odds;
        double m_size;
        int m_exchange;
        double m_minimumstake;
        double m_orig_price;
        bool m_keepinplay;
        bool m_place_bsp;
        double m_bsprangeodds;

        /// <summary>
        /// The third argument receives the stake minus the minimum stake, not the minimum itself: a
        /// stake of 5 with a minimum of 2 gives 3.
        /// </summary>
        public delegate void OnPlaceBetDelegate(int marketID, PlaceExecutionReport resp, PlaceExecutionReport respAU, double minimumstake, double orig_price, int selectionID, Side bettype); 
        public static event OnPlaceBetDelegate OnPlaceBet;



        public PlaceBetTask(int marketID, int selectionID, int asianLineID, Side betType, double odds, double size, int exchange, double minimumstake, double orig_price, bool keepinplay, double bsprangeodds, bool placebsp)
        {
            this.m_marketID = marketID;
            this.m_selectionID = selectionID;
            this.m_asianLineID = asianLineID;
            this.m_betType = betType;
            this.m_odds = odds;
            this.m_exchange = exchange;
            this.m_size = size;
            this.m_minimumstake = minimumstake;
            this.m_orig_price = orig_price;
            this.m_keepinplay = keepinplay;
            this.m_bsprangeodds = bsprangeodds;
            this.m_place_bsp = placebsp;
          
        }
        public void PerformTask()
        {
            // Holds the single instruction that is sent; the below-minimum path uses it only for
            // the first placement.
            IList<PlaceInstruction> placeInstructionList = new List<PlaceInstruction>();

            if (m_exchange == (int)Exchanges.UK)
            {
                PlaceInstruction placeInstruction = new PlaceInstruction();
                // LIMIT is the default; the limit-on-close path below overrides it.
                placeInstruction.OrderType = OrderType.LIMIT;
                if (m_size >= m_minimumstake)
                {
                    placeInstruction.SelectionId = m_selectionID;
                    placeInstruction.Side = m_betType;
                    if (m_place_bsp)
                    {
                        // In limit-on-close mode the stake is sent as the liability and
                        // bsprangeodds as the price limit, and the keep-in-play flag is not
                        // applied.
                        LimitOnCloseOrder loco = new LimitOnCloseOrder() { Liability = this.m_size, Price = this.m_bsprangeodds };
                        placeInstruction.LimitOnCloseOrder = loco;
                        placeInstruction.OrderType = OrderType.LIMIT_ON_CLOSE;
                    }
                    else
                    {
                        LimitOrder limitOrder = new LimitOrder() { Price = m_odds, Size = m_size };
                        if (m_keepinplay)
                        {
                            // PERSIST asks the exchange to keep the unmatched order when the
                            // market turns in-play; otherwise no persistence type is set.
                            limitOrder.PersistenceType = PersistenceType.PERSIST;
                        }
                        placeInstruction.LimitOrder = limitOrder;
                    }
                    placeInstructionList.Add(placeInstruction);

                    // The market id gets the UK prefix, so market 123 is sent as "1.123". The
                    // report is passed to listeners whatever its status.
                    PlaceExecutionReport placeExecutionReport = new JsonRpcClient(Constants.url, Constants.appId, Constants.sessionToken).placeOrdersUk("1." + m_marketID, null, placeInstructionList, null);
                    if (OnPlaceBet != null)
                    {
                        DateTime now = DateTime.Now;
                        Utilities.write("\n" + now.ToLongTimeString() + ": PlaceBetTask", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");
                        OnPlaceBet(this.m_marketID, placeExecutionReport, null, this.m_size - m_minimumstake, this.m_orig_price, this.m_selectionID, this.m_betType);
                    }
                }
                else
                {
                    // Need to place order slighlty better than price to make it above minimum stake
                    // but bet for less than minimum stake
                    double newprice = BetfairAllowedBets.GetAllowedPriceForBelowMinBet(this.m_odds, this.m_size, this.m_betType);
                    // A price of zero or less stops here: nothing is placed and no event is
                    // raised.
                    if (newprice > 0)
                    {
                        // Adds the minimum stake so the order itself meets the minimum: a stake of
                        // 1.50 with a minimum of 2 gives 3.50, rounded to two places.
                        double inflatedSize = Math.Round(m_size + m_minimumstake, 2);

                        LimitOrder limitOrder = new LimitOrder() { Size = inflatedSize, Price = newprice };
                        placeInstruction.SelectionId = m_selectionID;
                        placeInstruction.Side = m_betType;
                        // In this path the order type stays LIMIT even when place_bsp is set; the
                        // bsp flag only blocks PERSIST here and picks the replace price later.
                        if (m_keepinplay && !m_place_bsp)
                        {
                            limitOrder.PersistenceType = PersistenceType.PERSIST;

                        }
                        placeInstruction.LimitOrder = limitOrder;
                        Debug.WriteLine(DateTime.UtcNow + " placeOrdersUk: " + placeInstruction.ToString());
                        placeInstructionList.Add(placeInstruction);

                        PlaceExecutionReport placeExecutionReport = new JsonRpcClient(Constants.url, Constants.appId, Constants.sessionToken).placeOrdersUk("1." + m_marketID, null, placeInstructionList, null);
                        Debug.WriteLine(DateTime.UtcNow + " PlaceExecutionReport: " + placeExecutionReport.ToString());
                        // Any status other than SUCCESS ends this path with no cancel, replace or
                        // event.
                        if (placeExecutionReport.Status == ExecutionReportStatus.SUCCESS)
                        {
                            // Reads the first instruction report, the only one since the list
                            // holds a single instruction. Cutting 2 from the 3.50 example leaves
                            // 1.50, the stake first asked for.
                            CancelInstruction cancelInstruction = new CancelInstruction()
                            {
                                BetId = placeExecutionReport.InstructionReports[0].BetId,
                                SizeReduction = m_minimumstake //reduce the bet by the min stake so that it falls below min.
                            };
                            IList<CancelInstruction> cancelInstructionList = new List<CancelInstruction>() { cancelInstruction };
                            Debug.WriteLine(DateTime.UtcNow + " cancelOrdersUk: " + cancelInstruction.ToString());
                            CancelExecutionReport cancelExecutionReport = new JsonRpcClient(Constants.url, Constants.appId, Constants.sessionToken).cancelOrdersUk("1." + m_marketID, null, cancelInstructionList);
                            Debug.WriteLine(DateTime.UtcNow + " CancelExecutionReport: " + cancelExecutionReport.ToString());
                            //replace it with the original odds this relies on a round trip to the server and will not be perfect since resolution of the odds is at int level.. gotta take the margin
                            //have to do this since we can not place bets below min stake with a small matching delay.
                            //we want to have a margin which we close later fast matching.

                            ReplaceInstruction replaceInstruction = new ReplaceInstruction()
                            {
                                BetId = placeExecutionReport.InstructionReports[0].BetId
                            };
                            if (m_place_bsp)
                            {
                                replaceInstruction.NewPrice = m_bsprangeodds;
                            }
                            else
                            {
                                replaceInstruction.NewPrice = m_odds;
                            }
                            IList<ReplaceInstruction> replaceInstructionList = new List<ReplaceInstruction>() { replaceInstruction };
                            Debug.WriteLine(DateTime.UtcNow + " replaceOrdersUK: " + replaceInstruction.ToString());
                            ReplaceExecutionReport replaceExecutionReport = null;
                            // The replace runs only when the cancel succeeded; otherwise no
                            // replace is sent and the report stays null.
                            if (cancelExecutionReport.Status == ExecutionReportStatus.SUCCESS)
                            {
                                replaceExecutionReport = new JsonRpcClient(Constants.url, Constants.appId, Constants.sessionToken).replaceOrdersUK("1." + m_marketID, replaceInstructionList, null);
                                Debug.WriteLine(DateTime.UtcNow + " ReplaceExecutionReport: " + replaceExecutionReport.ToString());
                            }
                            // When the replace succeeds, its result stands in for the original
                            // report, so listeners see the bet as it now stands.
                            if (replaceExecutionReport != null && replaceExecutionReport.Status == ExecutionReportStatus.SUCCESS)
                            {
                                // Takes the place report nested inside the first replace
                                // instruction report.
                                placeExecutionReport.InstructionReports.Clear();
                                placeExecutionReport.InstructionReports.Add(replaceExecutionReport.InstructionReports[0].PlaceInstructionReport);
                            }


                            // The event fires whenever the first placement succeeded, even if the
                            // cancel or replace failed. It carries the same stake-minus-minimum
                            // value as the direct path.
                            if (OnPlaceBet != null)
                            {
                                DateTime now = DateTime.Now;
                                Utilities.write("\n" + now.ToLongTimeString() + ": PlaceBetTask", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");
                                Debug.WriteLine(DateTime.UtcNow + " OnPlaceBet: m_marketID:" + m_marketID + " m_size:" + m_size + "  m_minimumstake:" + m_minimumstake + " m_orig_price:" + m_orig_price + " m_selectionID:" + m_selectionID + " m_betType:" + m_betType);
                                OnPlaceBet(this.m_marketID, placeExecutionReport, null, this.m_size - m_minimumstake, this.m_orig_price, this.m_selectionID, this.m_betType);
                            }
                        }
                    }
                }

            }
            

        }
    }
}
