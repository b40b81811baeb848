/*
 * Pulls cleared bet history (settled, voided and lapsed) from the UK or Australian exchange and
 * reports it through the static OnGetBetHistory event. The query covers one market or, for market
 * 0, every market of the chosen event types. PerformTask sets the start of the time window from
 * the first unsettled bet, then takes the event types from the market's main grid row or from the
 * whole main data source. It then pages through results in blocks of 100. Settled orders are
 * reported once, when the last page arrives; voided and lapsed batches are reported as each one
 * comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Api_ng_sample_code.TO;
using LanneNex;


namespace CSharpAPI5.Utils
{
    public class GetBetHistoryTask : IApiTask
    {
        /// <summary>
        /// The first two arguments carry the UK or Australian report, with null in the other slot.
        /// settledbets is true only for the settled report, and totaleventtypes is how many event
        /// types were queried.
        /// </summary>
        public delegate void OnGetBetHistoryDelegate(ClearedOrderSummaryReport respUK, ClearedOrderSummaryReport respAU, int m_market, bool settledbets, int totaleventtypes);
        public static event OnGetBetHistoryDelegate OnGetBetHistory;

        int m_market;
        int m_exchange;
        MatchedBet m_firstunsettledbet;
        /// <summary>
        /// Holds the latest non-empty settled batch for each exchange; each new batch replaces the
        /// order list rather than adding to it.
        /// </summary>
        private ClearedOrderSummaryReport total_resp_uk;
        private ClearedOrderSummaryReport total_resp_aus;

        public GetBetHistoryTask(int marketID, int exchangeId, MatchedBet firstunsettledbet)
        {
            this.m_market = marketID;
            this.m_exchange = exchangeId;
            this.m_firstunsettledbet = firstunsettledbet;
            this.total_resp_aus = new ClearedOrderSummaryReport();
            this.total_resp_uk = new ClearedOrderSummaryReport();
        }
        public void PerformTask()
        {
            try
            {
                DateTime fromDate = Utilities.ToBST(DateTime.Now);
                fromDate = fromDate.AddDays(-2);
                DateTime toFromDate = fromDate.Subtract(Utilities.ToBST(DateTime.Now).TimeOfDay);
                // With no first unsettled bet the task returns before any request or event. With
                // one, the window starts five minutes before that bet was placed, replacing the
                // start computed above.
                if (m_firstunsettledbet != null)
                {
                    fromDate = m_firstunsettledbet.PlacedDate; 
                    toFromDate = fromDate.AddMinutes(-5);
                }
                else
                {
                    return;
                }
             
                
                List<int?> EventTypeIds = null;
                // A positive market id with a row in the main grid narrows the query to that row's
                // event type. A missing row, or a row that is not a BFMarket, falls through to the
                // list of all event types below.
                if(m_market > 0 && Form1.rowsmapHandle.ContainsKey((int) m_market))
                {
                    BFMarket b = (Form1.maingridviewstatic().GetRow(Form1.rowsmapHandle[(int) m_market]) as BFMarket);
                    if (b != null)
                    EventTypeIds = new List<int?>() { b.EventType };
                }
                
                if(EventTypeIds == null )
                {
                    EventTypeIds = new List<int?>();
                    // Grouping by EventType yields one key per distinct event type, so each id is
                    // added once even when many markets share it.
                    Form1.mainDataSource.GroupBy(p => p.EventType).ToList().ForEach(p=>EventTypeIds.Add(p.Key));
                }
                
                // Starting at -1 forces the first pass. The loop repeats while the settled batch
                // holds exactly 100 orders, which the code treats as a full page; each pass asks
                // from the record after the pages before it.
                int counter = -1;
                int fromRecord = 0;
                int counter_void = 0;
                int counter_lapse = 0;
                while (counter == -1 || counter == 100)
                {
                    foreach (BetStatus status in new BetStatus[] { BetStatus.SETTLED, BetStatus.VOIDED, BetStatus.LAPSED })
                    {

                        // Voided or lapsed is dropped from later passes once its last batch held
                        // anything other than exactly 100 orders, which sets its counter to -1
                        // below.
                        if ((status == BetStatus.VOIDED && counter_void < 0) || (status == BetStatus.LAPSED && counter_lapse < 0))
                            continue;
                        List<string> eventTypeIds = new List<string>();

                        IList<String> marketIds = new List<String>();
                        // Market 0 asks for every market (as the event types above): "1.0" would match none.
                        if (this.m_market > 0) marketIds.Add((m_exchange == (int)Exchanges.AUS ? "2." : "1.") + this.m_market);

                        foreach (int? eventTypeId in EventTypeIds)
                        {
                            eventTypeIds.Add(eventTypeId.ToString()); // this creates collection of event type id like 1,2,3
                        }


                        TimeRange fromtoDates = new TimeRange();
                        fromtoDates.From = toFromDate;
                        // The window ends at midnight two days ahead in BST: at 14:30 on day D,
                        // now plus two days minus 14:30 gives 00:00 on day D+2.
                        fromtoDates.To = Utilities.ToBST(DateTime.Now).AddDays(2).Subtract(Utilities.ToBST(DateTime.Now).TimeOfDay);
                        
                        if (m_exchange == (int)Exchanges.UK)
                        {
                            // The UK call passes fromRecord, so successive passes ask for records
                            // from 0, then 100, then 200, and so on.
                            ClearedOrderSummaryReport resp2 = LoginTask.apiclient.listClearedOdersUK(status, fromtoDates, eventTypeIds, marketIds, null, fromRecord);

                            foreach (ClearedOrderSummary v in resp2.ClearedOrders)
                            {
                                System.Diagnostics.Debug.WriteLine(String.Format("{0} {1} {2} {3} {4} {5}", DateTime.UtcNow, v.BetId, v.PriceMatched, v.SizeSettled, v.Side, v.Profit));
                            }


                            
                            if (status == BetStatus.SETTLED)
                            {
                                if (resp2.ClearedOrders.Count != 0)
                                {
                                    // The settled batch size drives the while loop: exactly 100
                                    // keeps paging, and anything less ends the loop after this
                                    // pass. Each order is stamped SETTLED before the batch is
                                    // kept.
                                    counter = resp2.ClearedOrders.Count;
                                    foreach (ClearedOrderSummary v in resp2.ClearedOrders)
                                        v.BetStatus = status;
                                    total_resp_uk.ClearedOrders = resp2.ClearedOrders;
                                }
                                else
                                {
                                    // An empty settled page sets the counter to 0, which ends the
                                    // loop and lets the settled event fire with whatever the total
                                    // held before.
                                    counter = 0;
                                }
                            }

                            if (OnGetBetHistory != null)
                            {
                                // Settled orders are reported once, on the pass whose page is
                                // short of 100.
                                if (status == BetStatus.SETTLED && counter != 100)
                                {
                                    OnGetBetHistory(total_resp_uk, null, this.m_market, true, EventTypeIds.Count);
                                }
                                else if (status != BetStatus.SETTLED)
                                {
                                    // A full voided page of 100 keeps voided requests for the next
                                    // pass; a shorter one, empty included, stops them. These
                                    // counters change only when the event has listeners.
                                    if (status == BetStatus.VOIDED)
                                        if(resp2.ClearedOrders.Count > 0 && resp2.ClearedOrders.Count == 100)
                                            counter_void = 0;
                                        else
                                            counter_void = -1;
                                    if (status == BetStatus.LAPSED)
                                    {
                                        if (resp2.ClearedOrders.Count > 0 && resp2.ClearedOrders.Count == 100)
                                            counter_lapse = 0;
                                        else
                                            counter_lapse = -1;
                                    }
                                    // Each voided or lapsed batch is reported at once with
                                    // settledbets false, so listeners get these page by page
                                    // rather than as a total.
                                    OnGetBetHistory(resp2, null, this.m_market, false, EventTypeIds.Count);
                                }
                            }
                        }
                        else if (m_exchange == (int)Exchanges.AUS)
                        {
                            // The Australian call takes the same filters but no record offset.
                            ClearedOrderSummaryReport resp2 = LoginTask.apiclient.listClearedOdersAUS(status, fromtoDates, eventTypeIds, marketIds, null);
                            if (status == BetStatus.SETTLED)
                            {
                                if (resp2.ClearedOrders.Count != 0)
                                {
                                    counter = resp2.ClearedOrders.Count;
                                    total_resp_aus.ClearedOrders = resp2.ClearedOrders;
                                }
                                else
                                    counter = 0;
                            }

                            if (OnGetBetHistory != null)
                            {
                                if (status == BetStatus.SETTLED)
                                {
                                    if (counter != 100)
                                        OnGetBetHistory(null, total_resp_aus, this.m_market, true, EventTypeIds.Count);
                                }
                                else
                                {
                                    if (status == BetStatus.VOIDED)
                                        if (resp2.ClearedOrders.Count > 0 && resp2.ClearedOrders.Count == 100)
                                            counter_void = 0;
                                        else
                                            counter_void = -1;
                                    if (status == BetStatus.LAPSED)
                                    {
                                        if (resp2.ClearedOrders.Count > 0 && resp2.ClearedOrders.Count == 100)
                                            counter_lapse = 0;
                                        else
                                            counter_lapse = -1;
                                    }
                                    OnGetBetHistory(null, resp2, this.m_market, false, EventTypeIds.Count);
                                }
                            }
                        }
                    }
                    // Advances the offset after all three statuses have been requested for this
                    // pass.
                    fromRecord += 100;
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a failed API call, goes to Utilities.Exc and ends the task
                // without a further event.
                Utilities.Exc(e);
            }
        }
    }
}
