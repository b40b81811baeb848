/*
 * A lay staking plan: it raises the unit stake by one after each loss, up to four units, and drops
 * back to one unit once wins have covered the running deficit. All plan state, the current unit
 * and the deficit, lives in the SP_LAY14 options returned by Form1.InO.GetCurrentSPOpt rather than
 * in this object. That state is therefore shared with anything else that reads those options. Many
 * interface members return fixed answers or do nothing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using System.Windows.Forms; 
using CSharpAPI5;

namespace LanneNex.Stake_Plans
{
    class Lay14 : IStake_Plan
    {
        RecoveryData recoverydata = null;
        double botwallet = 0.0d;
        private Dictionary<string, string> report = new Dictionary<string, string>();
        private Dictionary<string, string> report_previous = new Dictionary<string, string>();
        double price = 0.0d;
        double istake = 0.0d;
        public event StakePlanStatusEventHandler StakePlanStatusChanged;

        public Lay14()
        {
            init();
        }

        /// <summary>
        /// Replaces both report dictionaries, then returns the options to 1 unit and zero deficit
        /// through init.
        /// </summary>
        public void reset()
        {
            this.report = new Dictionary<string, string>();
            this.report_previous = new Dictionary<string, string>();
            this.init();
        }

        public Dictionary<int, bool> Check(object[] o)
        {
            return null;
        }

        public void init()
        {
            // Does nothing when there are no current options.
            SP_LAY14 _olay14 = Form1.InO.GetCurrentSPOpt<SP_LAY14>();
            if (null != _olay14)
            {
                _olay14._CurrentUnitStake = 1;
                _olay14._CurrentDeficit = 0;
            }
        }

        public void PostEnable()
        {

        }

        public RecoveryData rdata
        {
            get { return recoverydata; }
        }

        public void CalculateNextStake(bool lastPLCalculation)
        {
        }

        public string[] disabled
        {
            get { return new string[] { }; }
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
            get { return "Lay 1-4"; }
        }

        public static string codename
        {
            get { return "LAY14"; }
        }

        public string code
        {
            get { return "LAY14"; }
        }

        public string[] controls
        {
            get { return null; }
        }

        public bool dependsonprice
        {
            get { return false; }
        }

        public double bot_wallet
        {
            set { botwallet = value; }
        }

        public string reports
        {
            get
            {
                var s = string.Empty;
                return s;
            }
        }

        public string i_reports
        {
            get
            {
                var s = string.Empty;
                return s;
            }
        }


        public void set(KeyValuePair<string, string> kvp)
        {
        }

        public void import(KeyValuePair<string, string> kvp)
        {
        }

        public int unit_stake
        {
            get
            {
                return Form1.InO.GetCurrentSPOpt<SP_LAY14>()._CurrentUnitStake;
            } 
        }

        /// <summary>
        /// Unit count times InitialStake; for example, 3 units with an InitialStake of 2 gives 6.
        /// </summary>
        public double stake
        {
            get
            {
                return Form1.InO.GetCurrentSPOpt<SP_LAY14>()._CurrentUnitStake * Form1.InO.GetCurrentSPOpt<SP_LAY14>().InitialStake;
            } 
        }
        public double sel_price
        {
            set { this.price = value; }
        }

        public Dictionary<int, double> sel_prices { protected get; set; }
        public double[] sel_stakes { get; protected set; }

        public double init_stake { set { this.istake = value; } }

        /// <summary>
        /// Adds pl to the deficit, then adjusts the unit. A loss raises the unit unless it is
        /// already 4. A win resets to 1 unit and zero deficit only once the deficit is zero or
        /// above. Returns false only when pl is exactly 0. Example starting from 1 unit: -10 gives
        /// deficit -10 and 2 units; -20 gives -30 and 3 units; +15 gives -15 and still 3 units; +20
        /// gives +5, which resets to 1 unit and 0 deficit.
        /// </summary>
        public bool addPL(double pl)
        {
            bool ret = false;
            var olay14 = Form1.InO.GetCurrentSPOpt<SP_LAY14>();
            olay14._CurrentDeficit += pl;
            if (pl<0)
            {
                if (Form1.InO.GetCurrentSPOpt<SP_LAY14>()._CurrentUnitStake<4)
                {
                    Form1.InO.GetCurrentSPOpt<SP_LAY14>()._CurrentUnitStake = Form1.InO.GetCurrentSPOpt<SP_LAY14>()._CurrentUnitStake + 1;
                }
                ret = true;
            } else if (pl>0)
            {
                if (olay14._CurrentDeficit>=0)
                {
                    Form1.InO.GetCurrentSPOpt<SP_LAY14>()._CurrentUnitStake = 1;
                    Form1.InO.GetCurrentSPOpt<SP_LAY14>()._CurrentDeficit = 0;
                }
                ret = true;
            }
            return ret;
        }
    }
}
