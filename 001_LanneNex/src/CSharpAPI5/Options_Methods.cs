/*
 * Finds the option entry that applies to a given event type, market, bet side or selected type.
 * Event-type lookups prefer an exact match and fall back to the catch-all entry with id -1.
 * Stake-plan and strategy lookups filter the lists built in CreateDefaultOptions. Each method
 * reads those lists directly and throws if they are null.
 */
using LanneNex;
using LanneNex.Stake_Plans;
using System.Linq;
using Api_ng_sample_code.TO;
using CSharpAPI5.Utils;

namespace CSharpAPI5 {
    public partial class Options {

        /// <summary>
        /// An exact match wins, otherwise the -1 entry is used, and null comes back when neither
        /// exists. For example, with entries -1 and 1, et 7 returns the -1 entry. The last line
        /// repeats the first search.
        /// </summary>
        internal SelectionsOptions GetSelOpt(int et) {
            SelectionsOptions SO = SelOpt.Find (p => (p.EventType == et));
            if (SO == null) return SelOpt.Find (p => (p.EventType == -1));
            return SelOpt.Find (p => (p.EventType == et));
        }

        internal SelectionsOptions GetSelOpt(LanneNex.BFMarket bf) {
            return GetSelOpt(bf.EventType);
        }

        /// <summary>
        /// The argument is ignored, and the first entry is always returned. An empty list throws.
        /// </summary>
        internal RemoteSelections GetRemoteSelectionsOpt(int i) {
            return RemoteSelectionsOpt.First();
        }

        /// <summary>
        /// Same exact-then-catch-all rule as GetSelOpt, applied to MarketOpt.
        /// </summary>
        internal MarketOptions GetMarketOpt(int et) {
            MarketOptions mo;
            mo = MarketOpt.Find(p => (p.EventType == et));
            if (mo == null) return MarketOpt.Find(p => (p.EventType == -1));
            return MarketOpt.Find(p => (p.EventType == et));
        }

        internal MarketOptions GetMarketOpt(LanneNex.BFMarket bf) {
            return GetMarketOpt(bf.EventType);
        }

        internal StakePlanPropertiesClass GetSPOpt(string oldname = null, Side? bettype = null ,int? oldtype = null) {
            // A missing bet side becomes BetOpt.BET_TYPE, so callers cannot ask for plans of any
            // side. BetOpt must be non-null here.
            if (!bettype.HasValue) bettype = BetOpt.BET_TYPE;
            // Returns the first SPOpt entry whose attribute exists and matches the bet side, plus
            // OldName and OldType when those are given. An exception while reading an attribute is
            // reported and counts as no match.
            return SPOpt.Find(p => {
                try {
                    SPAttribute attr = SPropertiesClass.GetSPAttribute(p.GetType());
                    if (attr != null && (bettype == null || attr.BetType == bettype)) 
                        if (oldname == null || attr.OldName == oldname)
                            if (oldtype == null || attr.OldType == oldtype) return true;
                } catch (System.Exception ex) {
                    ex.Exc();
                }
                return false;
            }
        );
        }
       

        /// <summary>
        /// Matches T or any subclass of it, and requires an attribute with the same bet side. When
        /// nothing matches, Find returns a default pair whose Key is null, so null is returned.
        /// </summary>
        internal T GetSPOpt<T>(Side? bettype = null) where T : StakePlanPropertiesClass {
            System.Type type = typeof(T);
            if (!bettype.HasValue) bettype = BetOpt.BET_TYPE;
            return (T)(SPOptWithAttributes.Find (p => ((p.Key.GetType() == type || p.Key.GetType().IsSubclassOf(type))) && 
                                                      ((p.Value != null) && (p.Value.BetType == bettype))
                                                    )
                       .Key);
        }

       

        /// <summary>
        /// The named argument picks the Type overload, whose null case resolves to the current
        /// StakePlan.
        /// </summary>
        internal StakePlanPropertiesClass GetSPOpt() {
            return GetSPOpt(stakeplan: null);
        }

        /// <summary>
        /// Only an exact type match counts, so instances of subclasses are not returned.
        /// </summary>
        internal StakePlanPropertiesClass GetSPOpt(System.Type stakeplan) {
            if (stakeplan == null) stakeplan = StakePlan;
            return SPOpt.Find(p => p.GetType() == stakeplan);
        }

        /// <summary>
        /// Returns null when nothing matches. The cast throws if the matching instance is not a T.
        /// </summary>
        internal T GetStrategyOpt<T>(System.Type strategy = null) where T : Strategy {
            if (strategy == null) strategy = Strategy;
            return (T) StrategyOpt.Find(p => p.GetType() == strategy);
        }

        /// <summary>
        /// Unlike GetStrategyOpt, returns null instead of throwing when the current plan's instance
        /// is missing or not a T.
        /// </summary>
        internal T GetCurrentSPOpt<T>() where T : StakePlanPropertiesClass {
            StakePlanPropertiesClass spo = SPOpt.Find(p => p.GetType() == StakePlan);
            if (spo is T) return (T)spo;
            return default(T);
        }
    }
}
