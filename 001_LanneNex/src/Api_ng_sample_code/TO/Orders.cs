/*
 * Types for the order calls. Place, cancel, replace and update instructions are sent, and their
 * execution reports are read back. The current and cleared order summaries describe existing bets.
 * A place report nests one PlaceInstructionReport per instruction, and each replace instruction
 * report nests a PlaceInstructionReport of its own. Enums with a string converter travel as names,
 * so their member names must match the wire text exactly.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Api_ng_sample_code.TO
{
    /// <summary>
    /// Whichever of LimitOrder and LimitOnCloseOrder is left null is left out of the request, so a
    /// caller sends only the order kind it fills in.
    /// </summary>
    public class PlaceInstruction
    {
        [JsonProperty("orderType")]
        public OrderType OrderType { get; set; }

        [JsonProperty("selectionId")]
        public long SelectionId { get; set; }

        [JsonProperty("side")]
        public Side Side { get; set; }

        [JsonProperty("limitOrder")]
        public LimitOrder LimitOrder { get; set; }

        [JsonProperty("limitOnCloseOrder")]
        public LimitOnCloseOrder LimitOnCloseOrder { get; set; }
    }

    public class LimitOrder
    {
        [JsonProperty("size")]
        public double Size { get; set; }

        [JsonProperty("price")]
        public double Price { get; set; }

        [JsonProperty("persistenceType")]
        public PersistenceType PersistenceType { get; set; }
    }

    public class LimitOnCloseOrder
    {
        [JsonProperty("liability")]
        public double Liability { get; set; }

        [JsonProperty("price")]
        public double Price { get; set; }
    }

    public class PlaceExecutionReport
    {

        [JsonProperty("status")]
        public ExecutionReportStatus Status { get; set; }

        /// <summary>
        /// When the reply leaves errorCode out, this keeps the enum's default value (0), so check
        /// Status before reading it.
        /// </summary>
        [JsonProperty("errorCode")]
        public ExecutionReportErrorCode ErrorCode { get; set; }

        [JsonProperty("marketId")]
        public string MarketId { get; set; }

        [JsonProperty("instructionReports")]
        public IList<PlaceInstructionReport> InstructionReports { get; set; }
    }

    public class PlaceInstructionReport
    {
        [JsonProperty("status")]
        public InstructionReportStatus Status { get; set; }

        /// <summary>
        /// When a reply leaves this out, it reads as INVALID_BET_SIZE, the member with value 0, so
        /// read it only together with Status.
        /// </summary>
        [JsonProperty("errorCode")]
        public InstructionReportErrorCode ErrorCode { get; set; }

        [JsonProperty("betId")]
        public string BetId { get; set; }
    }

    /// <summary>
    /// StringEnumConverter writes and reads these by member name, so renaming a member breaks the
    /// parsing of that code, and an unknown name in a reply throws during deserialisation.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum InstructionReportErrorCode
    {
        INVALID_BET_SIZE, INVALID_RUNNER, BET_TAKEN_OR_LAPSED, BET_IN_PROGRESS, RUNNER_REMOVED,
        MARKET_NOT_OPEN_FOR_BETTING, LOSS_LIMIT_EXCEEDED, MARKET_NOT_OPEN_FOR_BSP_BETTING,
        INVALID_PRICE_EDIT, INVALID_ODDS, INSUFFICIENT_FUNDS, INVALID_PERSISTENCE_TYPE,
        ERROR_IN_MATCHER, INVALID_BACK_LAY_COMBINATION, ERROR_IN_ORDER, INVALID_BID_TYPE,
        INVALID_BET_ID, CANCELLED_NOT_PLACED, RELATED_ACTION_FAILED, NO_ACTION_REQUIRED
    }

    public class CancelInstruction
    {
        [JsonProperty("betId")]
        public string BetId { get; set; }

        /// <summary>
        /// A null value leaves sizeReduction out of the request.
        /// </summary>
        [JsonProperty("sizeReduction")]
        public double? SizeReduction { get; set; }
    }

    public class CancelExecutionReport
    {
        [JsonProperty("status")]
        public ExecutionReportStatus Status { get; set; }

        [JsonProperty("errorCode")]
        public ExecutionReportErrorCode ErrorCode { get; set; }

        [JsonProperty("marketId")]
        public string MarketId { get; set; }
    }

    public class ReplaceInstruction
    {
        [JsonProperty("betId")]
        public string BetId { get; set; }

        /// <summary>
        /// Non-nullable, so it is always sent; if left unset, it goes out as 0.
        /// </summary>
        [JsonProperty("newPrice")]
        public double NewPrice { get; set; }
    }

    public class ReplaceExecutionReport
    {
        [JsonProperty("status")]
        public ExecutionReportStatus Status { get; set; }

        [JsonProperty("errorCode")]
        public ExecutionReportErrorCode ErrorCode { get; set; }

        [JsonProperty("marketId")]
        public string MarketId { get; set; }

        [JsonProperty("instructionReports")]
        public IList<ReplaceInstructionReport> InstructionReports { get; set; }
    }

    public class ReplaceInstructionReport
    {
        [JsonProperty("status")]
        public InstructionReportStatus Status { get; set; }

        [JsonProperty("errorCode")]
        public InstructionReportErrorCode ErrorCode { get; set; }

        /// <summary>
        /// The nested report read from placeInstructionReport; it stays null when the reply leaves
        /// it out.
        /// </summary>
        [JsonProperty("placeInstructionReport")]
        public PlaceInstructionReport PlaceInstructionReport { get; set; }
    }

    public class UpdateInstruction
    {
        [JsonProperty("betId")]
        public string BetId { get; set; }

        /// <summary>
        /// Always sent; if not set, it goes out as PersistenceType's default value.
        /// </summary>
        [JsonProperty("newPersistenceType")]
        public PersistenceType NewPersistenceType { get; set; }
    }

    public class UpdateExecutionReport
    {
        [JsonProperty("status")]
        public ExecutionReportStatus Status { get; set; }

        [JsonProperty("errorCode")]
        public ExecutionReportErrorCode ErrorCode { get; set; }

        [JsonProperty("marketId")]
        public string MarketId { get; set; }
    }

    public class CurrentOrderSummaryReport
    {
        [JsonProperty("currentOrders")]
        public List<CurrentOrderSummary> CurrentOrders { get; set; }
    }

    public class CurrentOrderSummary
    {
        [JsonProperty("betId")]
        public string BetId { get; set; }

        [JsonProperty("marketId")]
        public string MarketId { get; set; }

        [JsonProperty("selectionId")]
        public long SelectionId { get; set; }

        /// <summary>
        /// Reuses the price and size pair type from the market book replies.
        /// </summary>
        [JsonProperty("priceSize")]
        public PriceSize PriceSize { get; set; }

        [JsonProperty("side")]
        public Side Side { get; set; }

        [JsonProperty("status")]
        public OrderStatus Status { get; set; }

        [JsonProperty("persistenceType")]
        public PersistenceType PersistenceType { get; set; }

        [JsonProperty("orderType")]
        public OrderType OrderType { get; set; }

        /// <summary>
        /// Parsed from the reply's date text by Newtonsoft's default date handling.
        /// </summary>
        [JsonProperty("placedDate")]
        public DateTime PlacedDate { get; set; }
    }

    public class ClearedOrderSummaryReport
    {
        [JsonProperty("clearedOrders")]
        public List<ClearedOrderSummary> ClearedOrders { get; set; }
    }

    public class ClearedOrderSummary
    {

        [JsonProperty("marketId")]
        public string MarketId { get; set; }

        [JsonProperty("selectionId")]
        public long SelectionId { get; set; }

        [JsonProperty("betId")]
        public string BetId { get; set; }

        [JsonProperty("placedDate")]
        public DateTime PlacedDate { get; set; }

        [JsonProperty("persistenceType")]
        public PersistenceType PersistenceType { get; set; }

        [JsonProperty("orderType")]
        public OrderType OrderType { get; set; }

        [JsonProperty("side")]
        public Side Side { get; set; }

        /// <summary>
        /// Like the other non-nullable numbers here, this reads as 0 when the reply leaves it out,
        /// which looks the same as a real 0.
        /// </summary>
        [JsonProperty("priceMatched")]
        public double PriceMatched { get; set; }

        [JsonProperty("settledDate")]
        public DateTime SettledDate { get; set; }

        [JsonProperty("sizeSettled")]
        public double SizeSettled { get; set; }

        [JsonProperty("profit")]
        public double Profit { get; set; }

        // Not on the wire: the client sets it to the status it asked listClearedOrders for.
        [JsonIgnore]
        public BetStatus BetStatus { get; set; }
    }
}
