namespace LanneNex.betfair.AU.exchange {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum BetCategoryTypeEnum {
        E,
        M,
        L,
        NONE,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum BetStatusEnum {
        U,
        M,
        S,
        C,
        V,
        L,
        MU,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum BetTypeEnum {
        B,
        L,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum BetPersistenceTypeEnum {
        NONE,
        IP,
        SP,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum BetsOrderByEnum {
        NONE,
        BET_ID,
        MARKET_NAME,
        PLACED_DATE,
        MATCHED_DATE,
        CANCELLED_DATE,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum CancelBetsByMarketResultEnum {
        OK,
        MARKET_STATUS_INVALID,
        UNKNOWN_ERROR,
        INVALID_MARKET,
        NO_UNMATCHED_BETS,
        INPLAY_FORBIDDEN,
        FROM_COUNTRY_FORBIDDEN,
        INPLAY_FROM_COUNTRY_FORBIDDEN,
        SITE_UPGRADE,
        BET_NOT_CANCELLED,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum CancelBetsResultEnum {
        OK,
        BET_IN_PROGRESS,
        BBM_DAEMON_NOT_AVAILABLE,
        INVALID_BET_ID,
        UNKNOWN_ERROR,
        TAKEN_OR_LAPSED,
        REMAINING_CANCELLED,
        INPLAY_FORBIDDEN,
        FROM_COUNTRY_FORBIDDEN,
        INPLAY_FROM_COUNTRY_FORBIDDEN,
        SITE_UPGRADE,
        BET_NOT_CANCELLED,
        BSP_BETS_CANNOT_BE_CANCELLED,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum APIErrorEnum {
        OK,
        INTERNAL_ERROR,
        EXCEEDED_THROTTLE,
        USER_NOT_SUBSCRIBED_TO_PRODUCT,
        SUBSCRIPTION_INACTIVE_OR_SUSPENDED,
        VENDOR_SOFTWARE_INACTIVE,
        VENDOR_SOFTWARE_INVALID,
        SERVICE_NOT_AVAILABLE_IN_PRODUCT,
        NO_SESSION,
        TOO_MANY_REQUESTS,
        PRODUCT_REQUIRES_FUNDED_ACCOUNT,
        SERVICE_NOT_AVAILABLE_FOR_LOGIN_STATUS,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum CancelBetsByMarketErrorEnum {
        OK,
        INVALID_NUMBER_OF_MARKETS,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum AccountStatementEnum {
        OK,
        RESULT_WON,
        RESULT_LOST,
        RESULT_ERR,
        RESULT_FIX,
        RESULT_NOT_APPLICABLE,
        ACCOUNT_CREDIT,
        ACCOUNT_DEBIT,
        COMMISSION_REVERSAL,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum AccountStatementIncludeEnum {
        ALL,
        EXCHANGE,
        POKER_ROOM,
        DEPOSITS_WITHDRAWALS,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum CancelBetsErrorEnum {
        OK,
        BET_IN_PROGRESS,
        BBM_DAEMON_NOT_AVAILABLE,
        INVALID_NUMER_OF_CANCELLATIONS,
        MARKET_TYPE_NOT_SUPPORTED,
        MARKET_STATUS_INVALID,
        MARKET_IDS_DONT_MATCH,
        INVALID_MARKET_ID,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetAccountFundsErrorEnum {
        OK,
        EXPOSURE_CALC_IN_PROGRESS,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetAccountStatementErrorEnum {
        OK,
        INVALID_START_RECORD,
        INVALID_RECORD_COUNT,
        INVALID_END_DATE,
        INVALID_START_DATE,
        NO_RESULTS,
        API_ERROR,
        INVALID_LOCALE_DEFAULTING_TO_ENGLISH,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetAllMarketsErrorEnum {
        OK,
        INVALID_COUNTRY_CODE,
        INVALID_LOCALE,
        INVALID_EVENT_TYPE_ID,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetBetErrorEnum {
        OK,
        MARKET_TYPE_NOT_SUPPORTED,
        BET_ID_INVALID,
        NO_RESULTS,
        API_ERROR,
        INVALID_LOCALE_DEFAULTING_TO_ENGLISH,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetBetHistoryErrorEnum {
        OK,
        INVALID_EVENT_TYPE_ID,
        NO_RESULTS,
        INVALID_RECORD_COUNT,
        INVALID_BET_STATUS,
        INVALID_MARKET_TYPE,
        INVALID_ORDER_BY,
        INVALID_START_RECORD,
        INVALID_LOCALE_DEFAULTING_TO_ENGLISH,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetCompleteMarketPricesErrorEnum {
        OK,
        INVALID_CURRENCY,
        INVALID_MARKET,
        MARKET_TYPE_NOT_SUPPORTED,
        EVENT_CLOSED,
        EVENT_SUSPENDED,
        EVENT_INACTIVE,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetCouponErrorEnum {
        OK,
        INVALID_COUPON_ID,
        INVALID_LOCALE_DEFAULTING_TO_ENGLISH,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetCurrentBetsErrorEnum {
        OK,
        INVALID_START_RECORD,
        INVALID_MARKET_ID,
        INVALID_RECORD_COUNT,
        INVALID_BET_STATUS,
        INVALID_ORDER_BY_FOR_STATUS,
        INVALID_LOCALE_DEFAULTING_TO_ENGLISH,
        NO_RESULTS,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetDetailedAvailMktDepthErrorEnum {
        OK,
        NO_RESULTS,
        SUSPENDED_MARKET,
        INVALID_MARKET,
        INVALID_RUNNER,
        INVALID_ASIAN_LINE,
        INVALID_CURRENCY,
        MARKET_TYPE_NOT_SUPPORTED,
        API_ERROR,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    public enum GetInPlayMarketsErrorEnum {
        OK,
        INVALID_LOCALE,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetMUBetsErrorEnum {
        OK,
        INVALID_START_RECORD,
        INVALID_MARKET_ID,
        INVALID_RECORD_COUNT,
        INVALID_BET_STATUS,
        INVALID_ORDER_BY_FOR_STATUS,
        TOO_MANY_BETS_REQUESTED,
        NO_RESULTS,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetMarketErrorEnum {
        OK,
        INVALID_MARKET,
        MARKET_TYPE_NOT_SUPPORTED,
        INVALID_LOCALE_DEFAULTING_TO_ENGLISH,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetMarketPricesErrorEnum {
        OK,
        INVALID_CURRENCY,
        INVALID_MARKET,
        MARKET_TYPE_NOT_SUPPORTED,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetMarketProfitAndLossErrorEnum {
        INVALID_MARKET,
        UNSUPPORTED_MARKET_TYPE,
        OK,
        MARKET_CLOSED,
        INVALID_LOCALE_DEFAULTING_TO_ENGLISH,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetMarketTradedVolumeCompressedErrorEnum {
        OK,
        INVALID_CURRENCY,
        INVALID_MARKET,
        MARKET_TYPE_NOT_SUPPORTED,
        EVENT_CLOSED,
        EVENT_SUSPENDED,
        EVENT_INACTIVE,
        API_ERROR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.betfair.com/publicapi/types/exchange/v5/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    public enum GetMarketTradedVolumeErrorEnum {
        OK,
        NO_RESULTS,
        INVALID_MARKET,
        INVALID_RUNNER,
        INVALID_ASIAN_LINE,
        MARKET_CLOSED,
        MARKET_TYPE_NOT_SUPPORTED,
        INVALID_CURRENCY,
        API_ERROR,
    }
}
