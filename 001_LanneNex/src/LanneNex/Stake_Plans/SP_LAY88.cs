/*
 * Lay plan with a percentage setting, defaulting to 20, and a nullable running stake that
 * XmlSerializer skips.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "LAY88", DisplayName = "Lay88", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_LAY88 : SP_FixedValue {
        public SP_LAY88() {
            // Set through the property, so the change from 0 to 20 raises a notification during
            // construction.
            StakePerc = 20;
        }

        [Prop(OldName = "PERC", EditorType = EditorTypeEnum.Percentage)]
        [Category("Recovery Settings")]
        public double StakePerc {
            get { return _StakePerc; }
            set {
                if (_StakePerc == value) return;
                _StakePerc = value;
                RaisePropertyChanged(PropertyNames.StakePerc);
            }
        }

        [XmlIgnore]
        [Category("Current Values")]
        [Prop(EditorType = EditorTypeEnum.Money)]
        public double? _CurrentStake {
            get { return _CurrentStake_; }
            set {
                // Nullable.Equals treats two nulls as equal and null versus a number as different,
                // so clearing 5.0 to null notifies but null over null does not.
                if (Nullable.Equals(_CurrentStake_, value)) return;
                _CurrentStake_ = value;
                RaisePropertyChanged(PropertyNames._CurrentStake);
            }
        }

        private double _StakePerc;
        private double? _CurrentStake_;
    }
}
