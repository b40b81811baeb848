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
    public enum EventTypes { HORSE_RACING = 7, GREYHOUND_RACING = 4339 }
    // Runner counts assumed when a market's number of runners is unknown (six traps for greyhounds).
    public enum EventTypeDefaultRunners { HORSE_RACING = 10, OTHER = 6 }
}
