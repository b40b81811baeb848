/*
 * Tracks loss recovery for the stake plans. Losses are negative amounts, and the plan is in
 * recovery while loss_to_recover is below zero. ApplyPl books each settled result into the loss
 * and the win/loss counters, and can stop the bot or reset at the cycle limit. CalculateNextStake
 * then decides whether recovery has ended, raises status events, works out a recovery stake for
 * non-back bet types, and on a final calculation logs the state and saves it to SP_Recovery. Init
 * reads that saved state back when last-day recovery is on.
 */
using System;
using System.Collections.Generic;
using CSharpAPI5.Utils;

namespace LanneNex.Stake_Plans
{
    /// <summary>
    /// Differs only in how CalculateNextStake ends recovery: when the loss in recovery has been won
    /// back to within 0.01, rather than when enough bets have won.
    /// </summary>
    public class RecoveryDataLossPot : RecoveryData
    {
        public RecoveryDataLossPot(bool backbets) : base(backbets)
        {
        }
    }

    public class RecoveryData
    {
        public event StopBotEventHandler StopBot;
        public delegate void StopBotEventHandler(List<string> markcontrols, string text);

        public double loss_to_recover { get; set; }
        public double loss_in_recovery { get; set; }
        public int countLossesInRecovery { get; set; }
        public int countWinsInRecovery { get; set; }
        /// <summary>
        /// Goes up by one each time a new recovery starts; it appears in end_recovery log lines and
        /// counts as a change in RecoveryChangeCheck.
        /// </summary>
        public double loss_to_recover_id { get; set; }
        public bool useUI { get; private set; }
        public double stake { get; set; }
        public double stakeAU { get; set; }

        public event RecoveryStatusEventHandler RecoveryStatus;
        public delegate void RecoveryStatusEventHandler(bool inrecovery, string text);

        public bool InRecovery
        {
            get
            {
                return loss_to_recover < 0 ? true : false;
            }
        }

        public double prev_loss_to_recover { get; set; }
        public double prev_loss_in_recovery { get; set; }
        public int prev_countLossesInRecovery { get; set; }
        public int prev_countWinsInRecovery { get; set; }
        public double prev_loss_to_recover_id { get; set; }

        public bool BackBets { get; set; }

        public RecoveryData(bool backbets)
        {
            BackBets = backbets;
        }

        /// <summary>
        /// Clears the figures but not the prev_ copies, so the next RecoveryChangeCheck compares
        /// against the last checked state.
        /// </summary>
        public void Init()
        {
            loss_to_recover = 0;
            loss_in_recovery = 0;
            countLossesInRecovery = 0;
            countWinsInRecovery = 0;
            loss_to_recover_id = 0;
            stake = 0;
            stakeAU = 0;
            // When the last day's recovery is to be carried over, the saved loss and counters are
            // restored.
            if (CSharpAPI5.Form1.InO.LAST_DAY_RECOVERY)
            {
                SP_Recovery sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_Recovery>();
                if (sp != null)  
                {
                    loss_to_recover = sp._CurrentLossToRecover;
                    loss_in_recovery = sp._CurrentLossInRecovery;
                    countLossesInRecovery = sp._CurrentCycles;
                    countWinsInRecovery = sp._CurrentWinningBets;
                }
            }
        }

        /// <summary>
        /// Back-bet recovery leaves out the winning-bet count. Example: "Recovery: &lt;amount&gt;,
        /// 3 cycles." versus "…, 2 bets, 3 cycles.".
        /// </summary>
        public override string ToString()
        {
            return "Recovery: " + CSharpAPI5.Utils.Utilities.ShowWithCurrency(loss_to_recover, CSharpAPI5.Form1.currency) + ", " + (BackBets ? "" : countWinsInRecovery + " bets, ") + countLossesInRecovery + " cycles.";
        }

        public enum RecoveryChangeOnCycles { Stop, Reset }

        public void CalculateNextStake(bool lastPLCalculation, double istake, double rec_perc, bool include_stake, int rec_cycles, int rec_bets, RecoveryChangeOnCycles oncycles)
        {
            // yyyyMMdd stamp from the selected date, used to name the day's log file.
            string x = CSharpAPI5.Form1.selected_date.Year.ToString("0000") + CSharpAPI5.Form1.selected_date.Month.ToString("00") + CSharpAPI5.Form1.selected_date.Day.ToString("00");

            // In recovery, status is raised first and the ending test is applied next. Ending
            // clears the loss, loss in recovery and win count, but keeps the loss cycle count.
            // When both counters are zero, status is raised again.
            if (loss_to_recover < 0)
            {
                if (lastPLCalculation)
                {
                    if (RecoveryStatus != null) RecoveryStatus(true, ToString());
                }

                if (this is RecoveryDataLossPot)
                {
                    if (loss_in_recovery >= -0.01 || (countLossesInRecovery >= rec_cycles && rec_cycles > 0))
                    {
                        if (lastPLCalculation)
                        {
                            if (RecoveryStatus != null) RecoveryStatus(false, ToString());
                            CSharpAPI5.Utils.Utilities.write("end_recovery\t " + loss_to_recover_id.ToString() + "\n", "log" + x + ".txt", false);
                        }
                        loss_to_recover = 0;
                        loss_in_recovery = 0;
                        countWinsInRecovery = 0;
                    }
                }
                else
                {
                    if (countWinsInRecovery >= rec_bets || (countLossesInRecovery >= rec_cycles && rec_cycles > 0))
                    {
                        if (lastPLCalculation)
                        {
                            if (RecoveryStatus != null) RecoveryStatus(false, ToString());
                            CSharpAPI5.Utils.Utilities.write("end_recovery\t " + loss_to_recover_id.ToString() + "\n", "log" + x + ".txt", false);
                        }
                        loss_to_recover = 0;
                        loss_in_recovery = 0;
                        countWinsInRecovery = 0;
                    }
                }

                if (countWinsInRecovery == 0 && countLossesInRecovery == 0) 
                {
                    if (lastPLCalculation)
                    {
                        if (RecoveryStatus != null) RecoveryStatus(true, ToString());
                    }
                }

                // The stake is worked out here only when the configured bet type is not BACK;
                // otherwise the stake keeps its value. It runs even when recovery just ended
                // above, and then the correction is 0.
                if (CSharpAPI5.Form1.InO.BetOpt.BET_TYPE != Api_ng_sample_code.TO.Side.BACK)
                {
                    double rec_correction = loss_to_recover * rec_perc / 100;

                    // Example with no commission: istake 10, loss_to_recover -40, rec_perc 25
                    // gives a correction of -10 and a stake of 20. With include_stake and 2 loss
                    // cycles it is 10 * 4 + 10 = 50.
                    stake = istake * (include_stake ? countLossesInRecovery + 2 : 1)     // inital    
                        + -(rec_correction + CSharpAPI5.Form1.CalcCommission(rec_correction, CSharpAPI5.Form1.CommissionCondition.OnlyInLive));    // correction for amount to recover

                    stakeAU = istake * (include_stake ? countLossesInRecovery + 2 : 1)     // inital    
                        + -(rec_correction + CSharpAPI5.Form1.CalcCommission(rec_correction, CSharpAPI5.Form1.CommissionCondition.OnlyInLive));    // correction for amount to recover
                }
            }
            else
            {
                if (lastPLCalculation)
                {
                    stake = istake;
                    stakeAU = istake;

                    if (RecoveryStatus != null) RecoveryStatus(false, ToString());
                }

                // Outside recovery the same ending tests clear leftover loss in recovery and win
                // counts.
                if (this is RecoveryDataLossPot)
                {
                    if (loss_in_recovery >= -0.01 || (countLossesInRecovery >= rec_cycles && rec_cycles > 0))
                    {
                        loss_to_recover = 0;
                        loss_in_recovery = 0;
                        countWinsInRecovery = 0;
                    }
                }
                else
                {
                    if (countWinsInRecovery >= rec_bets || (countLossesInRecovery >= rec_cycles && rec_cycles > 0))
                    {
                        loss_to_recover = 0;
                        loss_in_recovery = 0;
                        countWinsInRecovery = 0;
                    }
                }
            }

            // Only a final calculation logs and saves, so the saved SP_Recovery state matches what
            // Init restores.
            if (lastPLCalculation)
            {
                CSharpAPI5.Utils.Utilities.write("RECOVERY\tLOSS\t" + Math.Round(this.loss_to_recover, 2).ToString(CSharpAPI5.Form1.culture_GB) + "\n", "log" + x + ".txt", false);
                CSharpAPI5.Utils.Utilities.write("RECOVERY\tcountWinsRecovery\t" + countWinsInRecovery + "\n", "log" + x + ".txt", false);
                CSharpAPI5.Utils.Utilities.write("RECOVERY\tcountLossesInRecovery\t" + countLossesInRecovery + "\n", "log" + x + ".txt", false);
                CSharpAPI5.Utils.Utilities.write("RECOVERY\tlossInRecovery\t" + Math.Round(this.loss_in_recovery, 2).ToString(CSharpAPI5.Form1.culture_GB) + "\n", "log" + x + ".txt", false);

                SP_Recovery sp = CSharpAPI5.Form1.InO.GetCurrentSPOpt<SP_Recovery>();
                sp._CurrentLossToRecover = loss_to_recover;
                sp._CurrentLossInRecovery = loss_in_recovery;
                sp._CurrentCycles = countLossesInRecovery;
                sp._CurrentWinningBets = countWinsInRecovery;
            }
        }

        /// <summary>
        /// Books a settled profit or loss. A loss starts recovery (counters from zero) or, already
        /// in recovery, adds a cycle; every loss adds to the amount to recover. A win in recovery
        /// counts a winning bet and pays into the loss still in recovery. When the cycles reach
        /// rec_cycles (0 = no limit), Stop asks for the bot to stop and Reset ends the recovery.
        /// CalculateNextStake then works out the stake from this state.
        /// </summary>
        public void ApplyPl(double pl, double istake, int rec_cycles, RecoveryChangeOnCycles oncycles)
        {
            // A loss while already in recovery counts one more cycle. A first loss starts a new
            // recovery with fresh counters and a new id. Either way the loss is added in full.
            if (pl < 0)
            {
                if (InRecovery) countLossesInRecovery++;
                else
                {
                    countLossesInRecovery = 0;
                    countWinsInRecovery = 0;
                    loss_in_recovery = 0;
                    loss_to_recover_id++;
                }
                loss_to_recover += pl;
                loss_in_recovery += pl;
            }
            else if (pl > 0 && InRecovery)
            {
                countWinsInRecovery++;
                // Wins pay down only the loss in recovery, never past zero: -30 + 50 gives 0.
                // loss_to_recover itself is left for CalculateNextStake to clear.
                loss_in_recovery = Math.Min(0, loss_in_recovery + pl);
            }

            if (InRecovery && rec_cycles > 0 && countLossesInRecovery >= rec_cycles)
            {
                // Stop only raises StopBot and leaves the state as it is. Reset clears the figures
                // and both counters, but not the id.
                if (oncycles == RecoveryChangeOnCycles.Stop)
                {
                    if (StopBot != null) StopBot(new List<string> { "Cycles" }, ToString());
                }
                else
                {
                    loss_to_recover = 0;
                    loss_in_recovery = 0;
                    countLossesInRecovery = 0;
                    countWinsInRecovery = 0;
                }
            }
        }

        /// <summary>
        /// True when the recovery state changed since the last check; the state is then kept as
        /// the one to compare the next check with.
        /// </summary>
        public bool RecoveryChangeCheck()
        {
            bool changed = prev_loss_to_recover != loss_to_recover || prev_loss_in_recovery != loss_in_recovery
                || prev_countLossesInRecovery != countLossesInRecovery || prev_countWinsInRecovery != countWinsInRecovery
                || prev_loss_to_recover_id != loss_to_recover_id;
            prev_loss_to_recover = loss_to_recover;
            prev_loss_in_recovery = loss_in_recovery;
            prev_countLossesInRecovery = countLossesInRecovery;
            prev_countWinsInRecovery = countWinsInRecovery;
            prev_loss_to_recover_id = loss_to_recover_id;
            return changed;
        }

        /// <summary>
        /// Raises a not-in-recovery status with empty text when there are listeners; it changes no
        /// data.
        /// </summary>
        internal void DisableRecovery()
        {
            if (RecoveryStatus != null)
                RecoveryStatus(false, "");
        }
    }
}
