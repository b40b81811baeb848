using Api_ng_sample_code.TO;
using LanneNex;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans
{
	/// <summary>
	/// Stores the configuration and running counters for a Fibonacci-style plan on SP_FixedValue,
	/// plus a back-side subclass that adds only registration metadata. Two counters, loss cycles
	/// and the sequence index, are marked XmlIgnore, so they reset to 0 whenever the plan is
	/// reloaded from XML. The three settings, RevertAfterWin, Cycles and Action, carry
	/// NeedsFullScan. The constructor starts Cycles at 3 and Action at RecoveryAction.Reset, and
	/// each setter returns early on an unchanged value before raising OnPropertyChanged.
	/// </summary>
	[SP(KeepRecovery = KeepRecoveryEnum.Normal)]
	public class SP_Fibonacci : SP_FixedValue 
    {
        [Category ("Current Values") , XmlIgnore]
        public int _CurrentFibLossCycles
        {
            get
            {
                return _currentFibLossCycles;
            }
            set
            {
                if (_currentFibLossCycles == value)
                    return;
                _currentFibLossCycles = value;
                OnPropertyChanged(mo._CurrentFibLossCycles);
            }
        }

        /// <summary>
        /// This index is excluded from XML serialization like the loss-cycle counter, so after a
        /// reload both start again at 0 together.
        /// </summary>
        [Category ("Current Values") , XmlIgnore]
        public int _CurrentFibIndex
        {
            get
            {
                return _currentFibIndex;
            }
            set
            {
                if (_currentFibIndex == value)
                    return;
                _currentFibIndex = value;
                OnPropertyChanged(mo._CurrentFibIndex);
            }
        }

        public SP_Fibonacci()
        {
            // Cycles moves from its default 0 to 3 through the setter, so constructing the plan
            // raises a change notification for it.
            Cycles = 3;
            Action = RecoveryAction.Reset;
        }

        /// <summary>
        /// Backing fields here sit beside their properties rather than at the top; C# allows any
        /// placement, so moving them changes nothing.
        /// </summary>
        private bool revertAfterWin;

        [Category ("Stake Settings"), Prop(NeedsFullScan=true)]
        public bool RevertAfterWin
        {
            get
            {
                return revertAfterWin;
            }
            set
            {
                if (revertAfterWin == value)
                    return;
                revertAfterWin = value;
                OnPropertyChanged(mo.RevertAfterWin);
            }
        }

        private int cycles;

        [Category ("Stake Settings"), Prop(NeedsFullScan=true)]
        public int Cycles
        {
            get
            {
                return cycles;
            }
            set
            {
                if (cycles == value)
                    return;
                cycles = value;
                OnPropertyChanged(mo.Cycles);
            }
        }

        private RecoveryAction action;

        [Category ("Stake Settings"), Prop(NeedsFullScan=true)]
        public RecoveryAction Action
        {
            get
            {
                return action;
            }
            set
            {
                if (action == value)
                    return;
                action = value;
                OnPropertyChanged(mo.Action);
            }
        }

        private int _currentFibLossCycles;

        private int _currentFibIndex;
    }

    /// <summary>
    /// Adds no members; the attribute alone gives it the back side, the legacy name, OldType 4 and
    /// its display name, while every setting and counter comes from SP_Fibonacci.
    /// </summary>
    [SP(BetType = Side.BACK, OldName = "STAKE_FIBONACCI", OldType = 4, KeepRecovery = KeepRecoveryEnum.Normal, DisplayName= "Fibonacci stake")]
	public class SP_FibonacciBack : SP_Fibonacci { }
}
