/*
 * Sizes a back stake for dutching. The stake is the initial stake divided by the selection price,
 * plus a share of any loss to recover spread over the price's net odds. Recovery bookkeeping is
 * handed to a RecoveryData: addPL books each result with ApplyPl, and each stake read runs its
 * CalculateNextStake first. Recovery settings (on/off, percentage, cycles, bets, stop or reset)
 * are read from the current SP_Dutching options on every call, and the selection check goes to
 * DutchingSetProfit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CSharpAPI5.Utils;

namespace LanneNex.Stake_Plans
{
    class Dutching : StakePlanBase, IStake_Plan, IRecoveryPlan
    {
        public CSharpAPI5.Form1 Form { get; set; }
        private RecoveryData recoverydata = new RecoveryData(true);
        private double botwallet = 0;
        private double botwallet2 = 0;
        public RecoveryData.RecoveryChangeOnCycles oncycles = RecoveryData.RecoveryChangeOnCycles.Stop;
        private Dictionary<string, string> report = new Dictionary<string, string>();
        private Dictionary<string, string> report_previous = new Dictionary<string, string>();

        double price = 0d;
        double istake = 0d;

        public Dutching(CSharpAPI5.Form1 form)
        {
            Form = form;
            init();
            // The recovery text shows a winning-bet count only when the configured bet type is not
            // BACK.
            rdata.BackBets = (CSharpAPI5.Form1.InO.BetOpt.BET_TYPE == Api_ng_sample_code.TO.Side.BACK ? true : false);
        }

        public void PostEnable()
        {
            // Reuses the checkbox handler with no sender so that recovery status is cleared when
            // recovery is switched off.
            stake_plan_dutching_fibonacci_custom_CheckedChanged(null, null);
        }

        private void stake_plan_dutching_fibonacci_custom_CheckedChanged(object sender, EventArgs e)
        {
            //disables recovery if recovery not used
            if (!CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_Dutching>().Recovery && rdata != null) rdata.DisableRecovery();
        }

        public override Dictionary<int, bool> Check(object[] o)
        {
            return DutchingSetProfit.DutchingCheck(o, GetType());
        }

        public void reset()
        {
            report = new Dictionary<string, string>();
            report_previous = new Dictionary<string, string>();

            init();
        }

        public override void init()
        {
            recoverydata.Init();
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
            get { return "Dutching stake"; }
        }

        public static string codename
        {
            get { return "DUTCHING"; }
        }

        public override string code
        {
            get { return "DUTCHING"; }
        }

        public string[] disabled
        {
            get
            {
                return new string[] { 
                "stake_plan_dutching_recovery_bets",
                "stake_plan_dutching_recovery_circles",
                "stake_plan_dutching_recovery_percentage",
                 "stake_plan_dutching_stopreset_group"
            };
            }
        }

        public RecoveryData rdata
        {
            get { return recoverydata; }
        }

        public string[] controls
        {
            get
            {
                string[] a = new string[] { 
            };

                return a;
            }
        }

        public override bool dependsonprice
        {
            get { return true; }
        }

        public double bot_wallet
        {
            set { botwallet = value; }
        }

        public double bot_wallet2
        {
            set { botwallet2 = value; }
        }

        public int unit_stake
        {
            get { return 0; }
        }

        /// <summary>
        /// Joins non-"I_" entries as "key: value" separated by ", " and trims the last separator.
        /// Example: A=1, B=2 gives "A: 1, B: 2".
        /// </summary>
        public string reports
        {
            get
            {
                string m = "";

                foreach (KeyValuePair<string, string> kvp in report)
                    if (!kvp.Key.StartsWith("I_"))
                        m += kvp.Key + ": " + kvp.Value + ", ";

                if (m.Contains(",")) m = m.Remove(m.Length - 2, 2);

                return m;
            }
        }

        /// <summary>
        /// "I_" entries, one per line; set uses this text to decide which keys it may update.
        /// </summary>
        public string i_reports
        {
            get
            {
                string m = "";

                foreach (KeyValuePair<string, string> kvp in report)
                    if (kvp.Key.StartsWith("I_"))
                        m += kvp.Key + ": " + kvp.Value + "\n";

                return m;
            }
        }

        public void CalculateNextStake(bool lastPLCalculation)
        {
            SP_Dutching sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_Dutching>();


            // Stake inclusion is off, and the configured action picks whether reaching the cycle
            // limit stops the bot or resets the recovery.
            if (rdata != null && sp.Recovery) rdata.CalculateNextStake(lastPLCalculation, istake, sp.LossPercentage, false, sp.Cycles, sp.NoBets, sp.Action == RecoveryAction.Stop ? RecoveryData.RecoveryChangeOnCycles.Stop : RecoveryData.RecoveryChangeOnCycles.Reset);
        }

        public bool RecoveryChangeCheck()
        {
            return rdata.RecoveryChangeCheck();
        }

        public void set(KeyValuePair<string, string> kvp)
        {
            // Only keys that both appear in the internal report text and already exist are
            // updated; other keys are ignored.
            if (i_reports.Contains(kvp.Key))
            {
                if (report.ContainsKey(kvp.Key)) report[kvp.Key] = kvp.Value;
            }
        }

        public Dictionary<int, double> sel_prices { protected get; set; }
        public double[] sel_stakes { get; protected set; }

        public void import(KeyValuePair<string, string> kvp)
        {
        }

        /// <summary>
        /// Each read runs recovery evaluation as a final calculation, so it raises status events,
        /// writes log lines and saves state every time.
        /// </summary>
        public double stake
        {
            get
            {
                CalculateNextStake(true);

                SP_Dutching sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_Dutching>();

                // Example: istake 10 at price 5 gives 2. With loss_to_recover -20 and 50 percent,
                // 10 / 4 = 2.5 is added, giving 4.5. With no price set (0), the initial stake is
                // returned.
                double m = price != 0d ? istake * 1d / price + (sp.Recovery ? -rdata.loss_to_recover * sp.LossPercentage / 100d / (price - 1d) : 0) : istake;

                return m;
            }
        }

        public double sel_price
        {
            set { price = value; }
        }

        public double init_stake
        {
            set { istake = value; }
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

        /// <summary>
        /// Results are booked into recovery only when recovery is on; the result is always true.
        /// </summary>
        public bool addPL(double pl)
        {
            SP_Dutching sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_Dutching>();
            if (sp.Recovery) rdata.ApplyPl(pl, istake, sp.Cycles, sp.Action == RecoveryAction.Stop ? RecoveryData.RecoveryChangeOnCycles.Stop : RecoveryData.RecoveryChangeOnCycles.Reset);

            return true;
        }

        #region event
        public event StakePlanStatusEventHandler StakePlanStatusChanged;

        #endregion
    }
}
