/*
 * XML-serializable enums for market type, market type variant and placeBets error codes, in the
 * same exchange v5 types namespace as the request classes.
 */
using System.Xml.Serialization;

namespace LanneNex.betfair.AU.exchange
{
    // The enums of the legacy SOAP exchange service that enums.cs lacks.
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum MarketTypeEnum { O, L, R, A, NOT_APPLICABLE }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum MarketTypeVariantEnum { D, ASL, ADL, COUP }

    /// <summary>
    /// XmlSerializer maps members by name, so names must match the service strings exactly; an
    /// unknown value in a response makes deserialization throw.
    /// </summary>
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public enum PlaceBetsErrorEnum { OK, BET_IN_PROGRESS, INVALID_NUMBER_OF_BETS, MARKET_STATUS_INVALID, MARKET_TYPE_NOT_SUPPORTED, INVALID_MARKET, BACK_LAY_COMBINATION, EVENT_CLOSED, EVENT_SUSPENDED, EVENT_INACTIVE, INVALID_ASIAN_LINE, INVALID_BET_CATEGORY, INVALID_BET_PERSISTENCE, ACCOUNT_SUSPENDED, ACCOUNT_CLOSED, INSUFFICIENT_FUNDS, API_ERROR }
}
