/*
 * SOAP client proxy for the exchange service, with the XML-serializable request and response
 * classes it sends and receives. Each public method makes one wrapped, literal document call
 * through SoapHttpClientProtocol.Invoke and casts the first element of the returned array to its
 * response type. Every request derives from APIRequest and carries a header with a session token.
 * Every response derives from APIResponse, whose header returns a session token and an error code.
 * The XmlType namespaces must match the service schema for elements to bind.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LanneNex.betfair.AU.exchange
{
    // The legacy Betfair SOAP exchange service (API 6, v5): the calls the tasks make.
    [WebServiceBinding(Name = "BFExchangeService", Namespace = BFExchangeService.NS)]
    [DesignerCategory("code")]
    public class BFExchangeService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Used as both RequestNamespace and ResponseNamespace by every method below, so one change
        /// here moves them all.
        /// </summary>
        public const string NS = "http://www.betfair.com/publicapi/v5/BFExchangeService/";

        public BFExchangeService()
        {
            // Url is read from application settings once, when the proxy is built; a later change
            // to the setting does not affect an existing instance unless Url is reassigned.
            Url = global::LanneNex.Properties.Settings.Default.BetBot_betfair_AU_exchange_BFExchangeService;
        }

        [SoapDocumentMethod("cancelBets", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public CancelBetsResp cancelBets([XmlElement(IsNullable = true)] CancelBetsReq request)
        {
            // Invoke returns the response parts as an object array, and element 0 is the Result
            // element. The return is nullable, so a nil Result comes back as null rather than
            // throwing.
            return (CancelBetsResp)Invoke("cancelBets", new object[] { request })[0];
        }

        [SoapDocumentMethod("getInPlayMarkets", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public GetInPlayMarketsResp getInPlayMarkets([XmlElement(IsNullable = true)] GetInPlayMarketsReq request)
        {
            return (GetInPlayMarketsResp)Invoke("getInPlayMarkets", new object[] { request })[0];
        }

        [SoapDocumentMethod("getMarketTradedVolume", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public GetMarketTradedVolumeResp getMarketTradedVolume([XmlElement(IsNullable = true)] GetMarketTradedVolumeReq request)
        {
            return (GetMarketTradedVolumeResp)Invoke("getMarketTradedVolume", new object[] { request })[0];
        }

        [SoapDocumentMethod("getMarketTradedVolumeCompressed", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public GetMarketTradedVolumeCompressedResp getMarketTradedVolumeCompressed([XmlElement(IsNullable = true)] GetMarketTradedVolumeCompressedReq request)
        {
            return (GetMarketTradedVolumeCompressedResp)Invoke("getMarketTradedVolumeCompressed", new object[] { request })[0];
        }

        [SoapDocumentMethod("getSilksV2", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public GetSilksV2Resp getSilksV2([XmlElement(IsNullable = true)] GetSilksV2Req request)
        {
            return (GetSilksV2Resp)Invoke("getSilksV2", new object[] { request })[0];
        }

        [SoapDocumentMethod("placeBets", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public PlaceBetsResp placeBets([XmlElement(IsNullable = true)] PlaceBetsReq request)
        {
            return (PlaceBetsResp)Invoke("placeBets", new object[] { request })[0];
        }
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class APIRequestHeader
    {
        /// <summary>
        /// Sent with every call; sessionToken identifies the logged-in session.
        /// </summary>
        public long clientStamp;
        public string sessionToken;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class APIResponseHeader
    {
        /// <summary>
        /// A header-level error code, separate from the per-call errorCode that some responses add
        /// (GetMarketTradedVolumeResp, PlaceBetsResp), so a caller checks both.
        /// </summary>
        public APIErrorEnum errorCode;
        public string sessionToken;
        public DateTime timestamp;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public abstract class APIRequest
    {
        public APIRequestHeader header;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public abstract class APIResponse
    {
        public APIResponseHeader header;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class CancelBetsReq : APIRequest
    {
        /// <summary>
        /// One entry per bet id to cancel; bet ids are long, while market and selection ids below
        /// are int.
        /// </summary>
        public CancelBets[] bets;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class CancelBets
    {
        public long betId;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class GetInPlayMarketsReq : APIRequest
    {
        public string locale;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class GetMarketTradedVolumeReq : APIRequest
    {
        public int marketId;
        public int selectionId;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class GetMarketTradedVolumeResp : APIResponse
    {
        public GetMarketTradedVolumeErrorEnum errorCode;
        /// <summary>
        /// Each VolumeInfo pairs a price with the total amount matched at that price.
        /// </summary>
        public VolumeInfo[] priceItems;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class VolumeInfo
    {
        public double odds;
        public double totalMatchedAmount;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class GetMarketTradedVolumeCompressedReq : APIRequest
    {
        public int marketId;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class GetMarketTradedVolumeCompressedResp : APIResponse
    {
        /// <summary>
        /// The whole result arrives as one string for the caller to decode, not as typed items.
        /// </summary>
        public string tradedVolume;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class GetSilksV2Req : APIRequest
    {
        /// <summary>
        /// Nullable elements let a market entry be sent as nil.
        /// </summary>
        public int?[] markets;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class PlaceBetsReq : APIRequest
    {
        public PlaceBets[] bets;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class PlaceBets
    {
        public int asianLineId;
        public BetTypeEnum betType;
        public BetCategoryTypeEnum betCategoryType;
        public BetPersistenceTypeEnum betPersistenceType;
        public int marketId;
        public double price;
        public int selectionId;
        /// <summary>
        /// size and bspLiability are both nullable, so a bet can give one and leave the other null.
        /// </summary>
        public double? size;
        public double? bspLiability;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class PlaceBetsResp : APIResponse
    {
        /// <summary>
        /// Checked together with the header errorCode; each PlaceBetsResult still carries its own
        /// success flag, so one batch can mix accepted and rejected bets.
        /// </summary>
        public PlaceBetsErrorEnum errorCode;
        public PlaceBetsResult[] betResults;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class PlaceBetsResult
    {
        public long betId;
        public double averagePriceMatched;
        public double sizeMatched;
        public bool success;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class GetMarketPricesCompressedResp : APIResponse
    {
        /// <summary>
        /// Prices arrive as one string rather than typed items.
        /// </summary>
        public string marketPrices;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")]
    public class Bet
    {
        public int asianLineId;
        public double avgPrice;
        public BetCategoryTypeEnum betCategoryType;
        public long betId;
        public BetPersistenceTypeEnum betPersistenceType;
        public BetStatusEnum betStatus;
        public BetTypeEnum betType;
        public double bspLiability;
        /// <summary>
        /// These DateTime fields are not nullable, so a date missing from the XML deserializes as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime cancelledDate;
        public string fullMarketName;
        public double handicap;
        public DateTime lapsedDate;
        public int marketId;
        public string marketName;
        public MarketTypeEnum marketType;
        public MarketTypeVariantEnum marketTypeVariant;
        public DateTime matchedDate;
        public double matchedSize;
        public DateTime placedDate;
        public double price;
        public double profitAndLoss;
        public double remainingSize;
        public double requestedSize;
        public int selectionId;
        public string selectionName;
        public DateTime settledDate;
        public DateTime voidedDate;
    }

    /// <summary>
    /// Responses with no fields beyond the inherited header, so callers get back only the session
    /// token and error code.
    /// </summary>
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")] public class CancelBetsResp : APIResponse { }
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")] public class GetSilksV2Resp : APIResponse { }
    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/exchange/v5/")] public class GetInPlayMarketsResp : APIResponse { }
}
