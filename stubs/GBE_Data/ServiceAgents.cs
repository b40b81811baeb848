// Stands in for the Betdaq client library GBE_Data (not available): its service agents, which
// call the program's own Betdaq SOAP proxies (LanneNex.com.betdaq.gbextrader) at the given URL.
using System;
using System.Collections.Generic;
using System.Linq;
using GBE_Data.DataObjects;
using LanneNex.com.betdaq.gbextrader;

namespace GBE_Data
{
    public class ReadonlyServiceAgent
    {
        private readonly ReadOnlyService service;

        public ReadonlyServiceAgent(string url, string user)
        {
            service = new ReadOnlyService { Url = url };
            service.ExternalApiHeaderValue = new ExternalApiHeader { version = 2, username = user, languageCode = "en" };
        }

        public Market GetPrices(long marketId)
        {
            GetPricesResponse resp = service.GetPrices(new GetPricesRequest { MarketIds = new[] { marketId } });
            SecureServiceAgent.Check(resp);
            return resp.MarketPrices == null || resp.MarketPrices.Length == 0 ? null : DataObjectConverters.MarketConverter.Convert(resp.MarketPrices[0]);
        }

        // A failed call throws with the service's description, e.g. "MarketDoesNotExist".
        public Market GetMarketInformation(long marketId)
        {
            GetMarketInformationResponse resp = service.GetMarketInformation(new GetMarketInformationRequest { MarketIds = new[] { marketId } });
            SecureServiceAgent.Check(resp);
            return resp.Markets == null || resp.Markets.Length == 0 ? null : DataObjectConverters.MarketConverter.Convert(resp.Markets[0]);
        }
    }

    public class SecureServiceAgent
    {
        private readonly SecureService service;

        public SecureServiceAgent(string url, string user, string pwd)
        {
            service = new SecureService { Url = url };
            service.ExternalApiHeaderValue = new ExternalApiHeader { version = 2, username = user, password = pwd, languageCode = "en" };
        }

        // All current orders, and the sequence number to continue from with ListOrdersChangedSince.
        public Bet[] ListBootstrapOrders(out long maxSequenceNo)
        {
            ListBootstrapOrdersResponse resp = service.ListBootstrapOrders(new ListBootstrapOrdersRequest { SequenceNumber = -1 });
            Check(resp);
            maxSequenceNo = resp.MaximumSequenceNumber;
            return DataObjectConverters.OrderConverter.Convert(resp.Orders);
        }

        // Orders changed after the given sequence number, lowest sequence number first.
        public Bet[] ListOrdersChangedSince(long sequenceNo)
        {
            ListOrdersChangedSinceResponse resp = service.ListOrdersChangedSince(new ListOrdersChangedSinceRequest { SequenceNumber = sequenceNo });
            Check(resp);
            return DataObjectConverters.OrderConverter.Convert(resp.Orders);
        }

        internal static void Check(BaseResponse resp)
        {
            if (resp.ReturnStatus != null && resp.ReturnStatus.Code != 0)
                throw new Exception(resp.ReturnStatus.Description);
        }
    }
}

namespace GBE_Data.DataObjectConverters
{
    public static class MarketConverter
    {
        public static Market Convert(MarketType m)
        {
            return new Market
            {
                MarketId = m.Id, Name = m.Name, StartTime = m.StartTime, MarketStatus = m.Status,
                IsCurrentlyInRunning = m.IsCurrentlyInRunning, WithdrawalSeqNo = m.WithdrawalSequenceNumber,
                TotalAmountMatched = m.TotalMatchedAmount,
                Selections = (m.Selections ?? new SelectionType[0]).Select(s => new Selection
                {
                    Id = s.Id, Name = s.Name, Status = s.Status,
                    PricesFor = Prices(s.ForSidePrices), PricesAgainst = Prices(s.AgainstSidePrices)
                }).ToArray()
            };
        }

        private static SelectionPrice[] Prices(PricesType[] p)
        {
            return p == null ? null : p.Select(x => new SelectionPrice { Price = x.Price, Stake = x.Stake }).ToArray();
        }
    }

    public static class OrderConverter
    {
        public static Bet[] Convert(Order[] orders)
        {
            return (orders ?? new Order[0]).OrderBy(o => o.SequenceNumber).Select(o => new Bet
            {
                Id = o.Id, MarketId = o.MarketId, SelectionId = o.SelectionId, Polarity = o.Polarity, Status = o.Status,
                RequestedPrice = o.RequestedPrice, MatchedPrice = o.MatchedPrice, MatchedStake = o.MatchedStake,
                UnmatchedStake = o.UnmatchedStake, IssuedAt = o.IssuedAt, SequenceNo = o.SequenceNumber
            }).ToArray();
        }

        // One entry per bet id; a bet in the second array replaces the same bet in the first.
        public static Bet[] CombineTwoBetArrays(Bet[] first, Bet[] second)
        {
            var bets = new List<Bet>();
            foreach (Bet b in (first ?? new Bet[0]).Concat(second ?? new Bet[0]))
            {
                int i = bets.FindIndex(x => x.Id == b.Id);
                if (i < 0) bets.Add(b); else bets[i] = b;
            }
            return bets.ToArray();
        }
    }
}
