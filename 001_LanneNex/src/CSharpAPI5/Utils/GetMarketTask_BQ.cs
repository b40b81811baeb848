/*
 * Loads the information for one market by id and reports it through the static OnGetMarket_BQ
 * event. Each outcome is written as a timestamped line to a weekly debug file named with
 * Utilities.GetWeekNumber. An exception whose message is exactly "MarketDoesNotExist" counts as an
 * answer, not an error: it is logged and the event is raised with a null market. Any other
 * exception goes to Utilities.Exc and raises no event.
 */
using System;
using GBE_Data;
using GBE_Data.DataObjects;
using GBE_Data.DataObjectConverters;
using GBE_Data.Globals;

using CSharpAPI5;
using LanneNex.com.betdaq.gbextrader;




namespace CSharpAPI5.Utils
{
    public class GetMarketTask_BQ : IApiTask
    {
        public delegate void OnGetMarketDelegate_BQ(Market market, int marketId);

        public static event OnGetMarketDelegate_BQ OnGetMarket_BQ;

        #region Members
        private int m_marketID;
        private ReadonlyServiceAgent m_readonlyAgent;
        #endregion

        public GetMarketTask_BQ(ReadonlyServiceAgent _readonlyAgent,int marketID)
        {
            m_marketID = marketID;
            m_readonlyAgent = _readonlyAgent;
        }

        #region IApiTask Members
        public void PerformTask()
        {
            try
            {
                Market market = m_readonlyAgent.GetMarketInformation(m_marketID);
                // For market 123 at 14:05:09, the appended line reads "14:05:09 123  OK", with two
                // spaces before OK.
                Utilities.write("\n" + Form1.Now().ToString("HH:mm:ss", Form1.culture_GB) + " " + m_marketID + "  " + "OK", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                if (OnGetMarket_BQ != null)
                {
                    OnGetMarket_BQ(market, m_marketID);
                }
            }
            catch (Exception e)
            {
                // The test compares the exact message text, so any other wording or casing falls
                // through to Utilities.Exc.
                if (e.Message == "MarketDoesNotExist")
                {
                    Utilities.write("\n" + Form1.Now().ToString("HH:mm:ss", Form1.culture_GB) + " " + m_marketID + "  " + e.Message, 
                        "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                    if (OnGetMarket_BQ != null)
                        OnGetMarket_BQ(null, m_marketID);
                }
                else
                    Utilities.Exc(e);
            }
        }
        #endregion
    }
}
