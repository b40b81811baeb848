/*
 * Looks up catalogue details for sets of UK and Australian market ids and reports both replies
 * together through the static OnGetMarket event. The details asked for are market descriptions,
 * runner descriptions and runner metadata. Each non-empty set gets its own listMarketCatalogue
 * call against its exchange, sorted by minimum traded amount. An empty set skips its call and
 * leaves its reply null. The lastminute flag is not used in the query; it is only passed back to
 * subscribers.
 */
using System;
using System.Collections.Generic;
using Api_ng_sample_code.TO;

namespace CSharpAPI5.Utils
{
    public class GetMarketTask : IApiTask
    {
        /// <summary>
        /// Both sets are kept by reference, so whatever they hold when PerformTask runs is what
        /// gets queried.
        /// </summary>
        private ISet<string> m_marketIDUK;
        private ISet<string> m_marketIDAU;
        bool m_lastminute;

        public delegate void OnGetMarketDelegate(List<MarketCatalogue> uk, List<MarketCatalogue> au, bool lastminute);
        public static event OnGetMarketDelegate OnGetMarket;

        public GetMarketTask(ISet<string> marketIDUK, ISet<string> marketIDAU, bool lastminute)
        {
            m_marketIDUK = marketIDUK;
            m_marketIDAU = marketIDAU;
            m_lastminute = lastminute;
        }

        public void PerformTask()
        {
            // A null set throws on Count and ends up in Utilities.Exc like any API failure, with
            // no event raised.
            try
            {
                // One filter serves both calls; its MarketIds is replaced by the AU set before the
                // second request, so UK ids are not resent.
                MarketFilter marketFilter = new MarketFilter();
                ISet<MarketProjection> marketProjection = new HashSet<MarketProjection>();
                MarketSort sortOrder = MarketSort.MINIMUM_TRADED;
                marketFilter.MarketIds = new HashSet<string>();

                marketProjection.Add(MarketProjection.MARKET_DESCRIPTION);
                marketProjection.Add(MarketProjection.RUNNER_DESCRIPTION);
                marketProjection.Add(MarketProjection.RUNNER_METADATA);

                List<MarketCatalogue> respUK = null;
                List<MarketCatalogue> respAU = null;

                if (m_marketIDUK.Count != 0)
                {
                    marketFilter.MarketIds = m_marketIDUK;
                    // The cast assumes the client returns a List; any other IList type throws
                    // here, which the catch logs, so no event is raised.
                    respUK = (List<MarketCatalogue>)LoginTask.apiclient.listMarketCatalogueUk(marketFilter, marketProjection, sortOrder, "200", ""); 
                }

                if (m_marketIDAU.Count != 0)
                {
                    marketFilter.MarketIds = m_marketIDAU;
                    respAU = (List<MarketCatalogue>)LoginTask.apiclient.listMarketCatalogueAus(marketFilter, marketProjection, sortOrder, "200", ""); 
                }

                // This is raised even when both sets were empty, in which case both lists are
                // null.
                if (OnGetMarket != null)
                    OnGetMarket(respUK, respAU, m_lastminute);
            }
            catch (Exception ex) { Utilities.Exc(ex); };
          
        }
    }
}
