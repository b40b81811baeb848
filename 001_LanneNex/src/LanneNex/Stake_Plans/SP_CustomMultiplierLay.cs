/*
 * Lay-side counterpart of the custom multiplier plan: the constructor gives an empty Multipliers
 * list and Init appends multipliers 1 through 4.
 */
using System.Collections.Generic;

namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "CUSTOMMULTIPLIER", DisplayName = "Custom Multiplier", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_CustomMultiplierLay : SP_CustomMultiplier {
        public SP_CustomMultiplierLay() {
            Multipliers = new List<MultiplierClass>();
        }

        public override void Init() {
            // AddRange adds to whatever is already there, so calling Init twice gives eight
            // entries, 1 to 4 twice.
            Multipliers.AddRange(new List<MultiplierClass>()
            {
                new MultiplierClass()
                {
                    Multiplier = 1
                },
                new MultiplierClass()
                {
                    Multiplier = 2
                },
                new MultiplierClass()
                {
                    Multiplier = 3
                },
                new MultiplierClass()
                {
                    Multiplier = 4
                }
            });
        }
    }
}
