/*
 * Steps, snaps and measures prices on a ladder whose increment grows with the price. The increment
 * is 0.01 up to 2, 0.02 up to 3, 0.05 up to 4, 0.1 up to 6, 0.2 up to 10, 0.5 up to 20, 1 up to
 * 30, 2 up to 50, 5 up to 100 and 10 up to 1000. Each method has a double and a decimal overload
 * with the same bands. TicksUp and TicksDown move one tick, and TickOffset repeats them to move
 * several ticks. TicksDown never returns less than 1.01 and TicksUp never more than 1000.
 */
using System;

namespace LanneNex
{
    public static class BetfairPriceIncrements
    {
        /// <summary>
        /// Picks the band from the current price with inclusive upper edges, so 2.00 steps down to
        /// 1.99 and 3.00 to 2.98. Input below 1.01 returns 1.01 and input above 1000 returns 1000
        /// without stepping.
        /// </summary>
        public static double TicksDown(double odds)
        {
            double tickInterval = 0;
            if (odds < 1.01)
            {
                return 1.01;
            }
            if (odds <= 2)
            {
                tickInterval = 0.01;
            }
            else if (odds <= 3)
            {
                tickInterval = 0.02;
            }
            else if (odds <= 4)
            {
                tickInterval = 0.05;
            }
            else if (odds <= 6)
            {
                tickInterval = 0.1;
            }
            else if (odds <= 10)
            {
                tickInterval = 0.2;
            }
            else if (odds <= 20)
            {
                tickInterval = 0.5;
            }
            else if (odds <= 30)
            {
                tickInterval = 1;
            }
            else if (odds <= 50)
            {
                tickInterval = 2;
            }
            else if (odds <= 100)
            {
                tickInterval = 5;
            }
            else if (odds <= 1000)
            {
                tickInterval = 10;
            }
            else if (odds > 1000)
            {
                return 1000;
            }

            // Rounding to 2 places removes the binary error left by the double subtraction. The
            // floor below keeps 1.01 at 1.01.
            double thisPrice = Math.Round(odds - tickInterval, 2);
            if (thisPrice >= 1.01)
            {
                return thisPrice;
            }
            else
            {
                return 1.01;
            }
        }

        /// <summary>
        /// Each threshold is the last ladder price before a band edge, so 1.99 steps by 0.01 to
        /// 2.00 and 2.00 steps by 0.02 to 2.02. The input is not snapped to the ladder first. Above
        /// 1000 the interval stays 0.
        /// </summary>
        public static double TicksUp(double odds)
        {
            double tickInterval = 0;
            if (odds <= 1.99)
            {
                tickInterval = 0.01;
            }
            else if (odds <= 2.98)
            {
                tickInterval = 0.02;
            }
            else if (odds <= 3.95)
            {
                tickInterval = 0.05;
            }
            else if (odds <= 5.9)
            {
                tickInterval = 0.1;
            }
            else if (odds <= 9.8)
            {
                tickInterval = 0.2;
            }
            else if (odds <= 19.5)
            {
                tickInterval = 0.5;
            }
            else if (odds <= 29)
            {
                tickInterval = 1;
            }
            else if (odds <= 48)
            {
                tickInterval = 2;
            }
            else if (odds <= 95)
            {
                tickInterval = 5;
            }
            else if (odds <= 1000)
            {
                tickInterval = 10;
            }

            double thisPrice = Math.Round(odds + tickInterval, 2);
            // Caps the top of the ladder, so 1000 steps up to 1000.
            if (thisPrice > 1000)
                thisPrice = 1000;
            return thisPrice;
        }

        /// <summary>
        /// Snaps a price to the nearest ladder price, rounding halves up. Here the upper edges are
        /// exclusive, so 2.00 rounds in 0.02 steps. Input below 1.01 gives 1.01, and 1000 or more
        /// gives 1000.
        /// </summary>
        public static double RoundtoNearestTick(double p)
        {
            if (p < 1.01)
            {
                return 1.01;
            }

            double incr;
            if (p < 2)
            {
                incr = 0.01;
            }
            else if (p < 3)
            {
                incr = 0.02;
            }
            else if (p < 4)
            {
                incr = 0.05;

            }
            else if (p < 6)
            {
                incr = 0.1;
            }
            else if (p < 10)
            {
                incr = 0.2;
            }
            else if (p < 20)
            {
                incr = 0.5;
            }
            else if (p < 30)
            {
                incr = 1;
            }
            else if (p < 50)
            {
                incr = 2;
            }
            else if (p < 100)
            {
                incr = 5;
            }
            else if (p < 1000)
            {
                incr = 10;
            }
            else
            {
                return 1000;
            }

            // Dividing in decimal keeps the quotient exact for two-decimal prices, so 2.53 / 0.02
            // comes out as exactly 126.5.
            double num = (double)((decimal)p / (decimal)incr);
            // Floor of num + 0.5 rounds halves up. 126.5 becomes 127, which gives 2.54; 5.55 in
            // 0.1 steps gives 55.5, then 56, then 5.6.
            double rounded = Math.Floor(num + 0.5);
            // With doubles the product can carry float error, for example something like
            // 2.5200000000000005. It is rounded to 2 places here.
            double retVal = Math.Round(rounded * incr, 2);

            return retVal;
        }

        /// <summary>
        /// Applies one single-tick step per iteration, so band changes are respected on the way.
        /// For example, 1.98 moved 3 ticks up passes 1.99 and 2.00 and reaches 2.02. Clamping in
        /// the single steps means 1.02 moved -5 ticks ends at 1.01. Zero ticks returns the input as
        /// given, without snapping it to the ladder.
        /// </summary>
        public static double TickOffset(double odds, int ticks)
        {
            int t = Math.Abs(ticks);
            if (ticks < 0)
            {
                double result = odds;
                for (int i = 1; i <= t; i++)
                {
                    result = TicksDown(result);
                }
                return result;

            }
            else if (ticks > 0)
            {
                double result = odds;
                for (int i = 1; i <= t; i++)
                {
                    result = TicksUp(result);
                }
                return result;

            }
            else
            {
                return odds;
            }

        }

        /// <summary>
        /// Returns the gap to the next lower ladder price, with inclusive edges that match
        /// TicksDown: 2.00 gives 0.01 and 2.02 gives 0.02. Every price above 100, including prices
        /// above 1000, gives 10, and there is no lower limit.
        /// </summary>
        public static double TickIntervalDown(double odds)
        {
            double tickInterval = 0;
            if (odds <= 2)
            {
                tickInterval = 0.01;
            }
            else if (odds <= 3)
            {
                tickInterval = 0.02;
            }
            else if (odds <= 4)
            {
                tickInterval = 0.05;
            }
            else if (odds <= 6)
            {
                tickInterval = 0.1;
            }
            else if (odds <= 10)
            {
                tickInterval = 0.2;
            }
            else if (odds <= 20)
            {
                tickInterval = 0.5;
            }
            else if (odds <= 30)
            {
                tickInterval = 1;
            }
            else if (odds <= 50)
            {
                tickInterval = 2;
            }
            else if (odds <= 100)
            {
                tickInterval = 5;
            }
            else
            {
                tickInterval = 10;
            }

            return tickInterval;
        }

        /// <summary>
        /// Returns the gap to the next higher price, with exclusive edges: 1.99 gives 0.01 and 2.00
        /// gives 0.02. For ladder prices this equals the interval TicksUp uses. 100 or more gives
        /// 10.
        /// </summary>
        public static double TickIntervalUp(double odds)
        {
            double tickInterval = 0;
            if (odds < 2)
            {
                tickInterval = 0.01;
            }
            else if (odds < 3)
            {
                tickInterval = 0.02;
            }
            else if (odds < 4)
            {
                tickInterval = 0.05;
            }
            else if (odds < 6)
            {
                tickInterval = 0.1;
            }
            else if (odds < 10)
            {
                tickInterval = 0.2;
            }
            else if (odds < 20)
            {
                tickInterval = 0.5;
            }
            else if (odds < 30)
            {
                tickInterval = 1;
            }
            else if (odds < 50)
            {
                tickInterval = 2;
            }
            else if (odds < 100)
            {
                tickInterval = 5;
            }
            else
            {
                tickInterval = 10;
            }
            return tickInterval;
        }

        /// <summary>
        /// Same bands and clamps as the double TicksDown. For inputs with at most two decimals, the
        /// decimal subtraction is exact and the rounding leaves the value unchanged.
        /// </summary>
        public static decimal TicksDown(decimal odds)
        {
            decimal tickInterval = 0M;
            if (odds < 1.01M)
            {
                return 1.01M;
            }
            if (odds <= 2.0M)
            {
                tickInterval = 0.01M;
            }
            else if (odds <= 3.0M)
            {
                tickInterval = 0.02M;
            }
            else if (odds <= 4.0M)
            {
                tickInterval = 0.05M;
            }
            else if (odds <= 6.0M)
            {
                tickInterval = 0.1M;
            }
            else if (odds <= 10.0M)
            {
                tickInterval = 0.2M;
            }
            else if (odds <= 20.0M)
            {
                tickInterval = 0.5M;
            }
            else if (odds <= 30.0M)
            {
                tickInterval = 1.0M;
            }
            else if (odds <= 50.0M)
            {
                tickInterval = 2.0M;
            }
            else if (odds <= 100.0M)
            {
                tickInterval = 5.0M;
            }
            else if (odds <= 1000.0M)
            {
                tickInterval = 10.0M;
            }
            else if (odds > 1000.0M)
            {
                return 1000.0M;
            }

            decimal thisPrice = Math.Round(odds - tickInterval, 2);
            if (thisPrice >= 1.01M)
            {
                return thisPrice;
            }
            else
            {
                return 1.01M;
            }
        }
        /// <summary>
        /// BetfairAllowedBets walks its whole price range with this overload; 349 steps take 1.01
        /// to 1000.
        /// </summary>
        public static decimal TicksUp(decimal odds)
        {
            decimal tickInterval = 0M;
            if (odds <= 1.99M)
            {
                tickInterval = 0.01M;
            }
            else if (odds <= 2.98M)
            {
                tickInterval = 0.02M;
            }
            else if (odds <= 3.95M)
            {
                tickInterval = 0.05M;
            }
            else if (odds <= 5.9M)
            {
                tickInterval = 0.1M;
            }
            else if (odds <= 9.8M)
            {
                tickInterval = 0.2M;
            }
            else if (odds <= 19.5M)
            {
                tickInterval = 0.5M;
            }
            else if (odds <= 29.0M)
            {
                tickInterval = 1.0M;
            }
            else if (odds <= 48.0M)
            {
                tickInterval = 2.0M;
            }
            else if (odds <= 95.0M)
            {
                tickInterval = 5.0M;
            }
            else if (odds <= 1000.0M)
            {
                tickInterval = 10.0M;
            }

            // Math.Round on decimal rounds halves to even by default, which matters only for
            // inputs with more than two decimals.
            decimal thisPrice = Math.Round(odds + tickInterval, 2);
            if (thisPrice > 1000.0M)
                thisPrice = 1000;
            return thisPrice;
        }

        /// <summary>
        /// Works like the double version, but the division and the product are decimal, so no final
        /// rounding is needed. For example, 2.53 gives 126.5, which floors from 127.0 to 127, and
        /// the result is 2.54.
        /// </summary>
        public static decimal RoundtoNearestTick(decimal price)
        {
            if (price < 1.01M)
            {
                return 1.01M;
            }

            decimal incr;
            if (price < 2.0M)
            {
                incr = 0.01M;
            }
            else if (price < 3.0M)
            {
                incr = 0.02M;
            }
            else if (price < 4.0M)
            {
                incr = 0.05M;

            }
            else if (price < 6.0M)
            {
                incr = 0.1M;
            }
            else if (price < 10.0M)
            {
                incr = 0.2M;
            }
            else if (price < 20.0M)
            {
                incr = 0.5M;
            }
            else if (price < 30.0M)
            {
                incr = 1M;
            }
            else if (price < 50.0M)
            {
                incr = 2M;
            }
            else if (price < 100.0M)
            {
                incr = 5M;
            }
            else if (price < 1000.0M)
            {
                incr = 10M;
            }
            else
            {
                return 1000M;
            }

            decimal num = price / incr;
            decimal rounded = Math.Floor(num + 0.5M);
            decimal retVal = rounded * incr;

            return retVal;
        }

        /// <summary>
        /// BetfairAllowedBets calls this overload with 3 ticks to derive BelowMinLAYPriceOffset.
        /// </summary>
        public static decimal TickOffset(decimal odds, int ticks)
        {
            int t = Math.Abs(ticks);
            if (ticks < 0)
            {
                decimal result = odds;
                for (int i = 1; i <= t; i++)
                {
                    result = TicksDown(result);
                }
                return result;

            }
            else if (ticks > 0)
            {
                decimal result = odds;
                for (int i = 1; i <= t; i++)
                {
                    result = TicksUp(result);
                }
                return result;

            }
            else
            {
                return odds;
            }

        }

        /// <summary>
        /// Uses the same inclusive band edges as the decimal TicksDown.
        /// </summary>
        public static decimal TickIntervalDown(decimal odds)
        {
            decimal tickInterval = 0M;
            if (odds <= 2.0M)
            {
                tickInterval = 0.01M;
            }
            else if (odds <= 3.0M)
            {
                tickInterval = 0.02M;
            }
            else if (odds <= 4.0M)
            {
                tickInterval = 0.05M;
            }
            else if (odds <= 6.0M)
            {
                tickInterval = 0.1M;
            }
            else if (odds <= 10.0M)
            {
                tickInterval = 0.2M;
            }
            else if (odds <= 20.0M)
            {
                tickInterval = 0.5M;
            }
            else if (odds <= 30.0M)
            {
                tickInterval = 1.0M;
            }
            else if (odds <= 50.0M)
            {
                tickInterval = 2.0M;
            }
            else if (odds <= 100.0M)
            {
                tickInterval = 5.0M;
            }
            else
            {
                tickInterval = 10.0M;
            }

            return tickInterval;
        }
        /// <summary>
        /// Uses the same exclusive band edges as the double TickIntervalUp.
        /// </summary>
        public static decimal TickIntervalUp(decimal odds)
        {
            decimal tickInterval = 0M;
            if (odds < 2.0M)
            {
                tickInterval = 0.01M;
            }
            else if (odds < 3.0M)
            {
                tickInterval = 0.02M;
            }
            else if (odds < 4.0M)
            {
                tickInterval = 0.05M;
            }
            else if (odds < 6.0M)
            {
                tickInterval = 0.1M;
            }
            else if (odds < 10.0M)
            {
                tickInterval = 0.2M;
            }
            else if (odds < 20.0M)
            {
                tickInterval = 0.5M;
            }
            else if (odds < 30.0M)
            {
                tickInterval = 1.0M;
            }
            else if (odds < 50.0M)
            {
                tickInterval = 2.0M;
            }
            else if (odds < 100.0M)
            {
                tickInterval = 5.0M;
            }
            else
            {
                tickInterval = 10.0M;
            }
            return tickInterval;
        }
    }
}
