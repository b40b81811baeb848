/*
 * Fetches best-offer prices for one market from either the UK or the Australian exchange and hands
 * the market books to subscribers of the static OnGetMarketPrices event. The constructor only
 * stores the market number, the exchange number and a flag. PerformTask builds the price
 * projection, prefixes the number with the exchange code to form the market id, calls the matching
 * listMarketBook method on the shared LoginTask.apiclient, then raises the event. Because the
 * event is static, every subscriber hears the results of every instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using GBE_Data.DataObjects;

namespace CSharpAPI5.Utils
{
    public class GetMarketPricesTask : IApiTask
    {
        /// <summary>
        /// Filled inside PerformTask rather than in the constructor; it holds the exchange-prefixed
        /// ids sent to the API.
        /// </summary>
        private IList<string> m_marketIDs;
        bool m_toplace;
        int m_exchangeID, m_marketID;
        private IList<MarketBook> marketBook = null;

        /// <summary>
        /// UK books arrive in the first argument and Australian ones in the second, with the other
        /// left null; this class always passes null for market.
        /// </summary>
        public delegate void OnGetMarketPricesDelegate(IList<MarketBook> respUK, IList<MarketBook> respAU, Market market, bool toplace);
        public static event OnGetMarketPricesDelegate OnGetMarketPrices;

        public GetMarketPricesTask(int marketID, int exchangeId, bool toplace)
        {
            m_marketIDs = new List<string>();
            m_marketID = marketID;
            m_toplace = toplace;
            m_exchangeID = exchangeId;
        }

        public void PerformTask()
        {
            // A failed call goes to Utilities.Exc and no event is raised, so subscribers get no
            // signal of the failure.
            try
            {               
                // Build PriceProjection

                PriceProjection priceProjection = new PriceProjection();
                priceProjection.PriceData = new HashSet<PriceData>();

                // Only the best available offers are requested, and Virtualise asks for virtual
                // prices to be included in them.
                priceProjection.PriceData.Add(PriceData.EX_BEST_OFFERS);
                priceProjection.Virtualise = true;

                OrderProjection orderProjection = OrderProjection.ALL;

                orderProjection = OrderProjection.ALL;
                // Exchange 1 is the UK endpoint and 2 the Australian one, so marketID 123 on
                // exchange 1 is sent as "1.123"; any other exchange number matches neither branch,
                // and then nothing is fetched and no event fires.
                if (m_exchangeID == 1)
                {
                    m_marketIDs.Add("1." + m_marketID);
                    marketBook = LoginTask.apiclient.listMarketBookUk(m_marketIDs,
                                priceProjection,
                                orderProjection,
                                null,
                                null,
                                null);
                    if (OnGetMarketPrices != null)
                        OnGetMarketPrices(marketBook, null, null, m_toplace);
                }

                if (m_exchangeID == 2)
                {
                    m_marketIDs.Add("2." + m_marketID);
                    marketBook = LoginTask.apiclient.listMarketBookAus(m_marketIDs,
                                priceProjection,
                                orderProjection,
                                null,
                                null,
                                null);
                    if (OnGetMarketPrices != null)
                        OnGetMarketPrices(null, marketBook, null, m_toplace);
                }
            }
            catch (Exception ex) { Utilities.Exc(ex); };       
        }
    }
}
