/*
 * Implements a lay progression on the stake held in the current SP_LAY88 options. Each loss adds
 * one initial stake. Each win takes back StakePerc percent of the initial stake, but never below
 * the initial stake. The price is stored but not used in the stake, and there is no recovery data
 * or report.
 */
using System.Collections.Generic;
using CSharpAPI5.Utils;

namespace LanneNex.Stake_Plans
{
    class Lay88 : IStake_Plan
    {
        /// <summary>
        /// Cached options object; init fills it, and stake refetches it when it is null, while
        /// addPL uses it directly.
        /// </summary>
        private SP_LAY88 sp = null;
        private RecoveryData recoverydata = null;

        private double botwallet = 0;
        private double botwallet2 = 0;

        private Dictionary<string, string> report = new Dictionary<string, string>();
        private Dictionary<string, string> report_previous = new Dictionary<string, string>();
        double price = 0d;
        double istake = 0d;

        public Lay88()
        {
            init();
        }

        public Dictionary<int, bool> Check(object[] o)
        {
            return null;
        }

        public void reset()
        {
            report = new Dictionary<string, string>();
            report_previous = new Dictionary<string, string>();
            init();
        }
        public void PostEnable()
        {
        }
        /// <summary>
        /// Clearing _CurrentStake makes the next stake the initial stake.
        /// </summary>
        public void init()
        {
            sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_LAY88>();
            if (sp != null) sp._CurrentStake = null;
        }

        public RecoveryData rdata
        {
            get { return recoverydata; }
        }

        public void CalculateNextStake(bool lastPLCalculation)
        {
        }

        public bool forlaybets
        {
            get { return true; }
        }

        public bool forbackbets
        {
            get { return false; }
        }

        public string name
        {
            get { return "Lay88"; }
        }

        public static string codename
        {
            get { return "LAY88"; }
        }

        public string code
        {
            get { return "LAY88"; }
        }

        public string[] disabled
        {
            get
            {
                return new string[] { };
            }
        }

        public string[] controls
        {
            get
            {
                string[] a = new string[] { };

                return a;
            }
        }

        public bool dependsonprice
        {
            get { return false; }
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

        public Dictionary<int, double> sel_prices { protected get; set; }
        public double[] sel_stakes { get; protected set; }

        public void import(KeyValuePair<string, string> kvp)
        {
        }

        public double stake
        {
            get
            {
                if (sp == null) { init(); }
                // A null or zero progression stake falls back to the initial stake.
                return sp._CurrentStake != null && sp._CurrentStake != 0 ? (double)sp._CurrentStake : istake;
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

        /// <summary>
        /// Returns true for any win or loss and false for a zero result, which only seeds the
        /// stake.
        /// </summary>
        public bool addPL(double pl)
        {
            bool error = false;

            // Seeds the progression from the initial stake so that the first result steps from it.
            if (sp._CurrentStake == null || sp._CurrentStake == 0) sp._CurrentStake = istake;

            if (pl < 0)
            {
                // Example: istake 2, current 6 becomes 8 after a loss.
                sp._CurrentStake = sp._CurrentStake + istake;
                error = true;
            }
            else if (pl > 0)
            {
                // Example: istake 2, StakePerc 50, current 8 becomes 7. From 2.5 it would drop to
                // 1.5, which is not above 2, so it becomes 2.
                if (sp._CurrentStake - (istake * sp.StakePerc / 100) > istake)
                    sp._CurrentStake = sp._CurrentStake - (istake * sp.StakePerc / 100);
                else
                    sp._CurrentStake = istake;

                // A stake below 0.01 goes back to the initial stake.
                if (sp._CurrentStake < 0.01) sp._CurrentStake = istake;

                error = true;
            }

            return error;
        }

        #region event
        public event StakePlanStatusEventHandler StakePlanStatusChanged;
        #endregion
    }
}
