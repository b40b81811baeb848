/*
 * Requests the traded volume for one selection in one market from the UK or Australian exchange
 * service. It then raises OnGetMarketTradedVolume with the reply in the matching slot and null in
 * the other. PerformTask borrows a session token from SessionTokenManager, logging in when none is
 * available. It hands back the token from the reply header once the call returns.
 */
using LanneNex.betfair.AU.exchange;
using LanneNex.betfair.UK.exchange;


namespace CSharpAPI5.Utils
{
    public class GetMarketTradedVolume : IApiTask
    {
        int m_market;
        int m_selection;
        int m_exchange;
        public delegate void OnGetMarketTradedVolumeDelegate(LanneNex.betfair.UK.exchange.GetMarketTradedVolumeResp respUK, LanneNex.betfair.AU.exchange.GetMarketTradedVolumeResp respAUS, int marketId, int selectionId);
        public static event OnGetMarketTradedVolumeDelegate OnGetMarketTradedVolume;

        public GetMarketTradedVolume(int marketID, int selectionId, int exchangeId)
        {
            this.m_market = marketID;
            this.m_selection = selectionId;
            // Only the UK and Australian ids are copied; any other id leaves m_exchange at its
            // default of 0.
            if (exchangeId == (int)Exchanges.UK)
                this.m_exchange = (int)Exchanges.UK;
            if (exchangeId == (int)Exchanges.AUS)
                this.m_exchange = (int)Exchanges.AUS;
        }
        public void PerformTask()
        {
            //Get and return
            //Session Token
            string sessionToken = SessionTokenManager.GetSessionToken();
            // The market id is appended so the request log shows which market was asked for.
            LoginTask.LogRequest(this.ToString() + " " + m_market);
            if (sessionToken == null)
            {
                sessionToken = LoginTask.Login(false).header.sessionToken;
            }
            if (m_exchange == (int)Exchanges.UK)
            {
                LanneNex.betfair.UK.exchange.GetMarketTradedVolumeReq req = new LanneNex.betfair.UK.exchange.GetMarketTradedVolumeReq();
                req.marketId = this.m_market;
                req.selectionId = this.m_selection;
                req.header = new LanneNex.betfair.UK.exchange.APIRequestHeader();
                req.header.sessionToken = sessionToken;
                LanneNex.betfair.UK.exchange.GetMarketTradedVolumeResp resp = Utilities.GetBFExchangeService_UK().getMarketTradedVolume(req);
                // Returns the reply's token rather than the one sent, so the manager keeps the
                // token the service sent back.
                SessionTokenManager.ReturnSessionToken(resp.header.sessionToken);

                if (OnGetMarketTradedVolume != null)
                {
                    OnGetMarketTradedVolume(resp, null, this.m_market, this.m_selection);
                }
            }
            if (m_exchange == (int)Exchanges.AUS)
            {
                LanneNex.betfair.AU.exchange.GetMarketTradedVolumeReq req = new LanneNex.betfair.AU.exchange.GetMarketTradedVolumeReq();
                req.marketId = this.m_market;
                req.selectionId = this.m_selection;
                req.header = new LanneNex.betfair.AU.exchange.APIRequestHeader();
                req.header.sessionToken = sessionToken;
                // Same request as the UK branch, built from the Australian service types, which
                // are separate classes with the same fields.
                LanneNex.betfair.AU.exchange.GetMarketTradedVolumeResp resp = Utilities.GetBFExchangeService_AU().getMarketTradedVolume(req);
                SessionTokenManager.ReturnSessionToken(resp.header.sessionToken);

                if (OnGetMarketTradedVolume != null)
                {
                    OnGetMarketTradedVolume(null, resp, this.m_market, this.m_selection);
                }
            }
        }
    }
}
