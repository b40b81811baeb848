/*
 * Lay plan with one setting, a bank percentage; unlike SP_PercBank, its constructor sets no
 * default, so PercBank starts at 0.
 */
using System.ComponentModel;

namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "STAKE_BANK_LIABILITY", OldType = 2, DisplayName = "% bank liability stake")]
    public class SP_PercBankLiabilityLay : StakePlanPropertiesClass {
        [Category("Stake Settings")]
        [Prop(EditorType = EditorTypeEnum.Percentage)]
        public double PercBank {
            get { return _PercBank; }
            set {
                // Notifies only on a change, so assigning 0 to a fresh instance raises nothing.
                if (_PercBank == value) return;
                _PercBank = value;
                RaisePropertyChanged(PropertyNames.PercBank);
            }
        }

        public SP_PercBankLiabilityLay() { }

        private double _PercBank;
    }
}
