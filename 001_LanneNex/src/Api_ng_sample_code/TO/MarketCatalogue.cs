/*
 * Types for market searches. MarketFilter is sent as a request's filter, and MarketCatalogue and
 * the small result wrappers are read back. Each catalogue entry nests its description, runners,
 * event type, event and competition. Filter members left null are dropped on serialisation, so
 * only the criteria a caller sets narrow the search.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Api_ng_sample_code.TO
{
    public class MarketFilter
    {
        /// <summary>
        /// Each set is serialised as a JSON array: a null set is left out, while an empty set is
        /// sent as an empty array.
        /// </summary>
        [JsonProperty("eventTypeIds")]
        public ISet<string> EventTypeIds { get; set; }

        [JsonProperty("marketIds")]
        public ISet<string> MarketIds { get; set; }

        [JsonProperty("marketCountries")]
        public ISet<string> MarketCountries { get; set; }

        [JsonProperty("marketTypeCodes")]
        public ISet<string> MarketTypeCodes { get; set; }

        /// <summary>
        /// Optional: a null range is left out of the filter.
        /// </summary>
        [JsonProperty("marketStartTime")]
        public TimeRange MarketStartTime { get; set; }
    }

    /// <summary>
    /// From and To are non-nullable, so both are always written; a range built without setting one
    /// of them sends DateTime.MinValue for it.
    /// </summary>
    public class TimeRange
    {
        [JsonProperty("from")]
        public DateTime From { get; set; }

        [JsonProperty("to")]
        public DateTime To { get; set; }
    }

    public class MarketCatalogue
    {
        [JsonProperty("marketId")]
        public string MarketId { get; set; }

        [JsonProperty("marketName")]
        public string MarketName { get; set; }

        [JsonProperty("marketStartTime")]
        public DateTime MarketStartTime { get; set; }

        /// <summary>
        /// Nullable, so a reply without this value reads as null rather than 0.
        /// </summary>
        [JsonProperty("totalMatched")]
        public double? TotalMatched { get; set; }

        [JsonProperty("description")]
        public MarketDescription Description { get; set; }

        [JsonProperty("runners")]
        public List<RunnerDescription> Runners { get; set; }

        [JsonProperty("eventType")]
        public EventType EventType { get; set; }

        [JsonProperty("event")]
        public Event Event { get; set; }

        [JsonProperty("competition")]
        public Competition Competition { get; set; }
    }

    public class MarketDescription
    {
        [JsonProperty("bettingType")]
        public MarketBettingType BettingType { get; set; }

        [JsonProperty("marketTime")]
        public DateTime MarketTime { get; set; }

        [JsonProperty("marketType")]
        public string MarketType { get; set; }

        [JsonProperty("bspMarket")]
        public bool IsBspMarket { get; set; }

        [JsonProperty("turnInPlayEnabled")]
        public bool IsTurnInPlayEnabled { get; set; }
    }

    public class RunnerDescription
    {
        [JsonProperty("selectionId")]
        public long SelectionId { get; set; }

        [JsonProperty("runnerName")]
        public string RunnerName { get; set; }

        /// <summary>
        /// Free-form string pairs read from the reply; this stays null when the reply has no
        /// metadata member.
        /// </summary>
        [JsonProperty("metadata")]
        public Dictionary<string, string> Metadata { get; set; }
    }

    public class EventType
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class Event
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("countryCode")]
        public string CountryCode { get; set; }
    }

    public class Competition
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Each result wrapper holds one item of a listing reply under its wire name.
    /// </summary>
    public class EventTypeResult
    {
        [JsonProperty("eventType")]
        public EventType EventType { get; set; }
    }

    public class EventResult
    {
        [JsonProperty("event")]
        public Event Event { get; set; }
    }

    public class CompetitionResult
    {
        [JsonProperty("competition")]
        public Competition Competition { get; set; }
    }

    public class VenueResult
    {
        [JsonProperty("venue")]
        public string Venue { get; set; }
    }
}
