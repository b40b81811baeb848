using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex.Stake_Plans;
using LanneNex.Stubs.Servers;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using Market = LanneNex.Stubs.Servers.Market;

namespace LanneNex.Tests
{
    // The main window behind the licence (Betfair login against the stand-in, then the after-login
    // start), once for the class, on a thread of its own that keeps its message loop running: the
    // program's tasks invoke onto it. The day's horse and greyhound markets are loaded into it.
    public class MainWindowFixture
    {
        public Form1 Form;
        public string Folder;
        public Exchange X => TestEnv.Stand.Exchange;

        public MainWindowFixture()
        {
            var stand = TestEnv.Stand;
            Folder = TestEnv.WorkFolderWithDatabase();
            Settings1.Default.EXCHANGE = "BETFAIR";   // the login window's exchange choice
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            Assert.Equal("OK", LoginTask.resp.Error);
            Form1.loginStatus = "OK";
            Form = StartMainWindow();

            // Load New Markets as the schedule's reload does it (the markets window without its dialog).
            Form1.InO.LoadOptions.EventTypes = new List<int> { 7, 4339 };
            Assert.Equal(DialogResult.OK, LanneNex.FormMarkets.LoadHeadless());
            Ui(() => Form.ReloadRaces(true));
            Until(() => Form1.mainDataSource.Count > 0 && Form1.mainDataSource.All(m => Form1.AllRunners.ContainsKey(m.MarketId) && Form1.AllRunners[m.MarketId].Count > 0
                && Form1.AllPrices != null && Form1.AllPrices.ContainsKey(m.MarketId)), () => "runners and prices of the loaded markets in " + Folder + ": "
                + string.Join(",", Form1.mainDataSource.Select(m => m.MarketId + "/" + (Form1.AllRunners.ContainsKey(m.MarketId) ? Form1.AllRunners[m.MarketId].Count : -1) + "/" + (Form1.AllPrices?.ContainsKey(m.MarketId)))));
        }

        // The after-login start on a thread of its own, which then runs the window's message loop.
        public static Form1 StartMainWindow()
        {
            var ready = new ManualResetEventSlim();
            Exception err = null;
            var ui = new Thread(() =>
            {
                try { Form1.mainform = new Form1(); Form1.mainform.StartAfterLogin(); }   // kept as mainform, as Main does
                catch (Exception ex) { err = ex; }
                ready.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.Wait(60000), "main window start");
            if (err != null) throw err;
            return Form1.mainform;
        }

        public void Ui(Action a) => Form.Invoke(a);
        public object Call(string method, params object[] args) =>
            Form.Invoke(new Func<object>(() => typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args)));
        public T Field<T>(string name) => (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Form);

        public static void Until(Func<bool> cond, string what, int ms = 20000) => Until(cond, () => what, ms);
        public static void Until(Func<bool> cond, Func<string> what, int ms = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                if (DateTime.Now > end) throw new XunitException("timed out waiting for " + what() + " (" + Directory.GetCurrentDirectory() + ")");
                Thread.Sleep(50);
            }
        }

        public static int Id(Market m) => (int)m.Number;
        public Market Find(Func<Market, bool> f) => X.Locked(() => X.Markets.First(m => Form1.mainDataSource.Any(b => b.MarketId == Id(m)) && f(m)));
        public List<Bet> BetsOn(Market m) => X.Locked(() => X.Bets.Where(b => b.MarketId == m.Id && b.Username == "demo").ToList());
        // Minutes from now to the market's start (on the stand-in's own clock).
        public double In(Market m) => (m.StartTime - DateTime.UtcNow).TotalMinutes;
    }

    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase => cases.OrderBy(c => c.TestMethod.Method.Name);
    }

    // J7-J13 (markets, bot, simulation, manual bet, wallet, settlement) with the rules
    // they rest on. The tests share the window and run in name order: J13 moves the stand-in's
    // clock on, which settles markets for good.
    [TestCaseOrderer("LanneNex.Tests.ByName", "LanneNex.Tests")]
    public class MarketsBetsTests : IClassFixture<MainWindowFixture>
    {
        readonly MainWindowFixture w;
        public MarketsBetsTests(MainWindowFixture w) { this.w = w; Form1.InO.BetOpt.SIMULATION_MODE = false; }   // real bets unless a test says

        static string Date => Form1.selected_date.ToString("yyyyMMdd");

        // Kempton (UK horses, every 30 minutes) races still to come: J9 bets on the next but one,
        // J11 on the one after, J10 simulates on the next.
        Market Kempton(int i) => w.X.Locked(() => w.X.Markets.Where(m => m.Venue == "Kempton" && w.In(m) > 5).OrderBy(m => m.StartTime).ElementAt(i));

        [Fact]
        public void J07_MarketsLoadWithRunnersAndPricesAndReadBackByDate()
        {
            var open = w.X.Locked(() => w.X.Markets.Where(m => !m.Settled && (m.EventTypeId == "7" || m.EventTypeId == "4339")).ToList());
            Assert.NotEmpty(Form1.mainDataSource);
            foreach (var bf in Form1.mainDataSource)
            {
                var m = open.Single(x => MainWindowFixture.Id(x) == bf.MarketId);
                // Runner names come with their saddle cloth in front ("3. Sea Breeze").
                Assert.Equal(m.Runners.Select(r => r.Name.Contains(r.Cloth.ToString()) ? r.Name : r.Cloth + ". " + r.Name), m.Runners.Select(r => Form1.AllRunners[bf.MarketId][(int)r.SelectionId]));
                bool lay = Form1.InO.BetOpt.BET_TYPE == Side.LAY;
                foreach (var r in m.Runners)
                    Assert.Equal(lay ? r.LayPrice : r.Price, Form1.AllPrices[bf.MarketId][(int)r.SelectionId]);
            }
            Assert.Contains(Form1.mainDataSource, b => b.MarketId == MainWindowFixture.Id(Kempton(0)));

            // The date chooser reads the day's data file back into the grid.
            var ids = Form1.mainDataSource.Select(b => b.MarketId).ToList();
            Assert.True(File.Exists("data" + Date + ".txt"));
            w.Ui(() => Form1.mainDataSource.Clear());
            w.Call("datechooser_SelectedIndexChanged", Form1.selected_date);
            Assert.Equal(ids, Form1.mainDataSource.Select(b => b.MarketId).ToList());
        }

        [Fact]
        public void J08_SelectAllInvertAndRemoveMarket()
        {
            w.Call("selectallButtonItem_ItemClick", null, null);
            Assert.All(Form1.mainDataSource, b => Assert.True(b.Selected));
            Assert.Equal(Form1.mainDataSource.Count, Form1.ReadBetsFile().Rows.Count);
            w.Call("barButtonItem4_ItemClick", null, null);
            Assert.All(Form1.mainDataSource, b => Assert.False(b.Selected));
            Assert.Equal(0, Form1.ReadBetsFile().Rows.Count);

            var last = Form1.mainDataSource.Last();
            var view = w.Field<DevExpress.XtraGrid.Views.Grid.GridView>("mainGridView");
            w.Ui(() => view.FocusedRowHandle = Form1.rowsmapHandle[last.MarketId]);
            w.Call("removemarkeatBarButtonItem_ItemClick", null, null);
            Assert.DoesNotContain(last, Form1.mainDataSource);
            Assert.DoesNotContain("\"MarketId\":" + last.MarketId, File.ReadAllText("data" + Date + ".txt").Replace(" ", ""));
            w.Ui(() => w.Form.ReloadRaces(false));   // Load New Markets brings it back
            Assert.Contains(Form1.mainDataSource, b => b.MarketId == last.MarketId);
        }

        // The fixed stake plan with the given stake, as the options grid sets it.
        void FixedStake(double stake)
        {
            w.Ui(() =>
            {
                Form1.InO.StakePlan = Form1.InO.BetOpt.BET_TYPE == Side.LAY ? typeof(SP_FixedLay) : typeof(SP_FixedBack);
                Form1.InO.GetCurrentSPOpt<SP_FixedValue>().InitialStake = stake;
            });
            w.Call("CalculateNextStake_Global");
            Assert.Equal(stake, Form1.next_stake_bet);
        }

        [Fact]
        public void J09_BotPlacesThePlannedStakeAndFollowsTheBet()
        {
            var m = Kempton(1);
            int mid = MainWindowFixture.Id(m);
            FixedStake(2.5);
            Form1.InO.BetOptTop.SECONDS_BEFORE_PLACE_BET = 3600;   // the race (within the hour) is due
            var bf = Form1.mainDataSource.Single(b => b.MarketId == mid);
            w.Ui(() => { bf.Selected = true; w.Form.UpdateActiveRaces(); });
            // The wallet has its first answer (the clock timer asks for it) before Start is pressed:
            // a bot refused for want of funds keeps the selection blocked.
            MainWindowFixture.Until(() => Form1.realaccount > 0, "the funds");
            w.Call("StartButton_Click", null, EventArgs.Empty);
            try
            {
                MainWindowFixture.Until(() => w.BetsOn(m).Count > 0, () => "the bot's bet; reasons: " +
                    string.Join(",", Form1.highlight_bet.ContainsKey(mid) ? Form1.highlight_bet[mid].SelectMany(p => p.Value.Select(r => p.Key + ":" + r.Type)) : new string[0]));
            }
            finally { w.Call("StopButton_Click", null, EventArgs.Empty); }
            var bet = w.BetsOn(m).Single();
            Assert.Equal(2.5, bet.Size);
            Assert.Equal(Form1.InO.BetOpt.BET_TYPE.ToString(), bet.Side);
            Assert.Contains((int)bet.SelectionId, Form1.selectionsToPlace[mid]);
            // The current orders come back into the bot's bets.
            MainWindowFixture.Until(() => Form1.MatchedBets.Any(b => b.BetId == bet.BetId.ToString()), "the bet among the matched bets");

            // A failed placement (the exchange refuses it) frees the market in the UK branch too.
            Assert.Contains(mid, Form1.placedBets);
            Bot.PlaceBet(true, false, mid, 1, Side.BACK, 3, 2.5, 0, 0, false);
            Assert.DoesNotContain(mid, Form1.placedBets);

            // A Betdaq lay goes out with the lay polarity (Betdaq login as frmLogin does it).
            string url = Settings1.Default.BETDAQ_BASEURL_COM + Settings1.Default.BETDAQ_SECUREURL;
            Form1._secure = new LanneNex.com.betdaq.gbextrader.SecureService { Url = url, ExternalApiHeaderValue = new LanneNex.com.betdaq.gbextrader.ExternalApiHeader { version = 2, username = "demo", password = "demo", applicationIdentifier = "WeldeRex", languageCode = "en" } };
            Form1._secureAgent = new GBE_Data.SecureServiceAgent(url, "demo", "demo");
            var other = m.Runners.First(r => r.SelectionId != bet.SelectionId);
            Bot.PlaceBet(false, false, mid, (int)other.SelectionId, Side.LAY, other.LayPrice, 2, 0, 0, false);
            Assert.Contains(w.BetsOn(m), b => b.SelectionId == other.SelectionId && b.Side == "LAY");
        }

        [Fact]
        public void J10_SimulatedBetIsLoggedReadBackAndSettled()
        {
            var m = Kempton(0);
            int mid = MainWindowFixture.Id(m);
            var r = m.Runners[1];
            bool sim = Form1.InO.BetOpt.SIMULATION_MODE;
            Form1.InO.BetOpt.SIMULATION_MODE = true;
            try { w.Ui(() => Bot.PlaceBetInSimulation(mid, (int)r.SelectionId, Side.BACK, r.Price, 2, false, false)); }
            finally { Form1.InO.BetOpt.SIMULATION_MODE = sim; }
            Assert.Empty(w.BetsOn(m));
            Assert.Contains(File.ReadAllLines("log" + Date + ".txt"), l => l.StartsWith("Place\t" + mid + "\tSIM\t" + r.SelectionId + "\t"));
            // The log's side is read back as a back.
            Assert.Equal(Side.BACK, Form1.MUBetInSim.Single(o => o.MarketId == mid.ToString()).Side);

            // The bets file's current-order line reads back (ParseMU).
            var parseMU = typeof(MatchedBet).GetMethod("ParseMU", BindingFlags.NonPublic | BindingFlags.Static);
            var line = File.ReadAllLines("bets" + Date + ".txt").Last(l => l.StartsWith("MU;") && l.Contains(";" + mid + ";"));
            var mu = (MatchedBet)parseMU.Invoke(null, new object[] { line.Split(';') });
            Assert.Equal(new object[] { mid, (int)r.SelectionId, Side.BACK, BetStatus.MATCHED, 2.0 }, new object[] { mu.MarketId, mu.SelectionId, mu.Type, mu.Status, mu.Size });

            // Settled from the result: the UK bet keeps its "1." prefix, and the settled
            // line reads back (ParseBet) with its profit.
            Form1.winners[mid] = Form1.AllRunners[mid][(int)r.SelectionId];   // as the exchange's winner fills it
            var before = Form1.SettledBets.Count;
            w.Form.GetType().GetMethod("GetBetHistoryInSim", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w.Form, new object[] { mid, false, false });
            var settled = Form1.SettledBets.Single(b => b.MarketId.EndsWith("." + mid));
            Assert.Equal("1." + mid, settled.MarketId);
            Assert.Equal(Math.Round(2 * (r.Price - 1), 2), Math.Round(settled.Profit, 2));
            Assert.Equal(Math.Round(2 * (r.Price - 1), 2), Math.Round(Utilities.ReadPL(Form1.selected_date)[0][mid], 2));
        }

        [Fact]
        public void J11_ManualBetPlacesOneBet()
        {
            var m = Kempton(2);
            int mid = MainWindowFixture.Id(m);
            var r = m.Runners[2];
            FixedStake(2);
            w.Ui(() => w.Form.RePaintSelectionsGrid(mid));
            var view = w.Field<DevExpress.XtraGrid.Views.Grid.GridView>("selectionsGridView");
            var button = w.Field<DevExpress.XtraEditors.SimpleButton>("manualbet_confirm");
            w.Ui(() =>
            {
                int row = Enumerable.Range(0, view.RowCount).First(i => (view.GetRow(i) as Selections)?.selectionId == r.SelectionId && !(view.GetRow(i) is HeadSelections));
                var col = view.Columns[Form1.InO.BetOpt.BET_TYPE == Side.LAY ? "BF_Lay" : "BF_Back"];
                typeof(Form1).GetMethod("selectionsGridView_RowCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(w.Form, new object[] { view, new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), row, col, null) });
            });
            Assert.True(button.Tag != null && button.Tag.GetType().Name == "BetArguments", "the price click prepares the bet");
            w.Call("manualbet_confirm_Click", button, EventArgs.Empty);
            var bet = w.BetsOn(m).Single();
            Assert.Equal(r.SelectionId, bet.SelectionId);
            Assert.Equal(2, bet.Size);
            Assert.Equal(Form1.AllPrices[mid][(int)r.SelectionId], bet.Price);
        }

        [Fact]
        public void J12_WalletShowsTheFundsAnswered()
        {
            var item = w.Field<DevExpress.XtraBars.BarEditItem>("accountFundsBarEditItem");
            w.Ui(() => item.EditValue = null);
            double funds = w.X.Locked(() => w.X.Available(w.X.Accounts["demo"]));
            new GetAccountFundsTask(1).PerformTask();
            MainWindowFixture.Until(() => w.Form.Invoke(new Func<object>(() => item.EditValue)) is double, "the funds in the ribbon");
            Assert.Equal(funds, (double)w.Form.Invoke(new Func<object>(() => item.EditValue)));
            Assert.Equal(funds, Form1.realaccount);
        }

        // The winner the stand-in will draw for a market (its draw is seeded by the market).
        internal static long Winner(Market m)
        {
            var rnd = new Random((int)(m.Number % int.MaxValue));
            double pick = rnd.NextDouble() * m.Runners.Sum(r => 1 / r.Price);
            foreach (var r in m.Runners) if ((pick -= 1 / r.Price) <= 0) return r.SelectionId;
            return m.Runners.Last().SelectionId;
        }

        [Fact]
        public void J13_SettledWinAndLossMovePLAndNextStake()
        {
            // Two greyhound races due in 5 to 30 minutes: a back on the winner of the first, on a
            // loser of the second, placed by the bot's placement.
            var races = w.X.Locked(() => w.X.Markets.Where(m => m.Venue == "Romford" && w.In(m) > 5 && w.In(m) < 30).OrderBy(m => m.StartTime).ToList());
            Assert.Equal(2, races.Count);
            var win = races[0].Runners.Single(r => r.SelectionId == Winner(races[0]));
            var lose = races[1].Runners.First(r => r.SelectionId != Winner(races[1]));
            Bot.PlaceBet(true, false, MainWindowFixture.Id(races[0]), (int)win.SelectionId, Side.BACK, win.Price, 2, 0, 0, false);
            Bot.PlaceBet(true, false, MainWindowFixture.Id(races[1]), (int)lose.SelectionId, Side.BACK, lose.Price, 2, 0, 0, false);
            var ids = races.Select(m => w.BetsOn(m).Single().BetId.ToString()).ToList();
            MainWindowFixture.Until(() => ids.All(id => Form1.MatchedBets.Any(b => b.BetId == id)), "the bets among the matched bets");

            // Fibonacci from step 3: the win goes back two steps (1), the loss climbs one (2).
            SP_Fibonacci sp = null;
            w.Ui(() =>
            {
                Form1.InO.StakePlan = typeof(SP_FibonacciBack);
                sp = Form1.InO.GetCurrentSPOpt<SP_Fibonacci>();
                sp.InitialStake = 2; sp._CurrentFibIndex = 3; sp._CurrentFibLossCycles = 0;
            });
            double pl = Form1.total_pl;
            w.X.UtcNow = () => DateTime.UtcNow.AddMinutes(40);
            try
            {
                w.Call("RequestUnsettledBetHistory", 1);
                MainWindowFixture.Until(() => races.All(m => Form1.wallet_pl.ContainsKey(MainWindowFixture.Id(m))), "the settled P&L");
            }
            finally { w.X.UtcNow = () => DateTime.UtcNow; }
            double won = Form1.wallet_pl[MainWindowFixture.Id(races[0])], lost = Form1.wallet_pl[MainWindowFixture.Id(races[1])];
            Assert.InRange(won, 0.01, 2 * (win.Price - 1));   // less commission
            Assert.Equal(-2, lost);
            // The total and the plan follow the per-market P&L in the same pass, a moment later.
            MainWindowFixture.Until(() => Form1.total_pl == Math.Round(pl + won + lost, 2) && sp._CurrentFibIndex == 2, "the total P&L and the plan's step");
            Assert.Equal(new[] { 2, 1 }, new[] { sp._CurrentFibIndex, sp._CurrentFibLossCycles });
            Assert.Equal(Math.Round(2 * Form1.MultipleStake(3, false), 2), Form1.next_stake_bet);
        }

        // Merging pending markets: each market's indexes point at its own bets in the merged array.
        [Fact]
        public void J13_1_MergedMarketsKeepTheirOwnBets()
        {
            var bets = new[] { new LanneNex.betfair.UK.exchange.Bet { betId = 1 }, new LanneNex.betfair.UK.exchange.Bet { betId = 2 }, new LanneNex.betfair.UK.exchange.Bet { betId = 3 } };
            var markets = new Dictionary<int, List<int>> { { 11, new List<int> { 2, 0 } }, { 12, new List<int> { 1 } } };
            Form1.marketsUKToCalculate.Clear(); Form1.betsUKToCalculate.Clear();
            w.Form.MergeMarketsUKToCalculate(ref markets, ref bets);
            Assert.Equal(new long[] { 3, 1, 2 }, markets[11].Concat(markets[12]).Select(i => bets[i].betId));
        }

        // After the jobs above. The review date switches the grid to the chosen day's
        // data file, and today brings the live day back, with a runner-names load that the past
        // day suspended carrying on. The days with race files are listed.
        [Fact]
        public void Z17_1_ReviewDateShowsThatDaysMarkets()
        {
            var today = Form1.selected_date;
            var ids = Form1.mainDataSource.Select(b => b.MarketId).ToList();
            var past = Form1.mainDataSource.Skip(1).Take(2).ToList();
            File.WriteAllText("data" + today.AddDays(-1).ToString("yyyyMMdd") + ".txt", Utilities.SerilizeList(past));
            bool done = false;
            var names = new Thread(() => { while (!done) Thread.Sleep(20); }) { IsBackground = true };
            names.Start();
            typeof(Form1).GetField("threadNames", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w.Form, names);
            var item = w.Field<DevExpress.XtraBars.BarEditItem>("reviewHistoryBarEditItem");
            w.Ui(() => item.EditValue = today.AddDays(-1));
            Assert.Equal(past.Select(b => b.MarketId), Form1.mainDataSource.Select(b => b.MarketId));
            w.Ui(() => item.EditValue = today);
            Assert.Equal(ids, Form1.mainDataSource.Select(b => b.MarketId));
            MainWindowFixture.Until(() => (names.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) == 0, "the names load carrying on", 5000);
            done = true;

            File.WriteAllText("races" + today.AddDays(-1).ToString("yyyyMMdd") + ".txt", "");
            Assert.Equal(new[] { today.AddDays(-1).Date }, (List<DateTime>)w.Call("PopulateDateChooser"));
        }

        // A market without runners ahead of the grid's last row (which has its runners), as markets
        // loaded beside others are: the clock's timer asks for its runners.
        [Fact]
        public void Z17_2_MarketWithoutRunnersBeforeTheLastRowGetsThem()
        {
            var m = Form1.mainDataSource.First(b => w.X.Locked(() => w.X.Markets.Any(x => MainWindowFixture.Id(x) == b.MarketId && !x.Settled)));
            var asked = (List<int>)typeof(Form1).GetField("runnersNamesMarkets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w.Form);
            w.Ui(() => { Form1.AllRunners.Remove(m.MarketId); asked.Remove(m.MarketId); Form1.AllMarketsLoaded = false; });
            MainWindowFixture.Until(() => Form1.AllRunners.ContainsKey(m.MarketId), "the market's runners", 25000);
        }

        // Advanced Select shows the grid's ticked markets ticked; unticked there, they leave the bot.
        [Fact]
        public void Z17_3_AdvancedSelectShowsTheTickedMarkets()
        {
            var m = Form1.mainDataSource.First(b => !Form1.MatchedBets.Any(p => p.MarketId == b.MarketId));
            w.Ui(() => { m.Selected = true; w.Form.UpdateActiveRaces(); });
            w.Form.BeginInvoke(new Action(() => w.Form.GetType().GetMethod("filterMarketsButtonItem_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w.Form, new object[] { null, null })));
            Func<IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode>, IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode>> all = null;
            all = ns => ns.SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
            FormMarkets fm = null;
            DevExpress.XtraTreeList.Nodes.TreeListNode node = null;
            MainWindowFixture.Until(() => (fm = Application.OpenForms.OfType<FormMarkets>().FirstOrDefault(f => f.Visible)) != null
                && (node = (DevExpress.XtraTreeList.Nodes.TreeListNode)fm.Invoke(new Func<object>(() => all(((DevExpress.XtraTreeList.TreeList)typeof(FormMarkets).GetField("treeList1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fm)).Nodes)
                    .FirstOrDefault(n => Convert.ToString(n["MarketBFHandle"]) == m.MarketId.ToString())))) != null && node.Checked, "the ticked market ticked in the markets window");
            fm.Invoke(new Action(() => { node.Checked = false; typeof(FormMarkets).GetMethod("Loadbutton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fm, new object[] { null, EventArgs.Empty }); }));
            MainWindowFixture.Until(() => m.Selected == false, "the market unticked in the grid");
        }

        // The machine's own zone is the default; a zone chosen in the ribbon is that zone.
        [Fact]
        public void Z17_4_TimeZonesByNamesOfTheirOwn()
        {
            Assert.InRange((Utilities.GetLocalTime(DateTime.UtcNow) - DateTime.Now).TotalMinutes, -1, 1);
            var item = w.Field<DevExpress.XtraBars.BarEditItem>("timezonesBarEditItem");
            var before = item.EditValue;
            try
            {
                w.Ui(() => item.EditValue = CSharpAPI5.WJS.Utils.TimeZoneInformation.GetTimeZone("Asia/Kolkata").DisplayName);
                Assert.Equal("Asia/Kolkata", CSharpAPI5.WJS.Utils.TimeZoneInformation.TimeZoneNames[Form1.InO.TIMEZONE]);
            }
            finally { w.Ui(() => item.EditValue = before); }
        }

        // The runners' silks load from the silks address (the stand-in's placeholder).
        [Fact]
        public void Z17_5_SilksLoad()
        {
            int mid = MainWindowFixture.Id(Kempton(0));
            w.Ui(() => w.Form.RePaintSelectionsGrid(mid));
            var view = w.Field<DevExpress.XtraGrid.Views.Grid.GridView>("selectionsGridView");
            MainWindowFixture.Until(() => (bool)w.Form.Invoke(new Func<object>(() => view.RowCount > 1 && Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i) as Selections)
                .Where(s => s != null && !(s is HeadSelections)).All(s => s.MarketID == mid && s.SilkImage != null))), "the silks");
        }
    }
}
