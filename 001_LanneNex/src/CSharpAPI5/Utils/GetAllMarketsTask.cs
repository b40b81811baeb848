/*
 * Collects market catalogues for a list of event types, covering markets that start from now up to
 * midnight UTC at the end of tomorrow, and raises OnGetAllMarkets once with what it found.
 * PerformTask reuses one MarketFilter and one projection set across the loop, changing only the
 * event type id and market type codes for each event type. Each event type is queried on the UK or
 * AUS catalogue, chosen by m_exchange, and each batch is appended to respUK or respAU. Any
 * exception goes to Utilities.Exc, and no event is raised.
 */
namespace CSharpAPI5.Utils
{
    using Api_ng_sample_code.TO;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public class GetAllMarketsTask : IApiTask
    {
        private int?[] m_eventTypeIds;
        /// <summary>
        /// 1 selects the UK catalogue and 2 the AUS one; any other value runs the loop without
        /// making a request.
        /// </summary>
        private int m_exchange;

        /// <summary>
        /// Results accumulate here across all event types; the lists start empty, so a search that
        /// finds nothing still hands subscribers an empty list.
        /// </summary>
        public List<MarketCatalogue> respUK;
        public List<MarketCatalogue> respAU;

        public GetAllMarketsTask(int?[] eventTypeIds, int exchange)
        {
            this.m_eventTypeIds = eventTypeIds;
            this.m_exchange = exchange;
            respUK = new List<MarketCatalogue>();
            respAU = new List<MarketCatalogue>();
        }

        public delegate void OnGetAllMarketsDelegate(List<Api_ng_sample_code.TO.MarketCatalogue> respUK, List<Api_ng_sample_code.TO.MarketCatalogue> respAU);

        public static event OnGetAllMarketsDelegate OnGetAllMarkets;

        public void PerformTask()
        {
            try
            {
                var filter = new MarketFilter();
                ISet<MarketProjection> marketProjections = new HashSet<MarketProjection>();
                MarketSort marketSort = MarketSort.MINIMUM_TRADED;

                filter.EventTypeIds = new HashSet<String>();
                filter.MarketStartTime = new TimeRange();
                filter.MarketStartTime.From = DateTime.UtcNow;
                // Date truncates to midnight UTC, so at 15:00 UTC the window ends 33 hours later,
                // at the close of tomorrow.
                filter.MarketStartTime.To = DateTime.UtcNow.Date.AddDays(2);


                marketSort = MarketSort.FIRST_TO_START;
                marketProjections.Add(MarketProjection.MARKET_DESCRIPTION);
                marketProjections.Add(MarketProjection.EVENT);
                marketProjections.Add(MarketProjection.RUNNER_DESCRIPTION);
                marketProjections.Add(MarketProjection.EVENT_TYPE);
                marketProjections.Add(MarketProjection.MARKET_START_TIME);

                // Each event type is queried separately because the filter holds just one event
                // type id at a time.
                foreach (var evtype in m_eventTypeIds)
                {
                    filter.EventTypeIds.Clear();
                    filter.EventTypeIds.Add(evtype.ToString());

                    // The projection set is shared across iterations, so once event type 1 adds
                    // COMPETITION it stays in the set for every later event type in the array.
                    if (evtype == 1)
                        marketProjections.Add(MarketProjection.COMPETITION);

                    // MarketTypeCodes limits types 7 and 4339 to WIN/PLACE; other event
                    // types have no market type filter.
                    if (evtype == 7 || evtype == 4339)
                        filter.MarketTypeCodes = new HashSet<String>() { "WIN", "PLACE" };
                    else
                        filter.MarketTypeCodes = null;

                    if (m_exchange == 1)
                    {
                        var catresp = (List<MarketCatalogue>)LoginTask.apiclient.listMarketCatalogueUk(filter, marketProjections, marketSort, "200", "");

                        // A null catalogue response is skipped, leaving the accumulated list as it
                        // was.
                        if (catresp != null)
                        {
                            respUK.AddRange(catresp);
                        }
                    }
                    if (m_exchange == 2)
                    {
                        var catresp = (List<MarketCatalogue>)LoginTask.apiclient.listMarketCatalogueAus(filter, marketProjections, marketSort, "200", "");

                        if (catresp != null)
                            respAU.AddRange(catresp);
                    }
                    // A 5 ms pause separates consecutive catalogue requests.
                    Thread.Sleep(5);
                }

                if (OnGetAllMarkets != null)
                {
                    if (m_exchange == 1) {
                        OnGetAllMarkets(respUK, null);
                    }
                    if (m_exchange == 2) {
                        OnGetAllMarkets(respAU, null);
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
