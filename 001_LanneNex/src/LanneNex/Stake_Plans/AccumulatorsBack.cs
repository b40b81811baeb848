/*
 * Sizes back bets for an accumulator chain, where each win's returns are staked on the next leg
 * until WinnerBets legs have won. All running state lives in the current
 * SP_AccumulatorsBackingBack options (loss, winners so far, winnings to reinvest, accumulator
 * odds), so instances share it and init clears it. addPL moves that state after each settled bet,
 * and getstake reads it back. The target odds come from the lowest MIN_LAY_PRICE among the loaded
 * markets' event types, and they are recomputed when that option changes. No recovery data is
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpAPI5.Utils;

namespace LanneNex.Stake_Plans
{
    class AccumulatorsBack : IStake_Plan
    {
        /// <summary>
        /// Set by addPL from getstake on every leg except the one before the last; nothing shown
        /// reads it.
        /// </summary>
        double cur_stake;

        private RecoveryData recoverydata = null;
        private double istake = 0;
        double minodds = 0d;

        string message = "";
        private Dictionary<string, string> report = new Dictionary<string, string>();
        private Dictionary<string, string> report_previous = new Dictionary<string, string>();
        private double botwallet = 0;
        
        double price = 0d;

        /// <summary>
        /// Removing the handler before adding it keeps at most one subscription of this instance's
        /// handler.
        /// </summary>
        public AccumulatorsBack()
        {
            init();

            CSharpAPI5.Form1.InO.PropertyChanged -= InO_PropertyChanged;
            CSharpAPI5.Form1.InO.PropertyChanged += InO_PropertyChanged;
        }

        /// <summary>
        /// On a MIN_LAY_PRICE change, the minimum odds and the accumulator odds are recomputed, so
        /// the next getstake uses the new price floor. Example: minodds 1.5 with 3 WinnerBets gives
        /// 3.375.
        /// </summary>
        private void InO_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MIN_LAY_PRICE")
            {
                SetMinimumOdds();

                SP_AccumulatorsBackingBack sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_AccumulatorsBackingBack>();
                if (sp != null) sp._CurrentAccumulatorOdds = Math.Pow(minodds, sp.WinnerBets);
            }
        }

        public void reset()
        {
            report = new Dictionary<string, string>();
            report_previous = new Dictionary<string, string>();

            init();
        }

        public Dictionary<int, bool> Check(object[] o)
        {
            return null;
        }

        /// <summary>
        /// Does nothing when no accumulator options are current; otherwise starts a fresh chain
        /// with no loss, winners or winnings.
        /// </summary>
        public void init()
        {
            SP_AccumulatorsBackingBack sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_AccumulatorsBackingBack>();

            if (sp == null) return;

            sp._CurrentLoss = 0;
            SetMinimumOdds();
            sp._CurrentWinners = 0;
            sp._CurrentWinningsToReinvest = 0;
            sp._CurrentAccumulatorOdds = Math.Pow(minodds, sp.WinnerBets);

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
            get { return "Accumulators Backing"; }
        }

        public static string codename
        {
            get { return "ACCUMULATORS_BACKING"; }
        }

        public string code
        {
            get { return "ACCUMULATORS_BACKING"; }
        }

        public bool dependsonprice
        {
            get { return true; }
        }

        public string[] disabled
        {
            get
            {
                return new string[] { };
            }
        }

        /// <summary>
        /// Takes the distinct event types of all loaded markets plus -1, and keeps the lowest
        /// MIN_LAY_PRICE among their market options. The local starts at 1000, so 1000 stays when
        /// no option is lower. The field is written only at the end.
        /// </summary>
        public void SetMinimumOdds()
        {            
            double minodds = 1000d;

            CSharpAPI5.Form1.BFMarkets.Cast<KeyValuePair<int, BFMarket>>().ToList().Select(p => p.Value.EventType).Distinct().Union(new List<int> { -1 })
                .ToList().ForEach(p => { if (CSharpAPI5.Form1.InO.GetMarketOpt(p).MIN_LAY_PRICE < minodds) minodds = CSharpAPI5.Form1.InO.GetMarketOpt(p).MIN_LAY_PRICE; });
            this.minodds = minodds;
        }

        public string[] controls
        {
            get
            {
                string[] a = new string[] { };

                return a;
            }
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

        /// <summary>
        /// i_reports is empty here, so a non-empty key always becomes the message that stake checks
        /// for REQUEST_STAKE.
        /// </summary>
        public void set(KeyValuePair<string, string> kvp)
        {
            if (i_reports.Contains(kvp.Key))
            {
                if (report.ContainsKey(kvp.Key)) report[kvp.Key] = kvp.Value;
            }
            else message = kvp.Key + " = " + kvp.Value;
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
        /// Three cases. With no winners yet, the stake is sized so that the whole chain at minodds
        /// wins back the loss. A pending final leg under AdjustLastWinnerBet gets a stake that pays
        /// the full chain target at the actual price. Any other leg restakes what has been won so
        /// far.
        /// </summary>
        double getstake
        {
            get
            {
                SP_AccumulatorsBackingBack sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_AccumulatorsBackingBack>();
                double s = 0;

                if (sp._CurrentWinners == 0)
                {
                    double cur_loss = sp._CurrentLoss;

                    // Example with no commission: InitialStake 2, loss -10, minodds 2, 3
                    // WinnerBets gives 2 + 10 / (8 - 1) = 3.43.
                    s = sp.InitialStake + ((cur_loss != 0 ? -(cur_loss + CSharpAPI5.Form1.CalcCommission(cur_loss, CSharpAPI5.Form1.CommissionCondition.OnlyInLive)) / (Math.Pow(minodds, sp.WinnerBets) - 1) : 0));

                    // A positive running figure (wins exceeding losses) can make the stake
                    // negative. Example: loss 20 gives 2 - 20/7 = -0.86, so the base stake is used
                    // and the figure cleared.
                    if (s < 0) 
                    {
                        s = sp.InitialStake; sp._CurrentLoss = 0;                        
                    }
                }
                else
                {
                    if (sp.AdjustLastWinnerBet && sp._CurrentWinners == sp.WinnerBets - 1)
                    {
                        // Example: InitialStake 2, minodds 2, 3 WinnerBets, price 4 gives 2 * 7 /
                        // 4 = 3.5.
                        s = sp.InitialStake * (Math.Pow(minodds, sp.WinnerBets) - 1) / price;

                        if (s < 0)
                        {
                            s = sp.InitialStake; sp._CurrentLoss = 0;
                        }
                    }
                    else s = Math.Abs(sp._CurrentWinningsToReinvest);
                }

                // Tiny positive stakes are raised to 0.01; values at or below 0.000001, including
                // 0, pass through unchanged.
                if (s < 0.01 && s > 0.000001) s = 0.01;

                return s;
            }
        }

        /// <summary>
        /// On the final adjusted leg this returns 0 until set has stored a REQUEST_STAKE message.
        /// Reading a real stake clears the message, so each request yields one stake.
        /// </summary>
        public double stake
        {
            get
            {
                SP_AccumulatorsBackingBack sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_AccumulatorsBackingBack>();

                if (sp.AdjustLastWinnerBet && sp._CurrentWinners == sp.WinnerBets - 1 && !message.Contains("REQUEST_STAKE"))
                {
                    return 0;
                }
                else
                {
                    double s = getstake; message = "";

                    if (s < 0.01 && s > 0.000001) s = 0.01;
                    return s;
                }
            }
        }

        public double sel_price
        {
            set { price = value; }
        }

        public double init_stake
        {
            set
            {
            }
        }

        /// <summary>
        /// A loss breaks the chain and keeps it in the running loss. A win adds to that loss
        /// (offsetting it), counts a winner and adds to the winnings to reinvest. A zero result
        /// changes nothing. Completing WinnerBets wins starts a new chain. The result is always
        /// false.
        /// </summary>
        public bool addPL(double pl)
        {
            SP_AccumulatorsBackingBack sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_AccumulatorsBackingBack>();

            bool error = false;

            if (pl < 0)
            {
                sp._CurrentLoss += pl;
                sp._CurrentWinningsToReinvest = 0;
                sp._CurrentWinners = 0;
            }
            else if (pl > 0)
            {
                sp._CurrentLoss += pl;
                sp._CurrentWinners++;
                sp._CurrentWinningsToReinvest += pl;

                if (sp._CurrentWinners == sp.WinnerBets)
                {
                    sp._CurrentWinners = 0;
                    sp._CurrentWinningsToReinvest = 0;
                    sp._CurrentLoss = 0;                    
                }
            }

            if (sp._CurrentWinners != sp.WinnerBets - 1) cur_stake = getstake;

            return error;
        }

        #region event
        public event StakePlanStatusEventHandler StakePlanStatusChanged;
        #endregion

        /// <summary>
        /// This plan reports a unit stake of 1, while the other plans here return 0.
        /// </summary>
        public int unit_stake { get { return 1; } }
    }
}
