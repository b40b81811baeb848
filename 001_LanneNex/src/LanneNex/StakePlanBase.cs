/*
 * Abstract base for stake plans behind IStake_Plan. It keeps two string dictionaries (bed, bee),
 * the selection price, the initial stake and optional recovery data; subclasses fill bed in init.
 * reset swaps in empty dictionaries and calls init again. reports and i_reports render bed's
 * entries, split by the "I_" key prefix, and set edits only existing "I_" entries. Recovery events
 * and profit-and-loss updates are forwarded to rdata, which must be assigned before they are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using CSharpAPI5;
using LanneNex.Stake_Plans;

namespace LanneNex
{
    public abstract class StakePlanBase : IStake_Plan
    {
        double botwallet=0;
        /// <summary>
        /// Null until stake is set; the getter reads null as 0.
        /// </summary>
        double? cur_stake=null;
        protected Dictionary<string, string> bed = new Dictionary<string, string>();
        protected Dictionary<string, string> bee = new Dictionary<string, string>();
        double price=0;
        double istake=0;
        RecoveryData recoverydata = null;
       

        internal void Enable(){}

        public void PostEnable(){ }

        public event EventHandler ValueChanged;

        protected void StakePlanBase_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(sender, e);
        }

        public void reset()
        {
            bed = new Dictionary<string, string>();
            bee = new Dictionary<string, string>();
            init();
        }
        public int unit_stake { get { return 0; } }

        public abstract void init();
        public double bot_wallet{set{botwallet=value;}}
        public virtual double stake { get { return cur_stake == null ? 0 : (double)cur_stake; } set { cur_stake = value; } }

        /// <summary>
        /// Only plans that also implement IRecoveryPlan pass the profit or loss, with init_stake,
        /// to rdata.ApplyPl; rdata must be set by then. The result is always true.
        /// </summary>
        public virtual bool addPL(double pl, int recovery_circles,RecoveryData.RecoveryChangeOnCycles oncycles )
        {
            if(this is IRecoveryPlan)
            {
                rdata.ApplyPl(pl, istake, recovery_circles,oncycles);    
            }
            return true;
        }

        // Each plan class declares its own addPL(double); this one only stands for the interface.
        bool IStake_Plan.addPL(double pl)
        {
            return true;
        }

        public abstract bool forlaybets { get;}
        public abstract bool forbackbets { get; }
        public abstract bool dependsonprice { get; }

        /// <summary>
        /// Lists the entries without the "I_" prefix as "key: value" joined by ", ", dropping the
        /// trailing separator: {A:1, B:2} gives "A: 1, B: 2", and no entries give "".
        /// </summary>
        public string reports 
        {get
        {
            var r = "";
            foreach (var var in bed)
                if(!var.Key.StartsWith("I_")) 
                r += String.Format("{0}: {1}, ", var.Key, var.Value);
            if (r.Contains(",")) r = r.Remove(r.Length - 2, 2);
            return r;
        } 
        }

        public string i_reports
        {
            get
            {
                var r = "";
                foreach (var var in bed)
                    if (var.Key.StartsWith("I_"))
                        r += String.Format("{0}: {1}\n", var.Key, var.Value);
                return r;
            }
        }
        public void set(KeyValuePair<string,string> kvp)
        {
             // This is a substring test on the i_reports text, so a key also matches inside a
             // longer "I_" key. Only keys already in bed are changed; nothing is ever added.
             if(i_reports.Contains(kvp.Key))
             {
                 if (bed.ContainsKey(kvp.Key)) bed[kvp.Key] = kvp.Value;
             } 
               
        }

        public double sel_price { get{return price;} set{price= value;} }
        
        public double init_stake { get { return istake; } set { istake = value; } }

        public abstract string name { get; }
        public abstract string code { get;}

        public virtual Dictionary<int, bool> Check(object[] o)
        {
            return null;
        }

        public Dictionary<int, double> sel_prices { protected get; set; }
        public double[] sel_stakes { get; protected set; }

        public virtual void import(KeyValuePair<string, string> kvp)
        {
           
        }

        /// <summary>
        /// Subscriptions go straight to rdata. If rdata is null at that moment the handler is
        /// silently dropped, and replacing rdata later does not carry handlers over.
        /// </summary>
        public event RecoveryData.StopBotEventHandler StopBot { add { if (rdata != null) rdata.StopBot += value; } remove { if (rdata != null) rdata.StopBot -= value; } }
        public event RecoveryData.RecoveryStatusEventHandler RecoveryStatus { add { if (rdata != null) rdata.RecoveryStatus += value; } remove { if (rdata != null) rdata.RecoveryStatus -= value; } }
        public virtual event StakePlanStatusEventHandler StakePlanStatusChanged;

        public virtual RecoveryData rdata { get { return recoverydata; } set { recoverydata = value; } }


        public virtual string[] controls { get ; set ; }
        public virtual string[] disabled { get { return new string[] { }; } }
    }


}
