/*
 * Stores the settings and state for two back-side plans, plus the row type that records one step
 * of a retirement plan's history. SP_Pro, shown as Profit per Race, extends SP_FixedBack with a
 * total target, an initial target and a first-bet flag that the constructor sets to true.
 * SP_Retirement extends SP_PercBankBack with an average-odds setting, running divisor, target and
 * loser counters, a list of history rows, the last history index and a button-bound string. Some
 * of these current values are saved with the plan and some are not, depending on XmlIgnore.
 * RetirementHistory prints each row as a tab-separated line under a matching header.
 */
using Api_ng_sample_code.TO;
using LanneNex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans
{
    [SP(BetType = Side.BACK, OldName = "PRO", DisplayName = "Profit per Race", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_Pro : SP_FixedBack 
    {
        private double _totalTarget;
        private double initialTarget;
        private bool bIsFirstBet;

        public SP_Pro()
        {
            // The field starts false, so this setter call changes it and raises OnPropertyChanged
            // for _IsFirstBet.
            _IsFirstBet = true;
        }

        /// <summary>
        /// None of SP_Pro's current values carry XmlIgnore. The targets and first-bet flag are
        /// serialized with the settings and survive a reload, unlike the XmlIgnore counters
        /// elsewhere.
        /// </summary>
        [Category ("Current Values"), Prop(EditorType = EditorTypeEnum.Money)]
        public Double _TotalTarget
        {
            get
            {
                return _totalTarget;
            }
            set
            {
                if (_totalTarget == value)
                    return;
                _totalTarget = value;
                OnPropertyChanged(mo._TotalTarget);
            }
        }

        [Category ("Current Values"), Prop(EditorType = EditorTypeEnum.Money)]
        public Double _InitialTarget
        {
            get
            {
                return initialTarget;
            }
            set
            {
                if (initialTarget == value)
                    return;
                initialTarget = value;
                OnPropertyChanged(mo._InitialTarget);
            }
        }

        [Category ("Current Values")]
        public Boolean _IsFirstBet
        {
            get
            {
                return bIsFirstBet;
            }
            set
            {
                if (bIsFirstBet == value)
                    return;
                bIsFirstBet = value;
                OnPropertyChanged(mo._IsFirstBet);
            }
        }
    }

    /// <summary>
    /// SP_PercBankBack supplies PercBank, which the constructor sets along with this class's own
    /// AverageOdds default.
    /// </summary>
    [SP(BetType = Side.BACK, OldName = "RETIREMENT", DisplayName = "Retirement", KeepRecovery = KeepRecoveryEnum.Normal) ]
    public class SP_Retirement : SP_PercBankBack 
    {
        private double _averageOdds;
        private int _currentDivisor;
        private double _currentTarget;
        private double _initialTarget;
        private int _currentNoLosers;
        private List<RetirementHistory> _history;
        private bool bIsFirstBet;
        private int _lastHistoryIndex;
        private string _triggerHistory;

        [Prop(EditorType = EditorTypeEnum.Odds), Category ("Stake Settings")]
        public Double AverageOdds
        {
            get
            {
                return _averageOdds;
            }
            set
            {
                if (_averageOdds == value)
                    return;
                _averageOdds = value;
                OnPropertyChanged(mo.AverageOdds);
            }
        }

        /// <summary>
        /// The divisor, current target and loser count are XmlIgnore and restart at 0 on reload.
        /// _InitialTarget, _History, _IsFirstBet and _LastHistoryIndex have no XmlIgnore and are
        /// kept.
        /// </summary>
        [Category ("Current Values"), Prop(EditorType = EditorTypeEnum.Integer), XmlIgnore]
        public Int32 _CurrentDivisor
        {
            get
            {
                return _currentDivisor;
            }
            set
            {
                if (_currentDivisor == value)
                    return;
                _currentDivisor = value;
                OnPropertyChanged(mo._CurrentDivisor);
            }
        }

        [Prop(EditorType = EditorTypeEnum.GenericDecimal), Category ("Current Values"), XmlIgnore]
        public Double _CurrentTarget
        {
            get
            {
                return _currentTarget;
            }
            set
            {
                if (_currentTarget == value)
                    return;
                _currentTarget = value;
                OnPropertyChanged(mo._CurrentTarget);
            }
        }

        [Prop(EditorType = EditorTypeEnum.GenericDecimal), Category ("Current Values")]
        public Double _InitialTarget
        {
            get
            {
                return _initialTarget;
            }
            set
            {
                if (_initialTarget == value)
                    return;
                _initialTarget = value;
                OnPropertyChanged(mo._InitialTarget);
            }
        }

        [Prop(EditorType = EditorTypeEnum.Integer), Category ("Current Values"), XmlIgnore]
        public Int32 _CurrentNoLosers
        {
            get
            {
                return _currentNoLosers;
            }
            set
            {
                if (_currentNoLosers == value)
                    return;
                _currentNoLosers = value;
                OnPropertyChanged(mo._CurrentNoLosers);
            }
        }

        /// <summary>
        /// The Invisible editor type keeps the list out of view while it is still saved. Because
        /// object.Equals on a List&lt;T&gt; compares references, adding rows to the current list
        /// raises no change; only assigning a new list does.
        /// </summary>
        [Prop(EditorType = EditorTypeEnum.Invisible), Category ("Current Values")]
        public List<RetirementHistory> _History
        {
            get
            {
                return _history;
            }
            set
            {
                if (object.Equals(_history, value))
                    return;
                _history = value;
                OnPropertyChanged(mo._History);
            }
        }

        [Category ("Current Values")]
        public Boolean _IsFirstBet
        {
            get
            {
                return bIsFirstBet;
            }
            set
            {
                if (bIsFirstBet == value)
                    return;
                bIsFirstBet = value;
                OnPropertyChanged(mo._IsFirstBet);
            }
        }

        /// <summary>
        /// Stored alongside _History and saved with it, so the two stay paired across a reload.
        /// </summary>
        [Prop(EditorType = EditorTypeEnum.Integer), Category ("Current Values")]
        public Int32 _LastHistoryIndex
        {
            get
            {
                return _lastHistoryIndex;
            }
            set
            {
                if (_lastHistoryIndex == value)
                    return;
                _lastHistoryIndex = value;
                OnPropertyChanged(mo._LastHistoryIndex);
            }
        }

        /// <summary>
        /// Shown as a button whose click handler is named only by this string, which the compiler
        /// does not check against any real type or method. XmlIgnore keeps the string out of saved
        /// settings.
        /// </summary>
        [Prop(EditorType = EditorTypeEnum.Button, EventHandler = "LanneNex.RetirementPlan.RetirementHistoryEventHandler") ]
        [DisplayName("Target History"), Category ("Current Values"), XmlIgnore]
        public String TriggerHistory 
        { 
            get
            {
                return _triggerHistory;
            }
            set
            {
                // Ordinal comparison treats two nulls as equal, so assigning null over null raises
                // nothing.
                if (string.Equals(_triggerHistory, value, StringComparison.Ordinal))
                    return;
                _triggerHistory = value;
                OnPropertyChanged(mo.TriggerHistory);
            }
        }
        
        public SP_Retirement()
        {
            // Both values differ from their defaults of 0, so each assignment raises a change;
            // PercBank is inherited from SP_PercBankBack.
            AverageOdds = 4.0;
            PercBank = 2.0;
        }
    }

    public class RetirementHistory
    {
        public Int32 Divisor { get; set; }
        public Double Target { get; set; }
        public Int32 NoLosers { get; set; }
        
        /// <summary>
        /// Uses the same tab layout and trailing newline as ToString, so the header followed by
        /// concatenated rows reads as aligned columns, one row per line.
        /// </summary>
        public static String ToStringHeader()
        {
            return String.Format("{0}\t{1}\t{2}\n", "Divisor", "Target", "NoLosers");
        }

        public override string ToString()
        {
            // Only Target is given a fixed format and culture_GB. The two integers take
            // String.Format's default formatting. Example: Divisor 3, Target 12.5, NoLosers 2
            // gives "3\t12.50\t2\n".
            return String.Format("{0}\t{1}\t{2}\n",
                Divisor, Target.ToString("0.00", CSharpAPI5.Form1.culture_GB), NoLosers);
        }
    }
}
