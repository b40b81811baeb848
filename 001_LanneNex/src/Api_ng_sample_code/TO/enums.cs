/*
 * Defines the enumerations used as JSON transfer values in the TO namespace. Every enum carries
 * Newtonsoft's StringEnumConverter, so each value is written and read as its member name rather
 * than its integer position. A member's spelling must therefore match the exchanged text exactly,
 * while reordering members changes only the in-process integer values.
 */
namespace Api_ng_sample_code.TO {
    #region Enums

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Settlement outcomes and matching states share this one enum, so code that checks for one
    /// kind must filter out the other.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum BetStatus {
        SETTLED, VOIDED, LAPSED, CANCELLED, MU, MATCHED, UNMATCHED
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum ExecutionReportErrorCode {
        /// <summary>
        /// Codes are parsed by name, so a code string not listed here makes deserialization fail
        /// instead of mapping to a default.
        /// </summary>
        ERROR_IN_MATCHER, PROCESSED_WITH_ERRORS, BET_ACTION_ERROR, INVALID_ACCOUNT_STATE, INVALID_WALLET_STATUS, INSUFFICIENT_FUNDS, LOSS_LIMIT_EXCEEDED, MARKET_SUSPENDED, MARKET_NOT_OPEN_FOR_BETTING, DUPLICATE_TRANSACTION, INVALID_ORDER, INVALID_MARKET_ID, PERMISSION_DENIED, DUPLICATE_BETIDS, NO_ACTION_REQUIRED, SERVICE_UNAVAILABLE, REJECTED_BY_REGULATOR
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum ExecutionReportStatus {
        /// <summary>
        /// PROCESSED_WITH_ERRORS also appears in ExecutionReportErrorCode, but the two are separate
        /// types, so equal names do not compare equal across them.
        /// </summary>
        SUCCESS, FAILURE, PROCESSED_WITH_ERRORS, TIMEOUT
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum InstructionReportStatus {
        SUCCESS, FAILURE, TIMEOUT
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MarketBettingType {
        ODDS, LINE, RANGE, ASIAN_HANDICAP_DOUBLE_LINE, ASIAN_HANDICAP_SINGLE_LINE, FIXED_ODDS
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MarketProjection {
        COMPETITION, EVENT, EVENT_TYPE, MARKET_DESCRIPTION, RUNNER_DESCRIPTION, MARKET_START_TIME, RUNNER_METADATA
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MarketSort {
        MINIMUM_TRADED, MAXIMUM_TRADED, MINIMUM_AVAILABLE, MAXIMUM_AVAILABLE, FIRST_TO_START, LAST_TO_START
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MarketStatus {
        ACTIVE, INACTIVE, OPEN, SUSPENDED, CLOSED
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MatchProjection {
        NO_ROLLUP, ROLLED_UP_BY_PRICE, ROLLED_UP_BY_AVG_PRICE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderBy {
        BY_BET, BY_MARKET, BY_MATCH_TIME
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderProjection {
        /// <summary>
        /// Repeats the two names of OrderStatus and adds ALL; values of one type cannot be assigned
        /// to the other without conversion.
        /// </summary>
        ALL, EXECUTABLE, EXECUTION_COMPLETE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderStatus {
        EXECUTION_COMPLETE, EXECUTABLE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderType {
        LIMIT, LIMIT_ON_CLOSE, MARKET_ON_CLOSE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum PersistenceType {
        LAPSE, PERSIST, MARKET_ON_CLOSE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum PriceData {
        SP_AVAILABLE, SP_TRADED, EX_BEST_OFFERS, EX_ALL_OFFERS, EX_TRADED
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum RollUpModel {
        STAKE, PAYOUT, MANAGED_LIABILITY, NONE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum RunnerStatus {
        ACTIVE, WINNER, LOSER, REMOVED_VACANT, REMOVED
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum Side {
        BACK, LAY
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum SortDir {
        EARLIEST_TO_LATEST, LATEST_TO_EARLIEST
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum Status {
        /// <summary>
        /// SUCCESS is member zero, so a Status that was never assigned reads and serializes as
        /// SUCCESS.
        /// </summary>
        SUCCESS, FAILED
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum SubscriptionStatus {
        /// <summary>
        /// ALL has integer value zero, so an unset SubscriptionStatus field defaults to ALL and
        /// serializes as the text ALL.
        /// </summary>
        ALL, ACTIVATED, UNACTIVATED, CANCELLED, EXPIRED, ERROR
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum Wallet {
        UK, AUSTRALIAN
    }

    #endregion Enums
}
