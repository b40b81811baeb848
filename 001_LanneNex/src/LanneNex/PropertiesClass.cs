using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using CSharpAPI5;
using CSharpAPI5.Utils;
using System.IO;
using LanneNex.Stake_Plans;
using System.Xml.Serialization;
using System.ServiceModel;
using Api_ng_sample_code.TO;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraWaitForm;

namespace LanneNex
{
    public class PropertiesClass
    {
        static private List<Type> derivedclasses = null;
        public static XmlAttributeOverrides CurrentValuesOverrides = new XmlAttributeOverrides();
        private static readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();
        private static readonly Dictionary<Type, XmlSerializer> currentSerializers = new Dictionary<Type, XmlSerializer>();

        private static XmlSerializer GetSerializer(Type type, bool current)
        {
            Dictionary<Type, XmlSerializer> cache = current ? currentSerializers : serializers;
            lock (cache)
            {
                XmlSerializer s;
                if (!cache.TryGetValue(type, out s))
                {
                    s = current
                        ? new XmlSerializer(type, CurrentValuesOverrides, derivedclasses.ToArray(), new System.Xml.Serialization.XmlRootAttribute(), "")
                        : new XmlSerializer(type, derivedclasses.ToArray());
                    cache[type] = s;
                }
                return s;
            }
        }

        public PropertiesClass()
        {
            if (derivedclasses == null)
            {
                derivedclasses = new List<Type>();
                SPropertiesClass.GetStakePlans<SPropertiesClass>().ForEach(p => derivedclasses.Add(p.Value));
            }
        }
        public virtual void Init()
        {

        }
        private void PropertiesClass_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if(!e.PropertyName.StartsWith("_"))
                    Utilities.writeT(GetType().Name + "." + e.PropertyName + "\t" + GetType().GetProperty(e.PropertyName).GetValue(this).ToString() + "\n", "logoptions" + Utilities.GetDateSuffix() + ".txt");

            }
            catch (Exception ex) { Utilities.Exc(ex); }

        }
        public override string ToString()
        {
            return ToString(null);
            
        }
        public string ToString(XmlSerializer ser)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                //preserves the properties defined in derived classes

                if (ser == null)
                    ser = GetSerializer(this.GetType(), false);

                StringWriter textWriter = new StringWriter(sb);
                XmlFragmentWriter writer = new XmlFragmentWriter(textWriter);
                writer.Formatting = System.Xml.Formatting.Indented;
                ser.Serialize(writer, this);
                

            }
            catch (Exception e) { Utilities.Exc(e); }
            return sb.ToString();
            
        }
        public string AllCurrentToString()
        {
            try
            {
                XmlSerializer ser = GetSerializer(this.GetType(), true);
                return ToString(ser);
            }
            catch(Exception ex) { Utilities.Exc(ex); }
            return "";
          
        }

        static public IProperty AllCurrentFromString(string s, Type type)
        {
            try
            {
                XmlSerializer ser = GetSerializer(type, true);
                return FromString(ser, s, type);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
            return null;
        }
        static public IProperty FromString(string s, Type type)
        {
            try
            {
                return FromString(null, s, type);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
            return null;
        }
        static public IProperty FromString(XmlSerializer ser, string s, Type type)
        {
            try
            {
                if (ser == null)
                    ser = GetSerializer(type, false);
                object p = ser.Deserialize(new StringReader(s));

                return (IProperty)p;

            }
            catch (Exception ex) { Utilities.Exc(ex); }
            return null;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class sport {
        
        private string nameField;
        
        private sportMarket[] marketField;
        
        private string versionField;
        
        private byte idField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("market")]
        public sportMarket[] market {
            get {
                return this.marketField;
            }
            set {
                this.marketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class sportMarket {
        
        private string nameField;
        
        private sportMarketCountry countryField;
        
        private string menuHintField;
        
        private sportMarketStartDate startDateField;
        
        private string marketTypeField;
        
        private string betTypeField;
        
        private sportMarketWinners winnersField;
        
        private uint idField;
        
        private string displayNameField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public sportMarketCountry country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        public string menuHint {
            get {
                return this.menuHintField;
            }
            set {
                this.menuHintField = value;
            }
        }
        
        /// <remarks/>
        public sportMarketStartDate startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        public string marketType {
            get {
                return this.marketTypeField;
            }
            set {
                this.marketTypeField = value;
            }
        }
        
        /// <remarks/>
        public string betType {
            get {
                return this.betTypeField;
            }
            set {
                this.betTypeField = value;
            }
        }
        
        /// <remarks/>
        public sportMarketWinners winners {
            get {
                return this.winnersField;
            }
            set {
                this.winnersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class sportMarketCountry {
        
        private byte countryIDField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte countryID {
            get {
                return this.countryIDField;
            }
            set {
                this.countryIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class sportMarketStartDate {
        
        private string dateField;
        
        private string timeField;
        
        private ulong sortField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong sort {
            get {
                return this.sortField;
            }
            set {
                this.sortField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class sportMarketWinners {
        
        private sportMarketWinnersWinner winnerField;
        
        private byte countField;
        
        private string listField;
        
        private uint selectionIdListField;
        
        /// <remarks/>
        public sportMarketWinnersWinner winner {
            get {
                return this.winnerField;
            }
            set {
                this.winnerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string list {
            get {
                return this.listField;
            }
            set {
                this.listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint selectionIdList {
            get {
                return this.selectionIdListField;
            }
            set {
                this.selectionIdListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class sportMarketWinnersWinner {
        
        private uint selectionIdField;
        
        private string raceNumberField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint selectionId {
            get {
                return this.selectionIdField;
            }
            set {
                this.selectionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string raceNumber {
            get {
                return this.raceNumberField;
            }
            set {
                this.raceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    public class StakePlansGrid : SGrid<StakePlanPropertiesClass>
    {
        public StakePlansGrid() : base()
        {
            FilterByBetType = true;
            OptionsListMember = "SPOpt";
            EditValueMember = "StakePlan";


            OptionsPropertyGrid.CustomPropertyDescriptors += new DevExpress.XtraVerticalGrid.Events.CustomPropertyDescriptorsEventHandler(OptionsPropertyGrid_CustomPropertyDescriptors);
        }

        private void OptionsPropertyGrid_CustomPropertyDescriptors(object sender, CustomPropertyDescriptorsEventArgs e)
        {
            List<string> Ordered1 = new List<string>();
            List<string> Ordered2 = new List<string>();
            List<string> Ordered3 = new List<string>();

            e.Properties.Cast<PropertyDescriptor>().ToList().ForEach(p =>
            {
                CategoryAttribute att = p.Attributes[typeof(CategoryAttribute)] as CategoryAttribute;
                if (att.Category == "Stake Settings")
                    Ordered1.Add(p.Name);
                else if (att.Category == "Recovery Settings")
                    Ordered2.Add(p.Name);
                else if (att.Category == "Current Values")
                    Ordered3.Add(p.Name);
                   
            });
            IEnumerable<string> union = Ordered1.Union(Ordered2).Union(Ordered3);
            e.Properties = e.Properties.Sort(union.ToArray());
        }
    }
}
