/*
 * Fetches the UK account funds through the shared API client and hands them to OnGetAccountFunds
 * listeners in a dictionary keyed by the exchange id. The event fires only when the exchange field
 * holds the UK value. Any exception from the call ends the task silently, with no event raised.
 */
using System.Collections.Generic;

using LanneNex;
using Api_ng_sample_code.TO;

namespace CSharpAPI5.Utils
{
    public class GetAccountFundsTask : IApiTask
    {
        int m_exchange;

        public delegate void OnGetAccountFundsDelegate(Dictionary<int, AccountFundsResponse> resp);
        public static event OnGetAccountFundsDelegate OnGetAccountFunds;

        public GetAccountFundsTask(int exchangeId)
        {
            this.m_exchange = (int)Exchanges.UK;
        }

        public void PerformTask()
        {
            try
            {
                Dictionary<int, AccountFundsResponse> respsDic = new Dictionary<int, AccountFundsResponse>();
                if (m_exchange == (int)Exchanges.UK)
                {
                    AccountFundsResponse respUK = LoginTask.apiclient.getAccountFundsUk();
                    respsDic.Add((int)Exchanges.UK, respUK);
                    if (OnGetAccountFunds != null)
                    {
                        OnGetAccountFunds(respsDic);
                    }
                }
            }
            catch
            { 
            }
        }
    }
}
