namespace LanneNex
{
    public delegate void StakePlanStatusEventHandler(bool enable, string text);
    public delegate void StatusEventHandler(object o, StatusEventArgs e);
    /// <summary>
    /// Unknown is the zero value, so an unset TokensType reads as Unknown.
    /// </summary>
    public enum TokensType { Unknown, StartTime, MarketName, SelectionName, SelectionNumber, MarketId, SelectionId } 
    /// <summary>
    /// Allowed is the zero value, so an unset state reads as Allowed.
    /// </summary>
    public enum BetAllowedState { Allowed, Blocked }
    public enum IncludeMatchedBets { No, Yes, OnlyIfNotSettled }
    public enum BetUpdateStatus { UpdateSelf, CreateNew, Unchanged, First }
    public enum StatusEnum { ACTIVE_TRIAL, ACTIVE_FULL, EXPIRED }
}
