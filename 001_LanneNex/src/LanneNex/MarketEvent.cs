/*
 * Turns an ordered map of server timestamps to market statuses into a list of status events for
 * one market. Each event can report its timestamp converted through the shared local-time helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonGenius.Collections;
using Api_ng_sample_code.TO;

namespace LanneNex
{
    public class MarketEvent
    {
        public int MarketId { get; set; }

        public MarketStatus StatusType { get; set; }
        public DateTime Time
        {
            get
            {
                // Recomputed on every read from ServerTime with a zero offset, so changing
                // ServerTime changes Time.
                return CSharpAPI5.Utils.Utilities.GetLocalTime(this.ServerTime, TimeSpan.FromTicks(0));
            }
        }
        public DateTime ServerTime { get; set; }

        public static List<MarketEvent> GetMarketEvents(int marketid, OrderedDictionary<DateTime, MarketStatus> dict)
        {
            List<MarketEvent> list = new List<MarketEvent>();
            try
            {
                // Adds one event per entry, in the dictionary's order. A null dictionary or a
                // failure part way is logged, and the list keeps whatever was already added.
                dict.Cast<KeyValuePair<DateTime, MarketStatus>>().ToList().ForEach
                    (p => list.Add(new MarketEvent() { MarketId = marketid, StatusType = p.Value, ServerTime = p.Key }));
            }
            catch (Exception e) { CSharpAPI5.Utils.Utilities.Exc(e);}
            return list;
        }

        public MarketEvent() { }
    }
}
