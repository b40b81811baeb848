/*
 * Reads the current orders for one market on the UK or Australian exchange and raises OnGetMUBets.
 * The report goes in the slot for that exchange, with null in the other. Nothing here catches
 * exceptions, so a failed call propagates to the caller.
 */
using System;
using System.Collections.Generic;
using Api_ng_sample_code.TO;
using LanneNex;

namespace CSharpAPI5.Utils
{
    public class GetMUBetsTask : IApiTask
    {
        int m_market;
        int m_exchange;
        BetStatus m_betstatus;

        public delegate void OnGetMUBetsDelegate(CurrentOrderSummaryReport respUK, CurrentOrderSummaryReport respAU, int m_market);
        public static event OnGetMUBetsDelegate OnGetMUBets;

        public GetMUBetsTask(int marketID, int exchangeId, BetStatus betstatus)
        {
            this.m_market = marketID;
            this.m_betstatus = betstatus;
            this.m_exchange = exchangeId;
        }

        public void PerformTask()
        {
            if (m_exchange == (int)Exchanges.UK)
            {
                TimeRange dateRange = new TimeRange();
                // The window runs from 24 hours before now to one hour ahead, in local time. The
                // same range is passed for both date-range arguments.
                dateRange.From = DateTime.Now.AddHours(-24);
                dateRange.To = DateTime.Now.AddHours(1);
                ISet<string> marketIds = new HashSet<string>();
                // Market ids carry the exchange prefix: market 123 becomes "1.123" here and
                // "2.123" in the Australian branch.
                marketIds.Add("1." + m_market);
                CurrentOrderSummaryReport respUK = LoginTask.apiclient.listCurrentOrdersUk(dateRange, dateRange, OrderBy.BY_MARKET, SortDir.EARLIEST_TO_LATEST, 0, 0, null, marketIds, OrderProjection.ALL);
                if (OnGetMUBets != null)
                {
                    OnGetMUBets(respUK, null, this.m_market);
                }
            }
            if (m_exchange == (int)Exchanges.AUS)
            {
                TimeRange dateRange = new TimeRange();
                dateRange.From = DateTime.Now.AddHours(-24);
                dateRange.To = DateTime.Now.AddHours(1);
                ISet<string> marketIds = new HashSet<string>();
                marketIds.Add("2." + m_market);
                CurrentOrderSummaryReport respAU = LoginTask.apiclient.listCurrentOrdersAus(dateRange, dateRange, OrderBy.BY_MARKET, SortDir.EARLIEST_TO_LATEST, 0, 0, null, marketIds, OrderProjection.ALL);
                if (OnGetMUBets != null)
                {
                    OnGetMUBets(null, respAU, this.m_market);
                }
            }
        }
    }
}
