/*
 * Data types the Betdaq SOAP proxies serialize with XmlSerializer: a credentials header, request
 * classes, and response classes that all derive from BaseResponse with its ReturnStatus and
 * Timestamp. Markets and their selections use one MarketType/SelectionType shape for both market
 * information and prices. Orders go out as SimpleOrderRequest and come back as Order. Money and
 * prices are decimal throughout, unlike the double fields of the Betfair exchange types.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LanneNex.com.betdaq.gbextrader
{
    // The data types of the Betdaq SOAP services (ReadOnlyService.cs, SecureService.cs): only
    // the members the program and the GBE_Data stand-in use; the other requests and responses
    // carry nothing more than the base response.
    public class ExternalApiHeader : SoapHeader
    {
        /// <summary>
        /// Deriving from SoapHeader makes these fields travel in the SOAP header rather than the
        /// body, so username and password go with every call that attaches the header.
        /// </summary>
        public decimal version;
        public string username;
        public string password;
        public string applicationIdentifier;
        public string languageCode;
    }

    public class ReturnStatus
    {
        /// <summary>
        /// For responses that add no fields of their own, Code and Description are the entire
        /// outcome.
        /// </summary>
        public int Code;
        public string Description;
    }

    public class BaseResponse
    {
        public ReturnStatus ReturnStatus;
        public DateTime Timestamp;
    }

    // Polarity 1 = for (back), 2 = against (lay).
    public class SimpleOrderRequest
    {
        public long SelectionId;
        /// <summary>
        /// Stake and Price are decimal. Turning a double into them needs an explicit cast, which
        /// throws OverflowException for NaN, infinity or out-of-range values.
        /// </summary>
        public decimal Stake;
        public decimal Price;
        public byte Polarity;
        /// <summary>
        /// This field is a byte, range 0 to 255, while MarketType holds the withdrawal sequence
        /// number as a short, so passing a market's value in takes an explicit cast.
        /// </summary>
        public byte ExpectedWithdrawalSequenceNumber;
        public bool CancelOnInRunning;
    }

    public class Order
    {
        public long Id;
        public long MarketId;
        public long SelectionId;
        /// <summary>
        /// SequenceNumber is long, like the SequenceNumber of both list requests and
        /// MaximumSequenceNumber, so these values pass between them without conversion.
        /// </summary>
        public long SequenceNumber;
        public byte Polarity;
        public byte Status;
        public decimal RequestedPrice;
        public decimal UnmatchedStake;
        public decimal MatchedStake;
        public decimal MatchedPrice;
        public DateTime IssuedAt;
    }

    public class AccountPosting
    {
        public DateTime PostedAt;
        public string Description;
        public decimal Amount;
        public decimal ResultingBalance;
        /// <summary>
        /// OrderId and MarketId are long, matching Order.Id and Order.MarketId, so a posting can be
        /// joined to its order and market.
        /// </summary>
        public long OrderId;
        public long MarketId;
    }

    // Market status 0/1 closed, 2 open (active), 3 suspended; selection status 2 = active.
    public class MarketType
    {
        public long Id;
        public string Name;
        public DateTime StartTime;
        public byte Status;
        public bool IsCurrentlyInRunning;
        /// <summary>
        /// This is a short here, whereas SimpleOrderRequest expects the number as a byte.
        /// </summary>
        public short WithdrawalSequenceNumber;
        public decimal TotalMatchedAmount;
        public SelectionType[] Selections;
    }

    public class SelectionType
    {
        public long Id;
        public string Name;
        public byte Status;
        /// <summary>
        /// Each side is an array of PricesType price/stake pairs.
        /// </summary>
        public PricesType[] ForSidePrices;
        public PricesType[] AgainstSidePrices;
    }

    public class PricesType
    {
        public decimal Price;
        public decimal Stake;
    }

    public class CancelAllOrdersRequest { }

    public class CancelAllOrdersOnMarketRequest { }

    public class CancelOrdersRequest { }

    public class ChangeHeartbeatRegistrationRequest { }

    public class ChangePasswordRequest { }

    public class DeregisterHeartbeatRequest { }

    public class GetAccountBalancesRequest { }

    public class GetCurrentSelectionSequenceNumberRequest { }

    public class GetEventSubTreeNoSelectionsRequest { }

    public class GetEventSubTreeWithSelectionsRequest { }

    public class GetMarketInformationRequest
    {
        /// <summary>
        /// A null MarketIds array is left out of the request, because XmlSerializer omits null
        /// references that are not marked IsNullable.
        /// </summary>
        public long[] MarketIds;
    }

    public class GetOddsLadderRequest { }

    public class GetOrderDetailsRequest { }

    public class GetPricesRequest
    {
        public long[] MarketIds;
    }

    public class ListAccountPostingsRequest
    {
        public DateTime StartTime;
        /// <summary>
        /// Under the XmlSerializer Specified pattern, StartTime and EndTime are written only when
        /// their flag is true. Both flags default to false, so setting a time without its flag
        /// sends no time.
        /// </summary>
        [XmlIgnore] public bool StartTimeSpecified;
        public DateTime EndTime;
        [XmlIgnore] public bool EndTimeSpecified;
    }

    public class ListBlacklistInformationRequest { }

    public class ListBootstrapOrdersRequest
    {
        /// <summary>
        /// Typed long, like Order.SequenceNumber and
        /// ListBootstrapOrdersResponse.MaximumSequenceNumber.
        /// </summary>
        public long SequenceNumber;
    }

    public class ListMarketWithdrawalHistoryRequest { }

    public class ListOrdersChangedSinceRequest
    {
        public long SequenceNumber;
    }

    public class ListSelectionsChangedSinceRequest { }

    public class ListTopLevelEventsRequest { }

    public class PlaceOrdersNoReceiptRequest
    {
        /// <summary>
        /// Each entry is a SimpleOrderRequest, and all entries go out in one call.
        /// </summary>
        public SimpleOrderRequest[] Orders;
    }

    public class PlaceOrdersWithReceiptRequest { }

    public class PulseRequest { }

    public class RegisterHeartbeatRequest { }

    public class SuspendAllOrdersRequest { }

    public class SuspendAllOrdersOnMarketRequest { }

    public class SuspendFromTradingRequest { }

    public class SuspendOrdersRequest { }

    public class UnsuspendFromTradingRequest { }

    public class UnsuspendOrdersRequest { }

    public class UpdateOrdersNoReceiptRequest { }

    public class CancelAllOrdersResponse : BaseResponse { }

    public class CancelAllOrdersOnMarketResponse : BaseResponse { }

    public class CancelOrdersResponse : BaseResponse { }

    public class ChangeHeartbeatRegistrationResponse : BaseResponse { }

    public class ChangePasswordResponse : BaseResponse { }

    public class DeregisterHeartbeatResponse : BaseResponse { }

    public class GetAccountBalancesResponse : BaseResponse
    {
        public string Currency;
        public decimal AvailableFunds;
        public decimal Balance;
        public decimal Credit;
        public decimal Exposure;
    }

    public class GetCurrentSelectionSequenceNumberResponse : BaseResponse { }

    public class GetEventSubTreeNoSelectionsResponse : BaseResponse { }

    public class GetEventSubTreeWithSelectionsResponse : BaseResponse { }

    public class GetMarketInformationResponse : BaseResponse
    {
        public MarketType[] Markets;
    }

    public class GetOddsLadderResponse : BaseResponse { }

    public class GetOrderDetailsResponse : BaseResponse { }

    public class GetPricesResponse : BaseResponse
    {
        /// <summary>
        /// Prices reuse MarketType, so the same selection walk reads both market information and
        /// prices.
        /// </summary>
        public MarketType[] MarketPrices;
    }

    public class ListAccountPostingsResponse : BaseResponse
    {
        public string Currency;
        public decimal AvailableFunds;
        public decimal Balance;
        public AccountPosting[] Postings;
    }

    public class ListBlacklistInformationResponse : BaseResponse { }

    public class ListBootstrapOrdersResponse : BaseResponse
    {
        /// <summary>
        /// Typed long, like the SequenceNumber of ListOrdersChangedSinceRequest.
        /// </summary>
        public long MaximumSequenceNumber;
        public Order[] Orders;
    }

    public class ListMarketWithdrawalHistoryResponse : BaseResponse { }

    public class ListOrdersChangedSinceResponse : BaseResponse
    {
        public Order[] Orders;
    }

    public class ListSelectionsChangedSinceResponse : BaseResponse { }

    public class ListTopLevelEventsResponse : BaseResponse { }

    public class PlaceOrdersNoReceiptResponse : BaseResponse
    {
        /// <summary>
        /// Handles come back as an array of long values.
        /// </summary>
        public long[] OrderHandles;
    }

    public class PlaceOrdersWithReceiptResponse : BaseResponse { }

    public class PulseResponse : BaseResponse { }

    public class RegisterHeartbeatResponse : BaseResponse { }

    public class SuspendAllOrdersResponse : BaseResponse { }

    public class SuspendAllOrdersOnMarketResponse : BaseResponse { }

    public class SuspendFromTradingResponse : BaseResponse { }

    public class SuspendOrdersResponse : BaseResponse { }

    public class UnsuspendFromTradingResponse : BaseResponse { }

    public class UnsuspendOrdersResponse : BaseResponse { }

    public class UpdateOrdersNoReceiptResponse : BaseResponse { }
}
