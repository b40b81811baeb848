/*
 * Holds the main window's state as static fields, so other classes can read the form, its grid,
 * the settings chosen at start-up and the per-market tables of prices, runners, results, bets and
 * no-bet reasons. Most collections are created when the type is first used, but several
 * (AllPrices, NoRunners, suspendedMarkets, selectionsToPlace and others) start null and must be
 * assigned before anything reads them. The two non-Betfair result handlers store a result under a
 * lock, serve the requests waiting for it, and then pass it to the common results handler.
 * OnPreRequest gives outgoing HTTP requests a fixed user agent and timeout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Api_ng_sample_code.TO;
using CSharpAPI5.Utils;
using CommonGenius.Collections;
using DevExpress.XtraGrid.Views.Grid;
using LanneNex;
using LanneNex.Stake_Plans;

namespace CSharpAPI5
{
    // Shared state of the main window that the other parts and classes read through Form1.
    public partial class Form1
    {
        /// <summary>
        /// Static fields default to null, so GetThisForm returns null until mainform is assigned.
        /// </summary>
        public static Form1 mainform;
        public static Form1 GetThisForm() { return mainform; }
        public static DateTime Now() { return DateTime.Now; }
        private static GridView maingridviewst;
        public static GridView maingridviewstatic() { return maingridviewst; }
        /// <summary>
        /// Finds the grid row handle stored for the market id in rowsmapHandle and reads that row
        /// from the main grid view. It returns null when the id has no handle or the row is not a
        /// BFMarket, and it needs maingridviewst to be set first.
        /// </summary>
        public static BFMarket RowMarket(int marketId)
        {
            return rowsmapHandle.ContainsKey(marketId) ? maingridviewstatic().GetRow(rowsmapHandle[marketId]) as BFMarket : null;
        }

        // The instance folder; the login's instance choice replaces it.
        public static string cur_directory = InstanceManager.common_directory;
        public static string version;
        public static string loginStatus = "";
        /// <summary>
        /// Recomputed on every read from local time. If GetWeekNumber returns 7, the name is
        /// "debug_7.txt", so the debug file changes when the week changes.
        /// </summary>
        public static string debugweek { get { return "debug_" + Utilities.GetWeekNumber(Now()) + ".txt"; } }
        public static CultureInfo culture_GB { get { return RegistrationPanel.culture_GB; } }
        // true: Betfair, false: Betdaq, null: both (Settings1.EXCHANGE).
        public static bool? betfair = Settings1.Default.EXCHANGE == "BETFAIR" ? true : Settings1.Default.EXCHANGE == "BETDAQ" ? (bool?)false : null;
        /// <summary>
        /// Only logfull starts true. The other flags start false.
        /// </summary>
        public static bool relive, dbp, bsb, DEBUG, DEBUG_MODE, logfull = true, fetchedNextDayResults;
        public static bool enable_horse = true, enable_dogs = true;
        public static string currency = "GBP";
        public static string DefaultSkinName = "Office 2010 Silver";
        public static float DefaultFontSize = 11f;
        /// <summary>
        /// The new modifier hides the inherited Control.DefaultFont, which is a Font, so inside
        /// Form1 this name means the font-family string.
        /// </summary>
        public static new string DefaultFont = "Tahoma";
        public const int largesize = 32;
        public static Color DisabledControlColor, DisabledControlTextColor, EnabledControlColor, EnabledControlTextColor;
        /// <summary>
        /// PriceBackColor is also the colour of the BetType ribbon category that Part4 creates.
        /// </summary>
        public static Color PriceBackColor = Color.FromArgb(166, 216, 255), PriceLayColor = Color.FromArgb(250, 201, 209);
        public static DateTime api_time, loggedin_time, lastautoexport;
        public static TimeSpan api_time_diff;
        /// <summary>
        /// Taken once in UTC when the type initialises, so it is not affected by time-zone changes.
        /// </summary>
        public static readonly DateTime appStartedUTC = DateTime.UtcNow;
        public static string[] timeservers = { "time.windows.com", "pool.ntp.org" };

        public static LanneNex.com.betdaq.gbextrader.SecureService _secure;
        public static GBE_Data.SecureServiceAgent _secureAgent;
        public static GBE_Data.ReadonlyServiceAgent _readonlyAgent;
        public static long _maxSequenceNo = -1;
        public static DuplexClient serviceclient;
        /// <summary>
        /// Made from the first eight hex digits of a new GUID in upper case, for example
        /// "3F2A9C1B", so it differs on every run of the process.
        /// </summary>
        public static string serviceclientcode = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();

        public static Dictionary<string, IStake_Plan> StakePlans = new Dictionary<string, IStake_Plan>();
        public const string STAKE_FIXED = "STAKE_FIXED", STAKE_BANK = "STAKE_BANK", STAKE_LIABILITY = "STAKE_LIABILITY",
            STAKE_BANK_LIABILITY = "STAKE_BANK_LIABILITY", STAKE_RECOVERY = "STAKE_RECOVERY", STAKE_FIBONACCI = "STAKE_FIBONACCI";
        public static Dictionary<int, string> EventTypes = new Dictionary<int, string>();
        public static List<BFMarket> SelectedDetailedMarkets = new List<BFMarket>();
        public static List<int> UnSelectedDetailedMarkets = new List<int>();
        public static Dictionary<string, List<BFMarket>> AllMarkets = new Dictionary<string, List<BFMarket>>();
        public static List<BFMarket> mainDataSource = new List<BFMarket>();
        public static List<string> flagsimageindeces = new List<string>(), eventsimageindeces = new List<string>();
        public static ArrayList CommonOddsCol = new ArrayList();
        private static string[] dbp_strategy_names = { "All trap strategy", "First selection strategy" };

        // No-bet reasons: per market, per selection (0 = the market), the reasons found.
        public static Dictionary<int, Dictionary<int, List<Reason>>> highlight_bet = new Dictionary<int, Dictionary<int, List<Reason>>>();
        /// <summary>
        /// Same shape as highlight_bet: market id, then selection id with 0 for the whole market,
        /// then the list of reasons.
        /// </summary>
        public static Dictionary<int, Dictionary<int, List<Reason>>> highlight_bet_final = new Dictionary<int, Dictionary<int, List<Reason>>>();
        public static Dictionary<int, Color> highlight_colors = new Dictionary<int, Color>();
        /// <summary>
        /// Added to reason_text separately because it does not start with NO_BET_. Its name becomes
        /// "No Selection Or Back Lay Price Null", while a constant named NO_BET_PRICE_TOO_HIGH
        /// would show as "Price Too High". Two codes with the same value would make ToDictionary
        /// throw when the type initialises.
        /// </summary>
        public const int NO_SELECTION_OR_BACK_LAY_PRICE_NULL = 25;
        // Display text of each reason code, made from its constant's name.
        public static Dictionary<int, string> reason_text = typeof(LanneNex.Constants).GetFields()
            .Where(f => f.IsLiteral && f.Name.StartsWith("NO_BET_")).Select(f => new KeyValuePair<int, string>((int)f.GetValue(null), f.Name))
            .Concat(new[] { new KeyValuePair<int, string>(NO_SELECTION_OR_BACK_LAY_PRICE_NULL, "NO_SELECTION_OR_BACK_LAY_PRICE_NULL") })
            .ToDictionary(p => p.Key, p => CultureInfo.InvariantCulture.TextInfo.ToTitleCase(p.Value.Replace("NO_BET_", "").Replace('_', ' ').ToLower()));
        public static Dictionary<int, string> market_reason_explain = new Dictionary<int, string>(), market_reason_explain_final = new Dictionary<int, string>();

        // Result feeds, the keys of RequestResults.
        public const int GREY_RESULTS = -1, HORSE_RESULTS_UK = -2, HORSE_RESULTS_US = -3, HORSE_RESULTS_OTHER = -4, BETFAIR_AUS = -5, BETFAIR_OTHERSPORTS = -6;
        /// <summary>
        /// Keyed by the negative feed constants above, so these keys cannot collide with the
        /// positive ids used elsewhere.
        /// </summary>
        public static Dictionary<int, List<int>> RequestResults = new Dictionary<int, List<int>>();
        /// <summary>
        /// The two result handlers below write these under a lock on the dictionary itself, so
        /// readers need the same lock.
        /// </summary>
        public static Dictionary<int, Result> NonBF_UKResults = new Dictionary<int, Result>(), NonBF_AUSResults = new Dictionary<int, Result>();
        public static Dictionary<int, string> winners = new Dictionary<int, string>();
        public static Dictionary<int, List<long>> quickWinners = new Dictionary<int, List<long>>();
        public static Dictionary<string, int> races_numberofwinners = new Dictionary<string, int>(), races_resultsource = new Dictionary<string, int>();
        public static Dictionary<string, string> races_exchanges = new Dictionary<string, string>();

        // Prices and runners per market (the _BQ names point at the same dictionaries).
        public static Dictionary<int, TimestampedPrices> AllPrices, AllPrices2, AllPrices_BQ, AllPrices2_BQ;
        public static Dictionary<int, Dictionary<int, string>> AllRunners_BQ;
        /// <summary>
        /// Only the last declarator has an initializer: AllMinMaxPrices starts null and
        /// openingPrice starts empty.
        /// </summary>
        public static Dictionary<int, Dictionary<int, double>> AllMinMaxPrices, openingPrice = new Dictionary<int, Dictionary<int, double>>();
        public static Dictionary<int, short> WithdrawalSeqNo_BQ;
        /// <summary>
        /// NoRunners starts null and waitingforprices starts empty, for the same reason.
        /// </summary>
        public static Dictionary<int, int> NoRunners, waitingforprices = new Dictionary<int, int>();
        public static Dictionary<int, MarketBook> tradedinfo = new Dictionary<int, MarketBook>();
        public static Dictionary<int, int?> marketsMap = new Dictionary<int, int?>();
        public static Dictionary<int, OrderedDictionary<DateTime, Api_ng_sample_code.TO.MarketStatus>> marketEvents = new Dictionary<int, OrderedDictionary<DateTime, Api_ng_sample_code.TO.MarketStatus>>();
        /// <summary>
        /// Gives the image key for each market status. Reading a status that is not listed here
        /// through the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<MarketStatus, string> MarketStatusImages = new Dictionary<MarketStatus, string>
        {
            { MarketStatus.RUNNING, "bullet_green" }, { MarketStatus.SUSPENDED, "bullet_yellow" }, { MarketStatus.CLOSED, "bullet_red" },
            { MarketStatus.TURNINGINPLAY, "inplay" }, { MarketStatus.NONTURNINGINPLAY, "notinplay" }
        };

        // Markets and bets followed by the bot.
        public static List<int> suspendedMarkets, closedMarkets;
        public static List<int> placedBets = new List<int>(), placedBetsSelections = new List<int>(), unsettledMarketsSuspended = new List<int>(),
            wallet_plQuick = new List<int>(), wentInPlay = new List<int>(), checkMarketStatus = new List<int>();
        /// <summary>
        /// selectionsToPlace starts null, and only placedBetsSelectionsTree is created here.
        /// </summary>
        public static Dictionary<int, List<int>> selectionsToPlace, placedBetsSelectionsTree = new Dictionary<int, List<int>>();
        public static List<long> placedBetsIds = new List<long>();
        /// <summary>
        /// Maps a placed bet id (long) back to its int market id, so a settled or matched bet can
        /// be traced to its market.
        /// </summary>
        public static Dictionary<long, int> placedBetsIdsMapMarkets = new Dictionary<long, int>();
        public static Dictionary<int, string> matchedBets = new Dictionary<int, string>(), selectionBets = new Dictionary<int, string>();
        public static List<MatchedBet> MatchedBets = new List<MatchedBet>();
        public static List<ClearedOrderSummary> SettledBets = new List<ClearedOrderSummary>();
        public static List<CurrentOrderSummary> MUBetInSim = new List<CurrentOrderSummary>();
        public static List<PlacedBotBets> BotBets = new List<PlacedBotBets>();
        public static Dictionary<int, double> wallet_pl = new Dictionary<int, double>();
        public static Dictionary<int, List<int>> marketsUKToCalculate = new Dictionary<int, List<int>>(), marketsUKToCalculateQuick = new Dictionary<int, List<int>>();
        public static List<LanneNex.betfair.UK.exchange.Bet> betsUKToCalculate = new List<LanneNex.betfair.UK.exchange.Bet>(), betsUKToCalculateQuick = new List<LanneNex.betfair.UK.exchange.Bet>();
        public static int unsettled, settledUK, settledAU, dbp_zero_applied;

        // Money.
        public static double minimumStake = 2, minimumBSPLayLiability = 10;
        /// <summary>
        /// These amounts all start at zero. The AU-suffixed fields keep separate figures alongside
        /// the unsuffixed ones.
        /// </summary>
        public static double account, accountAU, realaccount, realaccountAU, initial_account, bot_wallet, total_pl, initial_stake, bank_rachet, bank_rachetAU;
        public static double[] exposure = new double[2];
        /// <summary>
        /// Null means no next stake or discount has been set yet.
        /// </summary>
        public static double? next_stake_bet, next_stake_betAU;
        public static int? nextdiscount;

        // Recovery and Fibonacci counters restored from the day's log (Last_day_recovery).
        public static double loss_to_recover, loss_in_recovery, loss_to_recover2, loss_in_recovery2;
        /// <summary>
        /// The fields ending in 2 form a second, separate set of counters alongside the first.
        /// </summary>
        public static int countLossesInRecovery, countWinsInRecovery, countLossesInFibonacci, indexInFibonacci,
            countLossesInRecovery2, countWinsInRecovery2, countLossesInFibonacci2, indexInFibonacci2;

        // Relive: recorded price lines per time slot and market.
        public static Dictionary<DateTime, Dictionary<int, List<string>>> rl = new Dictionary<DateTime, Dictionary<int, List<string>>>();
        public static List<DateTime> rl_tl = new List<DateTime>();
        /// <summary>
        /// An index of -1 comes before the first slot in rl_tl.
        /// </summary>
        public static int rl_tl_i = -1;
        public static string rl_log = "";

        public static string performanceProcessId;
        /// <summary>
        /// Keyed by error text, then by time, with a count for each.
        /// </summary>
        public static Dictionary<string, Dictionary<DateTime, int>> errorlog = new Dictionary<string, Dictionary<DateTime, int>>();
        public static StringBuilder debug = new StringBuilder(), dlogs = new StringBuilder();
        private static string stri = "";
        private string mutexName;
        private Mutex mutex;
        private int afterStart;
        private Thread thread, threadNames;
        private System.Timers.Timer timer, timerClock, timerFiveMinute, timerPipeStatus;
        private System.Threading.Timer t_schedule;
        private TimerCallback tc;
        private LanneNex.Splash sp;
        private LanneNex.SplashScreen1 splashscreen1;
        private Dictionary<string, string> myproperties = new Dictionary<string, string>();

        // Captions of the Simulation and Back/Lay toggles (BindItems).
        private List<OptionsUIBindings.ItemInfo<bool>> simulation_mode_info = new List<OptionsUIBindings.ItemInfo<bool>>
        {
            new OptionsUIBindings.ItemInfo<bool> { Value = true, Caption = "Simulation", Image = GetImage("simulation"), LargeImage = GetImage("simulation", true) },
            new OptionsUIBindings.ItemInfo<bool> { Value = false, Caption = "Live", Image = GetImage("live"), LargeImage = GetImage("live", true) }
        };
        /// <summary>
        /// Value true is Back and false is Lay. Each entry also asks GetImage for its large image
        /// by passing true.
        /// </summary>
        private List<OptionsUIBindings.ItemInfo<bool>> bettype_info = new List<OptionsUIBindings.ItemInfo<bool>>
        {
            new OptionsUIBindings.ItemInfo<bool> { Value = true, Caption = "Back", Image = GetImage("back"), LargeImage = GetImage("back", true) },
            new OptionsUIBindings.ItemInfo<bool> { Value = false, Caption = "Lay", Image = GetImage("lay"), LargeImage = GetImage("lay", true) }
        };

        // Results of the non-Betfair sources (and those passed on by the pipe): their winners are
        // the sites' names (a greyhound's trap "3."), matched to the market's runners, not ids.
        public void GetResultsTask_OnGetResults_NonBF(string marketid, Result result)
        {
            try
            {
                // int.Parse throws on a non-numeric id. The catch then logs the exception, and
                // nothing is stored, served or passed on. A second result for the same market
                // replaces the first.
                lock (NonBF_UKResults) NonBF_UKResults[int.Parse(marketid)] = result;
                // Waiting requests are served before the common handler runs, so they see the
                // result even if that handler fails.
                ResultsManager.ServeRequest(result);
                // The result is wrapped in a one-element array, and the last flag is false here
                // but true in the AUS handler.
                GetResultsTask_OnGetResults(new[] { result }, false, false, false);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        public void GetResultsTask_OnGetResults_NonBF_AUS(string marketid, Result result)
        {
            try
            {
                // Same steps as the UK handler, but the result goes to the AUS dictionary.
                lock (NonBF_AUSResults) NonBF_AUSResults[int.Parse(marketid)] = result;
                ResultsManager.ServeRequest(result);
                // The last flag is true for AUS results.
                GetResultsTask_OnGetResults(new[] { result }, false, false, true);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        // The button of a downloaded row's match cell clears the match chosen for the row, so the
        // row is counted again by its matches (ApplySelectionsOnGrid).
        private void OnReset(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            (sender as DevExpress.XtraEditors.BaseEdit).EditValue = null;
        }

        public static bool OnPreRequest(System.Net.HttpWebRequest request)
        {
            // Every request gets this user agent, whatever was set on it before.
            request.UserAgent = "Mozilla/5.0";
            // 30000 ms is a 30-second timeout. The method always returns true, so every request
            // goes ahead.
            request.Timeout = 30000;
            return true;
        }
    }
}
