using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex.com.betdaq.gbextrader;
using LanneNex.Stake_Plans;
using LanneNex.Stubs.Servers;
using Xunit;
using Market = LanneNex.Stubs.Servers.Market;
using MarketStatus = Api_ng_sample_code.TO.MarketStatus;

namespace LanneNex.Tests
{
    // The main window behind the licence after a Betdaq login (btnLogin_Click's Betdaq branch: the
    // agents, the secure service with its header, GetAccountBalances answering code 0), on a thread
    // of its own; then Load New Markets as the schedule's reload does it.
    public class BetdaqFixture
    {
        public Form1 Form;
        public Exchange X => TestEnv.Stand.Exchange;

        public BetdaqFixture()
        {
            var stand = TestEnv.Stand;
            TestEnv.WorkFolderWithDatabase();
            Settings1.Default.EXCHANGE = "BETDAQ";
            LoginTask.username = "demo"; LoginTask.password = "demo";
            string b = Settings1.Default.BETDAQ_BASEURL_COM, secure = b + Settings1.Default.BETDAQ_SECUREURL;
            Form1._readonlyAgent = new GBE_Data.ReadonlyServiceAgent(b + Settings1.Default.BETDAQ_READONLYURL, "demo");
            Form1._secureAgent = new GBE_Data.SecureServiceAgent(secure, "demo", "demo");
            Form1._secure = new SecureService { Url = secure, ExternalApiHeaderValue = new ExternalApiHeader { version = 2, username = "demo", password = "demo", applicationIdentifier = "WeldeRex", languageCode = "en" } };
            var resp = Form1._secure.GetAccountBalances(new GetAccountBalancesRequest());
            Assert.Equal(0, resp.ReturnStatus.Code);
            Form1.loginStatus = "OK";
            Form1.currency = resp.Currency;
            Form = MainWindowFixture.StartMainWindow();
            Form1.InO.LoadOptions.EventTypes = new List<int> { 7, 4339 };
            LanneNex.FormMarkets.LoadHeadless();
            Ui(() => Form.ReloadRaces(true));
        }

        public void Ui(Action a) => Form.Invoke(a);
        public object Call(string method, params object[] args) => MainWindow.Call(Form, method, args);
        public T Field<T>(string name) => (T)MainWindow.Field(typeof(Form1), name, Form);
        public Market Next(string venue, int i) => X.Locked(() => X.Markets.Where(m => m.Venue == venue && (m.StartTime - DateTime.UtcNow).TotalMinutes > 5
            && Form1.mainDataSource.Any(b => b.MarketId == (int)m.Number)).OrderBy(m => m.StartTime).ElementAt(i));
        public List<Bet> BetsOn(Market m) => X.Locked(() => X.Bets.Where(b => b.MarketId == m.Id).ToList());
    }

    // J7, J9, J11, J12 and J13 with a Betdaq login alone, in name order (J13 moves the stand-in's
    // clock on, which settles markets for good).
    [TestCaseOrderer("LanneNex.Tests.ByName", "LanneNex.Tests")]
    public class BetdaqTests : IClassFixture<BetdaqFixture>
    {
        readonly BetdaqFixture w;
        public BetdaqTests(BetdaqFixture w) { this.w = w; Form1.InO.BetOpt.SIMULATION_MODE = false; }

        // The fixed stake plan with the given stake, as the options grid sets it.
        void Fixed(double stake) => w.Ui(() =>
        {
            Form1.InO.StakePlan = typeof(SP_FixedBack);
            Form1.InO.GetCurrentSPOpt<SP_FixedValue>().InitialStake = stake;
        });

        // The markets window's event types (a Betfair read) no longer need a Betfair
        // login; the runners come from Betdaq.
        [Fact]
        public void J07a_LoadNewMarketsBringsTheBetdaqRunners()
        {
            Assert.Contains(7, Form1.EventTypes.Keys);
            Assert.Contains(Form1.mainDataSource, b => b.MarketId == (int)w.Next("Kempton", 0).Number);
            MainWindowFixture.Until(() => Form1.mainDataSource.All(b => Form1.AllRunners.ContainsKey(b.MarketId)), "the runners");
            var m = w.Next("Romford", 0);
            Assert.Equal(m.Runners.Select(r => r.Name), m.Runners.Select(r => Form1.AllRunners[(int)m.Number][(int)r.SelectionId]));
        }

        // Betdaq prices (the market object, both Betfair lists null) reach the grid.
        [Fact]
        public void J07b_BetdaqPricesReachTheGrid()
        {
            var m = w.Next("Kempton", 0);
            int mid = (int)m.Number;
            MainWindowFixture.Until(() => Form1.AllPrices.ContainsKey(mid) && Form1.AllPrices[mid].Count == m.Runners.Count, "the Betdaq prices");
            Assert.Equal(m.Runners.Select(r => r.Price), m.Runners.Select(r => Form1.AllPrices[mid][(int)r.SelectionId]));
            Assert.Equal(MarketStatus.OPEN, Form1.BFMarkets[mid].Status);
        }

        // The bot asks Betdaq for the prices to bet on, also while the market's runners
        // are shown (the price pass reads the selections grid's rows).
        [Fact]
        public void J09_BotPlacesABetdaqBetThatIsMatchedAndShown()
        {
            var m = w.Next("Kempton", 0);
            int mid = (int)m.Number;
            Fixed(2);
            w.Ui(() =>
            {
                Form1.InO.BetOptTop.SECONDS_BEFORE_PLACE_BET = 3600;
                Form1.mainDataSource.Single(b => b.MarketId == mid).Selected = true;
                w.Form.UpdateActiveRaces();
                w.Form.RePaintSelectionsGrid(mid);   // the market's runners shown, as a click on its row does
            });
            w.Call("CalculateNextStake_Global");
            MainWindowFixture.Until(() => Form1.realaccount > 0 && Form1.AllPrices.ContainsKey(mid), "the funds and prices");
            w.Call("StartButton_Click", null, EventArgs.Empty);
            try { MainWindowFixture.Until(() => w.BetsOn(m).Count > 0, "the bot's Betdaq bet"); }
            finally { w.Call("StopButton_Click", null, EventArgs.Empty); }
            var bet = w.BetsOn(m).Single();
            Assert.Equal(new object[] { 2.0, 2.0, "BACK" }, new object[] { bet.Size, bet.SizeMatched, bet.Side });
            MainWindowFixture.Until(() => Form1.matchedBets.ContainsKey(mid) && Form1.matchedBets[mid].Contains("|MB2.00"), "the matched bet in the grid");
        }

        // The Betdaq price shown in the selections grid's B column is clicked, and the
        // manual bet goes to Betdaq.
        [Fact]
        public void J11_ManualBetShownPriceGoesToBetdaq()
        {
            var m = w.Next("Kempton", 1);
            int mid = (int)m.Number;
            var r = m.Runners[2];
            Fixed(2);
            MainWindowFixture.Until(() => Form1.AllPrices.ContainsKey(mid), "the prices");
            w.Ui(() => w.Form.RePaintSelectionsGrid(mid));
            var view = w.Field<DevExpress.XtraGrid.Views.Grid.GridView>("selectionsGridView");
            var button = w.Field<DevExpress.XtraEditors.SimpleButton>("manualbet_confirm");
            w.Ui(() =>
            {
                int row = Enumerable.Range(0, view.RowCount).First(i => (view.GetRow(i) as Selections)?.selectionId == r.SelectionId && !(view.GetRow(i) is HeadSelections));
                var col = view.Columns["BF_Back"];
                Assert.True(col.Visible);
                Assert.Equal(r.Price, view.GetRowCellValue(row, col));
                MainWindow.Call(w.Form, "selectionsGridView_RowCellClick", view, new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), row, col, null));
            });
            w.Call("manualbet_confirm_Click", button, EventArgs.Empty);
            var bet = w.BetsOn(m).Single();
            Assert.Equal(new object[] { r.SelectionId, 2.0, r.Price }, new object[] { bet.SelectionId, bet.Size, bet.Price });
        }

        // Betdaq reports its exposure positive; the virtual wallet takes it off.
        [Fact]
        public void J12_WalletShowsBetdaqFundsAndTheVirtualWalletLessExposure()
        {
            var m = w.Next("Kempton", 2);
            var r = m.Runners[0];
            Bot.PlaceBet(false, false, (int)m.Number, (int)r.SelectionId, Side.BACK, r.Price, 3, 0, 0, false);
            Assert.Single(w.BetsOn(m));
            double funds = w.X.Locked(() => w.X.Available(w.X.Accounts["demo"])), exposure = w.X.Locked(() => w.X.Exposure("demo"));
            var item = w.Field<DevExpress.XtraBars.BarEditItem>("accountFundsBarEditItem");
            new GetAccountFundsTask_BQ(Form1._secure).PerformTask();
            MainWindowFixture.Until(() => funds.Equals(w.Form.Invoke(new Func<object>(() => item.EditValue))), "the Betdaq funds in the ribbon");
            try
            {
                w.Ui(() => Form1.InO.BetOpt.VIRTUAL_WALLET_UK = 500);
                MainWindowFixture.Until(() => Form1.account != Form1.realaccount, "the virtual wallet");
                Assert.Equal(Math.Round(500 + Form1.bot_wallet - exposure, 2), Math.Round(Form1.account, 2));
            }
            finally { w.Ui(() => Form1.InO.BetOpt.VIRTUAL_WALLET_UK = 0); }
        }

        // A closed Betdaq market asks for the account postings: the settled bet and its P&L.
        [Fact]
        public void J13_SettledBetdaqBetBringsItsPL()
        {
            var m = w.Next("Romford", 0);
            int mid = (int)m.Number;
            var lose = m.Runners.First(r => r.SelectionId != MarketsBetsTests.Winner(m));
            Bot.PlaceBet(false, false, mid, (int)lose.SelectionId, Side.BACK, lose.Price, 2, 0, 0, false);
            string id = w.BetsOn(m).Single().BetId.ToString();
            MainWindowFixture.Until(() => Form1.MatchedBets.Any(b => b.BetId == id), "the bet among the matched bets");
            w.X.UtcNow = () => DateTime.UtcNow.AddMinutes(40);
            try { MainWindowFixture.Until(() => Form1.wallet_pl.ContainsKey(mid), "the settled P&L", 40000); }
            finally { w.X.UtcNow = () => DateTime.UtcNow; }
            Assert.Equal(-2, Form1.wallet_pl[mid]);
            Assert.Contains(Form1.SettledBets, b => b.BetId == id && b.Profit == -2);
            // A later poll of the orders (the settled one among them) leaves the bet settled.
            new GetMUBetsTask_BQ(Form1._secureAgent, 0).PerformTask();
            Assert.Equal(BetStatus.SETTLED, Form1.MatchedBets.Single(b => b.BetId == id).Status);
            Assert.StartsWith("B;", File.ReadAllLines("bets" + Form1.selected_date.ToString("yyyyMMdd") + ".txt").Last(l => l.Contains(";" + id + ";")));
        }
    }
}
