/*
 * Looks up the catalogue entry for one market id and raises OnGetMarketInfo with it, along with
 * the numeric id and the caller's last-minute flag. PerformTask builds a filter limited to the
 * countries in Form1.InO.LoadOptions.Countries and to markets starting within the next 24 hours of
 * local time. It prefixes the numeric id with the exchange number to form the market id string. It
 * stores the response in respUK or respAU before raising the event. Exceptions go to
 * Utilities.Exc, and then no event is raised.
 */
namespace CSharpAPI5.Utils
{
    using Api_ng_sample_code.TO;
    using LanneNex;
    using System;
    using System.Collections.Generic;

    public class GetMarketInfoTask : IApiTask
    {
        private int m_marketID;
        private int m_exchange;
        /// <summary>
        /// Plays no part in the query; it is only passed through to event handlers.
        /// </summary>
        private bool m_islastminute;

        /// <summary>
        /// Both lists stay null until PerformTask runs, and a run sets only the one for m_exchange.
        /// </summary>
        public List<MarketCatalogue> respUK;
        public List<MarketCatalogue> respAU;

        public GetMarketInfoTask(int marketID, int exchange, bool islastminute)
        {
            this.m_marketID = marketID;
            this.m_exchange = exchange;
            this.m_islastminute = islastminute;
        }

        public delegate void OnGetMarketInfoDelegate(List<Api_ng_sample_code.TO.MarketCatalogue> respUK, List<Api_ng_sample_code.TO.MarketCatalogue> respAU, int marketId, bool islastminute);
        public static event OnGetMarketInfoDelegate OnGetMarketInfo;
        public void PerformTask()
        {
            try
            {
                var filter = new Api_ng_sample_code.TO.MarketFilter();
                ISet<MarketProjection> marketProjections = new HashSet<MarketProjection>();
                MarketSort marketSort = MarketSort.MINIMUM_TRADED;

                filter.EventTypeIds = new HashSet<String>();
                // The configured countries are copied into a new set, so later changes to the
                // options do not alter a filter already built.
                filter.MarketCountries = new HashSet<string>(Form1.InO.LoadOptions.Countries);
                filter.MarketStartTime = new TimeRange();
                // DateTime.Now is local time, unlike the UTC window of the all-markets query, and
                // a market whose start is before now falls outside the filter.
                filter.MarketStartTime.From = DateTime.Now;
                filter.MarketStartTime.To = DateTime.Now.AddDays(1);


                marketSort = MarketSort.FIRST_TO_START;
                marketProjections.Add(Api_ng_sample_code.TO.MarketProjection.MARKET_DESCRIPTION);
                marketProjections.Add(Api_ng_sample_code.TO.MarketProjection.EVENT);
                marketProjections.Add(Api_ng_sample_code.TO.MarketProjection.RUNNER_DESCRIPTION);
                marketProjections.Add(Api_ng_sample_code.TO.MarketProjection.EVENT_TYPE);
                marketProjections.Add(Api_ng_sample_code.TO.MarketProjection.MARKET_START_TIME);

                ISet<string> marketIds = new HashSet<string>();

                if (m_exchange == 1)
                {
                    // Market ids are sent as exchange number, a dot, then the numeric id, so id
                    // 123456 becomes "1.123456" here.
                    marketIds.Add("1." + m_marketID);
                    filter.MarketIds = marketIds;
                    respUK = (List<MarketCatalogue>)LoginTask.apiclient.listMarketCatalogueUk(filter, marketProjections, marketSort, "200", "");
                    if (OnGetMarketInfo != null)
                    {
                        OnGetMarketInfo(respUK, null, m_marketID, m_islastminute);
                    }
                }
                if (m_exchange == 2)
                {
                    // For exchange 2 the same id 123456 becomes "2.123456".
                    marketIds.Add("2." + m_marketID);
                    filter.MarketIds = marketIds;
                    respAU = (List<MarketCatalogue>)LoginTask.apiclient.listMarketCatalogueUk(filter, marketProjections, marketSort, "200", "");
                    if (OnGetMarketInfo != null)
                    {
                        OnGetMarketInfo(null, respAU, m_marketID, m_islastminute);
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
