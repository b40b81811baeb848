/*
 * Sizes back-bet stakes so that a win at the selection price returns a running target, which grows
 * with each loss and shrinks with each win. The target and the first-bet flag live in the SP_Pro
 * options, fetched from Form1.InO on every call. init subscribes to their PropertyChanged and
 * restarts the sequence, stake divides the target by price minus one, and addPL updates the target
 * after each settled bet. CalculateNextStake, Check, import and PostEnable do nothing, so the
 * stake depends only on addPL and the current price.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CSharpAPI5.Utils;
using System.Xml.Serialization;
using Utils = CSharpAPI5.Utils.Utilities;
using DevExpress.XtraEditors;
using Form1 = CSharpAPI5.Form1;
using System.IO.Compression;
using LanneNex.Stake_Plans;

namespace LanneNex
{
    public class ProPlan : StakePlanBase, IStake_Plan, IRecoveryPlan
    {
        public ProPlan()
        {
            if (rdata == null)
                rdata = new RecoveryData(true);
            init();
        }
        public override void init()
        {
            SP_Pro sp = Form1.InO.GetCurrentSPOpt<SP_Pro>();
            if (sp != null)
            {
                // The handler is removed before it is added, so repeated init calls leave exactly
                // one subscription.
                sp.PropertyChanged -= sp_PropertyChanged;
                sp.PropertyChanged += sp_PropertyChanged;
                sp._IsFirstBet = true;
                // The getter is read for its side effect: while _IsFirstBet is true it copies
                // InitialStake into _InitialTarget. Without this read, _TotalTarget below would
                // take the previous initial target.
                double test = stake;
                sp._TotalTarget = sp._InitialTarget;
            }
        }

        void sp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change of AverageOdds re-runs init, which sets _IsFirstBet again and drops the
            // running total back to the initial target, even in the middle of a sequence.
            if (e.PropertyName == "AverageOdds")
            {
                init();
            }
            else if (e.PropertyName == "InitialStake")
            {
                //update target too
                SP_Pro sp = sender as SP_Pro;
                if (sp != null)
                {
                    // The target follows InitialStake only before the first addPL; after that the
                    // edit is refused with a message.
                    if (sp._IsFirstBet)
                    {
                        sp._InitialTarget = sp.InitialStake;
                        sp._TotalTarget = sp._InitialTarget;
                    }
                    else { 
                        XtraMessageBox.Show("Initial Target will not be changed because \nthere is already a betting sequence");
                    }
                }
            }
           
        }
        public override bool forlaybets
        {
            get { return false; }
        }
        public override bool forbackbets
        {
            get { return true; }
        }
        public override string name { get { return "Pro"; } }
        public static string codename { get { return "PRO"; } }
        public override string code { get { return "PRO"; } }
        public override bool dependsonprice
        {
            get { return true; }
        }

        public void CalculateNextStake(bool lastPLCalculation)
        {
            //not used, this plan keeps a running total, updated on addPL
            //and needed to support no bets and partial PL before market goes in play
            return;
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
            get{

                SP_Pro p = Form1.InO.GetCurrentSPOpt<SP_Pro>();
                if (p._IsFirstBet)
                {
                    p._InitialTarget = p.InitialStake;
                }
                
                // The stake is sized so a win at this price returns the whole target, e.g. target
                // 20 at price 3.0 gives a stake of 10. A price of 1.0 divides by zero; before any
                // price (0), the figure is the target.
                return sel_price != 0 ? p._TotalTarget / (sel_price - 1) : p._TotalTarget;
            }
        }
        public override Dictionary<int, bool> Check(Object[] o)
        {
            return null;
        }

        public bool addPL(double pl)
        {
            SP_Pro p = Form1.InO.GetCurrentSPOpt<SP_Pro>();

            //subtract for win, add for loss
            if (pl < 0)
            {
                // Example with initial target 10 and price 3. The first stake is 10/2 = 5. A loss
                // of 5 makes the target 15, and adding the initial target gives 25. A win of 25 on
                // the next stake of 12.5 brings it to 0, then back to 10.
                p._TotalTarget += Math.Abs(pl);
            }
            else
            {
                p._TotalTarget -= Math.Abs(pl);
                if (p._TotalTarget < 0)
                    p._TotalTarget = 0;
            }
            // The initial target is added after every settled bet, win or loss, so each new bet
            // also aims to win one more initial target.
            p._TotalTarget += p._InitialTarget;
            if(p._IsFirstBet)
                p._IsFirstBet = false;

            return true;
        }

    }
}
