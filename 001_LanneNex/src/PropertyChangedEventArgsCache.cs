// mo, PropertyNames, PropertyArgs and enumStore are the names the option classes use for this class.
global using mo = PropertyChangedEventArgsCache;
global using PropertyNames = PropertyChangedEventArgsCache;
global using PropertyArgs = PropertyChangedEventArgsCache;
global using enumStore = PropertyChangedEventArgsCache;
using System;
using System.ComponentModel;

/// <summary>
/// Holds one PropertyChangedEventArgs for each property name, as internal static readonly fields,
/// so every reader in the assembly gets the same object for a given name and never builds a new one
/// per notification. As a static class it has no instances. Its field initializers run once, in the
/// type initializer, before the first field is read. PropertyName has no setter, so no handler can
/// alter a shared instance for later raises. Through the four global aliases, mo.X,
/// PropertyNames.X, PropertyArgs.X and enumStore.X all reach the same field declared here.
/// </summary>
internal static class PropertyChangedEventArgsCache
{
    /// <summary>
    /// Each literal equals its field identifier character for character, leading underscore
    /// included. A listener that compares PropertyName with the string == operator does an ordinal,
    /// case-sensitive match, so raising _CurrentAccumulatorOdds matches a property named
    /// _CurrentAccumulatorOdds and not CurrentAccumulatorOdds. If a field is renamed without its
    /// literal, or the literal without the field, the code still compiles, but notifications no
    /// longer match the property.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _CurrentAccumulatorOdds = new PropertyChangedEventArgs("_CurrentAccumulatorOdds");
    /// <summary>
    /// The underscore-prefixed entries run from here through _TotalTarget, ahead of the rest of the
    /// list. Their order in the file has no effect at run time, because no initializer reads
    /// another field.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _CurrentCycles = new PropertyChangedEventArgs("_CurrentCycles");
    internal static readonly PropertyChangedEventArgs _CurrentDeficit = new PropertyChangedEventArgs("_CurrentDeficit");
    internal static readonly PropertyChangedEventArgs _CurrentDivisor = new PropertyChangedEventArgs("_CurrentDivisor");
    /// <summary>
    /// _CurrentFibIndex and _CurrentFibLossCycles are two separate instances with distinct strings,
    /// and a listener checking for one is not triggered by the other.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _CurrentFibIndex = new PropertyChangedEventArgs("_CurrentFibIndex");
    internal static readonly PropertyChangedEventArgs _CurrentFibLossCycles = new PropertyChangedEventArgs("_CurrentFibLossCycles");
    /// <summary>
    /// _CurrentIndex and _CurrentSequenceIndex further down are distinct names, so a handler
    /// filtering on "_CurrentIndex" ignores a raise of _CurrentSequenceIndex.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _CurrentIndex = new PropertyChangedEventArgs("_CurrentIndex");
    internal static readonly PropertyChangedEventArgs _CurrentInRecovery = new PropertyChangedEventArgs("_CurrentInRecovery");
    /// <summary>
    /// _CurrentLoss, _CurrentLossInRecovery and _CurrentLossToRecover share a prefix, but a
    /// listener matching exact names treats them as three unrelated properties. A prefix test such
    /// as StartsWith("_CurrentLoss") would match all three.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _CurrentLoss = new PropertyChangedEventArgs("_CurrentLoss");
    internal static readonly PropertyChangedEventArgs _CurrentLossInRecovery = new PropertyChangedEventArgs("_CurrentLossInRecovery");
    internal static readonly PropertyChangedEventArgs _CurrentLossToRecover = new PropertyChangedEventArgs("_CurrentLossToRecover");
    internal static readonly PropertyChangedEventArgs _CurrentNoLosers = new PropertyChangedEventArgs("_CurrentNoLosers");
    /// <summary>
    /// The literal repeats the identifier's spelling exactly, so only a property spelled
    /// _CurrentRachet is matched by this instance.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _CurrentRachet = new PropertyChangedEventArgs("_CurrentRachet");
    internal static readonly PropertyChangedEventArgs _CurrentRecovery = new PropertyChangedEventArgs("_CurrentRecovery");
    internal static readonly PropertyChangedEventArgs _CurrentSequenceIndex = new PropertyChangedEventArgs("_CurrentSequenceIndex");
    /// <summary>
    /// _CurrentStake and _CurrentUnitStake are separate instances. Raising one does not tell
    /// listeners that the other changed.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _CurrentStake = new PropertyChangedEventArgs("_CurrentStake");
    internal static readonly PropertyChangedEventArgs _CurrentTarget = new PropertyChangedEventArgs("_CurrentTarget");
    internal static readonly PropertyChangedEventArgs _CurrentUnit = new PropertyChangedEventArgs("_CurrentUnit");
    internal static readonly PropertyChangedEventArgs _CurrentUnitStake = new PropertyChangedEventArgs("_CurrentUnitStake");
    internal static readonly PropertyChangedEventArgs _CurrentWinners = new PropertyChangedEventArgs("_CurrentWinners");
    internal static readonly PropertyChangedEventArgs _CurrentWinningBets = new PropertyChangedEventArgs("_CurrentWinningBets");
    internal static readonly PropertyChangedEventArgs _CurrentWinningsToReinvest = new PropertyChangedEventArgs("_CurrentWinningsToReinvest");
    /// <summary>
    /// _History sits in the underscore group, while TriggerHistory lower down is a separate entry
    /// with no underscore.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _History = new PropertyChangedEventArgs("_History");
    internal static readonly PropertyChangedEventArgs _InitialTarget = new PropertyChangedEventArgs("_InitialTarget");
    internal static readonly PropertyChangedEventArgs _IsFirstBet = new PropertyChangedEventArgs("_IsFirstBet");
    /// <summary>
    /// _LastHistoryIndex and _History differ in name, so each needs its own raise when both change.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _LastHistoryIndex = new PropertyChangedEventArgs("_LastHistoryIndex");
    /// <summary>
    /// _TotalTarget and _InitialTarget above are separate names from _CurrentTarget, and each is
    /// matched only by its own exact string.
    /// </summary>
    internal static readonly PropertyChangedEventArgs _TotalTarget = new PropertyChangedEventArgs("_TotalTarget");
    /// <summary>
    /// Inside this class the simple name Action binds to this field, not to the System.Action
    /// delegate brought in by using System, because member lookup finds the class's own field
    /// first. Outside, the field is reached through the class or an alias, as in mo.Action.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Action = new PropertyChangedEventArgs("Action");
    /// <summary>
    /// The ACTION_AFTER_ entries that start here and the CHECK_AFTER_ entries below come in the
    /// same five suffixes: LAST, LOSERS, LOSS, PROFIT and WINNERS. Adding a suffix to one set does
    /// not add it to the other.
    /// </summary>
    internal static readonly PropertyChangedEventArgs ACTION_AFTER_LAST = new PropertyChangedEventArgs("ACTION_AFTER_LAST");
    internal static readonly PropertyChangedEventArgs ACTION_AFTER_LOSERS = new PropertyChangedEventArgs("ACTION_AFTER_LOSERS");
    internal static readonly PropertyChangedEventArgs ACTION_AFTER_LOSS = new PropertyChangedEventArgs("ACTION_AFTER_LOSS");
    internal static readonly PropertyChangedEventArgs ACTION_AFTER_PROFIT = new PropertyChangedEventArgs("ACTION_AFTER_PROFIT");
    internal static readonly PropertyChangedEventArgs ACTION_AFTER_WINNERS = new PropertyChangedEventArgs("ACTION_AFTER_WINNERS");
    /// <summary>
    /// AdjustLastWinnerBet and AdjustUpwardsOnly are separate notifications, and neither string is
    /// a prefix of the other.
    /// </summary>
    internal static readonly PropertyChangedEventArgs AdjustLastWinnerBet = new PropertyChangedEventArgs("AdjustLastWinnerBet");
    internal static readonly PropertyChangedEventArgs AdjustUpwardsOnly = new PropertyChangedEventArgs("AdjustUpwardsOnly");
    /// <summary>
    /// AnyPlaceMarkets, PlaceMarkets, FCMarkets and WinnerMarkets are four separate entries. A
    /// listener for one is not triggered by the others.
    /// </summary>
    internal static readonly PropertyChangedEventArgs AnyPlaceMarkets = new PropertyChangedEventArgs("AnyPlaceMarkets");
    /// <summary>
    /// AUTO_REFRESH_PRICES and PRICES_TYPE further down both contain PRICES, but they are unrelated
    /// strings under exact matching.
    /// </summary>
    internal static readonly PropertyChangedEventArgs AUTO_REFRESH_PRICES = new PropertyChangedEventArgs("AUTO_REFRESH_PRICES");
    internal static readonly PropertyChangedEventArgs AUTOSELECTALL_RELOAD = new PropertyChangedEventArgs("AUTOSELECTALL_RELOAD");
    internal static readonly PropertyChangedEventArgs AverageOdds = new PropertyChangedEventArgs("AverageOdds");
    internal static readonly PropertyChangedEventArgs BACK_LAY_RATIO = new PropertyChangedEventArgs("BACK_LAY_RATIO");
    internal static readonly PropertyChangedEventArgs BAD_CONNECTION = new PropertyChangedEventArgs("BAD_CONNECTION");
    internal static readonly PropertyChangedEventArgs BET_TYPE = new PropertyChangedEventArgs("BET_TYPE");
    /// <summary>
    /// BetOpt and BetOptTop are separate instances, and "BetOpt" equals only itself, not
    /// "BetOptTop".
    /// </summary>
    internal static readonly PropertyChangedEventArgs BetOpt = new PropertyChangedEventArgs("BetOpt");
    internal static readonly PropertyChangedEventArgs BetOptTop = new PropertyChangedEventArgs("BetOptTop");
    internal static readonly PropertyChangedEventArgs BSP = new PropertyChangedEventArgs("BSP");
    /// <summary>
    /// Pairs one to one with ACTION_AFTER_LAST above. Each of the ten entries has its own distinct
    /// string.
    /// </summary>
    internal static readonly PropertyChangedEventArgs CHECK_AFTER_LAST = new PropertyChangedEventArgs("CHECK_AFTER_LAST");
    internal static readonly PropertyChangedEventArgs CHECK_AFTER_LOSERS = new PropertyChangedEventArgs("CHECK_AFTER_LOSERS");
    internal static readonly PropertyChangedEventArgs CHECK_AFTER_LOSS = new PropertyChangedEventArgs("CHECK_AFTER_LOSS");
    internal static readonly PropertyChangedEventArgs CHECK_AFTER_PROFIT = new PropertyChangedEventArgs("CHECK_AFTER_PROFIT");
    internal static readonly PropertyChangedEventArgs CHECK_AFTER_WINNERS = new PropertyChangedEventArgs("CHECK_AFTER_WINNERS");
    /// <summary>
    /// The literal keeps the identifier exactly, including the capital letters inside the word. A
    /// property named with different casing would not match under ordinal comparison.
    /// </summary>
    internal static readonly PropertyChangedEventArgs CheckUrlOneZero = new PropertyChangedEventArgs("CheckUrlOneZero");
    internal static readonly PropertyChangedEventArgs CommonFiltersOnly = new PropertyChangedEventArgs("CommonFiltersOnly");
    /// <summary>
    /// CONS_LOSERS and CONS_WINNERS are separate from MAX_LOSERS and MAX_WINNERS below, and each
    /// string matches only its own field.
    /// </summary>
    internal static readonly PropertyChangedEventArgs CONS_LOSERS = new PropertyChangedEventArgs("CONS_LOSERS");
    internal static readonly PropertyChangedEventArgs CONS_WINNERS = new PropertyChangedEventArgs("CONS_WINNERS");
    internal static readonly PropertyChangedEventArgs Countries = new PropertyChangedEventArgs("Countries");
    /// <summary>
    /// Cycles and _CurrentCycles are different strings, because the underscore and the prefix are
    /// part of the name, so raising one does not refresh a binding to the other.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Cycles = new PropertyChangedEventArgs("Cycles");
    internal static readonly PropertyChangedEventArgs Description = new PropertyChangedEventArgs("Description");
    internal static readonly PropertyChangedEventArgs Distances = new PropertyChangedEventArgs("Distances");
    internal static readonly PropertyChangedEventArgs DONT_BET_ON_RESERVES = new PropertyChangedEventArgs("DONT_BET_ON_RESERVES");
    internal static readonly PropertyChangedEventArgs DRIFTED_TICKS = new PropertyChangedEventArgs("DRIFTED_TICKS");
    /// <summary>
    /// Enabled and IsActive are two separate entries, and raising either one leaves listeners of
    /// the other untouched.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Enabled = new PropertyChangedEventArgs("Enabled");
    /// <summary>
    /// The three Even_ entries and Event_details have different prefixes, "Even_" and "Event_", and
    /// each literal keeps its own form, so none of them matches another.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Even_created = new PropertyChangedEventArgs("Even_created");
    /// <summary>
    /// Seven identifiers end in id_: Even_id_, Info_id_, Opt_id_, Pl_id_, Rspt_id_, Sel_id_ and
    /// Spla_id_. The trailing underscore is part of each string, so a property named without it is
    /// not matched.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Even_id_ = new PropertyChangedEventArgs("Even_id_");
    internal static readonly PropertyChangedEventArgs Even_type = new PropertyChangedEventArgs("Even_type");
    internal static readonly PropertyChangedEventArgs Event_details = new PropertyChangedEventArgs("Event_details");
    /// <summary>
    /// EventNames, EventType and EventTypes are three distinct strings. EventType and EventTypes
    /// differ only by the final letter, so a listener must name the one it wants exactly.
    /// </summary>
    internal static readonly PropertyChangedEventArgs EventNames = new PropertyChangedEventArgs("EventNames");
    internal static readonly PropertyChangedEventArgs EventType = new PropertyChangedEventArgs("EventType");
    internal static readonly PropertyChangedEventArgs EventTypes = new PropertyChangedEventArgs("EventTypes");
    /// <summary>
    /// EXTRA_SCENARIOS_DETAILS and EXTRASCENARIOS differ by an underscore, and ExtraInfo is a
    /// third, unrelated name, so they are three separate notifications.
    /// </summary>
    internal static readonly PropertyChangedEventArgs EXTRA_SCENARIOS_DETAILS = new PropertyChangedEventArgs("EXTRA_SCENARIOS_DETAILS");
    internal static readonly PropertyChangedEventArgs ExtraInfo = new PropertyChangedEventArgs("ExtraInfo");
    internal static readonly PropertyChangedEventArgs EXTRASCENARIOS = new PropertyChangedEventArgs("EXTRASCENARIOS");
    internal static readonly PropertyChangedEventArgs FCMarkets = new PropertyChangedEventArgs("FCMarkets");
    internal static readonly PropertyChangedEventArgs FirstWinTrap = new PropertyChangedEventArgs("FirstWinTrap");
    /// <summary>
    /// The only identifier written wholly in lower case. Its literal is lower case too, so under
    /// ordinal matching it pairs with a property named flow and not Flow.
    /// </summary>
    internal static readonly PropertyChangedEventArgs flow = new PropertyChangedEventArgs("flow");
    /// <summary>
    /// INCLUDE_COMMISSION and IncludeLostStake differ in case style, and that style is part of each
    /// string.
    /// </summary>
    internal static readonly PropertyChangedEventArgs INCLUDE_COMMISSION = new PropertyChangedEventArgs("INCLUDE_COMMISSION");
    internal static readonly PropertyChangedEventArgs IncludeLostStake = new PropertyChangedEventArgs("IncludeLostStake");
    /// <summary>
    /// The five Info_ entries run from here to Info_timezone. Info_timezone and TIMEZONE further
    /// down are distinct strings.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Info_created = new PropertyChangedEventArgs("Info_created");
    internal static readonly PropertyChangedEventArgs Info_dbsuffix = new PropertyChangedEventArgs("Info_dbsuffix");
    internal static readonly PropertyChangedEventArgs Info_id_ = new PropertyChangedEventArgs("Info_id_");
    internal static readonly PropertyChangedEventArgs Info_timediff = new PropertyChangedEventArgs("Info_timediff");
    internal static readonly PropertyChangedEventArgs Info_timezone = new PropertyChangedEventArgs("Info_timezone");
    /// <summary>
    /// INITIAL_ACCOUNT, InitialStake and _InitialTarget are three independent names.
    /// </summary>
    internal static readonly PropertyChangedEventArgs INITIAL_ACCOUNT = new PropertyChangedEventArgs("INITIAL_ACCOUNT");
    internal static readonly PropertyChangedEventArgs InitialStake = new PropertyChangedEventArgs("InitialStake");
    internal static readonly PropertyChangedEventArgs IsActive = new PropertyChangedEventArgs("IsActive");
    internal static readonly PropertyChangedEventArgs KEEP_BETS_INPLAY = new PropertyChangedEventArgs("KEEP_BETS_INPLAY");
    /// <summary>
    /// KEEP_BOT_WALLET and KEPT_BOT_WALLET on the next line differ by a single letter. They are two
    /// instances with two strings, and raising one does not notify listeners of the other.
    /// </summary>
    internal static readonly PropertyChangedEventArgs KEEP_BOT_WALLET = new PropertyChangedEventArgs("KEEP_BOT_WALLET");
    internal static readonly PropertyChangedEventArgs KEPT_BOT_WALLET = new PropertyChangedEventArgs("KEPT_BOT_WALLET");
    /// <summary>
    /// LAST_DAY_RECOVERY, Recovery and _CurrentRecovery are separate names, even though each ends
    /// in the same word.
    /// </summary>
    internal static readonly PropertyChangedEventArgs LAST_DAY_RECOVERY = new PropertyChangedEventArgs("LAST_DAY_RECOVERY");
    internal static readonly PropertyChangedEventArgs LoadOptions = new PropertyChangedEventArgs("LoadOptions");
    internal static readonly PropertyChangedEventArgs Log = new PropertyChangedEventArgs("Log");
    internal static readonly PropertyChangedEventArgs LossPercentage = new PropertyChangedEventArgs("LossPercentage");
    internal static readonly PropertyChangedEventArgs MarketOpt = new PropertyChangedEventArgs("MarketOpt");
    /// <summary>
    /// MAX_BACK_BOOK here and MIN_LAY_BOOK below are separate entries, not a pair of bounds on one
    /// property.
    /// </summary>
    internal static readonly PropertyChangedEventArgs MAX_BACK_BOOK = new PropertyChangedEventArgs("MAX_BACK_BOOK");
    internal static readonly PropertyChangedEventArgs MAX_LAY_PRICE = new PropertyChangedEventArgs("MAX_LAY_PRICE");
    /// <summary>
    /// MAX_LIABILITY and MaxLiability further down are two different strings that differ in case
    /// and underscore. A listener filtering on one is not triggered by a raise of the other.
    /// </summary>
    internal static readonly PropertyChangedEventArgs MAX_LIABILITY = new PropertyChangedEventArgs("MAX_LIABILITY");
    internal static readonly PropertyChangedEventArgs MAX_LOSERS = new PropertyChangedEventArgs("MAX_LOSERS");
    /// <summary>
    /// The MAX_ and MIN_ entries are separate objects with separate names, so changing a minimum
    /// needs its own raise apart from the matching maximum.
    /// </summary>
    internal static readonly PropertyChangedEventArgs MAX_NO_BETS = new PropertyChangedEventArgs("MAX_NO_BETS");
    internal static readonly PropertyChangedEventArgs MAX_NO_RUNNERS = new PropertyChangedEventArgs("MAX_NO_RUNNERS");
    internal static readonly PropertyChangedEventArgs MAX_PLACEWINNERS = new PropertyChangedEventArgs("MAX_PLACEWINNERS");
    internal static readonly PropertyChangedEventArgs MAX_WINNERS = new PropertyChangedEventArgs("MAX_WINNERS");
    /// <summary>
    /// MaxDutchBook and MinDutchBook are two separate entries in the mixed-case style, apart from
    /// the upper-case MAX_ and MIN_ entries.
    /// </summary>
    internal static readonly PropertyChangedEventArgs MaxDutchBook = new PropertyChangedEventArgs("MaxDutchBook");
    /// <summary>
    /// MAXIMUM_LOSS and MAXIMUM_PROFIT are apart from the MAX_ entries, because "MAXIMUM_" and
    /// "MAX_" are different prefixes.
    /// </summary>
    internal static readonly PropertyChangedEventArgs MAXIMUM_LOSS = new PropertyChangedEventArgs("MAXIMUM_LOSS");
    internal static readonly PropertyChangedEventArgs MAXIMUM_PROFIT = new PropertyChangedEventArgs("MAXIMUM_PROFIT");
    internal static readonly PropertyChangedEventArgs MaxLiability = new PropertyChangedEventArgs("MaxLiability");
    internal static readonly PropertyChangedEventArgs MIN_LAY_BOOK = new PropertyChangedEventArgs("MIN_LAY_BOOK");
    internal static readonly PropertyChangedEventArgs MIN_LAY_PRICE = new PropertyChangedEventArgs("MIN_LAY_PRICE");
    internal static readonly PropertyChangedEventArgs MIN_MATCHED_AMOUNT = new PropertyChangedEventArgs("MIN_MATCHED_AMOUNT");
    internal static readonly PropertyChangedEventArgs MIN_NO_BETS = new PropertyChangedEventArgs("MIN_NO_BETS");
    internal static readonly PropertyChangedEventArgs MIN_NO_RUNNERS = new PropertyChangedEventArgs("MIN_NO_RUNNERS");
    internal static readonly PropertyChangedEventArgs MIN_PLACEWINNERS = new PropertyChangedEventArgs("MIN_PLACEWINNERS");
    internal static readonly PropertyChangedEventArgs MinDutchBook = new PropertyChangedEventArgs("MinDutchBook");
    internal static readonly PropertyChangedEventArgs MINIMIZE_TRAY = new PropertyChangedEventArgs("MINIMIZE_TRAY");
    /// <summary>
    /// MULTIPLE_SELECTIONS and the MultipleFavs and MultipleTraps entries use different case
    /// styles, and each literal keeps its own.
    /// </summary>
    internal static readonly PropertyChangedEventArgs MULTIPLE_SELECTIONS = new PropertyChangedEventArgs("MULTIPLE_SELECTIONS");
    /// <summary>
    /// MultipleFavs and MultipleFavsValue are separate instances, so a change to both needs two
    /// raises. The same holds for MultipleTraps and MultipleTrapsValue.
    /// </summary>
    internal static readonly PropertyChangedEventArgs MultipleFavs = new PropertyChangedEventArgs("MultipleFavs");
    internal static readonly PropertyChangedEventArgs MultipleFavsValue = new PropertyChangedEventArgs("MultipleFavsValue");
    internal static readonly PropertyChangedEventArgs MultipleTraps = new PropertyChangedEventArgs("MultipleTraps");
    internal static readonly PropertyChangedEventArgs MultipleTrapsValue = new PropertyChangedEventArgs("MultipleTrapsValue");
    internal static readonly PropertyChangedEventArgs Multipliers = new PropertyChangedEventArgs("Multipliers");
    internal static readonly PropertyChangedEventArgs Name = new PropertyChangedEventArgs("Name");
    internal static readonly PropertyChangedEventArgs NoBets = new PropertyChangedEventArgs("NoBets");
    internal static readonly PropertyChangedEventArgs NUMERIC_MINUTES_AFTER_LAST = new PropertyChangedEventArgs("NUMERIC_MINUTES_AFTER_LAST");
    /// <summary>
    /// The two Opt_ entries, Opt_dbversion and Opt_id_, have strings that keep the prefix, so they
    /// do not collide with names like BetOpt or SelOpt.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Opt_dbversion = new PropertyChangedEventArgs("Opt_dbversion");
    internal static readonly PropertyChangedEventArgs Opt_id_ = new PropertyChangedEventArgs("Opt_id_");
    internal static readonly PropertyChangedEventArgs OPTIMIZATION_MODE = new PropertyChangedEventArgs("OPTIMIZATION_MODE");
    internal static readonly PropertyChangedEventArgs PERC_BANK_STOP = new PropertyChangedEventArgs("PERC_BANK_STOP");
    internal static readonly PropertyChangedEventArgs PercBank = new PropertyChangedEventArgs("PercBank");
    /// <summary>
    /// The five Pl_ entries run to Pl_wallet_pl. Pl_pl and Pl_wallet_pl are distinct strings, and
    /// the lower-case part after the prefix must match the property exactly.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Pl_created = new PropertyChangedEventArgs("Pl_created");
    internal static readonly PropertyChangedEventArgs Pl_id_ = new PropertyChangedEventArgs("Pl_id_");
    internal static readonly PropertyChangedEventArgs Pl_mid = new PropertyChangedEventArgs("Pl_mid");
    internal static readonly PropertyChangedEventArgs Pl_pl = new PropertyChangedEventArgs("Pl_pl");
    internal static readonly PropertyChangedEventArgs Pl_wallet_pl = new PropertyChangedEventArgs("Pl_wallet_pl");
    internal static readonly PropertyChangedEventArgs PlaceMarkets = new PropertyChangedEventArgs("PlaceMarkets");
    internal static readonly PropertyChangedEventArgs PRICES_TYPE = new PropertyChangedEventArgs("PRICES_TYPE");
    internal static readonly PropertyChangedEventArgs QUICKWINNER_FROM_RESULTS = new PropertyChangedEventArgs("QUICKWINNER_FROM_RESULTS");
    /// <summary>
    /// RaceNumber has no counterpart in another casing style, so its only match is a property
    /// spelled exactly RaceNumber.
    /// </summary>
    internal static readonly PropertyChangedEventArgs RaceNumber = new PropertyChangedEventArgs("RaceNumber");
    internal static readonly PropertyChangedEventArgs Recovery = new PropertyChangedEventArgs("Recovery");
    internal static readonly PropertyChangedEventArgs RELOADATTIME = new PropertyChangedEventArgs("RELOADATTIME");
    /// <summary>
    /// RemoteSelections and RemoteSelectionsOpt are two instances, and the longer string is not
    /// matched by a listener waiting for the shorter.
    /// </summary>
    internal static readonly PropertyChangedEventArgs RemoteSelections = new PropertyChangedEventArgs("RemoteSelections");
    internal static readonly PropertyChangedEventArgs RemoteSelectionsOpt = new PropertyChangedEventArgs("RemoteSelectionsOpt");
    internal static readonly PropertyChangedEventArgs RequiresAuthentication = new PropertyChangedEventArgs("RequiresAuthentication");
    /// <summary>
    /// Reset and ResetLimit are separate notifications, so raising Reset does not tell listeners
    /// that ResetLimit changed.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Reset = new PropertyChangedEventArgs("Reset");
    internal static readonly PropertyChangedEventArgs ResetLimit = new PropertyChangedEventArgs("ResetLimit");
    internal static readonly PropertyChangedEventArgs RevertAfterWin = new PropertyChangedEventArgs("RevertAfterWin");
    /// <summary>
    /// Row1 through Row4 are four separate instances, one per digit. A listener must name each row
    /// it reacts to.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Row1 = new PropertyChangedEventArgs("Row1");
    internal static readonly PropertyChangedEventArgs Row2 = new PropertyChangedEventArgs("Row2");
    internal static readonly PropertyChangedEventArgs Row3 = new PropertyChangedEventArgs("Row3");
    internal static readonly PropertyChangedEventArgs Row4 = new PropertyChangedEventArgs("Row4");
    /// <summary>
    /// The seven Rspt_ entries run to Rspt_type. Each has its own instance, and the mixed case
    /// after the prefix is kept as written.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Rspt_average_duration = new PropertyChangedEventArgs("Rspt_average_duration");
    internal static readonly PropertyChangedEventArgs Rspt_completed = new PropertyChangedEventArgs("Rspt_completed");
    internal static readonly PropertyChangedEventArgs Rspt_date = new PropertyChangedEventArgs("Rspt_date");
    internal static readonly PropertyChangedEventArgs Rspt_id_ = new PropertyChangedEventArgs("Rspt_id_");
    internal static readonly PropertyChangedEventArgs Rspt_incompleted = new PropertyChangedEventArgs("Rspt_incompleted");
    internal static readonly PropertyChangedEventArgs Rspt_minute = new PropertyChangedEventArgs("Rspt_minute");
    internal static readonly PropertyChangedEventArgs Rspt_type = new PropertyChangedEventArgs("Rspt_type");
    /// <summary>
    /// SCHEDULE_RELOAD, SCHEDULE_RELOAD_AT_LOSS and SCHEDULE_RELOAD_AT_PROFIT are three independent
    /// strings. The shorter one does not stand for the two longer ones.
    /// </summary>
    internal static readonly PropertyChangedEventArgs SCHEDULE_RELOAD = new PropertyChangedEventArgs("SCHEDULE_RELOAD");
    internal static readonly PropertyChangedEventArgs SCHEDULE_RELOAD_AT_LOSS = new PropertyChangedEventArgs("SCHEDULE_RELOAD_AT_LOSS");
    internal static readonly PropertyChangedEventArgs SCHEDULE_RELOAD_AT_PROFIT = new PropertyChangedEventArgs("SCHEDULE_RELOAD_AT_PROFIT");
    internal static readonly PropertyChangedEventArgs ScheduleOptions = new PropertyChangedEventArgs("ScheduleOptions");
    internal static readonly PropertyChangedEventArgs SECONDS_BEFORE_PLACE_BET = new PropertyChangedEventArgs("SECONDS_BEFORE_PLACE_BET");
    /// <summary>
    /// The eight Sel_ entries run from Sel_created to Sel_silkimage. The camel case in
    /// Sel_saddleCloth and the lower case in Sel_silkimage are both part of their strings.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Sel_created = new PropertyChangedEventArgs("Sel_created");
    internal static readonly PropertyChangedEventArgs Sel_id_ = new PropertyChangedEventArgs("Sel_id_");
    internal static readonly PropertyChangedEventArgs Sel_jockeyname = new PropertyChangedEventArgs("Sel_jockeyname");
    internal static readonly PropertyChangedEventArgs Sel_mid = new PropertyChangedEventArgs("Sel_mid");
    internal static readonly PropertyChangedEventArgs Sel_name = new PropertyChangedEventArgs("Sel_name");
    internal static readonly PropertyChangedEventArgs Sel_saddleCloth = new PropertyChangedEventArgs("Sel_saddleCloth");
    internal static readonly PropertyChangedEventArgs Sel_sid = new PropertyChangedEventArgs("Sel_sid");
    internal static readonly PropertyChangedEventArgs Sel_silkimage = new PropertyChangedEventArgs("Sel_silkimage");
    internal static readonly PropertyChangedEventArgs SelectionsUrl = new PropertyChangedEventArgs("SelectionsUrl");
    /// <summary>
    /// SelOpt, SPOpt and StrategyOpt are distinct entries, and each is matched only by its exact
    /// name.
    /// </summary>
    internal static readonly PropertyChangedEventArgs SelOpt = new PropertyChangedEventArgs("SelOpt");
    internal static readonly PropertyChangedEventArgs SHOW_ALERT_WINDOW = new PropertyChangedEventArgs("SHOW_ALERT_WINDOW");
    internal static readonly PropertyChangedEventArgs SIMULATION_MODE = new PropertyChangedEventArgs("SIMULATION_MODE");
    internal static readonly PropertyChangedEventArgs SoccerMarketNames = new PropertyChangedEventArgs("SoccerMarketNames");
    /// <summary>
    /// SOURCE0_RESULTS through SOURCE3_RESULTS are four instances, told apart only by the digit in
    /// each string.
    /// </summary>
    internal static readonly PropertyChangedEventArgs SOURCE0_RESULTS = new PropertyChangedEventArgs("SOURCE0_RESULTS");
    internal static readonly PropertyChangedEventArgs SOURCE1_RESULTS = new PropertyChangedEventArgs("SOURCE1_RESULTS");
    internal static readonly PropertyChangedEventArgs SOURCE2_RESULTS = new PropertyChangedEventArgs("SOURCE2_RESULTS");
    internal static readonly PropertyChangedEventArgs SOURCE3_RESULTS = new PropertyChangedEventArgs("SOURCE3_RESULTS");
    /// <summary>
    /// The eight Spla_ entries run to Spla_time. Spla_bool, Spla_decimal, Spla_integer and
    /// Spla_time are separate names, so a listener must name each one it handles.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Spla_bool = new PropertyChangedEventArgs("Spla_bool");
    internal static readonly PropertyChangedEventArgs Spla_created = new PropertyChangedEventArgs("Spla_created");
    internal static readonly PropertyChangedEventArgs Spla_decimal = new PropertyChangedEventArgs("Spla_decimal");
    internal static readonly PropertyChangedEventArgs Spla_id_ = new PropertyChangedEventArgs("Spla_id_");
    internal static readonly PropertyChangedEventArgs Spla_integer = new PropertyChangedEventArgs("Spla_integer");
    internal static readonly PropertyChangedEventArgs Spla_mid = new PropertyChangedEventArgs("Spla_mid");
    internal static readonly PropertyChangedEventArgs Spla_name = new PropertyChangedEventArgs("Spla_name");
    internal static readonly PropertyChangedEventArgs Spla_time = new PropertyChangedEventArgs("Spla_time");
    /// <summary>
    /// SPOpt and SPOptWithAttributes are separate notifications, as are StrategyOpt and
    /// StrategyOptWithAttributes below, so each pair needs two raises when both members change.
    /// </summary>
    internal static readonly PropertyChangedEventArgs SPOpt = new PropertyChangedEventArgs("SPOpt");
    internal static readonly PropertyChangedEventArgs SPOptWithAttributes = new PropertyChangedEventArgs("SPOptWithAttributes");
    internal static readonly PropertyChangedEventArgs StakePerc = new PropertyChangedEventArgs("StakePerc");
    /// <summary>
    /// StakePlan, StakePlanName and StakePlanType are three separate strings. Raising StakePlan
    /// does not notify a listener that checks only for StakePlanName.
    /// </summary>
    internal static readonly PropertyChangedEventArgs StakePlan = new PropertyChangedEventArgs("StakePlan");
    internal static readonly PropertyChangedEventArgs StakePlanName = new PropertyChangedEventArgs("StakePlanName");
    internal static readonly PropertyChangedEventArgs StakePlanType = new PropertyChangedEventArgs("StakePlanType");
    internal static readonly PropertyChangedEventArgs START_BOT_AFTER_RELOAD = new PropertyChangedEventArgs("START_BOT_AFTER_RELOAD");
    internal static readonly PropertyChangedEventArgs StopOpt = new PropertyChangedEventArgs("StopOpt");
    /// <summary>
    /// Strategy, StrategyName, StrategyOpt and StrategyOptWithAttributes share a stem but are four
    /// distinct strings.
    /// </summary>
    internal static readonly PropertyChangedEventArgs Strategy = new PropertyChangedEventArgs("Strategy");
    internal static readonly PropertyChangedEventArgs StrategyName = new PropertyChangedEventArgs("StrategyName");
    internal static readonly PropertyChangedEventArgs StrategyOpt = new PropertyChangedEventArgs("StrategyOpt");
    internal static readonly PropertyChangedEventArgs StrategyOptWithAttributes = new PropertyChangedEventArgs("StrategyOptWithAttributes");
    /// <summary>
    /// TimeEnd and TimeStart are independent. Updating both bounds takes one raise per field.
    /// </summary>
    internal static readonly PropertyChangedEventArgs TimeEnd = new PropertyChangedEventArgs("TimeEnd");
    internal static readonly PropertyChangedEventArgs TimeStart = new PropertyChangedEventArgs("TimeStart");
    internal static readonly PropertyChangedEventArgs TIMEZONE = new PropertyChangedEventArgs("TIMEZONE");
    internal static readonly PropertyChangedEventArgs TRAILING = new PropertyChangedEventArgs("TRAILING");
    internal static readonly PropertyChangedEventArgs TrapSequence = new PropertyChangedEventArgs("TrapSequence");
    /// <summary>
    /// TriggerDownload and TriggerHistory are separate entries with no shared instance.
    /// </summary>
    internal static readonly PropertyChangedEventArgs TriggerDownload = new PropertyChangedEventArgs("TriggerDownload");
    internal static readonly PropertyChangedEventArgs TriggerHistory = new PropertyChangedEventArgs("TriggerHistory");
    internal static readonly PropertyChangedEventArgs TwoInARow = new PropertyChangedEventArgs("TwoInARow");
    internal static readonly PropertyChangedEventArgs UNSETTLED = new PropertyChangedEventArgs("UNSETTLED");
    /// <summary>
    /// USE_NTPSYNC and USE_QUICK_RESULTS are separate from QUICKWINNER_FROM_RESULTS above, despite
    /// the shared word in their strings.
    /// </summary>
    internal static readonly PropertyChangedEventArgs USE_NTPSYNC = new PropertyChangedEventArgs("USE_NTPSYNC");
    internal static readonly PropertyChangedEventArgs USE_QUICK_RESULTS = new PropertyChangedEventArgs("USE_QUICK_RESULTS");
    internal static readonly PropertyChangedEventArgs UserIdentificationDescription = new PropertyChangedEventArgs("UserIdentificationDescription");
    /// <summary>
    /// VIRTUAL_WALLET and VIRTUAL_WALLET_UK are distinct, so the suffixed name is not matched by a
    /// listener waiting for the shorter one.
    /// </summary>
    internal static readonly PropertyChangedEventArgs VIRTUAL_WALLET = new PropertyChangedEventArgs("VIRTUAL_WALLET");
    internal static readonly PropertyChangedEventArgs VIRTUAL_WALLET_UK = new PropertyChangedEventArgs("VIRTUAL_WALLET_UK");
    internal static readonly PropertyChangedEventArgs Website = new PropertyChangedEventArgs("Website");
    internal static readonly PropertyChangedEventArgs WHICH_FAV = new PropertyChangedEventArgs("WHICH_FAV");
    /// <summary>
    /// WINDOW_SIZE_HEIGHT and WINDOW_SIZE_WIDTH are two instances, so a resize that changes both
    /// needs two raises.
    /// </summary>
    internal static readonly PropertyChangedEventArgs WINDOW_SIZE_HEIGHT = new PropertyChangedEventArgs("WINDOW_SIZE_HEIGHT");
    internal static readonly PropertyChangedEventArgs WINDOW_SIZE_WIDTH = new PropertyChangedEventArgs("WINDOW_SIZE_WIDTH");
    internal static readonly PropertyChangedEventArgs WinnerBets = new PropertyChangedEventArgs("WinnerBets");
    internal static readonly PropertyChangedEventArgs WinnerMarkets = new PropertyChangedEventArgs("WinnerMarkets");
    /// <summary>
    /// A new entry needs an identifier not already declared here, since a duplicate member name
    /// does not compile. Its literal must repeat that identifier exactly for name-based listeners
    /// to match it.
    /// </summary>
    internal static readonly PropertyChangedEventArgs XTHFAVOURITE_EXCLUDE = new PropertyChangedEventArgs("XTHFAVOURITE_EXCLUDE");
    internal static readonly PropertyChangedEventArgs XTHFAVOURITE_ONLYIF_FAV = new PropertyChangedEventArgs("XTHFAVOURITE_ONLYIF_FAV");
}
