/*
 * Loss pot recovery lay plan with a money limit on liability and an override of NoBets that keeps
 * its count in this class's own field.
 */
using System.ComponentModel;

namespace LanneNex.Stake_Plans {
    [SP(KeepRecovery = KeepRecoveryEnum.Normal, BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "LOSSPOTRECOVERYLAY", DisplayName = "Loss pot recovery stake")]
    public class SP_LossPotRecoveryLay : SP_Recovery {
        [Category("Recovery Settings")]
        [Prop(EditorType = EditorTypeEnum.Money)]
        public double MaxLiability {
            get { return _MaxLiability; }
            set {
                if (_MaxLiability == value) return;
                _MaxLiability = value;
                RaisePropertyChanged(PropertyNames.MaxLiability);
            }
        }

        /// <summary>
        /// Hidden from the property grid by Browsable(false) while still carrying Prop with
        /// NeedsFullScan; the value starts at 0 because the constructor sets nothing.
        /// </summary>
        [Browsable(false)]
        [Prop(OldName = "RECOVERY_BETS", NeedsFullScan = true)]
        public override int NoBets {
            get { return _NoBets; }
            set {
                if (_NoBets == value) return;
                _NoBets = value;
                RaisePropertyChanged(PropertyNames.NoBets);
            }
        }

        public SP_LossPotRecoveryLay() { }

        private double _MaxLiability;
        private int _NoBets;
    }
}
