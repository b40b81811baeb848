/*
 * Types for reading market prices. A MarketBook holds a market's status and counts plus one Runner
 * per selection, and each Runner's ExchangePrices lists the back and lay offers as price and size
 * pairs. PriceProjection is the request side and chooses which price data is returned.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Api_ng_sample_code.TO
{
    public class PriceProjection
    {
        [JsonProperty("priceData")]
        public ISet<PriceData> PriceData { get; set; }

        /// <summary>
        /// Nullable, so an unset flag is left out of the request by the null-ignoring serializer.
        /// </summary>
        [JsonProperty("virtualise")]
        public bool? Virtualise { get; set; }
    }

    public class MarketBook
    {
        [JsonProperty("marketId")]
        public string MarketId { get; set; }

        [JsonProperty("status")]
        public MarketStatus Status { get; set; }

        [JsonProperty("betDelay")]
        public int BetDelay { get; set; }

        [JsonProperty("inplay")]
        public bool IsInplay { get; set; }

        [JsonProperty("numberOfWinners")]
        public int NumberOfWinners { get; set; }

        [JsonProperty("numberOfRunners")]
        public int NumberOfRunners { get; set; }

        [JsonProperty("numberOfActiveRunners")]
        public int NumberOfActiveRunners { get; set; }

        [JsonProperty("runners")]
        public List<Runner> Runners { get; set; }
    }

    public class Runner
    {
        [JsonProperty("selectionId")]
        public long SelectionId { get; set; }

        [JsonProperty("status")]
        public RunnerStatus Status { get; set; }

        /// <summary>
        /// Nullable: when the reply leaves the value out, it stays null instead of reading as 0.
        /// </summary>
        [JsonProperty("lastPriceTraded")]
        public double? LastPriceTraded { get; set; }

        [JsonProperty("totalMatched")]
        public double TotalMatched { get; set; }

        [JsonProperty("ex")]
        public ExchangePrices ExchangePrices { get; set; }
    }

    public class ExchangePrices
    {
        [JsonProperty("availableToBack")]
        public List<PriceSize> AvailableToBack { get; set; }

        [JsonProperty("availableToLay")]
        public List<PriceSize> AvailableToLay { get; set; }
    }

    public class PriceSize
    {
        [JsonProperty("price")]
        public double Price { get; set; }

        [JsonProperty("size")]
        public double Size { get; set; }
    }
}
