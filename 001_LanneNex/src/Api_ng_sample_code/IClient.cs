/*
 * Declares a three-method client contract whose calls each accept an optional locale that defaults
 * to null.
 */
namespace Api_ng_sample_code {
    using Api_ng_sample_code.TO;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Web;

    public interface IClient {

        /// <summary>
        /// Takes a subscription token and reports the outcome as the two-valued Status enum.
        /// </summary>
        Status activateApplicationSubscription(string subscriptionToken, string locale = null);
        List<SubscriptionHistory> getApplicationSubscriptionHistory(string applicationKey, string clientID, string locale = null);
        string getVendorClientId(string locale = null);

    }
}
