using System;
using System.Collections.Generic;
using CSharpAPI5;
using LanneNex.Stake_Plans;

namespace LanneNex
{
    /// <summary>
    /// The stake is the initial stake times the multiplier at _CurrentIndex of the plan's list
    /// (SP_CustomMultiplierBack/Lay). A loss moves on to the next multiplier; past the last one,
    /// Reset starts again from the first, otherwise the last is kept. A win goes back to the first.
    /// </summary>
    public class CustomMultiplier : StakePlanBase, IStake_Plan
    {
        public CustomMultiplier()
            : base()
        {
            init();
        }

        public override void init()
        {
            SP_CustomMultiplier opt = Form1.InO.GetCurrentSPOpt<SP_CustomMultiplier>();
            if (opt != null) opt._CurrentIndex = 0;
        }

        public override bool forlaybets { get { return true; } }
        public override bool forbackbets { get { return true; } }
        public override string name { get { return "Custom Multiplier"; } }
        public static string codename { get { return "CUSTOMMULTIPLIER"; } }
        public override string code { get { return "CUSTOMMULTIPLIER"; } }
        public override bool dependsonprice { get { return false; } }

        public override double stake
        {
            get
            {
                SP_CustomMultiplier opt = Form1.InO.GetCurrentSPOpt<SP_CustomMultiplier>();
                if (opt == null) return init_stake;
                if (opt.Multipliers == null || opt.Multipliers.Count == 0) return opt.InitialStake;
                return opt.InitialStake * opt.Multipliers[Math.Min(opt._CurrentIndex, opt.Multipliers.Count - 1)].Multiplier;
            }
        }

        public override Dictionary<int, bool> Check(Object[] o)
        {
            return null;
        }

        public bool addPL(double pl)
        {
            SP_CustomMultiplier opt = Form1.InO.GetCurrentSPOpt<SP_CustomMultiplier>();
            if (opt == null || opt.Multipliers == null) return true;

            if (pl > 0)
                opt._CurrentIndex = 0;
            else if (pl < 0)
            {
                if (opt._CurrentIndex + 1 < opt.Multipliers.Count) opt._CurrentIndex++;
                else if (opt.Reset) opt._CurrentIndex = 0;
            }
            return true;
        }
    }
}
