/*
 * Applies an odds-band stake plan to prices keyed by selection id, using four SP_Maria rows, each
 * with inclusive LowOdds and HighOdds bounds and a PercBank percentage. Check1 reports whether one
 * selection's price lies in any band as a passed or blocked reason code, GetStake turns the first
 * matching band into a stake, and GetSelections lists every selection inside some band. Check1 and
 * GetStake index Prices directly, so a selection id missing from it throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using CSharpAPI5.Utils;
using System.Linq;
using LanneNex.Stake_Plans;

namespace LanneNex
{
    class StakeMaria : StakePlans
    {
        private Dictionary<int, double> prices;

        public StakeMaria(Dictionary<int, double> prices, SP_Maria _sp_maria)
        {
            Prices = prices;
            sp_maria = _sp_maria;
        }

        public Dictionary<int, bool> Check(object[] o)
        {
            return null;
        }

        public Dictionary<int, double> Prices
        {
            get { return prices; }
            set { prices = value; }
        }

        private SP_Maria sp_maria { get; set; }


        public Parameters Check1(int selectionId)
        {
            List<int> passed = new List<int>();
            List<int> blocked = new List<int>();
            // && binds tighter than ||, so each line is one inclusive band test; the single reason
            // code goes to passed when any band matches and to blocked otherwise.
            if(Prices[selectionId] >= sp_maria.Row1.LowOdds && Prices[selectionId] <= sp_maria.Row1.HighOdds
                    || Prices[selectionId] >= sp_maria.Row2.LowOdds && Prices[selectionId] <= sp_maria.Row2.HighOdds
                    || Prices[selectionId] >= sp_maria.Row3.LowOdds && Prices[selectionId] <= sp_maria.Row3.HighOdds
                    || Prices[selectionId] >= sp_maria.Row4.LowOdds && Prices[selectionId] <= sp_maria.Row4.HighOdds)
                passed.Add(LanneNex.Constants.NO_BET_MARIA_STAKE_PRICE);
            else blocked.Add(LanneNex.Constants.NO_BET_MARIA_STAKE_PRICE);

            return new Parameters(blocked.ToArray(), passed.ToArray());
        }

        public double? GetStake(int selectionId, double bank)
        {
            // Bands are tried in order, so where they overlap the lower-numbered row wins; the
            // double cast applies before /100, so an integral percentage is not truncated.
            // Example: PercBank 5 and bank 200 give 5/100*200 = 10; a price in no band yields
            // null.
            if(Prices[selectionId] >= sp_maria.Row1.LowOdds && Prices[selectionId] <= sp_maria.Row1.HighOdds)
            {
                return (double)sp_maria.Row1.PercBank / 100 * bank;
            }
            else
            if (Prices[selectionId] >= sp_maria.Row2.LowOdds && Prices[selectionId] <= sp_maria.Row2.HighOdds)
            {
                return (double)sp_maria.Row2.PercBank / 100 * bank;
            }
            else
            if (Prices[selectionId] >= sp_maria.Row3.LowOdds && Prices[selectionId] <= sp_maria.Row3.HighOdds)
            {
                return (double)sp_maria.Row3.PercBank / 100 * bank;
            }
            else
            if (Prices[selectionId] >= sp_maria.Row4.LowOdds && Prices[selectionId] <= sp_maria.Row4.HighOdds)
            {
                return (double)sp_maria.Row4.PercBank / 100 * bank;
            }
            else
                return null;
        }

        public int[] GetSelections()
        {
            List<int> retVal = new List<int>();

            // Each selection is added at most once, since the else-if chain only skips later
            // bands; output order follows the dictionary's enumeration.
            foreach(var kvp in Prices)
            {
                int selectionId = kvp.Key;

                if (kvp.Value >= sp_maria.Row1.LowOdds && kvp.Value <= sp_maria.Row1.HighOdds)
                {
                    retVal.Add(selectionId);
                }
                else
                if (kvp.Value >= sp_maria.Row2.LowOdds && kvp.Value <= sp_maria.Row2.HighOdds)
                {
                    retVal.Add(selectionId);
                }
                else
                if (kvp.Value >= sp_maria.Row3.LowOdds && kvp.Value <= sp_maria.Row3.HighOdds)
                {
                    retVal.Add(selectionId);
                }
                else
                if (kvp.Value >= sp_maria.Row4.LowOdds && kvp.Value <= sp_maria.Row4.HighOdds)
                {
                    retVal.Add(selectionId);
                }

            }
            return retVal.ToArray();
        }
    }
}
