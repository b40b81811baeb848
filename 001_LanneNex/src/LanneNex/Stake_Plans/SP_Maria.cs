/*
 * Defines a stake plan whose settings split the odds into four bands, each with its own percentage
 * of the bank. SP_MariaRow holds one band's low odds, high odds and percentage.
 * SP_MariaRowConverter lets a property editor expand a row and show it as a one-line summary.
 * SP_Maria holds the four rows, an AdjustUpwardsOnly flag required by IAdjustUpwardsOnly, and a
 * money value that is excluded from XML. The constructor fills in default bands. SP_MariaBack only
 * adds the back-side registration attribute.
 */
using Api_ng_sample_code.TO;
using LanneNex;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans
{
    /// <summary>
    /// Ties the row type to its converter through the component model, so a property grid shows
    /// each row as an expandable entry with a summary text.
    /// </summary>
    [TypeConverter(typeof(SP_MariaRowConverter))]
    public class SP_MariaRow
    {
        [Category("Stake Settings"), Prop(EditorType = EditorTypeEnum.Odds)]
        public double LowOdds { get; set; }

        [Category("Stake Settings"), Prop(EditorType = EditorTypeEnum.Odds)]
        public double HighOdds { get; set; }

        [Category("Stake Settings"), Prop(EditorType = EditorTypeEnum.Percentage)]
        public double PercBank { get; set; }
    }

    public class SP_MariaRowConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Reports that conversion to SP_MariaRow itself is possible and leaves every other target
        /// type to the base ExpandableObjectConverter.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(SP_MariaRow))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType)
        {
            // Only a string target with an actual SP_MariaRow gets the custom summary; every other
            // request falls through to the base converter.
            if (destinationType == typeof(string) && value is SP_MariaRow)
            {
                var row = (SP_MariaRow)value;

                // The odds use the culture_GB format provider. The percentage part has no provider
                // and so follows the current culture. PercBank holds percent points, and "0.00%"
                // multiplies by 100, hence the division first. Example: 1.01, 3.59, 1.0 gives
                // "1.01; 3.59; 1.00%".
                return row.LowOdds.ToString("0.00", CSharpAPI5.Form1.culture_GB) + "; " +
                    row.HighOdds.ToString("0.00", CSharpAPI5.Form1.culture_GB) + "; " +
                   (row.PercBank / 100.0).ToString("0.00%");
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

	// This plan is based around odds ranges. Each range can have its own percent of the bank set.
    public class SP_Maria : StakePlanPropertiesClass, IAdjustUpwardsOnly
    {
        /// <summary>
        /// Marked XmlIgnore on its property, so this running value is not written out with the
        /// plan's settings.
        /// </summary>
        private double _currentRachet;
        private bool _Adjustupwardsonly;
        private SP_MariaRow _row1;
        private SP_MariaRow _row2;
        private SP_MariaRow _row3;
        private SP_MariaRow _row4;

        [Prop(EditorType = EditorTypeEnum.Money), Category ("Current Values"), XmlIgnore]
        public Double _CurrentRachet
        {
            get
            {
                return _currentRachet;
            }
            set
            {
                if (_currentRachet == value)
                    return;
                _currentRachet = value;
                OnPropertyChanged(mo._CurrentRachet);
            }
        }

        public SP_Maria()
        {
            // Default bands abut at two decimals (3.59/3.6, 7.49/7.5, 11.0/11.01), and the bank
            // share falls from 1.0 to 0.2 percent as odds rise. Each assignment goes through a
            // setter and so raises a change.
            Row1 = new SP_MariaRow { LowOdds = 1.01, HighOdds = 3.59, PercBank = 1.0 };
            Row2 = new SP_MariaRow { LowOdds = 3.6, HighOdds = 7.49, PercBank = 0.6 };
            Row3 = new SP_MariaRow { LowOdds = 7.5, HighOdds = 11.0, PercBank = 0.4 };
            Row4 = new SP_MariaRow { LowOdds = 11.01, HighOdds = 15.0, PercBank = 0.2 };
        }

        [Category ("Stake Settings")]
        public Boolean AdjustUpwardsOnly
        {
            get
            {
                return _Adjustupwardsonly;
            }
            set
            {
                if (_Adjustupwardsonly == value)
                    return;
                _Adjustupwardsonly = value;
                OnPropertyChanged(mo.AdjustUpwardsOnly);
            }
        }

        [Category ("Stake Settings")]
        public SP_MariaRow Row1
        {
            get
            {
                return _row1;
            }
            set
            {
                // SP_MariaRow does not override Equals, so this compares references. Editing
                // LowOdds, HighOdds or PercBank on the existing row raises no change here; only
                // assigning a different row object does.
                if (Equals(_row1, value))
                    return;
                _row1 = value;
                OnPropertyChanged(mo.Row1);
            }
        }

        [Category ("Stake Settings")]
        public SP_MariaRow Row2
        {
            get
            {
                return _row2;
            }
            set
            {
                if (Equals(_row2, value))
                    return;
                _row2 = value;
                OnPropertyChanged(mo.Row2);
            }
        }

        [Category ("Stake Settings")]
        public SP_MariaRow Row3
        {
            get
            {
                return _row3;
            }
            set
            {
                if (Equals(_row3, value))
                    return;
                _row3 = value;
                OnPropertyChanged(mo.Row3);
            }
        }

        [Category ("Stake Settings")]
        public SP_MariaRow Row4
        {
            get
            {
                return _row4;
            }
            set
            {
                if (Equals(_row4, value))
                    return;
                _row4 = value;
                OnPropertyChanged(mo.Row4);
            }
        }
    }

    /// <summary>
    /// Adds nothing but the attribute, which registers the back side, legacy name, OldType 5 and
    /// display name on top of SP_Maria.
    /// </summary>
    [SP(BetType = Side.BACK, OldName = "STAKE_MARIA", OldType = 5, DisplayName = "Maria stake")]
    public class SP_MariaBack : SP_Maria { }
}
