/*
 * Holds the settings and running position for a stake plan that steps through a user-edited list
 * of multipliers. MultiplierClass wraps a single double, and Clone gives a separate copy with the
 * same value. SP_CustomMultiplier builds on SP_FixedValue and adds the list, a Reset flag and a
 * current index. Each setter returns early when the value is unchanged; otherwise it stores the
 * value and raises OnPropertyChanged with the matching key from mo.
 */
using LanneNex;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans
{
    public class MultiplierClass : ICloneable
    {
        public Double Multiplier { get; set; }

        /// <summary>
        /// Multiplier is a double, so the new instance shares nothing with this one, and later
        /// edits to either leave the other unchanged.
        /// </summary>
        public object Clone()
        {
            return new MultiplierClass { Multiplier = Multiplier };
        }
    }

    [SP(KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_CustomMultiplier : SP_FixedValue
    {
        private List<MultiplierClass> multipliers;
        private bool reset;
        private int currentIndex;

        public SP_CustomMultiplier()
        {
        }

        [Category ("Stake Settings"), Prop(NeedsFullScan=true)]
        public List<MultiplierClass> Multipliers
        {
            get
            {
                return multipliers;
            }
            set
            {
                // List<T> does not override Equals, so this is a reference check. Assigning a
                // different list with the same contents still raises a change, while editing the
                // current list in place raises none.
                if (Equals(multipliers, value))
                    return;
                multipliers = value;
                OnPropertyChanged(mo.Multipliers);
            }
        }

        [Category ("Stake Settings"), Prop(NeedsFullScan=true)]
        public bool Reset
        {
            get
            {
                return reset;
            }
            set
            {
                if (reset == value)
                    return;
                reset = value;
                OnPropertyChanged(mo.Reset);
            }
        }

        /// <summary>
        /// XmlIgnore keeps this position out of XML serialization, so a reloaded plan starts it at
        /// 0 rather than where it stopped.
        /// </summary>
        [Category ("Current Values") , XmlIgnore]
        [Prop(EditorType = EditorTypeEnum.IntegerPositive)]
        public Int32 _CurrentIndex
        {
            get
            {
                return currentIndex;
            }
            set
            {
                if (currentIndex == value)
                    return;
                currentIndex = value;
                OnPropertyChanged(mo._CurrentIndex);
            }
        }
    }
}
