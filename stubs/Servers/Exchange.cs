// Stand-in for the betting exchanges' state (Betfair and Betdaq): a day of racing markets read from
// data/racing.json with start times relative to the moment the stand-in starts, accounts with funds,
// bets matched at the offered price, and markets settled with a winner once their start is past.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace LanneNex.Stubs.Servers
{
    public class Runner
    {
        public long SelectionId;
        public string Name;
        public int Cloth;
        public double Price;
        public double LayPrice => Ticks.Next(Price);
    }

    public class Market
    {
        public string Id;          // "1.<n>" for the UK exchange, "2.<n>" for Australia
        public long Number;
        public string Name, Venue, CountryCode, EventTypeId, EventTypeName, EventId;
        public DateTime StartTime; // UTC
        public List<Runner> Runners = new List<Runner>();
        public long WinnerId;
        public bool Settled;
        public string Exchange => CountryCode == "AU" ? "AUS" : "UK";
    }

    public class Bet
    {
        public long BetId;
        public string Username, MarketId, Side, PersistenceType = "LAPSE", OrderType = "LIMIT";
        public long SelectionId;
        public double Price, Size, SizeMatched, PriceMatched, Profit;
        public DateTime PlacedDate, SettledDate;
        public string Status = "EXECUTABLE";   // EXECUTABLE, EXECUTION_COMPLETE
        public string Outcome;                 // null until settled: WON, LOST, LAPSED, CANCELLED
        public double Liability => Side == "LAY" ? SizeMatched * (PriceMatched - 1) + (Size - SizeMatched) * (Price - 1) : Size;
    }

    public class Account
    {
        public string Username, Password, Currency, Email;
        public double Balance;
    }

    /// <summary>Betfair's price ladder, used for the lay side and for valid prices.</summary>
    public static class Ticks
    {
        static readonly double[,] Bands = { { 1.01, 2, 0.01 }, { 2, 3, 0.02 }, { 3, 4, 0.05 }, { 4, 6, 0.1 }, { 6, 10, 0.2 }, { 10, 20, 0.5 }, { 20, 30, 1 }, { 30, 50, 2 }, { 50, 100, 5 }, { 100, 1000, 10 } };

        public static double Next(double price)
        {
            for (int i = 0; i < Bands.GetLength(0); i++)
                if (price < Bands[i, 1]) return Math.Round(price + Bands[i, 2], 2);
            return 1000;
        }

        /// <summary>The ladder's price nearest to price.</summary>
        public static double Nearest(double price)
        {
            for (int i = 0; i < Bands.GetLength(0); i++)
                if (price < Bands[i, 1]) return Math.Round(Bands[i, 0] + Math.Round((price - Bands[i, 0]) / Bands[i, 2]) * Bands[i, 2], 2);
            return 1000;
        }
    }

    public class Exchange
    {
        readonly object sync = new object();
        public readonly List<Market> Markets = new List<Market>();
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();   // token -> username
        public readonly List<Bet> Bets = new List<Bet>();
        public readonly TimeSpan SettleAfter;
        long nextBetId = 100000;

        /// <summary>The stand-in's clock; a test may move it on to see markets start and settle.</summary>
        public Func<DateTime> UtcNow = () => DateTime.UtcNow;

        public Exchange(string dataFile)
        {
            var data = JObject.Parse(File.ReadAllText(dataFile));
            foreach (var a in data["accounts"])
                Accounts[(string)a["username"]] = new Account { Username = (string)a["username"], Password = (string)a["password"], Balance = (double)a["funds"], Currency = (string)a["currency"], Email = (string)a["email"] };
            SettleAfter = TimeSpan.FromMinutes((double)data["settleAfterMinutes"]);
            var start = DateTime.UtcNow;
            start = start.AddTicks(-(start.Ticks % TimeSpan.TicksPerMinute));
            long number = 180000000, selection = 9000000, evt = 29000000;
            foreach (var m in data["meetings"])
            {
                var first = start.AddMinutes((double)m["firstRaceInMinutes"]);
                int i = 0;
                evt++;
                foreach (var r in m["races"])
                {
                    var market = new Market
                    {
                        Number = ++number, Name = (string)r["name"], Venue = (string)m["venue"], CountryCode = (string)m["countryCode"],
                        EventTypeId = (string)m["eventTypeId"], EventTypeName = (string)m["eventTypeName"], EventId = evt.ToString(),
                        StartTime = first.AddMinutes(i++ * (double)m["everyMinutes"])
                    };
                    market.Id = (market.CountryCode == "AU" ? "2." : "1.") + market.Number;
                    int cloth = 0;
                    foreach (var run in r["runners"])
                        market.Runners.Add(new Runner { SelectionId = ++selection, Name = (string)run[0], Price = Ticks.Nearest((double)run[1]), Cloth = ++cloth });
                    Markets.Add(market);
                }
            }
        }

        public T Locked<T>(Func<T> f) { lock (sync) { Settle(); return f(); } }

        public Market Find(string marketId) => Markets.FirstOrDefault(m => m.Id == marketId || m.Number.ToString() == marketId);

        public string Status(Market m) => m.Settled ? "CLOSED" : "OPEN";

        public bool InPlay(Market m) => !m.Settled && UtcNow() >= m.StartTime;

        public string Login(string username, string password)
        {
            lock (sync)
            {
                if (username == null || !Accounts.TryGetValue(username, out var a) || a.Password != password) return null;
                var token = Guid.NewGuid().ToString("N");
                Sessions[token] = a.Username;
                return token;
            }
        }

        public Account AccountOf(string token)
        {
            lock (sync) return token != null && Sessions.TryGetValue(token, out var u) ? Accounts[u] : null;
        }

        public double Exposure(string username) => Bets.Where(b => b.Username == username && b.Outcome == null).Sum(b => b.Liability);

        public double Available(Account a) => Math.Round(a.Balance - Exposure(a.Username), 2);

        /// <summary>Places one bet; returns the error code or null. A back is matched when its price is
        /// at or below the runner's price, a lay when its price is at or above the lay price.</summary>
        public string Place(Account a, string marketId, long selectionId, string side, double price, double size, string persistence, string orderType, out Bet bet)
        {
            bet = null;
            lock (sync)
            {
                Settle();
                var m = Find(marketId);
                var r = m?.Runners.FirstOrDefault(x => x.SelectionId == selectionId);
                if (m == null || m.Settled) return "MARKET_NOT_OPEN_FOR_BETTING";
                if (r == null) return "RUNNER_REMOVED";
                // Only a size above zero and a price from 1.01 to 1000 are checked, and a price
                // outside that range gives INVALID_BET_SIZE; the Betfair exchange also rejects
                // prices that are off its ladder, reports bad odds as INVALID_ODDS, and enforces a
                // minimum stake.
                if (size <= 0 || price < 1.01 || price > 1000) return "INVALID_BET_SIZE";
                bet = new Bet
                {
                    BetId = ++nextBetId, Username = a.Username, MarketId = m.Id, SelectionId = selectionId, Side = side, Price = price, Size = size,
                    PersistenceType = persistence ?? "LAPSE", OrderType = orderType ?? "LIMIT", PlacedDate = UtcNow()
                };
                // Any order type other than LIMIT is matched at once at the runner's price,
                // whereas Betfair matches starting-price bets only at the starting price when the
                // market turns in play.
                bool bsp = bet.OrderType != "LIMIT";
                if (bsp || (side == "BACK" ? price <= r.Price : price >= r.LayPrice))
                {
                    // A bet that meets the price is always matched in full, at once. The real
                    // exchange matches only against money other users offer, so a bet there can be
                    // partly matched.
                    bet.SizeMatched = size;
                    bet.PriceMatched = bsp || side == "BACK" ? r.Price : r.LayPrice;
                    bet.Status = "EXECUTION_COMPLETE";
                }
                if (bet.Liability > Available(a)) { bet = null; return "INSUFFICIENT_FUNDS"; }
                Bets.Add(bet);
                return null;
            }
        }

        /// <summary>Cancels the unmatched part of a bet, or reduces it by sizeReduction.</summary>
        public double Cancel(Bet b, double? sizeReduction)
        {
            var open = b.Size - b.SizeMatched;
            var cut = Math.Min(open, sizeReduction ?? open);
            b.Size -= cut;
            if (b.Size <= b.SizeMatched)
            {
                b.Status = "EXECUTION_COMPLETE";
                if (b.SizeMatched == 0) { b.Outcome = "CANCELLED"; b.SettledDate = UtcNow(); }
            }
            return cut;
        }

        /// <summary>Settles every market whose start is past by SettleAfter: the winner is drawn from the
        /// runners weighted by their chances (1/price), seeded by the market, so it is the same every time.</summary>
        void Settle()
        {
            var now = UtcNow();
            foreach (var m in Markets.Where(x => !x.Settled && now >= x.StartTime + SettleAfter))
            {
                var rnd = new Random((int)(m.Number % int.MaxValue));
                double total = m.Runners.Sum(r => 1 / r.Price), pick = rnd.NextDouble() * total;
                m.WinnerId = m.Runners.Last().SelectionId;
                foreach (var r in m.Runners)
                {
                    pick -= 1 / r.Price;
                    if (pick <= 0) { m.WinnerId = r.SelectionId; break; }
                }
                m.Settled = true;
                foreach (var b in Bets.Where(x => x.MarketId == m.Id && x.Outcome == null))
                {
                    b.SettledDate = m.StartTime + SettleAfter;
                    // Unmatched bets stay EXECUTABLE through the race and lapse only here,
                    // whatever their PersistenceType. On Betfair the unmatched part of a LAPSE bet
                    // lapses when the market turns in play.
                    if (b.SizeMatched == 0) { b.Outcome = "LAPSED"; continue; }
                    bool won = (b.SelectionId == m.WinnerId) == (b.Side == "BACK");
                    double stake = b.SizeMatched, gain = b.Side == "BACK" ? stake * (b.PriceMatched - 1) : stake;
                    double loss = b.Side == "BACK" ? stake : stake * (b.PriceMatched - 1);
                    // Winnings are credited with no commission taken off, unlike Betfair, which
                    // charges commission on a market's net winnings.
                    b.Profit = Math.Round(won ? gain : -loss, 2);
                    b.Outcome = won ? "WON" : "LOST";
                    b.Status = "EXECUTION_COMPLETE";
                    Accounts[b.Username].Balance += b.Profit;
                }
            }
        }
    }
}
