/*
 * Sizes back-bet stakes as the initial stake times a unit count. addPL raises the unit by one
 * after a loss and lowers it by one after a win while it is above 1. All counters live in the
 * SP_Dalembert options, which init, stake and addPL fetch afresh from Form1.InO on every call, so
 * the plan object holds none itself. A recovery counter counts bets settled while the unit is
 * above 1, and init runs once that counter passes ResetLimit. CalculateNextStake, Check, import
 * and PostEnable do nothing, and RecoveryChangeCheck is passed on to rdata.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using CSharpAPI5;
using LanneNex.Stake_Plans;

namespace LanneNex
{
    public class DalembertPlan: StakePlanBase,IStake_Plan,IRecoveryPlan
    {
        public DalembertPlan()
            : base()
        {
            if (rdata == null)
                rdata = new RecoveryData(true);
            init();
        }

        public override void init()
        {
            SP_Dalembert p = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_Dalembert>();
            if (p != null)
            {
                p._CurrentUnit = 1;
                p._CurrentRecovery = 0;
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
        public override string name { get { return "Da'Lembert"; } }
        public static string codename { get { return "DALEMBERT"; } }
        public override string code { get { return "DALEMBERT"; } }
        public override bool dependsonprice
        {
            get { return false; }
        }

        public void CalculateNextStake(bool lastPLCalculation)
        {
            return;
        }

        public bool RecoveryChangeCheck()
        {
            return rdata.RecoveryChangeCheck();
        }

        public override void import(KeyValuePair<string,string> kvp)
        {
        }


        public void PostEnable()
        {
        }

        public override double stake
        {
            get { 
                SP_Dalembert opt=Form1.InO.GetCurrentSPOpt<SP_Dalembert>();
                // For example, InitialStake 2 and unit 3 give a stake of 6. addPL only lowers a
                // unit that is above 1, so after init the smallest stake is InitialStake.
                return opt.InitialStake * opt._CurrentUnit; 
            }
        }


        public override Dictionary<int, bool> Check(Object[] o) 
        { 
            return null; 
        }

        public bool addPL(double pl)
        {
            SP_Dalembert opt = Form1.InO.GetCurrentSPOpt<SP_Dalembert>();

            

            // A pl of exactly zero matches neither branch and leaves the unit unchanged.
            if (pl > 0 && opt._CurrentUnit > 1)
                opt._CurrentUnit--;
            else if(pl < 0)
                opt._CurrentUnit++;
            
            // With ResetLimit 3, the fourth settled bet in a row that leaves the unit above 1
            // takes the counter to 4. init() then sets the unit back to 1 and the counter to 0, so
            // the next stake is InitialStake again.
            if (opt._CurrentUnit > 1)
            {
                opt._CurrentRecovery++;
                if (opt._CurrentRecovery > opt.ResetLimit)
                {
                    init();
                }
            }
            else opt._CurrentRecovery = 0;
            
            return true;
        }
    }
}
