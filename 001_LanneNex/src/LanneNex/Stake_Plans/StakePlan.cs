/*
 * Declares the stake plan contracts: an editor-kind enum, the IStake_Plan interface, an
 * upward-only adjustment interface and the recovery types. IStake_Plan pairs write-only inputs
 * such as init_stake, bot_wallet, sel_price and sel_prices with read-only outputs such as stake
 * and sel_stakes. Callers therefore set values first and then read the results back, instead of
 * passing them as arguments.
 */
using System.Collections.Generic;
namespace LanneNex.Stake_Plans
{
    public enum EditorTypeEnum
    {
        IntegerPositive,
        Integer,
        Odds,
        Money,
        Percentage,
        GenericDecimal,
        Ordinals,
        Button,
        Time,
        Invisible
    }
    
    public interface IStake_Plan
    {
        void init();
        void reset();
        bool forlaybets { get; }
        bool forbackbets { get; }
        bool dependsonprice { get; }
        int unit_stake { get; }
        double init_stake { set; }
        double bot_wallet { set; }
        double stake { get; }
        string name { get; }
        string code { get; }        
        bool addPL(double pl);
        string reports   {     get; }
        string i_reports   {    get; }
        double sel_price { set; }
        Dictionary<int, double> sel_prices { set; }
        double[] sel_stakes { get; }
        void import(KeyValuePair<string, string> kvp);
        void set(KeyValuePair<string, string> kvp);
        /// <summary>
        /// Accepts any number of arguments, including none, and returns a map from int keys to
        /// flags.
        /// </summary>
        Dictionary<int, bool> Check(params object[] o);
        event StakePlanStatusEventHandler StakePlanStatusChanged;
        RecoveryData rdata { get; }
        string[] controls { get; }
        string[] disabled { get; }
        void PostEnable();
    }
    public interface IAdjustUpwardsOnly
    {
        bool AdjustUpwardsOnly { get; set; }
        double _CurrentRachet { get; set; }
    }
    public enum KeepRecoveryEnum {None, Normal }
    public enum RecoveryAction {Stop, Reset }
    /// <summary>
    /// Has no access modifier, so it is internal and visible only inside this assembly.
    /// </summary>
    interface IRecoveryPlan
    {        
        void CalculateNextStake(bool lastPLCalculation);
        event RecoveryData.StopBotEventHandler StopBot;        
        event RecoveryData.RecoveryStatusEventHandler RecoveryStatus;
        bool RecoveryChangeCheck();
    }
}
