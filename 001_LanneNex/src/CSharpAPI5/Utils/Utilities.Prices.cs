using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Api_ng_sample_code.TO;
using GBE_Data.DataObjects;
using LanneNex;

namespace CSharpAPI5.Utils
{
    // Prices, favourites, no-bet reasons, traps and race names, as the bot and the main window use them.
    public static partial class Utilities
    {
        #region prices
        // Best price of each runner that has one (AllPrices: selection id -> price), stamped now.
        public static Form1.TimestampedPrices GetAllBackPrices(IList<MarketBook> books) { return BestPrices(books, true); }

        public static Form1.TimestampedPrices GetAllLayPrices(IList<MarketBook> books) { return BestPrices(books, false); }

        static Form1.TimestampedPrices BestPrices(IList<MarketBook> books, bool back)
        {
            var p = new Form1.TimestampedPrices { TimeStamp = Form1.Now().Ticks };
            foreach (Runner r in books[0].Runners)
            {
                var side = r.ExchangePrices == null ? null : back ? r.ExchangePrices.AvailableToBack : r.ExchangePrices.AvailableToLay;
                if (side != null && side.Count > 0) p[(int)r.SelectionId] = side[0].Price;
            }
            return p;
        }

        // Betdaq: PricesFor can be backed, PricesAgainst laid.
        public static Form1.TimestampedPrices BQ_GetAllBackPrices(Selection[] selections) { return BQ_BestPrices(selections, true); }

        public static Form1.TimestampedPrices BQ_GetAllLayPrices(Selection[] selections) { return BQ_BestPrices(selections, false); }

        static Form1.TimestampedPrices BQ_BestPrices(Selection[] selections, bool back)
        {
            var p = new Form1.TimestampedPrices { TimeStamp = Form1.Now().Ticks };
            foreach (Selection s in selections)
            {
                var side = back ? s.PricesFor : s.PricesAgainst;
                if (side != null && side.Length > 0) p[(int)s.Id] = (double)side[0].Price;
            }
            return p;
        }

        public static Runner[] GetRunnerPricesOfSelections(IList<MarketBook> books, int[] selectionIds)
        {
            return selectionIds.Select(id => GetRunnerPricesOfSelection(books, id)).Where(r => r != null).ToArray();
        }

        public static Runner GetRunnerPricesOfSelection(IList<MarketBook> books, int selectionId)
        {
            return books[0].Runners.FirstOrDefault(r => r.SelectionId == selectionId);
        }

        public static Selection[] BQ_GetRunnerPricesOfSelections(Selection[] selections, int[] selectionIds)
        {
            return selectionIds.Select(id => selections.FirstOrDefault(s => s.Id == id)).Where(s => s != null).ToArray();
        }

        // Sum of the implied chances (1/price) of the priced runners, 0 when none is priced.
        public static double GetBookPercentage(Dictionary<int, double> prices)
        {
            return prices.Values.Where(p => p > 0).Sum(p => 1 / p);
        }

        // Selection ids by price, shortest first (reverse: longest first), from the 0-based rank
        // 'from', at most count of them; maxPrice > 0 leaves out longer prices.
        public static int[] GetTheFavourites(Dictionary<int, double> prices, int from, int count = 1, bool reverse = false, double maxPrice = 0)
        {
            var priced = prices.Where(p => p.Value > 0 && (maxPrice <= 0 || p.Value <= maxPrice));
            return (reverse ? priced.OrderByDescending(p => p.Value) : priced.OrderBy(p => p.Value)).Skip(from).Take(count).Select(p => p.Key).ToArray();
        }

        // The selection at 0-based rank 'which' (0 = the favourite), or 0.
        public static int GetTheFavourite(Dictionary<int, double> prices, int which)
        {
            return GetTheFavourites(prices, which).FirstOrDefault();
        }

        // How far the lay price stands above the back price, in percent; null without a back price.
        public static double? CheckLayBackRatio(double layPrice, double backPrice)
        {
            if (backPrice <= 0) return null;
            return (layPrice / backPrice - 1) * 100;
        }

        // The price moved by ticks on the Betfair ladder; 0 ticks snaps it to the ladder.
        public static double GetDriftedPrice(double price, int ticks = 1)
        {
            return BetfairPriceIncrements.TickOffset(BetfairPriceIncrements.RoundtoNearestTick(price), ticks);
        }

        public static Dictionary<TKey, List<T>> CloneDictionary<TKey, T>(Dictionary<TKey, List<T>> d)
        {
            lock (d) return d.ToDictionary(p => p.Key, p => new List<T>(p.Value));
        }

        // Simulated orders from the per-market bet summaries ("runner|<M|U><B|L>size@price | ...")
        // that ReadMatchedBetsInSim builds.
        public static List<CurrentOrderSummary> MatchedBetsToMUBets(Dictionary<int, string> matchedBets)
        {
            var orders = new List<CurrentOrderSummary>();
            var bet = new Regex(@"^([A-Z])([BL]?)(\d+(?:\.\d+)?)@(\d+(?:\.\d+)?)$");
            foreach (var m in matchedBets)
            {
                long selectionId = 0;
                foreach (string part in m.Value.Split('|').Select(s => s.Trim()).Where(s => s != ""))
                {
                    Match b = bet.Match(part);
                    if (!b.Success)
                    {
                        string name = part.TrimStart(',');
                        selectionId = Form1.runnersNames.Where(r => r.Value == name).Select(r => (long)r.Key).FirstOrDefault();
                        continue;
                    }
                    orders.Add(new CurrentOrderSummary
                    {
                        MarketId = m.Key.ToString(), SelectionId = selectionId, BetId = "-1",
                        Status = b.Groups[1].Value == "M" ? OrderStatus.EXECUTION_COMPLETE : OrderStatus.EXECUTABLE,
                        Side = b.Groups[2].Value == "B" ? Side.BACK : Side.LAY,
                        PriceSize = new PriceSize { Size = double.Parse(b.Groups[3].Value, inv), Price = double.Parse(b.Groups[4].Value, inv) }
                    });
                }
            }
            return orders;
        }
        #endregion

        #region no-bet reasons
        // reasons: market -> selection (0 = the whole market) -> reasons. A type is held once.
        public static Dictionary<int, Dictionary<int, List<Reason>>> AddHighlightReason(int marketId, int selectionId, int type, Dictionary<int, Dictionary<int, List<Reason>>> reasons)
        {
            lock (reasons)
            {
                if (!reasons.ContainsKey(marketId)) reasons[marketId] = new Dictionary<int, List<Reason>>();
                if (!reasons[marketId].ContainsKey(selectionId)) reasons[marketId][selectionId] = new List<Reason>();
                if (!reasons[marketId][selectionId].Any(r => r.Type == type))
                    reasons[marketId][selectionId].Add(new Reason { Type = type, Time = Form1.Now() });
            }
            return reasons;
        }

        public static Dictionary<int, Dictionary<int, List<Reason>>> RemoveReasons(Dictionary<int, Dictionary<int, List<Reason>>> reasons, int marketId, int selectionId, int type)
        {
            lock (reasons)
            {
                if (reasons.ContainsKey(marketId) && reasons[marketId].ContainsKey(selectionId))
                {
                    reasons[marketId][selectionId].RemoveAll(r => r.Type == type);
                    if (reasons[marketId][selectionId].Count == 0) reasons[marketId].Remove(selectionId);
                }
            }
            return reasons;
        }

        // The selections of a market still to bet on that no blocking reason (type 50 or less) holds.
        public static int[] QualifiedSelections(int marketId)
        {
            if (!Form1.selectionsToPlace.ContainsKey(marketId)) return new int[0];
            Dictionary<int, List<Reason>> r;
            Form1.highlight_bet.TryGetValue(marketId, out r);
            return Form1.selectionsToPlace[marketId].Where(s => r == null || !r.ContainsKey(s) || !r[s].Any(p => p.Type <= 50)).ToArray();
        }
        #endregion

        #region markets and results
        // Shows a market's state in the grid's status column.
        public static void OutputMarketStatusWithImages2(Api_ng_sample_code.TO.MarketStatus status, bool inRunning, int rowHandle)
        {
            var row = Form1.maingridviewstatic().GetRow(rowHandle) as BFMarket;
            if (row == null) return;
            OutputMarketStatusWithImages2(status == Api_ng_sample_code.TO.MarketStatus.CLOSED ? Form1.MarketStatus.CLOSED
                : status == Api_ng_sample_code.TO.MarketStatus.SUSPENDED || status == Api_ng_sample_code.TO.MarketStatus.INACTIVE ? Form1.MarketStatus.SUSPENDED
                : inRunning ? Form1.MarketStatus.RUNNING : row.TurningInPlay ? Form1.MarketStatus.TURNINGINPLAY : Form1.MarketStatus.NONTURNINGINPLAY, inRunning, rowHandle);
        }

        public static void OutputMarketStatusWithImages2(Form1.MarketStatus status, bool inRunning, int rowHandle)
        {
            var view = Form1.maingridviewstatic();
            var row = view.GetRow(rowHandle) as BFMarket;
            if (row == null) return;
            row.MarketStatus = status;
            view.RefreshRowCell(rowHandle, view.Columns["MarketStatusIndex"]);
        }

        // The results feed (key of Form1.RequestResults) that settles a market; null without a market.
        public static int? GetResultType(BFMarket market)
        {
            if (market == null) return null;
            if (market.ExchangeID == 2) return Form1.BETFAIR_AUS;
            if (market.EventType == 4339) return Form1.GREY_RESULTS;
            if (market.EventType != 7) return Form1.BETFAIR_OTHERSPORTS;
            return market.Country == "GB" || market.Country == "IE" ? Form1.HORSE_RESULTS_UK : market.Country == "US" ? Form1.HORSE_RESULTS_US : Form1.HORSE_RESULTS_OTHER;
        }

        // Adds the market to the requests of its feed, or takes it off once its result is in.
        public static void DoRequestResult(int marketId, ref Dictionary<int, List<int>> requests, int? resultType, bool remove)
        {
            if (resultType == null) return;
            if (!requests.ContainsKey(resultType.Value)) requests[resultType.Value] = new List<int>();
            if (remove) requests[resultType.Value].Remove(marketId);
            else if (!requests[resultType.Value].Contains(marketId)) requests[resultType.Value].Add(marketId);
        }

        public static void CloseMarket(ref List<int> closedMarkets, int marketId, ref Dictionary<int, List<int>> requests, int? resultType, bool remove)
        {
            if (!closedMarkets.Contains(marketId)) closedMarkets.Add(marketId);
            DoRequestResult(marketId, ref requests, resultType, remove);
        }

        // The trap (leading number, "3. Name") of a market's first winner, or "".
        public static string GetWinnerTrap(int marketId)
        {
            string w;
            return Form1.winners.TryGetValue(marketId, out w) ? GetWinnerTrap(w) : "";
        }

        public static string GetWinnerTrap(string winners)
        {
            return Regex.Match(winners.Split('|', '\n')[0].Trim(), @"^\d+").Value;
        }

        // The runner whose name starts with the trap number ("3. Name"), or 0.
        public static int GetSelectionByTrap(Dictionary<int, string> runners, int trap)
        {
            return runners.Where(r => Regex.IsMatch(r.Value, @"^\s*" + trap + @"\.")).Select(r => r.Key).FirstOrDefault();
        }

        // The race number of "Doomben (AUS) R5 1200m" is "5"; "" when there is none.
        public static string GetRaceNumber(string marketName)
        {
            return Regex.Match(marketName, @"\bR(\d+)\b").Groups[1].Value;
        }

        // The country in brackets: "Doomben (AUS) R5" gives "AUS".
        public static string GetCountry(string marketName)
        {
            return Regex.Match(marketName, @"\(([^)]+)\)").Groups[1].Value;
        }

        // Betfair's short UK venue names (the courses of Abbreviations.UK_H_Source1 and the dog
        // tracks) written out in full at the start of a name: "Romf A5 480m" -> "Romford A5 480m".
        static readonly string[] dogTracks = { "Romf", "Romford", "Sheff", "Sheffield", "Monm", "Monmore", "Towc", "Towcester",
            "Crayfd", "Crayford", "Kinsl", "Kinsley", "Newc", "Newcastle", "Notts", "Nottingham", "PBarr", "Perry Barr",
            "Pboro", "Peterborough", "SunD", "Sunderland", "Swin", "Swindon", "CPark", "Central Park", "Donc", "Doncaster",
            "Sitt", "Sittingbourne", "Wimbl", "Wimbledon", "PGran", "Pelaw Grange", "Harl", "Harlow", "Henl", "Henlow" };

        static readonly List<KeyValuePair<string, string>> fullNames = Abbreviations.UK_H_Source1
            .Select(p => new KeyValuePair<string, string>(p.Key, Regex.Replace(p.Value, "(?<=[a-z])(?=[A-Z])", " ")))
            .Concat(Enumerable.Range(0, dogTracks.Length / 2).Select(i => new KeyValuePair<string, string>(dogTracks[2 * i], dogTracks[2 * i + 1])))
            .ToList();

        public static string BetfairToFullnameName(string name)
        {
            foreach (var p in fullNames)
                if (Regex.IsMatch(name, "^\\s*" + Regex.Escape(p.Key) + "\\b", RegexOptions.IgnoreCase))
                    return Regex.Replace(name, "^\\s*" + Regex.Escape(p.Key), p.Value, RegexOptions.IgnoreCase);
            return name;
        }
        #endregion
    }
}
