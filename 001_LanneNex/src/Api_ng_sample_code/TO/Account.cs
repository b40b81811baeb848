/*
 * Data types for account replies: the available balance and exposure, the account currency,
 * subscription history entries, and the service exception carried inside JSON-RPC error data.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Api_ng_sample_code.TO
{
    public class AccountFundsResponse
    {
        [JsonProperty("availableToBetBalance")]
        public double AvailableToBetBalance { get; set; }

        [JsonProperty("exposure")]
        public double Exposure { get; set; }
    }

    public class AccountDetailsResponse
    {
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
    }

    public class SubscriptionHistory
    {

        [JsonProperty("subscriptionStatus")]
        public SubscriptionStatus SubscriptionStatus { get; set; }

        [JsonProperty("clientReference")]
        public string ClientReference { get; set; }
    }

    // The service error carried inside a JSON-RPC error's data (see JsonRpcClient.ReconstituteException).
    [JsonObject(MemberSerialization.OptIn)]
    public class APINGException : System.Exception
    {
        /// <summary>
        /// With opt-in serialization, only these three tagged properties are mapped, and the
        /// members inherited from System.Exception are ignored.
        /// </summary>
        [JsonProperty("errorDetails")]
        public string ErrorDetails { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("requestUUID")]
        public string RequestUUID { get; set; }

        /// <summary>
        /// Builds the text from the two fields, so ErrorCode "X" with ErrorDetails "y" gives "X:
        /// y"; a null field adds an empty string.
        /// </summary>
        public override string Message { get { return ErrorCode + ": " + ErrorDetails; } }
    }
}
