/*
 * Builds a table that covers every price on the ladder from 1.01 to 1000 and every stake from 0.01
 * to 1.60, and answers lookups against it. For each pair it records whether rounding the profit to
 * pennies stays between -20% and +25% of the exact profit. Initialize must run before
 * GetAllowedPriceForBelowMinBet; until then the dictionary is empty and every lookup misses. The
 * build has three passes: first the lowest allowed price for each stake, then the full price-stake
 * table, which copies that price onto allowed entries, then, for blocked entries, the nearest
 * allowed stake above and below at the same price.
 */
using System;
using System.Collections.Generic;
using Api_ng_sample_code.TO;

namespace LanneNex
{
    public static class BetfairAllowedBets
    {
        /// <summary>
        /// Keyed with the same "price-size" text as BetAllowedInfo.Key, for example "1.50-2.00".
        /// </summary>
        private static Dictionary<string, BetAllowedInfo> _betfairBetAllowedDictionary;

        static BetfairAllowedBets()
        {
            _betfairBetAllowedDictionary = new Dictionary<string, BetAllowedInfo>();
        }
        /// <summary>
        /// Each call discards the previous table and builds a new one from scratch.
        /// </summary>
        public static void Initialize()
        {
            BuildBetfairBlockedAndAllowedPrices();
        }
        /// <summary>
        /// For LAY, an allowed pair returns the lowest allowed price at that stake and a blocked
        /// pair returns 0. For any other side, an allowed or unknown pair returns 1000 and a
        /// blocked pair returns 0. A result of 0 therefore always marks a blocked pair.
        /// </summary>
        public static double GetAllowedPriceForBelowMinBet(double price , double size , Side side)
        {
            double retPrice = 0;

            // Both inputs are rounded to 2 places first, so 1.504 and 1.50 share a key. Stakes
            // above 1.60 and prices that are not ladder prices are not in the table.
            string key = GetBetAllowedDictionaryKey(price, size);

            if (side == Side.LAY)
            {
                BetAllowedInfo bi;
                if (_betfairBetAllowedDictionary.TryGetValue(key, out bi))
                {
                    if(bi.BetAllowed == BetAllowedState.Allowed)
                    {
                        retPrice = Math.Round(Convert.ToDouble(bi.BelowMinLAYPrice), 2);
                    }
                    else
                    {
                        retPrice = 0;
                    }
                }
                else
                {
                    retPrice = 1.01; //price and size not in dictionary so use smallest allowed price
                }
            }
            else
            {
                BetAllowedInfo bi;
                if(_betfairBetAllowedDictionary.TryGetValue(key , out bi))
                {
                    if(bi.BetAllowed == BetAllowedState.Allowed)
                    {
                        retPrice = 1000;
                    }
                    else
                    {
                        retPrice = 0;
                    }
                }
                else
                {
                    retPrice = 1000;
                }
            }

            return retPrice;            
        }

        /// <summary>
        /// Matches BetAllowedInfo.Key: the doubles are converted to decimal and rounded to 2
        /// places, so 2.5 and 3 give "2.50-3.00".
        /// </summary>
        private static string GetBetAllowedDictionaryKey(double price , double size)
        {
            return string.Format("{0:f2}-{1:f2}", Math.Round((decimal)price,2) , Math.Round((decimal)size,2));
        }

        private static void BuildBetfairBlockedAndAllowedPrices()
        {
            // A pair is allowed when the penny-rounded profit differs from the exact profit by no
            // less than -20% and no more than +25%.
            decimal blockedPriceMinPercDiff = -20.0M;
            decimal blockedPriceMaxPercDiff = 25.0M;
            // 349 TicksUp steps take 1.01 to 1000, which gives 350 ladder prices; 159 steps of
            // 0.01 take 0.01 to 1.60, which gives 160 stakes.
            int maxPriceTicks = 349;
            int maxSizeTicks = 159;
            // The offset stored on each allowed entry is its stake's lowest allowed price moved
            // this many ticks up.
            int belowMinBetFixedTicks = 3;

            decimal price = 1.01M;
            decimal size = 0.01M;

            //First build up dictionary of allowed ticks so that in second dictionary we can build up
            //For blocked ticks tick offset to get the nearest allowed tick.
            var allowedBetInfoBelowFirstAllwedSizeTickAtMinPrice = new Dictionary<decimal, decimal>();

            for (int ss = 0; ss <= maxSizeTicks; ss++)
            {
                // price and size are shared by all passes, so each loop resets its own variable on
                // its first iteration.
                if (ss == 0)
                {
                    size = 0.01M;
                }

                for (int pp = 0; pp <= maxPriceTicks; pp++)
                {
                    if (pp == 0)
                    {
                        price = 1.01M;
                    }

                    // Example: price 1.05 and stake 0.10 give an exact profit of 0.005, which
                    // rounds away from zero to 0.01, so perc is +100 and the pair is blocked.
                    // Price 1.50 and stake 2.00 give 1.00 both ways, so perc is 0 and the pair is
                    // allowed. billed is never zero here, because price starts at 1.01 and size at
                    // 0.01.
                    decimal rtn = Math.Round((price - 1) * size, 2, MidpointRounding.AwayFromZero);
                    decimal billed = (price - 1) * size;
                    decimal perc = (100 * (rtn - billed )) / (billed);

                    BetAllowedState allowed = BetAllowedState.Blocked;

                    if (perc >= blockedPriceMinPercDiff && perc <= blockedPriceMaxPercDiff)
                    {
                        allowed = BetAllowedState.Allowed;
                    }

                    if (allowed == BetAllowedState.Allowed)
                    {
                        allowedBetInfoBelowFirstAllwedSizeTickAtMinPrice.Add(size,price);
                        // Leaving at the first allowed price records only the lowest one for this
                        // stake. A stake with no allowed price up to 1000 gets no entry.
                        break;
                    }
                    else
                    {
                        price = BetfairPriceIncrements.TicksUp(price);
                    }

                }

                size += 0.01M;
            }


            //Second dictionary - price-size combined into string => price/size          
            _betfairBetAllowedDictionary = new Dictionary<string, BetAllowedInfo>();

            // 350 prices times 160 stakes gives 56,000 entries, both allowed and blocked.
            for (int pp = 0; pp <= maxPriceTicks; pp++)
            {
                if (pp == 0)
                {
                    price = 1.01M;
                }

                for (int ss = 0; ss <= maxSizeTicks; ss++)
                {
                    if (ss == 0)
                    {
                        size = 0.01M;
                    }

                    decimal rtn = Math.Round((price - 1)* size, 2, MidpointRounding.AwayFromZero);
                    decimal billed = (price - 1) * size;
                    decimal perc = (100 * (rtn - billed)) / (billed);

                    BetAllowedState allowed = BetAllowedState.Blocked;
                    decimal? minLAYPrice = null;
                    decimal? minLAYPriceOffset = null;

                    if (perc >= blockedPriceMinPercDiff && perc <= blockedPriceMaxPercDiff)
                    {
                        allowed = BetAllowedState.Allowed;
                        // Example: if a stake's lowest allowed price is 1.50, its allowed entries
                        // get BelowMinLAYPrice 1.50 and an offset of 1.53.
                        if(allowedBetInfoBelowFirstAllwedSizeTickAtMinPrice.TryGetValue(size , out decimal pr))
                        {
                            minLAYPrice = pr; 
                            minLAYPriceOffset = BetfairPriceIncrements.TickOffset(pr, belowMinBetFixedTicks);
                        }
                    }

                    BetAllowedInfo bi = new BetAllowedInfo { Price = price, Size = size, PercentDifference = perc, BetAllowed = allowed , BelowMinLAYPrice = minLAYPrice, BelowMinLAYPriceOffset = minLAYPriceOffset };
                    _betfairBetAllowedDictionary.Add(bi.Key, bi);

                    size += 0.01M;
                }

                price = BetfairPriceIncrements.TicksUp(price);
            }

            //now add in neareast neighbour allowed bet keys to help if blocked bet matches are made
            foreach(string key in _betfairBetAllowedDictionary.Keys)
            {
                // Only blocked entries are given neighbour keys; allowed entries keep their empty
                // list.
                if(_betfairBetAllowedDictionary[key].BetAllowed == BetAllowedState.Blocked)
                {
                    List<string> nearestAllowedBetKeys = new List<string>();

                    decimal size_ = _betfairBetAllowedDictionary[key].Size;
                    decimal price_ = _betfairBetAllowedDictionary[key].Price;

                    //Find all keys above and below                   
                    decimal start = size_;
                    // Steps the stake down by 0.01 at the same price. It stops at the first
                    // allowed stake, or once the stake would drop below 0.01.
                    for( int p = 0; p <= maxSizeTicks ; p++)
                    {
                        start -= 0.01M;

                        if(start < 0.01M)
                        {
                            break;
                        }

                        string key_ = string.Format("{0}-{1}" , price_, start);

                        if(_betfairBetAllowedDictionary[key_].BetAllowed == BetAllowedState.Allowed)
                        {
                            nearestAllowedBetKeys.Add(key_);
                            break;
                        }


                    }

                    start = size_;
                    // Steps the stake upward in the same way, and stops at the first allowed stake
                    // or when the key is not in the table.
                    for (int p = 0; p <= maxSizeTicks; p++)
                    {
                        start += 0.01M;

                        string key_ = string.Format("{0}-{1}",price_, start);

                        if (!_betfairBetAllowedDictionary.ContainsKey(key_))
                        {
                            break;
                        }

                        if (_betfairBetAllowedDictionary[key_].BetAllowed == BetAllowedState.Allowed)
                        {
                            nearestAllowedBetKeys.Add(key_);
                            break;
                        }
                    }

                    // The list holds zero, one or two keys: the nearest allowed stake below comes
                    // first, then the nearest one above.
                    _betfairBetAllowedDictionary[key].NearestNeighboursAllowedBetKeys = nearestAllowedBetKeys;
                }
            }

        }

    }
}
