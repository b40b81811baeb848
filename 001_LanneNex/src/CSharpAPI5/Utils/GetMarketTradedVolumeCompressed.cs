/*
 * Fetches compressed traded volume for one market from either the UK or the AU exchange service,
 * chosen by the exchange id given at construction. PerformTask borrows a session token, logs in
 * when none is free, sends the request and returns the token found in the response header. The
 * static event then receives the response in the slot for that exchange, null in the other, and
 * the market id. Exceptions go to Utilities.Exc.
 */
using System;

using LanneNex.betfair.UK.exchange;

namespace CSharpAPI5.Utils
{
    public class GetMarketTradedVolumeCompressed : IApiTask
    {
        public delegate void OnGetMarketTradedVolumeCompressedDelegate(LanneNex.betfair.UK.exchange.GetMarketTradedVolumeCompressedResp respUK, LanneNex.betfair.AU.exchange.GetMarketTradedVolumeCompressedResp respAUS, int marketId);
        public static event OnGetMarketTradedVolumeCompressedDelegate OnGetMarketTradedVolumeCompressed;
        int m_market;
        int m_exchange;

        public GetMarketTradedVolumeCompressed(int marketID, int exchangeId)
        {
            m_market = marketID;
            // Only ids 1 (UK) and 2 (AU) are stored; any other value leaves m_exchange at 0, so
            // PerformTask sends no request and raises no event.
            if (exchangeId == 1)
                m_exchange = 1;
            if (exchangeId == 2)
                m_exchange = 2;
        }

        public void PerformTask()
        {
            try
            {
                String sessionToken = SessionTokenManager.GetSessionToken();

                // Logged on every call, with the market id appended to the task's name.
                LoginTask.LogRequest(ToString() + " " + m_market);

                if (sessionToken == null)
                {
                    // A null token means none was available to borrow, so a login provides one.
                    sessionToken = LoginTask.Login().header.sessionToken;
                }

                if (m_exchange == 1)
                {
                    GetMarketTradedVolumeCompressedReq request = new GetMarketTradedVolumeCompressedReq();
                    request.marketId = m_market;
                    request.header = new APIRequestHeader();

                    request.header.sessionToken = sessionToken;

                    GetMarketTradedVolumeCompressedResp response = Utilities.GetBFExchangeService_UK().getMarketTradedVolumeCompressed(request);

                    // The header's token goes back to the manager for reuse by later tasks.
                    SessionTokenManager.ReturnSessionToken(response.header.sessionToken);

                    if (OnGetMarketTradedVolumeCompressed != null)
                    {
                        OnGetMarketTradedVolumeCompressed.Invoke(response, null, m_market);
                    }
                }
                else if (m_exchange == 2)
                {
                    LanneNex.betfair.AU.exchange.GetMarketTradedVolumeCompressedReq request = new LanneNex.betfair.AU.exchange.GetMarketTradedVolumeCompressedReq();
                    request.marketId = m_market;
                    request.header = new LanneNex.betfair.AU.exchange.APIRequestHeader();

                    request.header.sessionToken = sessionToken;

                    LanneNex.betfair.AU.exchange.GetMarketTradedVolumeCompressedResp response = Utilities.GetBFExchangeService_AU().getMarketTradedVolumeCompressed(request);

                    SessionTokenManager.ReturnSessionToken(response.header.sessionToken);

                    if (OnGetMarketTradedVolumeCompressed != null)
                    {
                        OnGetMarketTradedVolumeCompressed.Invoke(null, response, m_market);
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }
    }
}
