/*
 * Fetches the UK account details through the shared LoginTask.apiclient and returns them in a
 * dictionary under key 1; any exception during the call yields null instead of a dictionary.
 */
namespace CSharpAPI5.Utils
{
    using Api_ng_sample_code.TO;
    using CSharpAPI5.Utils;
    using System.Collections.Generic;

    public class GetAccountDetailsTask
    {
        public Dictionary<int, AccountDetailsResponse> GetAccountDetails()
        {
            try
            {
                Dictionary<int, AccountDetailsResponse> accounts = new Dictionary<int, AccountDetailsResponse>();

                Api_ng_sample_code.TO.AccountDetailsResponse respUK = LoginTask.apiclient.getAccountDetailsUk();
                accounts.Add(1, respUK);

                return accounts;
            }
            catch
            {
                return null;
            }
        }
    }
}
