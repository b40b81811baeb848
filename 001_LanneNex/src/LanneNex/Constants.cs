/*
 * Holds process-wide values, all static. The first three are the API-NG endpoint and session
 * credentials; JsonRpcClient is built from them at call time, as in UpdateBetTask.PerformTask. The
 * rest are integer no-bet reason codes.
 */
namespace LanneNex
{
    // Betfair API-NG credentials of the session, and the no-bet reason codes (Reason.Type).
    // Codes up to 50 block a bet; 30-39 outlive a price update; 51-299 come from stake plans and
    // block the market once the plans are checked.
    public static class Constants
    {
        /// <summary>
        /// Both updateOrdersUk and updateOrdersAus are called on a client built with this one url.
        /// </summary>
        public static string url = "https://api.betfair.com/exchange/betting";
        public static string appId = "";
        /// <summary>
        /// It starts null; whatever value it holds when a task runs is the one sent with the
        /// request.
        /// </summary>
        public static string sessionToken = null;

        public const int NO_BET_BAD_CONNECTION = 1;
        public const int NO_BET_UNSETTLED_BETS = 2;
        public const int NO_BET_OUTSIDE_BOOK = 3;
        public const int NO_BET_MIN_MATCHED_AMOUNT = 4;
        public const int NO_BET_MAX_PLACEWINNERS = 5;
        public const int NO_BET_MIN_PLACEWINNERS = 6;
        public const int NO_BET_MAX_NO_RUNNERS = 7;
        public const int NO_BET_MIN_NO_RUNNERS = 8;
        public const int NO_BET_EXTRA_ODDS_RANGE = 9;
        public const int NO_BET_EXCLUDE_FAVOURITE = 10;
        public const int NO_BET_ONLYIF_FAVOURITE = 11;
        public const int NO_BET_RESERVE = 12;
        public const int NO_BET_SELECTION_CHANGED = 13;
        public const int NO_BET_MAX_LAY_PRICE = 14;
        public const int NO_BET_MIN_LAY_PRICE = 15;
        public const int NO_BET_BACK_LAY_RATIO = 16;
        public const int NO_BET_NO_PLACED_BETS = 17;
        public const int NO_BET_EMPTY_PRICES = 18;
        public const int NO_BET_TRAP_ZERO = 19;
        public const int NO_BET_LAST_WINNER_DOESNT_MATCH = 20;
        public const int NO_BET_BSB_OUT_OF_ODDS_RANGE = 21;
        public const int NO_BET_BSP_BELOW_MINIMUM_STAKE = 22;
        public const int NO_BET_MAX_LIABILITY = 23;
        public const int NO_BET_NOT_SUPPORTED = 24;
        /// <summary>
        /// Codes 25 to 29 are not used, so this group starts at 30.
        /// </summary>
        public const int NO_BET_INSUFFICIENT_FUNDS = 30;
        public const int NO_BET_INVALID_SIZE = 31;
        public const int NO_BET_MARKET_SUSPENDED_EARLY = 32;
        public const int NO_BET_EARLY_MARKET_SUSPENTION = 33;
        /// <summary>
        /// The stake-plan codes start at 51, just above the last code that blocks a bet.
        /// </summary>
        public const int NO_BET_DUTCHING_MIN_BOOK = 51;
        public const int NO_BET_DUTCHING_MAX_BOOK = 52;
        public const int NO_BET_DUTCHING_MIN_TWO_QUALIFIED_BETS = 53;
        public const int NO_BET_DUTCHING_OUTSIDE_BOOK = 54;
        public const int NO_BET_MARIA_STAKE_PRICE = 55;
    }
}
