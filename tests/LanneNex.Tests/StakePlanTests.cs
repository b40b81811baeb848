/*
 * MainWindow logs in with the demo account, builds Form1 on a UI thread of its own and serves as
 * an xUnit class fixture, so each test class shares one window and all of Form1's static state.
 * Plan puts a stake plan in use as the options grid would and restarts it through
 * Last_day_recovery. Settle feeds it a settled market's P&L through CalculatePL and returns
 * next_stake_bet, and BotStake asks GetBotStake for the stake at a price. The tests chain these
 * calls and compare each stake with the plan's rule, so the order of Settle calls within a test
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex.Stake_Plans;
using Xunit;

namespace LanneNex.Tests
{
    /// <summary>
    /// The main window behind the licence (LoginTask against the stand-in, then StartAfterLogin),
    /// on a UI thread of its own; Ui runs code on that thread.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public Form1 F;
        public string Folder;
        /// <summary>
        /// Settle takes the next id from this counter, so every settled market is new: 900001,
        /// 900002 and on, over all tests.
        /// </summary>
        static int marketId = 900000;

        public MainWindow()
        {
            var stand = TestEnv.Stand;
            Folder = TestEnv.WorkFolder();
            LoginTask.username = "demo"; LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            // The login must succeed before the window is built.
            Assert.Equal("OK", LoginTask.resp.Error);
            Exception err = null;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() =>
            {
                // As Main: the window is kept as mainform (GetThisForm), then the after-login start.
                try { F = new Form1(); Form1.mainform = F; F.StartAfterLogin(); } catch (Exception e) { err = e; }
                ready.Set();
                // A message loop with no form keeps the thread alive to run the delegates sent by
                // F.Invoke.
                Application.Run();
            });
            // WinForms needs an STA thread; as a background thread it does not keep the test
            // process alive.
            t.SetApartmentState(ApartmentState.STA); t.IsBackground = true; t.Start();
            Assert.True(ready.WaitOne(60000), "main window start");
            Assert.Null(err);
        }

        public void Ui(Action a)
        {
            Exception err = null;
            // Invoke waits for the delegate to finish. The exception is caught on the UI thread
            // and rethrown here, wrapped, with the original as its inner exception.
            F.Invoke(new MethodInvoker(() => { try { a(); } catch (Exception e) { err = e; } }));
            if (err != null) throw new Exception("on the UI thread", err);
        }

        public static object Call(object target, string name, params object[] args)
        {
            var t = target as Type ?? target.GetType();
            // Takes the first method of that name and argument count whose parameters accept every
            // non-null argument; a null argument matches any parameter, and First throws when none
            // matches. A Type target means a static call.
            var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length
                    && x.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
            try { return m.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// Reads a field of any visibility; leave target null for a static field.
        /// </summary>
        public static object Field(Type t, string name, object target = null) =>
            t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

        /// <summary>Chooses the plan as the options grid does and restarts it as the start does (Last_day_recovery).</summary>
        public T Plan<T>(Side side, Action<T> set = null) where T : StakePlanPropertiesClass
        {
            TestEnv.WorkFolder();
            T sp = null;
            Ui(() =>
            {
                // Commission is turned off, so the expected stakes in the tests follow the raw P&L
                // passed to Settle.
                Form1.InO.BetOpt.INCLUDE_COMMISSION = false;
                Form1.InO.BetOpt.BET_TYPE = side;
                // The instance already held in SPOpt is changed, so the returned plan stays live
                // and later changes to it take effect.
                sp = (T)Form1.InO.SPOpt.First(p => p.GetType() == typeof(T));
                set?.Invoke(sp);
                Form1.InO.StakePlan = typeof(T);
                // stakeRecovery is cleared before Last_day_recovery, so the plan starts without
                // recovery state from the previous test.
                typeof(Form1).GetField("stakeRecovery", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                Call(F, "Last_day_recovery", false);
            });
            return sp;
        }

        /// <summary>A market settles with this P&L (as the bet history brings it): the next stake shown.</summary>
        public double Settle(double pl)
        {
            int m = Interlocked.Increment(ref marketId);
            // Each P&L becomes one settled order on its own market, for example MarketId 1.900001,
            // and CalculatePL is run for that market alone.
            Form1.SettledBets.Add(new ClearedOrderSummary { MarketId = "1." + m, BetId = m.ToString(), SelectionId = 1, Side = Side.BACK,
                Profit = pl, PlacedDate = DateTime.Now, SettledDate = DateTime.Now, BetStatus = BetStatus.SETTLED });
            Ui(() => F.CalculatePL(false, new List<int> { m }));
            // Value throws when no next stake has been set.
            return Form1.next_stake_bet.Value;
        }

        /// <summary>The stake the bot would place at this price (Form1.GetBotStake).</summary>
        public double BotStake(double price, int selection = 1, int market = 1)
        {
            double s = 0;
            // GetBotStake is private and static; a UK market with only its handle set is enough
            // for it.
            Ui(() => s = (double)Call(typeof(Form1), "GetBotStake", new BFMarket { MarketBFHandle = market, Exchange = "UK" }, selection, price));
            return s;
        }

        /// <summary>
        /// Bot.started is reached by reflection; the Stop tests read it to see whether a plan
        /// halted the bot.
        /// </summary>
        static readonly FieldInfo started = typeof(Form1).Assembly.GetType("CSharpAPI5.Bot").GetField("started");
        public static bool BotStarted { get { return (bool)started.GetValue(null); } set { started.SetValue(null, value); } }

        public void Dispose()
        {
            // Every System.Timers.Timer field of Form1, static or instance, is stopped so nothing
            // fires after the tests end.
            foreach (var f in typeof(Form1).GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                         .Where(f => f.FieldType == typeof(System.Timers.Timer)))
                (f.GetValue(f.IsStatic ? null : F) as System.Timers.Timer)?.Stop();
            BotStarted = false;
        }
    }

    public class StakePlanTests : IClassFixture<MainWindow>
    {
        readonly MainWindow w;
        public StakePlanTests(MainWindow w) { this.w = w; }

        // J17: the registry built by reflection holds every engine, and a settled market moves the
        // chosen plan on (CalculatePL -> addPL -> next stake); Da'Lembert: +1 unit a loss, -1 a win,
        // back to the base unit after ResetLimit steps in recovery.
        [Fact]
        public void SettledMarketsMoveTheChosenPlan()
        {
            foreach (var k in new[] { "LAY14", "LAY88", "TARGET_PROFIT", "DUTCHING", "DUTCHINGPROFIT", "CUSTOMMULTIPLIER", "ACCUMULATORS_BACKING", "DALEMBERT", "LOSSPOTRECOVERYLAY", "PRO", "RETIREMENT" })
                Assert.Contains(k, Form1.StakePlans.Keys);
            // Unit 2: a loss gives 4, a second loss 6, a win takes one unit off to 4, and after
            // ResetLimit 3 steps the next loss returns to 2.
            w.Plan<SP_Dalembert>(Side.BACK, p => { p.InitialStake = 2; p.ResetLimit = 3; });
            Assert.Equal(new[] { 4.0, 6.0, 4.0, 2.0 }, new[] { -2, -2, 5, -2 }.Select(pl => w.Settle(pl)));
        }

        [Fact]
        public void FibonacciClimbsOnLossesStepsBackOnWinsAndStopsAtCycles()
        {
            var sp = w.Plan<SP_FibonacciBack>(Side.BACK, p => { p.InitialStake = 2; p.Cycles = 4; p.Action = RecoveryAction.Reset; p.RevertAfterWin = false; });
            // Losses climb the Fibonacci units 2, 3, 5 (stakes 4, 6, 10); the win of 5 steps back
            // to 2 units; losses climb 3, 5, 8; and the Cycles limit with Action Reset then brings
            // back 2.
            Assert.Equal(new[] { 4.0, 6.0, 10.0, 4.0, 6.0, 10.0, 16.0, 2.0 }, new[] { -2, -2, -2, 5, -2, -2, -2, -2 }.Select(pl => w.Settle(pl)));
            sp.Action = RecoveryAction.Stop; sp.RevertAfterWin = true;
            // With RevertAfterWin, one win after a loss returns straight to the initial 2.
            w.Settle(-1); Assert.Equal(2.0, w.Settle(3));
            MainWindow.BotStarted = true;
            foreach (var pl in new[] { -1, -1, -1, -1 }) w.Settle(pl);
            // With Action Stop, running out of cycles must clear Bot.started.
            Assert.False(MainWindow.BotStarted);
        }

        [Fact]
        public void RecoveryRaisesTheLayStakeUntilTheWinsAndStopsAtCycles()
        {
            var sp = w.Plan<SP_RecoveryLay>(Side.LAY, p => { p.InitialStake = 2; p.LossPercentage = 20; p.NoBets = 2; p.Cycles = 3; p.Action = RecoveryAction.Stop; p.IncludeLostStake = false; });
            // 20% of the loss is added to the stake of 2: a loss of 10 gives 2 + 2 = 4, and the
            // total loss of 15 gives 2 + 3 = 5.
            Assert.Equal(new[] { 4.0, 5.0, 5.0, 2.0 }, new[] { -10, -5, 1, 1 }.Select(pl => w.Settle(pl)));
            MainWindow.BotStarted = true;
            foreach (var pl in new[] { -1, -1, -1, -1 }) w.Settle(pl);
            Assert.False(MainWindow.BotStarted);
        }

        // The loss still in recovery comes back from _CurrentLossInRecovery.
        [Fact]
        public void LossPotRecoveryStateRoundTripsThroughRestart()
        {
            var sp = w.Plan<SP_LossPotRecoveryLay>(Side.LAY, p => { p.InitialStake = 2; p.LossPercentage = 20; p.Cycles = 0; p.MaxLiability = 0; });
            Form1.InO.LAST_DAY_RECOVERY = true;
            try
            {
                // 2 + 20% of 10 = 4.
                Assert.Equal(4.0, w.Settle(-10));
                w.Settle(4);
                // LAST_DAY_RECOVERY makes the restart rebuild the state: 10 to recover, of which 6
                // remain after the win of 4.
                w.Ui(() => MainWindow.Call(w.F, "Last_day_recovery", false));
                var rd = Form1.StakePlans["LOSSPOTRECOVERYLAY"].rdata;
                Assert.Equal(-10, rd.loss_to_recover, 2);
                Assert.Equal(-6, rd.loss_in_recovery, 2);
                // The win of 7 clears the remaining 6, so the stake is back to 2.
                Assert.Equal(2.0, w.Settle(7));
            }
            finally { Form1.InO.LAST_DAY_RECOVERY = false; }
        }

        [Fact]
        public void Lay14StepsUpToFourUnitsAndBackOnceTheDeficitIsCleared()
        {
            w.Plan<SP_LAY14>(Side.LAY, p => p.InitialStake = 2);
            // Losses build a deficit of 20 and the stake steps up to four units, 8, where it
            // stays; after the win of 10 the deficit is still 10, and the win of 15 clears it,
            // giving 2.
            Assert.Equal(new[] { 4.0, 6.0, 8.0, 8.0, 8.0, 2.0 }, new[] { -2, -4, -6, -8, 10, 15 }.Select(pl => w.Settle(pl)));
        }

        [Fact]
        public void Lay88AddsTheInitialStakePerLossAndTakesOffAShareAWin()
        {
            w.Plan<SP_LAY88>(Side.LAY, p => { p.InitialStake = 10; p.StakePerc = 50; });
            // Each loss adds 10 (20, then 30); each win takes off 50% of 10, that is 5, down to no
            // less than the initial 10.
            Assert.Equal(new[] { 20.0, 30.0, 25.0, 20.0, 15.0, 10.0, 10.0 }, new[] { -10, -10, 5, 5, 5, 5, 5 }.Select(pl => w.Settle(pl)));
        }

        [Fact]
        public void TargetProfitAimsAtTheTargetPlusTheRecoveryShare()
        {
            w.Plan<SP_TargetProfitBack>(Side.BACK, p => { p.InitialStake = 6; p.Recovery = true; p.LossPercentage = 50; p.Cycles = 0; });
            // A target of 6 at price 4 needs 6 / (4 - 1) = 2.
            Assert.Equal(2.0, w.BotStake(4));
            w.Settle(-12);
            // Half the loss of 12 is added to the target: 12 / 3 = 4.
            Assert.Equal(4.0, w.BotStake(4));
            w.Settle(20);
            Assert.Equal(2.0, w.BotStake(4));
        }

        [Fact]
        public void DutchingSplitsTheStakeAndChecksTheBook()
        {
            w.Plan<SP_DutchingBack>(Side.BACK, p => { p.InitialStake = 10; p.Recovery = true; p.LossPercentage = 50; p.MaxDutchBook = 90; p.MinDutchBook = 50; p.Cycles = 0; });
            // 10 / 4 = 2.5.
            Assert.Equal(2.5, w.BotStake(4));
            w.Settle(-6);
            Assert.Equal(3.5, w.BotStake(4));
            Form1.selectionsToPlace[77] = new List<int> { 1, 2 };
            Func<double, double, Dictionary<int, bool>> check = (a, b) =>
                Form1.StakePlans["DUTCHING"].Check(77, new[] { 1, 2 }, new Form1.TimestampedPrices { { 1, a }, { 2, b }, { 3, 1.5 } });
            // Only the selections in selectionsToPlace[77] count toward the book, so selection 3
            // at 1.5 is left out: 100/2.5 + 100/5 = 60.
            Assert.True(check(2.5, 5).Values.All(v => v));                          // book 60
            Assert.False(check(1.5, 2)[LanneNex.Constants.NO_BET_DUTCHING_MAX_BOOK]);  // 117
            Assert.False(check(4, 5)[LanneNex.Constants.NO_BET_DUTCHING_MIN_BOOK]);    // 45
            Form1.selectionsToPlace[77] = new List<int> { 1 };
            // With one selection chosen, the check for at least two qualified bets fails.
            Assert.False(check(2.5, 5)[LanneNex.Constants.NO_BET_DUTCHING_MIN_TWO_QUALIFIED_BETS]);
        }

        [Fact]
        public void DutchingSetProfitStakesForTheProfitOverTheBook()
        {
            w.Plan<SP_DutchingSetProfitBack>(Side.BACK, p => { p.InitialStake = 10; p.Recovery = false; });
            Form1.AllPrices = Form1.AllPrices ?? new Dictionary<int, Form1.TimestampedPrices>();
            Form1.AllPrices[78] = new Form1.TimestampedPrices { { 1, 4 }, { 2, 4 }, { 3, 4 }, { 4, 20 } };
            Form1.selectionsToPlace[78] = new List<int> { 1, 2, 3 };
            // Selections 1 to 3 at 4 make a book of 0.75; selection 4 is not chosen.
            Assert.Equal(10.0, w.BotStake(4, 1, 78));  // 10 / (1 - 0.75) / 4
        }

        [Fact]
        public void CustomMultiplierWalksTheListOnLossesAndResetsOnAWin()
        {
            var sp = w.Plan<SP_CustomMultiplierBack>(Side.BACK, p =>
            {
                p.InitialStake = 2; p.Reset = false;
                p.Multipliers = new List<MultiplierClass> { new MultiplierClass { Multiplier = 1 }, new MultiplierClass { Multiplier = 2 }, new MultiplierClass { Multiplier = 4 } };
            });
            // Each loss moves the multiplier along the list on the unit of 2 (4, then 8); at the
            // end of the list it stays at 8 while Reset is false; the win brings back 2.
            Assert.Equal(new[] { 4.0, 8.0, 8.0, 2.0 }, new[] { -1, -1, -1, 1 }.Select(pl => w.Settle(pl)));
            sp.Reset = true;
            // With Reset on, the loss past the end of the list starts again at 2.
            Assert.Equal(new[] { 4.0, 8.0, 2.0 }, new[] { -1, -1, -1 }.Select(pl => w.Settle(pl)));
        }

        [Fact]
        public void AccumulatorsReinvestTheWinningsUntilTheLastLeg()
        {
            // GetBotStake for this plan reads BFMarkets, which must not be null.
            if (Form1.BFMarkets == null) Form1.BFMarkets = new Dictionary<int, BFMarket>();  // no markets loaded
            w.Ui(() => Form1.InO.MarketOpt.ForEach(m => m.MIN_LAY_PRICE = 2));
            w.Plan<SP_AccumulatorsBackingBack>(Side.BACK, p => { p.InitialStake = 2; p.WinnerBets = 3; p.AdjustLastWinnerBet = false; });
            Assert.Equal(2.0, w.BotStake(2));
            w.Settle(2); Assert.Equal(2.0, w.BotStake(2));
            w.Settle(2); Assert.Equal(4.0, w.BotStake(2));
            w.Settle(4); Assert.Equal(2.0, w.BotStake(2));    // accumulator complete
            // 2 / 7 = 0.2857, so the stake comes to 2.29 after rounding.
            w.Settle(-2); Assert.Equal(2.29, w.BotStake(2));  // 2 + 2 / (2^3 - 1)
        }

        [Fact]
        public void RetirementSpreadsTheTargetOverTheDivisor()
        {
            var sp = w.Plan<SP_Retirement>(Side.BACK, p => { p.PercBank = 2; p.AverageOdds = 4; p.AdjustUpwardsOnly = false; });
            // The bank is set after Plan, so the stakes below work on 500.
            Form1.account = 500; Form1.total_pl = 0;
            Assert.Equal(10.0, w.BotStake(4));                 // 2% of 500; divisor 6, target 60
            // 70 / 6 = 11.666, which rounds to 11.67.
            w.Settle(-10); Assert.Equal(11.67, w.BotStake(4)); // target 70 over 6
            w.Settle(30); Assert.Equal(10.0, w.BotStake(4));   // back to the initial target
            // The divisor stays 6 through the loss and the win.
            Assert.Equal(6, sp._CurrentDivisor);
        }

        [Fact]
        public void ProAimsEachBetAtTheOutstandingTarget()
        {
            w.Plan<SP_Pro>(Side.BACK, p => p.InitialStake = 10);
            // 10 / (3 - 1) = 5.
            Assert.Equal(5.0, w.BotStake(3));
            w.Settle(-5); Assert.Equal(12.5, w.BotStake(3));   // 10 + 5 + 10 over 2
            w.Settle(25); Assert.Equal(5.0, w.BotStake(3));
        }

        [Fact]
        public void MariaTakesTheBandsShareOfTheBank()
        {
            w.Plan<SP_MariaBack>(Side.BACK);
            Form1.account = 1000; Form1.total_pl = 0;
            Form1.AllPrices = Form1.AllPrices ?? new Dictionary<int, Form1.TimestampedPrices>();
            Form1.AllPrices[79] = new Form1.TimestampedPrices { { 1, 2.5 }, { 2, 5 }, { 3, 40 } };
            // Each selection is staked at its own price in market 79 against the bank of 1000.
            Assert.Equal(new[] { 10.0, 6.0, 0.0 }, new[] { 1, 2, 3 }.Select(s => w.BotStake(Form1.AllPrices[79][s], s, 79)));
        }

        // A market settled bet by bet (simulation) feeds the plan its whole P&L once.
        [Fact]
        public void AMarketWithTwoBetsFeedsThePlanItsWholePL()
        {
            w.Plan<SP_RecoveryLay>(Side.LAY, p => { p.InitialStake = 2; p.LossPercentage = 100; p.NoBets = 1; p.Cycles = 0; p.IncludeLostStake = false; });
            const int m = 990100, sel = 990101;
            Form1.runnersNames = Form1.runnersNames ?? new Dictionary<int, string>();
            // The selection's name differs from the market's winner, so both bets lose.
            Form1.runnersNames[sel] = "Also Ran";
            Form1.winners[m] = "Winner";
            foreach (var id in new[] { "990201", "990202" })
                Form1.MatchedBets.Add(new MatchedBet(new CurrentOrderSummary { BetId = id, MarketId = "1." + m, SelectionId = sel, Side = Side.BACK,
                    Status = OrderStatus.EXECUTION_COMPLETE, PriceSize = new PriceSize { Price = 4, Size = 3 }, PlacedDate = DateTime.Now }, "UK"));
            // Two back bets of 3 at price 4 lose 6 in all; with LossPercentage 100 the whole loss
            // is fed once.
            MainWindow.Call(w.F, "GetBetHistoryInSim", m, false, false);
            Assert.Equal(8.0, Form1.next_stake_bet);   // 2 + the market's loss of 6
        }

        // Back recovery wins the loss back at the bet's price.
        [Fact]
        public void BackRecoveryRaisesTheStakeAtThePrice()
        {
            w.Plan<SP_RecoveryBack>(Side.BACK, p => { p.InitialStake = 2; p.LossPercentage = 100; p.NoBets = 1; p.Cycles = 0; });
            w.Settle(-2); w.Settle(-3);
            Assert.Equal(4.5, w.BotStake(3));   // 2 + 5 / (3 - 1)
        }

        // The retirement plan chosen in the options starts its sequence.
        [Fact]
        public void RetirementChosenInTheOptionsStartsItsSequence()
        {
            // Plan is not used here: the test switches the plan in the options as the user would.
            var sp = (SP_Retirement)Form1.InO.SPOpt.First(p => p is SP_Retirement);
            w.Ui(() =>
            {
                Form1.InO.BetOpt.BET_TYPE = Side.BACK;
                Form1.InO.StakePlan = typeof(SP_FixedBack);
                // The plan is switched away and back so that setting StakePlan to SP_Retirement is
                // what must start the sequence from this fresh state.
                sp.PercBank = 2; sp.AverageOdds = 4; sp.AdjustUpwardsOnly = false; sp._IsFirstBet = false; sp._CurrentDivisor = 0;   // as a fresh options file
                Form1.InO.StakePlan = typeof(SP_Retirement);
            });
            Form1.account = 500; Form1.total_pl = 0;
            Assert.Equal(10.0, w.BotStake(4));   // 2% of 500
        }

        // Before any price the ribbon shows the plan's target, not a negative stake.
        [Fact]
        public void TargetPlansShowTheirTargetBeforeAnyPrice()
        {
            // Both prices are zeroed before Plan, so the next stake is worked out with no price.
            Form1.StakePlans["TARGET_PROFIT"].sel_price = 0; Form1.StakePlans["PRO"].sel_price = 0;   // no price yet, as at the start
            w.Plan<SP_TargetProfitBack>(Side.BACK, p => { p.InitialStake = 2; p.Recovery = false; });
            // Without recovery, the shown stake stays the target of 2.
            Assert.Equal(2.0, w.Settle(-1));
            w.Plan<SP_Pro>(Side.BACK, p => p.InitialStake = 10);
            // With no price, Pro shows the whole outstanding amount, 10 + 2 + 10 = 22, without
            // dividing by a price.
            Assert.Equal(22.0, w.Settle(-2));   // 10 + the loss + 10
        }

        // The retirement plan's history button finds its handler.
        [Fact]
        public void RetirementHistoryButtonIsWired()
        {
            var a = (PropAttribute)typeof(SP_Retirement).GetProperty("TriggerHistory").GetCustomAttributes(typeof(PropAttribute), false)[0];
            int dot = a.EventHandler.LastIndexOf('.');
            // EventHandler holds a type's full name and a method name joined by a dot; it is split
            // at the last dot, so A.B.C gives type A.B and method C, looked up in SGrid's
            // assembly.
            Assert.NotNull(typeof(SGrid<>).Assembly.GetType(a.EventHandler.Substring(0, dot)).GetMethod(a.EventHandler.Substring(dot + 1)));
        }
    }
}
