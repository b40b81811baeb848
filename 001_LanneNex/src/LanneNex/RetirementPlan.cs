/*
 * Sizes back-bet stakes by spreading a target over a divisor. The first bet stakes a percentage of
 * Form1.bank_rachet and sets the target to divisor times that amount; each later stake is target
 * divided by divisor. addPL raises the target by losses and widens the divisor as losers mount. It
 * lowers the target by wins and restores the divisor and loser count from the history snapshot
 * nearest the new target. All state sits in the SP_Retirement options from Form1.InO; init resets
 * it, and RetirementHistoryEventHandler writes the history to a temporary text file and opens it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using Utilities = CSharpAPI5.Utils.Utilities;
using DevExpress.XtraEditors;
using Form1 = CSharpAPI5.Form1;
using System.IO.Compression;
using System.Linq;
using System.Xml.Schema;
using System.Diagnostics;
using LanneNex.Stake_Plans;

namespace LanneNex
{
    public class RetirementPlan : StakePlanBase, IStake_Plan, IRecoveryPlan
    {
        
        public RetirementPlan()
        {
            if (rdata == null)
                rdata = new RecoveryData(true);
            init();
        }
        public override void init()
        {
            SP_Retirement sp = Form1.InO.GetCurrentSPOpt<SP_Retirement>();
            if (sp != null)
            {
                sp.PropertyChanged -= sp_PropertyChanged;
                sp.PropertyChanged += sp_PropertyChanged;
                SP_Retirement p = sp;

                p._CurrentNoLosers = 0;
                p._IsFirstBet = true;
                p._History = new List<RetirementHistory>();
                p._LastHistoryIndex = -1;
                p._CurrentTarget = p._InitialTarget;
            }
        }

        void sp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler only warns once a sequence has started and changes no values. The new
            // settings take effect only through the first-bet branch of stake, after init.
            if (e.PropertyName == "AverageOdds" ||
                e.PropertyName == "PercBank" ||
                e.PropertyName == "AdjustUpwardsOnly")
            {
                SP_Retirement sp = Form1.InO.GetCurrentSPOpt<SP_Retirement>();

                if (!sp._IsFirstBet)
                {
                    XtraMessageBox.Show("Initial Values will not be changed because \nthere is already a betting sequence");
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
        public override string name { get { return "Retirement"; } }
        public static string codename { get { return "RETIREMENT"; } }
        public override string code { get { return "RETIREMENT"; } }
        public override bool dependsonprice
        {
            get { return false; }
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

                SP_Retirement sp = Form1.InO.GetCurrentSPOpt<SP_Retirement>();
                               
                if(sp._IsFirstBet) {
                    // Every read while _IsFirstBet is true recomputes the divisor, the bank slice
                    // and both targets. For example, PercBank 2 and bank_rachet 500 give a bank of
                    // 10; with a divisor of 4 the target is 40 and the returned stake is 10.
                    sp._CurrentDivisor = Utilities.ToFranctionalOdds(sp.AverageOdds)[0] * 2;
                    Form1.GetBankPercentage(sp.AdjustUpwardsOnly);
                    double bank = (sp.PercBank / 100d) * Form1.bank_rachet;
                    sp._InitialTarget = sp._CurrentTarget = (sp._CurrentDivisor * bank);
                    return bank;
                }
                else {
                    // Continuing the example, a loss of 10 makes the target 50, and the stake
                    // becomes 50/4 = 12.5.
                    return sp._CurrentTarget / sp._CurrentDivisor;
                }
            }
        }


        public override Dictionary<int, bool> Check(Object[] o)
        {
            return null;
        }

        public bool addPL(double pl)
        {
            SP_Retirement sp = Form1.InO.GetCurrentSPOpt<SP_Retirement>();

            //subtract for win, add for loss
            if (pl < 0)
            {
                sp._CurrentTarget += Math.Abs(pl);
                sp._CurrentNoLosers++;
                // With divisor 4, the fifth counted loser lifts the divisor to 5. This spreads the
                // larger target over more bets and shrinks each stake.
                if (sp._CurrentNoLosers > sp._CurrentDivisor)
                    sp._CurrentDivisor++;

            }
            else
            {
                //clear history if there has been no overall loss
                if (sp._CurrentTarget <= sp._InitialTarget)
                {
                    sp._History = new List<RetirementHistory>();
                    sp._LastHistoryIndex = -1;

                    sp._CurrentNoLosers = 0;
                    sp._CurrentDivisor = Utilities.ToFranctionalOdds(sp.AverageOdds)[0] * 2;
                }
                else
                {
                    // The comparison above uses the target before this win is subtracted. The
                    // result is floored at _InitialTarget: a win of 30 from a target of 50 with
                    // initial 40 leaves 40, not 20.
                    sp._CurrentTarget = Math.Max(sp._InitialTarget, sp._CurrentTarget - Math.Abs(pl));

                    //find the closest target value to current target in history
                    //then set divisor as the divisor at that point
                    //and no_losers
                    if (sp._History.Count > 0)
                    {
                        int incind = 0;
                        // incind numbers the snapshots 0, 1, 2… so the index returned maps
                        // straight back into _History. Ties and exact matching depend on
                        // GetIndexOfClosestNumber.
                        int i = Utilities.GetIndexOfClosestNumber(sp._History.Select(p=>new KeyValuePair<int,double>(incind++,p.Target)).ToList(), sp._CurrentTarget);
                        sp._CurrentDivisor = sp._History[i].Divisor;
                        sp._CurrentNoLosers = sp._History[i].NoLosers;
                        sp._LastHistoryIndex = i;
                    }


                }
            }
            if (sp._IsFirstBet)
                sp._IsFirstBet = false;

            // A snapshot is appended after every call, including right after the history was
            // cleared. Later wins therefore always have at least one entry to search.
            sp._History.Add(new RetirementHistory()
            {
                Divisor = sp._CurrentDivisor,
                NoLosers = sp._CurrentNoLosers,
                Target = sp._CurrentTarget
            });

            return true;
        }
        public static void RetirementHistoryEventHandler(object o, EventArgs e)
        {
            SP_Retirement sp = Form1.InO.GetCurrentSPOpt<SP_Retirement>();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("\t" + RetirementHistory.ToStringHeader());
            int index=0;
            sp._History.ForEach(p =>
            {
                // The snapshot last restored by a win is marked with a leading asterisk.
                sb.AppendLine((index++ == sp._LastHistoryIndex?"*":"")+"\t" +  p.ToString());
            });

            // A new GUID-named file in the temp folder is written for each call and then opened
            // through the shell with its default program for .txt.
            string path = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".txt";
            File.AppendAllText(path, sb.ToString());

            Process.Start(path);
        }
    }
}
