/*
 * Stores the settings and running counters for a back-side plan registered as Da'Lembert, built on
 * SP_FixedBack. The current unit and current recovery are marked XmlIgnore, so XML serialization
 * leaves them out, while ResetLimit is saved with the other stake settings. Every setter skips
 * equal values, so OnPropertyChanged fires only on a real change.
 */
using Api_ng_sample_code.TO;
using LanneNex;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans
{
    [SP(BetType = Side.BACK, OldName = "DALEMBERT", DisplayName = "Da'Lembert", KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_Dalembert : SP_FixedBack 
    {
        private int _currentUnit;
        private int _currentRecovery;
        private double resetLimit;

        /// <summary>
        /// The editor's MinimumValue of 1 matches the starting unit the constructor assigns.
        /// </summary>
        [Prop(EditorType = EditorTypeEnum.IntegerPositive, MinimumValue = 1), Category ("Current Values"), XmlIgnore]
        public Int32 _CurrentUnit
        {
            get
            {
                return _currentUnit;
            }
            set
            {
                if (_currentUnit == value)
                    return;
                _currentUnit = value;
                OnPropertyChanged(mo._CurrentUnit);
            }
        }

        /// <summary>
        /// No MinimumValue is set here, so unlike _CurrentUnit this counter can sit at its default
        /// of 0.
        /// </summary>
        [Prop(EditorType = EditorTypeEnum.IntegerPositive), Category ("Current Values"), XmlIgnore]
        public Int32 _CurrentRecovery
        {
            get
            {
                return _currentRecovery;
            }
            set
            {
                if (_currentRecovery == value)
                    return;
                _currentRecovery = value;
                OnPropertyChanged(mo._CurrentRecovery);
            }
        }

        [Prop(EditorType = EditorTypeEnum.IntegerPositive), Category ("Stake Settings")]
        public Double ResetLimit
        {
            get
            {
                return resetLimit;
            }
            set
            {
                if (resetLimit == value)
                    return;
                resetLimit = value;
                OnPropertyChanged(mo.ResetLimit);
            }
        }

        public SP_Dalembert()
        {
            // Both assignments go through the setters, and both values differ from the field
            // default of 0, so each raises OnPropertyChanged during construction.
            ResetLimit = 10;
            _CurrentUnit = 1;
        }
    }
}
