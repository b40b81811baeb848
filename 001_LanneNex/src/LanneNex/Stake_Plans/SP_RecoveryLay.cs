/*
 * Recovery lay plan adding one flag, IncludeLostStake, which starts false and notifies through
 * RaisePropertyChanged only when its value changes.
 */
using System.ComponentModel;

namespace LanneNex.Stake_Plans {
    [SP(KeepRecovery = KeepRecoveryEnum.Normal, BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "STAKE_RECOVERY", OldType = 3, DisplayName = "Recovery stake")]
    public class SP_RecoveryLay : SP_Recovery {
        /// <summary>
        /// Listed under Recovery Settings and, lacking Prop, carries no editor type.
        /// </summary>
        [Category("Recovery Settings")]
        public bool IncludeLostStake {
            get { return _IncludeLostStake; }
            set {
                if (_IncludeLostStake == value) return;
                _IncludeLostStake = value;
                RaisePropertyChanged(PropertyNames.IncludeLostStake);
            }
        }

        public SP_RecoveryLay() { }

        private bool _IncludeLostStake;
    }
}
