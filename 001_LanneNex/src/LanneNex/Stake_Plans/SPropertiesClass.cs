/*
 * Stake plans are settings classes found by reflection: GetStakePlans scans the running assembly
 * for subclasses with a public parameterless constructor, and the SP attribute on each class
 * supplies its bet side, display name and recovery mode. CreateDefaultAllStakePlans builds one
 * fresh instance per type found, while CreateExistingStakePlans pairs instances the caller already
 * holds with their attributes. AllProperties reads each public property together with its Prop
 * attribute, and AssignCurrentValues uses it to copy the underscore-prefixed runtime values from
 * one plan into another. Every property setter shown raises OnPropertyChanged only when the value
 * actually changes.
 */
using Api_ng_sample_code.TO;
using CSharpAPI5.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanneNex.Stake_Plans
{
    /// <summary>
    /// Pairs a reflected property with its Prop attribute; AInfo is null when the property has
    /// none. Equals is not overridden, so as a dictionary key each PropInfo object is distinct even
    /// when two describe the same property.
    /// </summary>
    public class PropInfo
    {
        public PropertyInfo PInfo { get; set; }
        public PropAttribute AInfo { get; set; }
    }

    /// <summary>
    /// Read with inherit set to true, so a subclass without its own SP attribute reports its base
    /// class's attribute, and a subclass with its own attribute sees only that one.
    /// </summary>
    public class SPAttribute : Attribute
    {
        public Side BetType { get; set; }
        public string OldName { get; set; }
        public int OldType { get; set; }
        public string DisplayName { get; set; }
        public KeepRecoveryEnum KeepRecovery { get; set; }
    }
    public class PropAttribute : Attribute
    {
        public string OldName { get; set; }
        public EditorTypeEnum EditorType { get; set; }
        public bool NeedsFullScan { get; set; }
        public int MinimumValue { get; set; }
        public int MaximumValue { get; set; }
        public string CustomTextForZero { get; set; }
        public string EventHandler { get; set; }
    }
    public class SPropertiesClass : PropertiesClass
    {
        /// <summary>
        /// One entry of the stake-plan list: EditValue is the class name, DisplayMember is the SP
        /// DisplayName or the class name when the type has no SP attribute, and Value is the type
        /// to instantiate.
        /// </summary>
        public class SPHelperClass
        {
            public string EditValue { get; set; }
            public string DisplayMember { get; set; }
            public Type Value { get; set; }
        }
        /// <summary>
        /// Matches types derived from type when it is given, otherwise from T, that have a public
        /// parameterless constructor. When bettype is given, a type passes only if its effective SP
        /// attribute has a non-empty DisplayName and that side, so SP_Recovery, whose attribute has
        /// no DisplayName, is dropped from every filtered call; with Side.BACK, SP_RecoveryBack
        /// passes the attribute test through its own "Recovery stake" attribute.
        /// </summary>
        public static List<SPHelperClass> GetStakePlans<T>(Side? bettype = null, Type type = null) where T : SPropertiesClass
        {
            return Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsSubclassOf(type != null ? type : typeof(T))
                                                                && t.GetConstructor(Type.EmptyTypes) != null
                                                                && t.GetCustomAttributes(typeof(SPAttribute), true) != null
                                                                && (!bettype.HasValue || t.GetCustomAttributes(typeof(SPAttribute), true).Any(a => !string.IsNullOrEmpty((a as SPAttribute).DisplayName) && (a as SPAttribute).BetType == bettype))).Select(t => new SPHelperClass()
                                                                { Value = t, EditValue = t.Name, DisplayMember = (t.GetCustomAttributes(typeof(SPAttribute), true) != null && t.GetCustomAttributes(typeof(SPAttribute), true).Length > 0) ? (t.GetCustomAttributes(typeof(SPAttribute), true).First() as SPAttribute).DisplayName : t.Name }).ToList();
        }

        /// <summary>
        /// A failed construction, including a type that cannot be cast to T, is reported through
        /// Utilities.Exc and left out of the result.
        /// </summary>
        public static List<KeyValuePair<T, SPAttribute>> CreateDefaultAllStakePlans<T>() where T : SPropertiesClass
        {
            var res = new List<KeyValuePair<T, SPAttribute>>();

            GetStakePlans<T>().ForEach(p =>
            {
                try
                {

                    var attr = (p.Value.GetCustomAttributes(typeof(SPAttribute), true));
                    res.Add(new KeyValuePair<T, SPAttribute>((T)Activator.CreateInstance(p.Value),
                                                                                       attr != null && attr.Length > 0 ? attr.First() as SPAttribute : null));
                }
                catch (Exception e)
                {
                    Utilities.Exc(e);
                }
            });

            // Init runs only after every instance has been created, once per instance in list
            // order.
            res.ForEach(p => p.Key.Init());
            return res;
        }

        /// <summary>
        /// Keeps the caller's own instances and does not call Init on them; an instance whose type
        /// has no SP attribute is paired with null.
        /// </summary>
        public static List<KeyValuePair<T, SPAttribute>> CreateExistingStakePlans<T>(List<T> l) where T : SPropertiesClass
        {
            var res = new List<KeyValuePair<T, SPAttribute>>();

            l.ForEach(p =>
            {
                try
                {
                    var attr = p.GetType().GetCustomAttributes(typeof(SPAttribute), true);
                    res.Add(new KeyValuePair<T, SPAttribute>(p,
                                                             attr != null && attr.Length > 0 ? attr.First() as SPAttribute : null));
                }
                catch (Exception e)
                {
                    Utilities.Exc(e);
                }
            });
            return res;
        }

        public static SPAttribute GetSPAttribute(Type type)
        {
            var attrs = type.GetCustomAttributes(typeof(SPAttribute), true);
            if (attrs != null && attrs.Length > 0)
                return attrs.First() as SPAttribute;

            return null;
        }
        /// <summary>
        /// A plan type with no SP attribute, own or inherited, gives None; SP_RecoveryBack gives
        /// Normal from its own attribute.
        /// </summary>
        public KeepRecoveryEnum KeepRecovery()
        {
            var attr = GetType().GetCustomAttributes(typeof(SPAttribute), true).FirstOrDefault();
            return attr != null ? (attr as SPAttribute).KeepRecovery : KeepRecoveryEnum.None;
        }
 
        /// <summary>
        /// Reads each public property of the runtime type; a getter that throws is reported and
        /// that property is skipped, so the dictionary can hold fewer entries than the type has
        /// properties.
        /// </summary>
        public Dictionary<PropInfo, object> AllProperties()
        {
            var props = new Dictionary<PropInfo, object>();

            GetType().GetProperties().ToList().ForEach(p =>
            {
                try
                {
                    var attr = p.GetCustomAttributes(typeof(PropAttribute), true);
                    props.Add(new PropInfo() { PInfo = p, AInfo = (attr != null && attr.Length > 0 ? attr.First() as PropAttribute : null) },
                                         p.GetValue(this, null));
                }
                catch (Exception e)
                {
                    Utilities.Exc(e);
                }
            });
            return props;
        }

        /// <summary>
        /// Copies only properties whose names start with an underscore, the live state such as
        /// _CurrentLossToRecover, from the given plan onto this one. The source's PropertyInfo is
        /// used to set this object, so the copy needs this object to have that property's declaring
        /// type; one failing copy stops the remaining ones, because the whole loop shares a single
        /// try.
        /// </summary>
        internal void AssignCurrentValues(SPropertiesClass stakePlanPropertiesClass)
        {
            try
            {
                stakePlanPropertiesClass.AllProperties().Where(p => p.Key.PInfo.Name.StartsWith("_")).ToList().ForEach(k => k.Key.PInfo.SetValue(this, k.Key.PInfo.GetValue(stakePlanPropertiesClass, null), null));
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }
    }
    
    #region Fixed
    /// <summary>
    /// Base for fixed-stake plans; the constructor starts InitialStake at 2.
    /// </summary>
    public class SP_FixedValue : StakePlanPropertiesClass
    {
        public SP_FixedValue()
        {
            InitialStake = 2;
        }
        double _InitialStake;
        [Category("Stake Settings")]
        [Prop(EditorType = EditorTypeEnum.Money)]
        public double InitialStake { get { return _InitialStake; } set { if (_InitialStake == value) return; _InitialStake = value; OnPropertyChanged("InitialStake"); } }
    }

    /// <summary>
    /// BetType BACK plus a DisplayName make this class appear in GetStakePlans calls filtered to
    /// the back side.
    /// </summary>
    [SP(BetType = Side.BACK, OldName = "STAKE_FIXED", OldType = 0, DisplayName = "Fixed Stake")]
    public class SP_FixedBack : SP_FixedValue
    {
        public SP_FixedBack()
        {

        }
    }

    [SP(BetType = Side.BACK, OldName = "STAKE_BANK", OldType = 1, DisplayName = "% of bank stake")]
    public class SP_PercBankBack : SP_PercBank
    {
        public SP_PercBankBack()
        {

        }

    }

    /// <summary>
    /// Has no SP attribute, own or inherited, so any GetStakePlans call that filters by bet side
    /// leaves it out.
    /// </summary>
    public class SP_FixedLiability : SP_FixedValue
    {
        public SP_FixedLiability()
        {

        }

    }
    #endregion

    #region Recovery
    [SP(KeepRecovery = KeepRecoveryEnum.Normal)]
    public class SP_Recovery : SP_FixedValue
    {
        /// <summary>
        /// Defaults are a LossPercentage of 20, NoBets of 5 and Cycles of 3; NoBets is virtual, so
        /// this assignment runs a subclass override.
        /// </summary>
        public SP_Recovery()
        {
            LossPercentage = 20;
            NoBets = 5;
            Cycles = 3;
        }

        double _LossPercentage;
        [Prop(OldName = "RECOVERY_PERCENTAGE", EditorType = EditorTypeEnum.Percentage)]
        [Category("Recovery Settings")]
        public double LossPercentage { get { return _LossPercentage; } set { if (_LossPercentage == value) return; _LossPercentage = value; OnPropertyChanged("LossPercentage"); } }

        int _NoBets;
        [Prop(OldName = "RECOVERY_BETS", NeedsFullScan = true)]
        [Category("Recovery Settings")]
        public virtual int NoBets { get { return _NoBets; } set { if (_NoBets == value) return; _NoBets = value; OnPropertyChanged("NoBets"); } }
        
        int _Cycles;
        [Prop(OldName = "RECOVERY_CIRCLES", NeedsFullScan = true)]
        [Category("Recovery Settings")]
        public int Cycles { get { return _Cycles; } set { if (_Cycles == value) return; _Cycles = value; OnPropertyChanged("Cycles"); } }

        RecoveryAction _Action;
        [Prop(NeedsFullScan = true)]
        [Category("Recovery Settings")]
        public RecoveryAction Action { get { return _Action; } set { if (_Action == value) return; _Action = value; OnPropertyChanged("Action"); } }

        /// <summary>
        /// The underscore-prefixed properties below hold runtime recovery state. XmlIgnore keeps
        /// them out of XML serialization, so a deserialized plan starts them at zero or false, and
        /// AssignCurrentValues is what carries them across instances.
        /// </summary>
        double __CurrentLossToRecover = 0;
        [Prop(EditorType = EditorTypeEnum.Money)]
        [Category("Current Values")]
        [System.Xml.Serialization.XmlIgnore]
        public double _CurrentLossToRecover { get { return __CurrentLossToRecover; } set { if (__CurrentLossToRecover == value) return; __CurrentLossToRecover = value; OnPropertyChanged("_CurrentLossToRecover"); } }

        double __CurrentLossInRecovery = 0;
        [Prop(EditorType = EditorTypeEnum.Money)]
        [Category("Current Values")]
        [System.Xml.Serialization.XmlIgnore]
        public double _CurrentLossInRecovery { get { return __CurrentLossInRecovery; } set { if (__CurrentLossInRecovery == value) return; __CurrentLossInRecovery = value; OnPropertyChanged("_CurrentLossInRecovery"); } }
        
        int __CurrentCycles = 0;
        [Category("Current Values")]
        [System.Xml.Serialization.XmlIgnore]
        public int _CurrentCycles { get { return __CurrentCycles; } set { if (__CurrentCycles == value) return; __CurrentCycles = value; OnPropertyChanged("_CurrentCycles"); } }

        int __CurrentWinningBets = 0;
        [Category("Current Values")]
        [System.Xml.Serialization.XmlIgnore]
        public int _CurrentWinningBets { get { return __CurrentWinningBets; } set { if (__CurrentWinningBets == value) return; __CurrentWinningBets = value; OnPropertyChanged("_CurrentWinningBets"); } }

        bool __CurrentInRecovery = false;
        [Category("Current Values")]
        [System.Xml.Serialization.XmlIgnore]
        public bool _CurrentInRecovery { get { return __CurrentInRecovery; } set { if (__CurrentInRecovery == value) return; __CurrentInRecovery = value; OnPropertyChanged("_CurrentInRecovery"); } }
    }

    [SP(KeepRecovery = KeepRecoveryEnum.Normal, BetType = Side.BACK, OldName = "STAKE_RECOVERY", OldType = 3, DisplayName = "Recovery stake")]
    public class SP_RecoveryBack : SP_Recovery
    {
        /// <summary>
        /// The base constructor's NoBets = 5 already goes through the override below, and this line
        /// then sets it to 1, so the effective value is 1 while the base class's _NoBets field
        /// stays 0.
        /// </summary>
        public SP_RecoveryBack()
        {
            NoBets = 1;
        }

        /// <summary>
        /// A separate backing field from the base class; Browsable(false) hides this NoBets from
        /// property editors.
        /// </summary>
        int _NoBets;
        [Prop(OldName = "RECOVERY_BETS", NeedsFullScan = true)]
        [Browsable(false)]
        public override int NoBets { get { return _NoBets; } set { if (_NoBets == value) return; _NoBets = value; OnPropertyChanged("NoBets"); } }
    }
    #endregion
}
