/*
 * Sizes a back stake so that a win at the selection price earns a set profit. The target is the
 * initial stake plus, when recovery is on, a share of the loss to recover. Recovery works through
 * a RecoveryData set for back bets: addPL books results with ApplyPl, and each stake read runs
 * CalculateNextStake first. Settings come from the current SP_TargetProfitBack options on every
 * call.
 */
using System;
using System.Collections.Generic;
using CSharpAPI5.Utils;

namespace LanneNex.Stake_Plans
{
    class TargetProfit : IStake_Plan, IRecoveryPlan
    {
        private RecoveryData recoverydata = new RecoveryData(true);
        private double istake = 0;
        private Dictionary<string, string> report = new Dictionary<string, string>();
        private Dictionary<string, string> report_previous = new Dictionary<string, string>();
        private double botwallet = 0;
        double price = 0d;

        double loss = 0;

        public TargetProfit()
        {
            init();

            // Back-bet recovery data leaves the winning-bet count out of its status text.
            if (rdata != null) rdata.BackBets = true;
        }

        /// <summary>
        /// Init clears the recovery figures or restores saved ones, and BackBets is set again
        /// afterwards.
        /// </summary>
        public void reset()
        {
            report = new Dictionary<string, string>();
            report_previous = new Dictionary<string, string>();

            init();

            if (rdata != null)
            {
                rdata.BackBets = true;
            }
        }

        public Dictionary<int, bool> Check(object[] o)
        {
            return null;
        }

        public bool RecoveryChangeCheck()
        {
            return rdata.RecoveryChangeCheck();
        }

        public event RecoveryData.StopBotEventHandler StopBot
        {
            add { rdata.StopBot += value; }
            remove { rdata.StopBot -= value; }
        }

        public event RecoveryData.RecoveryStatusEventHandler RecoveryStatus
        {
            add { rdata.RecoveryStatus += value; }
            remove { rdata.RecoveryStatus -= value; }
        }

        public void init()
        {
            recoverydata.Init();
        }

        public void PostEnable()
        {
        }

        public RecoveryData rdata
        {
            get { return recoverydata; }
        }

        /// <summary>
        /// Does nothing when recovery is off; otherwise stake inclusion is off and the configured
        /// action chooses stop or reset at the cycle limit.
        /// </summary>
        public void CalculateNextStake(bool lastPLCalculation)
        {
            SP_TargetProfitBack sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_TargetProfitBack>();

            if (rdata != null && sp.Recovery) rdata.CalculateNextStake(lastPLCalculation, istake, sp.LossPercentage, false, sp.Cycles, sp.NoBets, sp.Action == RecoveryAction.Stop ? RecoveryData.RecoveryChangeOnCycles.Stop : RecoveryData.RecoveryChangeOnCycles.Reset);
        }

        public string[] disabled
        {
            get
            {
                return new string[] { };
            }
        }

        public bool forlaybets
        {
            get { return false; }
        }

        public bool forbackbets
        {
            get { return true; }
        }

        public string name
        {
            get { return "Target Profit"; }
        }

        public static string codename
        {
            get { return "TARGET_PROFIT"; }
        }


        public string code
        {
            get { return "TARGET_PROFIT"; }
        }

        public bool dependsonprice
        {
            get { return true; }
        }

        /// <summary>
        /// The one UI control name this plan lists.
        /// </summary>
        public string[] controls
        {
            get
            {
                string[] a = new string[] {
                   "stake_plan_target_profit_recover_loss",
                };

                return a;
            }
        }

        public double init_stake
        {
            set { istake = value; }
        }

        public string reports
        {
            get
            {
                string r = "";

                return r;
            }
        }

        public string i_reports
        {
            get
            {
                string m = "";

                return m;
            }
        }

        public void set(KeyValuePair<string, string> kvp)
        {
        }

        public void import(KeyValuePair<string, string> kvp)
        {
        }

        public double bot_wallet
        {
            set { botwallet = value; }
        }

        public Dictionary<int, double> sel_prices { protected get; set; }
        public double[] sel_stakes { get; protected set; }

        /// <summary>
        /// Each read counts as a final recovery calculation, so it logs, raises status and saves
        /// state.
        /// </summary>
        public double stake
        {
            get
            {
                double m = 0;
                
                CalculateNextStake(true);

                SP_TargetProfitBack sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_TargetProfitBack>();

                // Example: istake 10 with loss_to_recover -20 and 50 percent gives a target of 20;
                // with recovery off it is 10.
                double target = istake + (sp.Recovery ? -rdata.loss_to_recover * sp.LossPercentage / 100 : 0);

                // The stake that wins the target at this price after commission. Example: target
                // 15 at price 4, with no commission, gives 5. A price of 1 divides by zero; before
                // any price (0), the figure is the target.
                m = price != 0d ? (target + CSharpAPI5.Form1.CalcCommission(target, CSharpAPI5.Form1.CommissionCondition.OnlyInLive)) / (price - 1) : target;

                return m;
            }
        }

        public double sel_price
        {
            set { price = value; }
        }

        /// <summary>
        /// Results are booked into recovery only when recovery is on; the result is always true.
        /// </summary>
        public bool addPL(double pl)
        {
            SP_TargetProfitBack sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_TargetProfitBack>();
            if (sp.Recovery) rdata.ApplyPl(pl, istake, sp.Cycles, sp.Action == RecoveryAction.Stop ? RecoveryData.RecoveryChangeOnCycles.Stop : RecoveryData.RecoveryChangeOnCycles.Reset);

            return true;
        }

        #region event
        public event StakePlanStatusEventHandler StakePlanStatusChanged;
        #endregion

        /// <summary>
        /// This plan reports a unit stake of 0.
        /// </summary>
        public int unit_stake { get { return 0; } }
    }
}
