/*
 * Fetches the account balances from the secure service with an empty request, logs the call
 * through LoginTask.LogRequest, and passes the response to the static OnGetAccountFunds_BQ event.
 * Because the event is static, its handlers receive results from every instance of this task. An
 * exception from the call, the logging or a handler is caught and dropped, so no event reaches
 * subscribers after a failure.
 */
using GBE_Data;
using GBE_Data.DataObjects;
using GBE_Data.DataObjectConverters;
using GBE_Data.Globals;
using LanneNex.com.betdaq.gbextrader;

namespace CSharpAPI5.Utils
{
    public class GetAccountFundsTask_BQ : IApiTask
    {
        #region Events
        public delegate void OnGetAccountFundsDelegate_BQ(GetAccountBalancesResponse resp);

        public static event OnGetAccountFundsDelegate_BQ OnGetAccountFunds_BQ;
        #endregion

        #region Members
        private SecureService m_service;
        #endregion

        public GetAccountFundsTask_BQ(SecureService _service)
        {
            m_service = _service;
        }

        #region IApiTask Members
        public void PerformTask()
        {
            try
            {
                GetAccountBalancesResponse balance = m_service.GetAccountBalances(new GetAccountBalancesRequest());
                LoginTask.LogRequest("GetAccountBalances_BQ");
                if (OnGetAccountFunds_BQ != null)
                {
                    OnGetAccountFunds_BQ(balance);
                }
            }
            catch
            {

            }

        }
        #endregion
    }
}
