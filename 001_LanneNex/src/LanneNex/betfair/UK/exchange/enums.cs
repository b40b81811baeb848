/*
 * Enumerations for the exchange types' error codes and bet and market attributes. XmlSerializer
 * writes and reads each member by its name, so the names must match the service's strings exactly.
 * A reply holding a name that is not listed here makes deserialization throw.
 */
using System.Xml.Serialization;

namespace LanneNex.betfair.UK.exchange
{
    // Enums of the legacy SOAP exchange service.
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum APIErrorEnum { OK, INTERNAL_ERROR, EXCEEDED_THROTTLE, USER_NOT_SUBSCRIBED_TO_PRODUCT, SUBSCRIPTION_INACTIVE_OR_SUSPENDED, VENDOR_SOFTWARE_INACTIVE, VENDOR_SOFTWARE_INVALID, SERVICE_NOT_AVAILABLE_IN_PRODUCT, NO_SESSION, TOO_MANY_REQUESTS, PRODUCT_REQUIRES_FUNDED_ACCOUNT, SERVICE_NOT_AVAILABLE_FOR_LOGIN_STATUS }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum BetCategoryTypeEnum { E, M, L, NONE }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum BetStatusEnum { U, M, S, C, V, L, MU }

    /// <summary>
    /// PlaceBets, Bet and Price all share this enum. A betType left unset takes the first member,
    /// B.
    /// </summary>
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum BetTypeEnum { B, L }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum BetPersistenceTypeEnum { NONE, IP, SP }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum MarketStatusEnum { ACTIVE, INACTIVE, CLOSED, SUSPENDED }

    /// <summary>
    /// OK is the first member, value 0, so an errorCode absent from the reply reads as success.
    /// </summary>
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum GetMarketTradedVolumeError { OK, NO_RESULTS, INVALID_MARKET, INVALID_RUNNER, INVALID_ASIAN_LINE, MARKET_CLOSED, MARKET_TYPE_NOT_SUPPORTED, INVALID_CURRENCY, API_ERROR }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum MarketTypeEnum { O, L, R, A, NOT_APPLICABLE }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum MarketTypeVariantEnum { D, ASL, ADL, COUP }

    /// <summary>
    /// As with GetMarketTradedVolumeError, OK comes first, so a default PlaceBetsResp.errorCode
    /// reads as OK.
    /// </summary>
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum PlaceBetsErrorEnum { OK, BET_IN_PROGRESS, INVALID_NUMBER_OF_BETS, MARKET_STATUS_INVALID, MARKET_TYPE_NOT_SUPPORTED, INVALID_MARKET, BACK_LAY_COMBINATION, EVENT_CLOSED, EVENT_SUSPENDED, EVENT_INACTIVE, INVALID_ASIAN_LINE, INVALID_BET_CATEGORY, INVALID_BET_PERSISTENCE, ACCOUNT_SUSPENDED, ACCOUNT_CLOSED, INSUFFICIENT_FUNDS, API_ERROR }
}
