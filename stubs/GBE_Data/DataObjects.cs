// Stands in for the Betdaq client library GBE_Data (not available): its data objects.
using System;

namespace GBE_Data.DataObjects
{
    // MarketStatus: 0/1 closed, 2 active, 3 suspended (as the Betdaq service reports it).
    public class Market
    {
        public long MarketId { get; set; }
        public string Name { get; set; }
        public DateTime StartTime { get; set; }
        public int MarketStatus { get; set; }
        public bool IsCurrentlyInRunning { get; set; }
        public short WithdrawalSeqNo { get; set; }
        public decimal TotalAmountMatched { get; set; }
        public Selection[] Selections { get; set; }
    }

    // Status 2 = active. PricesFor can be backed, PricesAgainst can be laid; best price first.
    public class Selection
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int Status { get; set; }
        public SelectionPrice[] PricesFor { get; set; }
        public SelectionPrice[] PricesAgainst { get; set; }
    }

    public class SelectionPrice
    {
        public decimal Price { get; set; }
        public decimal Stake { get; set; }
    }

    // Polarity 1 = back (for), 2 = lay (against).
    public class Bet
    {
        public long Id { get; set; }
        public long MarketId { get; set; }
        public long SelectionId { get; set; }
        public byte Polarity { get; set; }
        public byte Status { get; set; }
        public decimal RequestedPrice { get; set; }
        public decimal MatchedPrice { get; set; }
        public decimal MatchedStake { get; set; }
        public decimal UnmatchedStake { get; set; }
        public DateTime IssuedAt { get; set; }
        public long SequenceNo { get; set; }
    }

    public class AccountBalances
    {
        public string Currency { get; set; }
        public decimal AvailableFunds { get; set; }
        public decimal Balance { get; set; }
        public decimal Credit { get; set; }
        public decimal Exposure { get; set; }
    }
}

// Imported by the Betdaq tasks; they take nothing from it.
namespace GBE_Data.Globals { }
