/*
 * Json.NET data classes for a navigation tree whose root holds an integer id, a name, a type and a
 * list of children. Each child can hold its own Children list, so the tree nests to any depth.
 * Dates and counts are nullable, so a JSON document that omits them leaves them null.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace LanneNex
{
    public class NavigationRoot
    {
        [Newtonsoft.Json.JsonProperty("children")]
        public List<NavigationChild> Children { get; set; }

        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// One node at any depth of the tree. Which of its optional fields are filled depends on what
    /// the JSON supplies for that node.
    /// </summary>
    public class NavigationChild
    {
        [Newtonsoft.Json.JsonProperty("children")]
        public List<NavigationChild> Children { get; set; }

        [Newtonsoft.Json.JsonProperty("countryCode")]
        public string CountryCode { get; set; }

        [Newtonsoft.Json.JsonProperty("exchangeId")]
        public string ExchangeId { get; set; }

        /// <summary>
        /// The root's id is an int, but a child's id is kept as a string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("marketStartTime")]
        public DateTime? MarketStartTime { get; set; }

        [Newtonsoft.Json.JsonProperty("marketType")]
        public string MarketType { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("numberOfWinners")]
        public int? NumberOfWinners { get; set; }

        [Newtonsoft.Json.JsonProperty("startTime")]
        public DateTime? StartTime { get; set; }

        [Newtonsoft.Json.JsonProperty("type")]
        public string Type { get; set; }

        [Newtonsoft.Json.JsonProperty("venue")]
        public string Venue { get; set; }
    }
}
