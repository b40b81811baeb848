/*
 * Sizes stakes for backing several selections at once so that any winner returns a set amount, and
 * can fold a share of earlier losses into that stake. The constructor and init prepare the shared
 * recovery data, stake computes the stake from live prices, and addPL and CalculateNextStake feed
 * results back into the recovery data when recovery is on. DutchingCheck is static and shared with
 * the Dutching plan. It tests the qualified selection count and the book percentage before a bet
 * is allowed.
 */
namespace LanneNex
{
    using LanneNex.Stake_Plans;
    using CSharpAPI5.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using CSharpAPI5;

    public class DutchingSetProfit : StakePlanBase, IStake_Plan, IRecoveryPlan
    {
        public DutchingSetProfit()
        {
            // The recovery data is built here only if it is still null, so an existing instance is
            // kept; init must run after this because it writes into that instance.
            if (rdata == null) this.rdata = new RecoveryData(true);
            this.init();
        }

        public override void init()
        {
            SP_DutchingSetProfitBack cOption = Form1.InO.GetCurrentSPOpt<SP_DutchingSetProfitBack>();
            // Capping MaxDutchBook at 99 keeps the later book test below 100 percent. The null
            // test covers the case where no options are loaded yet.
            if (cOption != null) cOption.MaxDutchBook = Math.Min(99, cOption.MaxDutchBook);

            // The recovery data is told whether bets are backs, taken from the global bet type,
            // before its own Init runs.
            this.rdata.BackBets = Form1.InO.BetOpt.BET_TYPE == Api_ng_sample_code.TO.Side.BACK;
            this.rdata.Init();
        }

        public override bool forlaybets
        {
            get { return false; }
        }

        public override bool forbackbets
        {
            get { return true; }
        }

        public override string name
        {
            get { return "Dutching set profit"; }
        }

        public static string codename
        {
            get { return "DUTCHINGPROFIT"; }
        }

        public override string code
        {
            get { return "DUTCHINGPROFIT"; }
        }

        public override bool dependsonprice
        {
            get { return true; }
        }

        public void CalculateNextStake(bool lastPLCalculation)
        {
            SP_DutchingSetProfitBack cOption = Form1.InO.GetCurrentSPOpt<SP_DutchingSetProfitBack>();
            // Nothing is recalculated while recovery is off. The option's Stop action maps to Stop
            // on cycle change, and any other action maps to Reset.
            if (this.rdata != null && cOption.Recovery)
                this.rdata.CalculateNextStake(lastPLCalculation, cOption.InitialStake, cOption.LossPercentage, false, cOption.Cycles, cOption.NoBets, cOption.Action == RecoveryAction.Stop ? RecoveryData.RecoveryChangeOnCycles.Stop : RecoveryData.RecoveryChangeOnCycles.Reset);
        }
        public bool RecoveryChangeCheck()
        {
            return rdata.RecoveryChangeCheck();
        }
        public override void import(KeyValuePair<string, string> kvp)
        {
        }

        public void PostEnable()
        {
        }

        public override double stake
        {
            get
            {
                SP_DutchingSetProfitBack cOption = Form1.InO.GetCurrentSPOpt<SP_DutchingSetProfitBack>();
                double book = Utilities.GetBookPercentage(this.sel_prices);
                // The base part is (initial stake plus live commission) / (1 − book) / price. With
                // a stake of 10, no commission, a book of 0.5 and a price of 4, that gives 10 /
                // 0.5 / 4 = 5. With recovery on, loss × percentage / 100 / (price − 1) is
                // subtracted: a loss of 20 at 50% and price 4 gives 3.33, so the stake is 1.67. A
                // price of 0 returns the initial stake unchanged.
                double stake = sel_price != 0 ? ((cOption.InitialStake + Form1.CalcCommission(cOption.InitialStake, Form1.CommissionCondition.OnlyInLive)) / (1 - book) / sel_price) -
                    (rdata != null && cOption.Recovery ? this.rdata.loss_to_recover * cOption.LossPercentage / 100 / (sel_price - 1) : 0) : cOption.InitialStake;
                return stake;
            }
        }

        /// <summary>
        /// Only the qualified selections' prices feed the book, which is scaled by 100 so it can be
        /// compared with the percentage options.
        /// </summary>
        private static double GetBook(Dictionary<int, double> sels, int[] qualified)
        {
            Dictionary<int, double> qp = sels.Where(p => qualified.Contains(p.Key)).ToDictionary(t => t.Key, t => t.Value);
            return (Utilities.GetBookPercentage(qp) * 100);
        }

        public override Dictionary<int, bool> Check(object[] o)
        {
            return DutchingCheck(o, GetType());
        }

        public static Dictionary<int, bool> DutchingCheck(object[] o, Type t)
        {
            // Returns null unless the arguments are a market index, an int array and a price
            // snapshot. Note that the qualified set is taken from the index, not from the array.
            if (o.Length > 2 && o[0] is int && o[1] is int[] && o[2] is Form1.TimestampedPrices)
            {
                Dictionary<int, bool> ret = new Dictionary<int, bool>();
                ret.Add(LanneNex.Constants.NO_BET_DUTCHING_MIN_BOOK, true);
                ret.Add(LanneNex.Constants.NO_BET_DUTCHING_MAX_BOOK, true);
                ret.Add(LanneNex.Constants.NO_BET_DUTCHING_MIN_TWO_QUALIFIED_BETS, true);
                int[] qualified = Utilities.QualifiedSelections((int)o[0]);
                ret[LanneNex.Constants.NO_BET_DUTCHING_MIN_TWO_QUALIFIED_BETS] = qualified.Length >= 2;
                // With fewer than two qualified selections, the result goes back straight away
                // with both book flags still true.
                if (!ret[LanneNex.Constants.NO_BET_DUTCHING_MIN_TWO_QUALIFIED_BETS]) return ret;
                if (t == typeof(DutchingSetProfit))
                {
                    SP_DutchingSetProfitBack cOption = Form1.InO.GetCurrentSPOpt<SP_DutchingSetProfitBack>();
                    double book = GetBook(o[2] as Form1.TimestampedPrices, qualified);
                    // The max test is made first, and the min test runs only when the book passes
                    // it. A book of 105 against a max of 99 fails the max test only. A book of 0
                    // always fails the min test.
                    if (book > cOption.MaxDutchBook)
                    {
                        ret[LanneNex.Constants.NO_BET_DUTCHING_MAX_BOOK] = false;
                    }
                    else
                    {
                        if (book == 0 || book < cOption.MinDutchBook)
                        {
                            ret[LanneNex.Constants.NO_BET_DUTCHING_MIN_BOOK] = false;
                        }
                    }
                }
                else if (t == typeof(Dutching))
                {
                    SP_DutchingBack cOption = Form1.InO.GetCurrentSPOpt<SP_DutchingBack>();
                    double book = GetBook(o[2] as Form1.TimestampedPrices, qualified);
                    if (book > cOption.MaxDutchBook)
                    {
                        ret[LanneNex.Constants.NO_BET_DUTCHING_MAX_BOOK] = false;
                    }
                    else
                    {
                        if (book == 0 || book < cOption.MinDutchBook)
                        {
                            ret[LanneNex.Constants.NO_BET_DUTCHING_MIN_BOOK] = false;
                        }
                    }
                }
                return ret;
            }

            return null;
        }

        public bool addPL(double pl)
        {
            SP_DutchingSetProfitBack cOption = Form1.InO.GetCurrentSPOpt<SP_DutchingSetProfitBack>();
            // Losses go to the base recovery tracking only when recovery is on. The method returns
            // true either way.
            if (cOption.Recovery) base.addPL(pl, cOption.Cycles, cOption.Action == RecoveryAction.Stop ? RecoveryData.RecoveryChangeOnCycles.Stop : RecoveryData.RecoveryChangeOnCycles.Reset);
            return true;
        }
    }
}
