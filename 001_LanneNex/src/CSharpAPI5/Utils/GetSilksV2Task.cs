/*
 * Fetches silks data for a set of market ids from either the UK or the Australian exchange
 * service, as an IApiTask. PerformTask borrows a pooled session token and logs in when the pool is
 * empty. It sends the request to the service that matches the chosen exchange and stores the reply
 * in resp or respAU. It then returns the reply's session token to the pool for later tasks.
 */
using System;
using LanneNex;
using LanneNex.betfair.UK.exchange;
using LanneNex.betfair.AU.exchange;


namespace CSharpAPI5.Utils
{
    public class GetSilksV2Task : IApiTask
    {
        public delegate void OnGetSilksV2Delegate(LanneNex.betfair.UK.exchange.GetSilksV2Resp respUK, LanneNex.betfair.AU.exchange.GetSilksV2Resp respAU);
        public static event OnGetSilksV2Delegate OnGetSilksV2;

        private Nullable<int>[] m_marketsID;
        private BettingExchangeType m_exchange;

        public LanneNex.betfair.UK.exchange.GetSilksV2Resp resp = null;
        public LanneNex.betfair.AU.exchange.GetSilksV2Resp respAU = null;

        public GetSilksV2Task(Nullable<int>[] marketsID, BettingExchangeType exchange)
        { m_marketsID = marketsID; m_exchange = exchange; resp = null; respAU = null; }

        public void PerformTask()
        {
            try
            {
                string sessionToken = SessionTokenManager.GetSessionToken();
                LoginTask.LogRequest(ToString());

                // A null token means the pool was empty, so a fresh login supplies one.
                if ((sessionToken == null))
                {
                    sessionToken = LoginTask.Login().header.sessionToken;
                }

                if (m_exchange == BettingExchangeType.UK)
                {

                    LanneNex.betfair.UK.exchange.GetSilksV2Req req = new LanneNex.betfair.UK.exchange.GetSilksV2Req();
                    req.header = new LanneNex.betfair.UK.exchange.APIRequestHeader();
                    req.header.sessionToken = sessionToken;
                    req.markets = m_marketsID;
                    resp = CSharpAPI5.Utils.Utilities.GetBFExchangeService_UK().getSilksV2(req);
                    // The token from the response header goes back into the pool, not the one that
                    // was sent.
                    SessionTokenManager.ReturnSessionToken(resp.header.sessionToken);
                }

                if (m_exchange == BettingExchangeType.AUS)
                {
                    LanneNex.betfair.AU.exchange.GetSilksV2Req req = new LanneNex.betfair.AU.exchange.GetSilksV2Req();
                    req.header = new LanneNex.betfair.AU.exchange.APIRequestHeader();
                    req.header.sessionToken = sessionToken;
                    req.markets = m_marketsID;
                    respAU = CSharpAPI5.Utils.Utilities.GetBFExchangeService_AU().getSilksV2(req);
                    SessionTokenManager.ReturnSessionToken(respAU.header.sessionToken);
                }
            }
            catch (Exception e)
            {
                // Exceptions go to Utilities.Exc and are not rethrown. A failure before the
                // service call returns leaves the response field null.
                CSharpAPI5.Utils.Utilities.Exc(e);

            }
        } // public void PerformTask()

    }
}
