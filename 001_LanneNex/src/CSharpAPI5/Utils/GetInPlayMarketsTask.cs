/*
 * Requests the list of in-play markets from the UK exchange service and passes the response to
 * every handler of the static OnGetInPlayMarketsTask event. PerformTask borrows a session token
 * from SessionTokenManager, logs in for a new one when none is available, and afterwards hands
 * back the token from the response header. Any exception goes to Utilities.Exc instead of
 * propagating to the caller.
 */
using System;

using LanneNex.betfair.UK.exchange;
using System.Windows.Forms;

namespace CSharpAPI5.Utils
{
    public class GetInPlayMarketsTask : IApiTask
    {
        public delegate void OnGetInPlayMarketsDelegate(LanneNex.betfair.UK.exchange.GetInPlayMarketsResp resp);

        public static event OnGetInPlayMarketsDelegate OnGetInPlayMarketsTask;


        public enum eventTypesEnum
        {
            ACTIVE,

            ALL
        }


        public GetInPlayMarketsTask()
        {
        }


        public void PerformTask()
        {
            try
            {
                String sessionToken = SessionTokenManager.GetSessionToken();
                if (Form1.DEBUG_MODE)
                    LoginTask.LogRequest(ToString());

                // A null token means the manager had none to lend, so a fresh login supplies one.
                if (sessionToken == null)
                {
                    sessionToken = LoginTask.Login().header.sessionToken;
                }
                LanneNex.betfair.UK.exchange.GetInPlayMarketsResp resp = null;
                // The request is rebuilt and sent again for as long as the service call yields
                // null.
                while (resp == null)
                {
                    
                GetInPlayMarketsReq request = new GetInPlayMarketsReq
                {
                    header = new APIRequestHeader
                    {
                        sessionToken = sessionToken
                    },
                    locale = "en"
                };



                resp = Utilities.GetBFExchangeService_UK().getInPlayMarkets(request);
                }
                // The token handed back is the one in the response header, not the one sent.
                SessionTokenManager.ReturnSessionToken(resp.header.sessionToken);

                // With no subscribers the response is simply dropped.
                if (OnGetInPlayMarketsTask != null)
                {
                    OnGetInPlayMarketsTask.Invoke(resp);
                }

            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }
    }
}
