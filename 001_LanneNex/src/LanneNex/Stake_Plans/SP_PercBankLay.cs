/*
 * SP_PercBankLay is a lay-side plan whose settings all come from SP_PercBank. That base holds a
 * bank percentage (default 5) and an AdjustUpwardsOnly flag, implements IAdjustUpwardsOnly, and
 * keeps a hidden running money value out of XmlSerializer output.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "STAKE_BANK", OldType = 1, DisplayName = "% of bank stake")]
    public class SP_PercBankLay : SP_PercBank {
        public SP_PercBankLay() { }
    }
    public class SP_PercBank : StakePlanPropertiesClass, IAdjustUpwardsOnly {
        public SP_PercBank() {
            PercBank = 5;
        }

        /// <summary>
        /// Both XmlIgnore and Browsable(false), so it is neither saved nor shown in the grid; it
        /// starts at 0 on each instance.
        /// </summary>
        [Category("Current Values")]
        [XmlIgnore]
        [Prop(EditorType = EditorTypeEnum.Money)]
        [Browsable(false)]
        public double _CurrentRachet {
            get { return _CurrentRachet_; }
            set {
                if (_CurrentRachet_ == value) return;
                _CurrentRachet_ = value;
                RaisePropertyChanged(PropertyNames._CurrentRachet);
            }
        }

        [Category("Stake Settings")]
        [Prop(EditorType = EditorTypeEnum.Percentage)]
        public double PercBank {
            get { return _PercBank; }
            set {
                if (_PercBank == value) return;
                _PercBank = value;
                RaisePropertyChanged(PropertyNames.PercBank);
            }
        }

        [Category("Stake Settings")]
        public bool AdjustUpwardsOnly {
            get { return _AdjustUpwardsOnly; }
            set {
                if (_AdjustUpwardsOnly == value) return;
                _AdjustUpwardsOnly = value;
                RaisePropertyChanged(PropertyNames.AdjustUpwardsOnly);
            }
        }

        private double _CurrentRachet_;
        private double _PercBank;
        private bool _AdjustUpwardsOnly;
    }
}
