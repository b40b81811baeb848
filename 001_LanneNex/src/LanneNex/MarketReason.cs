/*
 * Holds one reason record for a market, optionally tied to a selection, as a row of a BindingList.
 * Parse flattens a dictionary of selection ids to Reason lists into such rows, one row per Reason.
 * SelectionName and TypeDesc read lookup tables on Form1 on every access. Exceptions in Parse and
 * SelectionName go to Utilities.Exc instead of being thrown.
 */
using CSharpAPI5.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LanneNex
{
    using CSharpAPI5;
    using CSharpAPI5.Utils;
    using System;

    public class MarketReason
    {
        public int MarketId { get; set; }

        public int? SelectionId { get; set; }

        private DateTime? time { get; set; }
        /// <summary>
        /// On every read, the stored time is passed through Utilities.GetLocalTime; null stays
        /// null.
        /// </summary>
        public DateTime? Time
        {
            get
            {
                if (time == null)
                    return null;

                DateTime? dt = time;

                return Utilities.GetLocalTime(dt.Value);
            }
            set
            {
                time = value;
            }
        }

        public object[] Params { get; set; }

        public string SelectionName
        {
            get
            {
                try
                {
                    // SelectionId is int is false for null. Ids of 0 or less, such as the -1 that
                    // Parse sets, give null.
                    if (SelectionId is int && SelectionId > 0 && Form1.AllRunners.ContainsKey(MarketId) && Form1.AllRunners[MarketId].ContainsKey(SelectionId.Value))
                        return Form1.AllRunners[MarketId][SelectionId.Value];

                    return null;
                }
                catch (Exception ex)
                {
                    Utilities.Exc(ex);
                }

                return null;
            }
        }

        public int Type { get; set; }
        public string TypeDesc
        {
            get
            {
                return Form1.reason_text[Type];
            }
        }

        internal static BindingList<MarketReason> Parse(int marketid, Dictionary<int, List<Reason>> dictionary)
        {
            BindingList<MarketReason> ret = new BindingList<MarketReason>();

            try
            {
                // Keys of 0 or less become -1. If an exception occurs, the rows added before it
                // stay in the returned list.
                dictionary.ToList().ForEach(s => s.Value.ForEach(r => ret.Add(new MarketReason() { MarketId = marketid, SelectionId = s.Key > 0 ? s.Key : -1, Type = r.Type, Time = r.Time, Params = r.Params })));
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            return ret;
        }
    }
}
