using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CSharpAPI5.Utils;
using System.Xml.Serialization;
using System.Xml.Schema;
using Utils = CSharpAPI5.Utils.Utilities;
using DevExpress.XtraEditors;
using Form1 = CSharpAPI5.Form1;
using LanneNex.Stake_Plans;

namespace LanneNex
{
    public class LossPotRecoveryPlan : StakePlanBase, IStake_Plan, IRecoveryPlan
    {
        private System.ComponentModel.IContainer components = null;

        public LossPotRecoveryPlan()
            : base()
        {
            // rdata may already be set by the base constructor; only a missing one is replaced,
            // with a loss-pot recovery data object.
            if (rdata == null)
                rdata = new RecoveryDataLossPot(false);

            init();
        }


        public override void init()
        {
            // The plan's options (SP_LossPotRecoveryLay) are a lay plan's, so the recovery data is
            // set to lay bets before it is initialised.
            rdata.BackBets = false;
            rdata.Init();
        }

        public override bool forlaybets
        {
            get { return false; }
        }
        public override bool forbackbets
        {
            get { return true; }
        }
        public override string name { get { return "Loss pot recovery stake"; } }
        public static string codename { get { return "LOSSPOTRECOVERYLAY"; } } 
        public override string code { get { return "LOSSPOTRECOVERYLAY"; } }
        public override bool dependsonprice
        {
            get { return true; }
        }

        public void CalculateNextStake(bool lastPLCalculation)
        {
            //for when there are losses
            //it is simple:
            //for each iteration during recovery
            //find the stake needed to recover the pot
            //such that gain(win)=stake+loss pot
            //and loss(lose)= -(head blowing loss + stake)


            SP_LossPotRecoveryLay opt = Form1.InO.GetCurrentSPOpt<SP_LossPotRecoveryLay>();

            // The action maps onto the recovery data's cycle behaviour: Stop stays Stop and any
            // other choice becomes Reset.
            if (rdata != null)
                rdata.CalculateNextStake(lastPLCalculation
                    , opt.InitialStake
                    , opt.LossPercentage
                    , false
                    , opt.Cycles
                    , opt.NoBets
                    , (RecoveryData.RecoveryChangeOnCycles)(opt.Action == RecoveryAction.Stop ?
                          (int)RecoveryData.RecoveryChangeOnCycles.Stop
                        : (int)RecoveryData.RecoveryChangeOnCycles.Reset
                    ));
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
            get {

                SP_LossPotRecoveryLay opt = Form1.InO.GetCurrentSPOpt<SP_LossPotRecoveryLay>();

                // A zero stake from the recovery data means no recovery stake has been worked out
                // yet, so the initial stake is used.
                double s = rdata.stake != 0 ? rdata.stake : init_stake;

                // While in recovery the stake is capped at the loss still to recover plus the
                // initial stake, e.g. loss -30 and initial 10 cap it at 40.
                if (opt._CurrentInRecovery) { 
                    //stake not to exceed the maxheadblow after taking into account the current lossinrecovery
                    //as it may be lower than the headblow
                    s = Math.Min(Math.Abs(opt._CurrentLossInRecovery) + init_stake, s);
                    // A max liability of zero or less means no liability cap; otherwise at price
                    // 3.0 and liability 50 the stake is capped at 25.
                    if (opt.MaxLiability > 0)
                    {
                        s = Math.Min(opt.MaxLiability / (sel_price - 1), s);
                    }
                }

                return s;
            }
        }


        public override Dictionary<int, bool> Check(Object[] o)
        {
            return null;
        }

        public bool addPL(double pl)
        {
            SP_LossPotRecoveryLay opt=Form1.InO.GetCurrentSPOpt<SP_LossPotRecoveryLay>();
            // The same action-to-cycle mapping as in CalculateNextStake must be used here so both
            // paths treat cycles alike.
            base.addPL(pl
                , opt.Cycles
                , (RecoveryData.RecoveryChangeOnCycles)(opt.Action == RecoveryAction.Stop ?
                          (int)RecoveryData.RecoveryChangeOnCycles.Stop
                        : (int)RecoveryData.RecoveryChangeOnCycles.Reset
                ));
            return true;
        }

        private void InitializeComponent()
        {
        }
    }
}
