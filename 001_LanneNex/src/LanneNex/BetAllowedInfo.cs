/*
 * Describes one price-stake pair in the table built by BetfairAllowedBets: whether it is allowed,
 * its rounding difference, and the nearest allowed stakes.
 */
using System;
using System.Collections.Generic;

namespace LanneNex
{
    public class BetAllowedInfo
    {
        /// <summary>
        /// Both values are rounded to 2 places and printed with two decimals, so price 1.5 and size
        /// 2 give "1.50-2.00".
        /// </summary>
        public string Key => string.Format("{0:f2}-{1:f2}",Math.Round(Price, 2) , Math.Round(Size, 2));
        public decimal Price { get; set; }
        public decimal Size { get; set; }
        public decimal PercentDifference { get; set; }
        public BetAllowedState BetAllowed { get; set; }
        public decimal? BelowMinLAYPrice { get; set; }
        public decimal? BelowMinLAYPriceOffset { get; set; }
        public List<string> NearestNeighboursAllowedBetKeys = new List<string>();
    }
}
