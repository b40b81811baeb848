/*
 * Fetches the current prices of one market through the read-only agent and logs the call. When a
 * market comes back, it raises the static OnGetMarketPrices event with the market and the toplace
 * flag given at construction. Errors are passed to Utilities.Exc.
 */
using System;
using CSharpAPI5;

using Api_ng_sample_code.TO;
using System.Collections.Generic;
using LanneNex.com.betdaq.gbextrader;
using GBE_Data;
using GBE_Data.DataObjects;
using GBE_Data.DataObjectConverters;
using GBE_Data.Globals;


namespace CSharpAPI5.Utils
{
    public class GetMarketPricesTask_BQ : IApiTask
    {
        /// <summary>
        /// The market id and the agent are static. Constructing any instance overwrites them for
        /// every instance, so a task runs with whatever the most recent constructor stored.
        /// </summary>
        public static long m_marketId;
        private bool m_toplace;
        public static ReadonlyServiceAgent m_readonlyagent;

        #region Event, deligate
        public delegate void OnGetMarketPricesDelegate(IList<MarketBook> respUK, 
            IList<MarketBook> respAU, Market market, bool toplace);

        public static event OnGetMarketPricesDelegate OnGetMarketPrices;

        #endregion

        public GetMarketPricesTask_BQ(ReadonlyServiceAgent _readonlyagent, long marketId, bool toplace)
        {            
            m_marketId = marketId;
            m_readonlyagent = _readonlyagent;
            m_toplace = toplace;
        }

        #region IApiTask Members
        public void PerformTask()
        {
            try
            {
                Market market = m_readonlyagent.GetPrices(m_marketId);
                LoginTask.LogRequest("GetPrices");
                if (market != null)
                {
                    // Both MarketBook list arguments are passed as null here, so handlers must
                    // read the prices from the Market argument.
                    OnGetMarketPrices(null, null, market, m_toplace);
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }

        }
        #endregion 
    }
}
