/*
 * Declares two back-side stake plans. SP_CustomMultiplierBack starts with an empty Multipliers
 * list in its constructor, and Init then extends it with 1 to 4. SP_AccumulatorsBackingBack adds
 * two saved settings, the winner-bet count (default 3) and a flag, plus four running values that
 * XmlIgnore keeps out of XmlSerializer output. Each setter compares before storing and calls
 * RaisePropertyChanged only on an actual change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.BACK, OldName = "CUSTOMMULTIPLIER", DisplayName = "Custom Multiplier", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_CustomMultiplierBack : SP_CustomMultiplier {
        public SP_CustomMultiplierBack() {
            // Init appends to this list, so it must exist before Init runs.
            Multipliers = new List<MultiplierClass>();
        }

        public override void Init() {
            // Appends rather than replaces: a second Init call would leave 1, 2, 3, 4, 1, 2, 3, 4.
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
    [SP(BetType = Api_ng_sample_code.TO.Side.BACK, OldName = "ACCUMULATORS_BACKING", DisplayName = "Accumulators Backing", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_AccumulatorsBackingBack : SP_FixedValue {
        public SP_AccumulatorsBackingBack() {
            // Assigned through the property, so the change from 0 to 3 raises a notification
            // during construction.
            WinnerBets = 3;
        }

        /// <summary>
        /// The setter enforces no range; 0 or negative counts are stored as given.
        /// </summary>
        [Prop(OldName = "NO_WIN_BETS", NeedsFullScan = true)]
        [Category("Stake Settings")]
        public int WinnerBets {
            get { return _WinnerBets; }
            set {
                if (_WinnerBets == value) return;
                _WinnerBets = value;
                RaisePropertyChanged(PropertyNames.WinnerBets);
            }
        }

        [Prop(OldName = "ADJUST_LAST_BET", NeedsFullScan = true)]
        [Category("Stake Settings")]
        public bool AdjustLastWinnerBet {
            get { return _AdjustLastWinnerBet; }
            set {
                if (_AdjustLastWinnerBet == value) return;
                _AdjustLastWinnerBet = value;
                RaisePropertyChanged(PropertyNames.AdjustLastWinnerBet);
            }
        }

        /// <summary>
        /// This group holds runtime state: because of XmlIgnore, a deserialized instance starts
        /// these values at 0 again.
        /// </summary>
        [Category("Current Values")]
        [Prop(EditorType = EditorTypeEnum.Money)]
        [XmlIgnore]
        public double _CurrentLoss {
            get { return _CurrentLoss_; }
            set {
                // With double ==, NaN never matches the stored value, so every NaN assignment
                // notifies, even a repeated one.
                if (_CurrentLoss_ == value) return;
                _CurrentLoss_ = value;
                RaisePropertyChanged(PropertyNames._CurrentLoss);
            }
        }

        [XmlIgnore]
        [Category("Current Values")]
        public int _CurrentWinners {
            get { return _CurrentWinners_; }
            set {
                if (_CurrentWinners_ == value) return;
                _CurrentWinners_ = value;
                RaisePropertyChanged(PropertyNames._CurrentWinners);
            }
        }

        [XmlIgnore]
        [Prop(EditorType = EditorTypeEnum.Money)]
        [Category("Current Values")]
        public double _CurrentWinningsToReinvest {
            get { return _CurrentWinningsToReinvest_; }
            set {
                if (_CurrentWinningsToReinvest_ == value) return;
                _CurrentWinningsToReinvest_ = value;
                RaisePropertyChanged(PropertyNames._CurrentWinningsToReinvest);
            }
        }

        /// <summary>
        /// Shown with a plain decimal editor rather than the money editor that the loss and
        /// reinvest values use.
        /// </summary>
        [Category("Current Values")]
        [XmlIgnore]
        [Prop(EditorType = EditorTypeEnum.GenericDecimal)]
        public double _CurrentAccumulatorOdds {
            get { return _CurrentAccumulatorOdds_; }
            set {
                if (_CurrentAccumulatorOdds_ == value) return;
                _CurrentAccumulatorOdds_ = value;
                RaisePropertyChanged(PropertyNames._CurrentAccumulatorOdds);
            }
        }

        private int _WinnerBets;
        private bool _AdjustLastWinnerBet;
        private double _CurrentLoss_;
        private int _CurrentWinners_;
        private double _CurrentWinningsToReinvest_;
        private double _CurrentAccumulatorOdds_;
    }
}
