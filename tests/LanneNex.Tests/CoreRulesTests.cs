using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Api_ng_sample_code;
using Api_ng_sample_code.TO;
using CSharpAPI5;
using CSharpAPI5.Utils;
using Xunit;

namespace LanneNex.Tests
{
    // The rules of the core classes that the jobs rest on: the property store behind the login
    // window, the bot's price checks over prices filled as the price handler fills them, the
    // race-name helpers of results matching and the JSON-RPC error path.
    public class CoreRulesTests
    {
        static T C<T>(Control f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        // Opens the login window as Form1_Load does (its Load reads the store) and hands it to a.
        static void Login(Action<frmLogin> a)
        {
            var login = new frmLogin();
            try { login.Show(); Application.DoEvents(); a(login); }
            finally { login.Close(); login.Dispose(); }
        }

        [Fact]
        public void LoginWindowKeepsItsPropertiesWithTheUsernameEncrypted()
        {
            _ = TestEnv.Stand;
            string dir = TestEnv.WorkFolder();
            InstanceManager.common_directory = Path.Combine(dir, "Common") + Path.DirectorySeparatorChar;
            var encrypted = new Dictionary<string, string> { { "login_username", "WeldeRex" } };   // as btnLogin_Click

            Login(l =>
            {
                Assert.Equal("", C<Control>(l, "login_username").Text);
                Assert.Equal("8080", Utilities.GetProperty("proxy_port"));        // defaults stored, any key case
                Assert.Equal("127.0.0.1", Utilities.GetProperty("PROXY_HOST"));
                Assert.Equal("0", Utilities.GetProperty("LOGIN_REMEMBER"));
                C<Control>(l, "login_username").Text = "alice";
                Utilities.SaveControlProperty(new List<Control> { C<Control>(l, "login_username") }, encrypted);
                C<XCheckBox>(l, "login_remember").Checked = true;               // saved by its handler
            });
            string stored = Utilities.GetProperty("LOGIN_USERNAME");
            Assert.DoesNotContain("alice", File.ReadAllText(Path.Combine(dir, "properties.conf")));
            Assert.Equal("alice", EncDec.Decrypt(stored, "WeldeRex"));
            Assert.Equal("1", Utilities.GetProperty("LOGIN_REMEMBER"));

            // The next start keeps the saved values (defaults only fill missing keys) and shows them.
            Login(l =>
            {
                Assert.Equal("alice", C<Control>(l, "login_username").Text);
                Assert.True(C<XCheckBox>(l, "login_remember").Checked);
                C<XCheckBox>(l, "login_remember").Checked = false;
            });
            Assert.Equal(stored, Utilities.GetProperty("LOGIN_USERNAME"));
            Login(l => Assert.Equal("", C<Control>(l, "login_username").Text));  // not remembered
        }

        // One market's book as listMarketBook returns it: best price first, some runners unpriced.
        static List<MarketBook> Book(params (long id, double[] back, double[] lay)[] rs) => new List<MarketBook>
        {
            new MarketBook { MarketId = "1.990001", Runners = rs.Select(r => new Runner
            {
                SelectionId = r.id,
                ExchangePrices = r.back == null ? null : new ExchangePrices
                {
                    AvailableToBack = r.back.Select(p => new PriceSize { Price = p, Size = 10 }).ToList(),
                    AvailableToLay = r.lay.Select(p => new PriceSize { Price = p, Size = 10 }).ToList()
                }
            }).ToList() }
        };

        [Fact]
        public void BotPriceChecksPickFavouritesAndMeasureBookAndRatio()
        {
            var books = Book((11, new[] { 3.0, 2.9 }, new[] { 3.1, 3.2 }), (12, new[] { 4.0 }, new[] { 4.4 }),
                             (13, new[] { 3.0 }, new[] { 3.2 }), (14, new double[0], new double[0]), (15, null, null));
            // As the price handler (Form1.PriceUpdates.cs) fills AllPrices/AllPrices2 for each side.
            var backs = Utilities.GetAllBackPrices(books);
            var lays = Utilities.GetAllLayPrices(books);
            Assert.Equal(new[] { 11, 12, 13 }, backs.Keys.OrderBy(k => k));
            Assert.Equal(3.1, lays[11]);

            // Book (Bot.cs multiplies by 100; 0 = no usable prices = outside the book).
            Assert.Equal(100.0 / 3 + 25 + 100.0 / 3, Utilities.GetBookPercentage(backs) * 100, 6);
            Assert.Equal(0, Utilities.GetBookPercentage(new Form1.TimestampedPrices()));

            // Favourites: shortest first, a tie kept in the book's order, unpriced runners left out.
            Assert.Equal(new[] { 11, 13, 12 }, Utilities.GetTheFavourites(backs, 0, 100));
            Assert.Equal(new[] { 12, 11, 13 }, Utilities.GetTheFavourites(backs, 0, 100, true));
            Assert.Equal(new[] { 13, 12 }, Utilities.GetTheFavourites(backs, 1, 2));   // WHICH_FAV 2, two selections
            Assert.Equal(11, Utilities.GetTheFavourite(backs, 0));
            Assert.Equal(13, Utilities.GetTheFavourite(lays, 1));
            Assert.Equal(0, Utilities.GetTheFavourite(backs, 3));                     // no such rank: blocks the scenario
            Assert.Empty(Utilities.GetTheFavourites(backs, 3));

            // Back/lay ratio, with Bot.cs's arguments for either side: lay 4.4 over back 4.0 is 10%.
            foreach (var lay in new[] { false, true })
            {
                var all = lay ? lays : backs; var all2 = lay ? backs : lays;
                Assert.Equal(10, Utilities.CheckLayBackRatio(lay ? all[12] : all2[12], lay ? all2[12] : all[12]).Value, 6);
            }
            Assert.Null(Utilities.CheckLayBackRatio(4.4, 0));

            // A price snapped to the ladder (the manual bet's price) is the ladder's own value, which
            // the exchange takes: 4.1, not 4.1000000000000005.
            Assert.Equal(4.1, Utilities.GetDriftedPrice(4.1, 0));
        }

        [Fact]
        public void ReasonsOfTypeFiftyOrLessKeepASelectionFromBeingQualified()
        {
            const int m = 990002;
            if (Form1.selectionsToPlace == null) Form1.selectionsToPlace = new Dictionary<int, List<int>>();
            Form1.selectionsToPlace[m] = new List<int> { 11, 12, 13, 14 };
            try
            {
                // As Bot.cs sets them; a type is held once.
                Form1.highlight_bet = Utilities.AddHighlightReason(m, 12, Constants.NO_BET_BACK_LAY_RATIO, Form1.highlight_bet);
                Form1.highlight_bet = Utilities.AddHighlightReason(m, 12, Constants.NO_BET_BACK_LAY_RATIO, Form1.highlight_bet);
                Form1.highlight_bet = Utilities.AddHighlightReason(m, 13, Constants.NO_BET_DUTCHING_MIN_BOOK, Form1.highlight_bet);
                Form1.highlight_bet = Utilities.AddHighlightReason(m, 14, 50, Form1.highlight_bet);
                Assert.Equal(new[] { 11, 13 }, Utilities.QualifiedSelections(m));
                Form1.highlight_bet = Utilities.RemoveReasons(Form1.highlight_bet, m, 12, Constants.NO_BET_BACK_LAY_RATIO);
                Assert.Equal(new[] { 11, 12, 13 }, Utilities.QualifiedSelections(m));
                Assert.Empty(Utilities.QualifiedSelections(m + 1));
            }
            finally { Form1.selectionsToPlace.Remove(m); Form1.highlight_bet.Remove(m); }
        }

        [Fact]
        public void RaceNamesGiveTheRaceCountryAndFullVenueResultsAreMatchedBy()
        {
            Assert.Equal("5", Utilities.GetRaceNumber("Doomben (AUS) R5 1200m"));
            Assert.Equal("10", Utilities.GetRaceNumber("Randwick (AUS) R10"));
            Assert.Equal("", Utilities.GetRaceNumber("Romford A5 480m"));          // no race: the Tab pass stops
            Assert.Equal("AUS", Utilities.GetCountry("Doomben (AUS) R5 1200m"));
            Assert.Equal("Romford A5 480m", Utilities.BetfairToFullnameName("Romf A5 480m"));
            Assert.Equal("Market Rasen", Utilities.BetfairToFullnameName("MRas"));
            Assert.Equal("romford", Utilities.BetfairToFullnameName("romford"));   // already full: kept
            Assert.Equal("Ascot", Utilities.BetfairToFullnameName("Ascot"));
        }

        // A stake below the minimum (placed above it, cancelled down, replaced at
        // its price) comes back placed and matched.
        [Fact]
        public void AStakeBelowTheMinimumComesBackPlacedAndMatched()
        {
            var x = TestEnv.Stand.Exchange;
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            var m = x.Locked(() => x.Markets.First(k => k.Id.StartsWith("1.") && k.StartTime > x.UtcNow().AddMinutes(10)));
            var r = m.Runners[0];
            PlaceExecutionReport rep = null;
            PlaceBetTask.OnPlaceBetDelegate got = (mid, resp, respAU, min, price, sel, side) => rep = resp;
            PlaceBetTask.OnPlaceBet += got;
            try { new PlaceBetTask((int)m.Number, (int)r.SelectionId, 0, Side.BACK, r.Price, 0.5, 1, 2, r.Price, false, 0, false).PerformTask(); }
            finally { PlaceBetTask.OnPlaceBet -= got; }
            var bet = x.Locked(() => x.Bets.Single(b => b.BetId.ToString() == rep.InstructionReports[0].BetId));
            Assert.Equal(new[] { 0.5, r.Price }, new[] { bet.SizeMatched, bet.PriceMatched });
        }

        // A market with a full page of 100 settled orders: the next page is asked from record
        // 100, so the history task ends and reports the 100.
        [Fact]
        public void AFullPageOfSettledOrdersIsFollowedByTheNextPage()
        {
            var x = TestEnv.Stand.Exchange;
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            var m = x.Locked(() => x.Markets.First(k => k.Id.StartsWith("1.") && k.StartTime > x.UtcNow().AddMinutes(10)));
            x.Locked(() => { for (int i = 0; i < 100; i++) x.Bets.Add(new Stubs.Servers.Bet { BetId = 900000 + i, Username = "demo", MarketId = m.Id, SelectionId = m.Runners[0].SelectionId, Side = "BACK", Price = 2, Size = 2, SizeMatched = 2, PriceMatched = 2, Profit = -2, Outcome = "LOST", PlacedDate = x.UtcNow(), SettledDate = x.UtcNow() }); return 0; });
            var first = new MatchedBet(new CurrentOrderSummary { MarketId = m.Id, PriceSize = new PriceSize(), PlacedDate = DateTime.UtcNow.AddMinutes(-1) }, "UK");
            ClearedOrderSummaryReport got = null;
            GetBetHistoryTask.OnGetBetHistoryDelegate h = (uk, au, mid, settled, n) => { if (settled) got = uk; };
            GetBetHistoryTask.OnGetBetHistory += h;
            var task = new Thread(new GetBetHistoryTask((int)m.Number, (int)Exchanges.UK, first).PerformTask) { IsBackground = true };
            task.Start();
            try { Assert.True(task.Join(20000), "the history task ends"); }
            finally { GetBetHistoryTask.OnGetBetHistory -= h; x.Locked(() => x.Bets.RemoveAll(b => b.BetId >= 900000)); }
            Assert.Equal(100, got.ClearedOrders.Count);
        }

        // A current order's bets-file line (market id with its "1." prefix) reads back as its bet.
        [Fact]
        public void ACurrentOrdersLineReadsBackWithItsMarket()
        {
            var o = new CurrentOrderSummary { MarketId = "1.123456", SelectionId = 7, BetId = "55", Side = Side.BACK, Status = OrderStatus.EXECUTION_COMPLETE, PriceSize = new PriceSize { Price = 3, Size = 2 }, PlacedDate = DateTime.UtcNow };
            var bet = MatchedBet.ParseMU(MatchedBet.Output(o, "UK").Split(';'));
            Assert.Equal(new[] { 123456, 7 }, new[] { bet.MarketId, bet.SelectionId });
        }

        // An event type's own market name, written without pipes (golf "Winner", baseball "Match
        // Odds (Listed)"), lets its markets in; a name it doesn't hold does not.
        [Fact]
        public void AnEventTypesOwnMarketNameLetsItsMarketsIn()
        {
            var decide = typeof(FormMarkets).GetMethod("DecideAboutMarket", BindingFlags.NonPublic | BindingFlags.Static);
            Func<string, string, object> d = (type, name) => decide.Invoke(null, new object[] { new List<string> { type, "1" }, new List<string> { "Event", name }, "GB" });
            Assert.Equal(FormMarkets.MarketAppearance.ACTIVE, d("3", "Winner"));
            Assert.Equal(FormMarkets.MarketAppearance.ACTIVE, d("7511", "Match Odds (Listed)"));
            Assert.Equal(FormMarkets.MarketAppearance.INACTIVE, d("3", "Top 5 Finish"));
        }

        [Fact]
        public void AnExpiredSessionComesBackAsTheServicesException()
        {
            _ = TestEnv.Stand;
            string saved = Constants.sessionToken;
            Constants.sessionToken = "expired";
            try
            {
                var client = new JsonRpcClient(Constants.url, Constants.appId, Constants.sessionToken);
                Assert.Equal("INVALID_SESSION_INFORMATION", Assert.Throws<APINGException>(() => client.listEventsUk(new MarketFilter())).ErrorCode);
                Assert.Equal("INVALID_SESSION_INFORMATION", Assert.Throws<APINGException>(() => client.getAccountFundsUk()).ErrorCode);
                Assert.Null(client.listMarketBookUk(new List<string> { "1.1" }, new PriceProjection()));   // callers null-check
            }
            finally { Constants.sessionToken = saved; }
        }
    }
}
