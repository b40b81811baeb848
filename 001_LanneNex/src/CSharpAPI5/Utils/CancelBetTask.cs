/*
 * Cancels one bet on either the UK or the AUS exchange and reports the outcome through a static
 * event. The constructor stores the bet id and the exchange. PerformTask takes a session token
 * from SessionTokenManager, logging in first when none is available. It then sends a single-bet
 * cancel request to the matching exchange service and hands the response's token back to the
 * manager. Last, it raises OnCancelBet with the response in that exchange's slot and null in the
 * other.
 */
namespace CSharpAPI5.Utils
{
    internal class CancelBetTask : IApiTask
    {
        private long m_betID;
        private BettingExchangeType m_exchange;

        /// <summary>
        /// Subscribers get the bet id plus one response: respUK is set for a UK cancel and respAUS
        /// for an AUS cancel, and the other is null.
        /// </summary>
        public delegate void OnCancelBetDelegate(long betId, LanneNex.betfair.UK.exchange.CancelBetsResp respUK, LanneNex.betfair.AU.exchange.CancelBetsResp respAUS);

        /// <summary>
        /// The event is static, so a handler added once hears about cancels from every instance.
        /// </summary>
        public static event OnCancelBetDelegate OnCancelBet;

        public CancelBetTask(long betID, BettingExchangeType exchangeId)
        {
            this.m_betID = betID;
            // Only UK and AUS are copied; any other value leaves m_exchange at its default value.
            if (exchangeId == BettingExchangeType.UK) m_exchange = BettingExchangeType.UK;
            if (exchangeId == BettingExchangeType.AUS) m_exchange = BettingExchangeType.AUS;
        }

        public void PerformTask()
        {
            var sessionToken = SessionTokenManager.GetSessionToken();
            LoginTask.LogRequest(this.ToString());

            if (sessionToken == null)
            {
                sessionToken = LoginTask.Login().header.sessionToken;
            }

            if (m_exchange == BettingExchangeType.UK)
            {
                var apiRequest = new LanneNex.betfair.UK.exchange.CancelBetsReq();
                apiRequest.header = new LanneNex.betfair.UK.exchange.APIRequestHeader();
                apiRequest.header.sessionToken = sessionToken;
                var cmd = new LanneNex.betfair.UK.exchange.CancelBets();
                cmd.betId = m_betID;
                apiRequest.bets = new LanneNex.betfair.UK.exchange.CancelBets[1];
                apiRequest.bets[0] = cmd;
                var resp = Utilities.GetBFExchangeService_UK().cancelBets(apiRequest);
                // The response header carries the session token that goes back to the manager for
                // the next request, and this happens before subscribers are told.
                SessionTokenManager.ReturnSessionToken(resp.header.sessionToken);

                if (OnCancelBet != null)
                {
                    OnCancelBet(m_betID, resp, null);
                }

            }
            else if (m_exchange == BettingExchangeType.AUS)
            {
                var apiRequest = new LanneNex.betfair.AU.exchange.CancelBetsReq();
                apiRequest.header = new LanneNex.betfair.AU.exchange.APIRequestHeader();
                apiRequest.header.sessionToken = sessionToken;
                var cmd = new LanneNex.betfair.AU.exchange.CancelBets();
                cmd.betId = m_betID;
                apiRequest.bets = new LanneNex.betfair.AU.exchange.CancelBets[1];
                apiRequest.bets[0] = cmd;
                var resp = Utilities.GetBFExchangeService_AU().cancelBets(apiRequest);
                SessionTokenManager.ReturnSessionToken(resp.header.sessionToken);

                if (OnCancelBet != null)
                {
                    OnCancelBet(m_betID, null, resp);
                }

            }
        }
    }
}
