/*
 * Stores the settings for a target-profit plan and for several dutching plans on top of the
 * recovery base classes. SP_TargetProfitBack adds only a Recovery flag that needs a full scan.
 * SP_Dutching overrides NoBets so it is hidden from the grid and mapped from the legacy name
 * RECOVERY_BETS. It also adds upper and lower dutch-book percentages and its own Recovery flag.
 * Its back and lay subclasses differ only in the book limits their constructors assign.
 * SP_DutchingSetProfitBack derives from SP_RecoveryBack instead, so it repeats those members
 * itself and starts NoBets at 1.
 */
using Api_ng_sample_code.TO;
using LanneNex;
using System;
using System.ComponentModel;

namespace LanneNex.Stake_Plans
{
    [SP(BetType = Side.BACK, OldName = "TARGET_PROFIT", DisplayName = "Target profit", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_TargetProfitBack : SP_RecoveryBack
    {
        /// <summary>
        /// NeedsFullScan marks the flag for a full scan when it changes, as with the other Recovery
        /// flags in this file; it is listed under Recovery Settings rather than Stake Settings.
        /// </summary>
        [Prop(NeedsFullScan = true), Category ("Recovery Settings")]
        public bool Recovery
        {
            get
            {
                return recovery;
            }
            set
            {
                if (recovery == value)
                    return;
                recovery = value;
                OnPropertyChanged(mo.Recovery);
            }
        }

        private bool recovery;
    }

    [SP(KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_Dutching : SP_Recovery
    {
        /// <summary>
        /// The override keeps its value in this class's own _numberBets field. Browsable(false)
        /// hides it from the property grid. OldName lets the legacy key RECOVERY_BETS map onto it.
        /// </summary>
        [Prop(OldName = "RECOVERY_BETS", NeedsFullScan = true), Browsable(false)]
        public override int NoBets
        {
            get
            {
                return _numberBets;
            }
            set
            {
                if (_numberBets == value)
                    return;
                _numberBets = value;
                OnPropertyChanged(mo.NoBets);
            }
        }

        /// <summary>
        /// OldName PERC maps the legacy percentage key to this upper book limit; the editor caps
        /// entry at 99.
        /// </summary>
        [Prop(OldName = "PERC", EditorType = EditorTypeEnum.Percentage, MaximumValue = 99), Category ("Stake Settings")]
        public Double MaxDutchBook
        {
            get
            {
                return _maxDutchBook;
            }
            set
            {
                if (_maxDutchBook == value)
                    return;
                _maxDutchBook = value;
                OnPropertyChanged(mo.MaxDutchBook);
            }
        }

        /// <summary>
        /// No bounds are set on this lower limit beyond the Percentage editor type.
        /// </summary>
        [Prop(EditorType = EditorTypeEnum.Percentage), Category ("Stake Settings")]
        public Double MinDutchBook
        {
            get
            {
                return _minDutchBook;
            }
            set
            {
                if (_minDutchBook == value)
                    return;
                _minDutchBook = value;
                OnPropertyChanged(mo.MinDutchBook);
            }
        }

        [Prop(NeedsFullScan = true) , Category ("Stake Settings")]
        public Boolean Recovery
        {
            get
            {
                return recovery;
            }
            set
            {
                if (recovery == value)
                    return;
                recovery = value;
                OnPropertyChanged(mo.Recovery);
            }
        }

        private int _numberBets;
        private double _maxDutchBook;
        private double _minDutchBook;
        private bool recovery;
    }

    [SP(BetType = Side.BACK, OldName = "DUTCHING", DisplayName = "Dutching stake", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_DutchingBack : SP_Dutching
    {
        public SP_DutchingBack()
        {
            // 90.0 differs from the default 0 and raises a change. 0.0 equals the field's default,
            // so the MinDutchBook setter returns early and no event fires for it.
            MaxDutchBook = 90.0;
            MinDutchBook = 0.0;
        }
    }

    /// <summary>
    /// Has no SP attribute, unlike the back version, and leaves MinDutchBook at its default of 0.
    /// </summary>
    public class SP_DutchingLay : SP_Dutching
    {
        public SP_DutchingLay()
        {
            // Assigned through the setter, so the editor's MaximumValue attribute takes no part in
            // this constructor value.
            MaxDutchBook = 120.0;
        }
    }

    /// <summary>
    /// Sits on SP_RecoveryBack rather than SP_Dutching, so it needs its own copies of NoBets,
    /// Recovery and the two book limits, each with separate backing fields.
    /// </summary>
    [SP(BetType = Side.BACK, OldName = "DUTCHINGPROFIT", DisplayName = "Dutching set profit", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_DutchingSetProfitBack : SP_RecoveryBack
    {
        public SP_DutchingSetProfitBack()
        {
            // Goes through the override below, so the 1 lands in this class's _numberBets and
            // raises a change from the default 0.
            NoBets = 1;
            MaxDutchBook = 90.0;
            MinDutchBook = 0.0;
        }
        
        /// <summary>
        /// Same hidden, legacy-mapped override as in SP_Dutching, kept separately because this
        /// class does not inherit from it.
        /// </summary>
        [Prop(OldName = "RECOVERY_BETS", NeedsFullScan = true), Browsable(false)]
        public override int NoBets
        {
            get
            {
                return _numberBets;
            }
            set
            {
                if (_numberBets == value)
                    return;
                _numberBets = value;
                OnPropertyChanged(mo.NoBets);
            }
        }

        [Prop(NeedsFullScan = true), Category ("Recovery Settings")]
        public Boolean Recovery
        {
            get
            {
                return recovery;
            }
            set
            {
                if (recovery == value)
                    return;
                recovery = value;
                OnPropertyChanged(mo.Recovery);
            }
        }

        [Prop(OldName = "PERC", EditorType = EditorTypeEnum.Percentage, MaximumValue = 99), Category ("Stake Settings")]
        public Double MaxDutchBook
        {
            get
            {
                return _maxDutchBook;
            }
            set
            {
                if (_maxDutchBook == value)
                    return;
                _maxDutchBook = value;
                OnPropertyChanged(mo.MaxDutchBook);
            }
        }

        [Prop(EditorType = EditorTypeEnum.Percentage), Category ("Stake Settings")]
        public Double MinDutchBook
        {
            get
            {
                return _minDutchBook;
            }
            set
            {
                if (_minDutchBook == value)
                    return;
                _minDutchBook = value;
                OnPropertyChanged(mo.MinDutchBook);
            }
        }

        private int _numberBets;
        private bool recovery;
        private double _maxDutchBook;
        private double _minDutchBook;
    }
}
