/*
 * Base for stake plans: Parameters pairs blocked and passed reason codes, and ManageReasons
 * applies them to one market and selection, adding a highlight reason per blocked code before
 * removing each passed code.
 */
using CSharpAPI5.Utils;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace LanneNex
{
    class StakePlans
    {
        public struct Parameters
        {
            private int[] blocked;
            private int[] passed;

            public Parameters(int[] blocked, int[] passed)
            {
                this.blocked = blocked;
                this.passed = passed;
            }

            public int[] Blocked { get { return blocked; } set { blocked = value; } }
            public int[] Passed { get { return passed; } set { passed = value; } }
        }

        public void ManageReasons(int marketId, int selectionId, ref Dictionary<int, Dictionary<int, List<Reason>>> reasons, Parameters param)
        {
            // A default Parameters has null arrays, and foreach over null throws, so build it with
            // both arrays.
            foreach (int param_blocked in param.Blocked)
            {
                reasons = Utilities.AddHighlightReason(marketId, selectionId, param_blocked, reasons);
            }

            foreach (int param_passed in param.Passed)
            {
                reasons = Utilities.RemoveReasons(reasons, marketId, selectionId, param_passed);
            }
        }
    }
}
