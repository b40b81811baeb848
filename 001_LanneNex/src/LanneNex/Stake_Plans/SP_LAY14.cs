/*
 * Adds two running values to a lay fixed-value plan, a money deficit and an integer unit stake,
 * both XmlIgnore, so XmlSerializer neither writes nor reads them.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "LAY14", DisplayName = "Lay 1-4", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_LAY14 : SP_FixedValue {
        public SP_LAY14() {
            // Because the unit stake is excluded from serialization, this constructor is what sets
            // it to 1 on every new or deserialized instance; the deficit starts at 0.
            _CurrentUnitStake = 1;
        }

        [Prop(EditorType = EditorTypeEnum.Money)]
        [XmlIgnore]
        [Category("Current Values")]
        public double _CurrentDeficit {
            get { return _CurrentDeficit_; }
            set {
                if (_CurrentDeficit_ == value) return;
                _CurrentDeficit_ = value;
                RaisePropertyChanged(PropertyNames._CurrentDeficit);
            }
        }

        [XmlIgnore]
        [Category("Current Values")]
        public int _CurrentUnitStake {
            get { return _CurrentUnitStake_; }
            set {
                if (_CurrentUnitStake_ == value) return;
                _CurrentUnitStake_ = value;
                RaisePropertyChanged(PropertyNames._CurrentUnitStake);
            }
        }

        private double _CurrentDeficit_;
        private int _CurrentUnitStake_;
    }

}
