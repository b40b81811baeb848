namespace CSharpAPI5.Utils
{
    // The Betfair exchange a task works on.
    public enum BettingExchangeType
    {
        UK,
        AUS
    }

    // The same exchanges as the numeric ids the tasks are given.
    public enum Exchanges
    {
        UK = 1,
        AUS = 2
    }
}
