/*
 * Three settings objects hold user-editable options: selection exclusions, market filters with
 * their limits, and stop conditions. Each value lives in a private backing field and is exposed
 * through a property whose setter stores the new value and raises PropertyChanged only when the
 * value actually differs. Every notification goes through the class's own OnPropertyChanged, using
 * an event-args object taken from PropertyArgs. Category, DisplayName, PropertyOrder, Browsable
 * and the Prop attribute describe how each property is grouped, labelled, ordered or hidden in an
 * editor. No setter validates a value or checks it against another property.
 */
using LanneNex;
using LanneNex.Stake_Plans;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace CSharpAPI5
{
    /// <summary>
    /// Holds per-selection exclusion rules for one event type. Both ordinal properties default to
    /// 0, which the Prop attribute shows as "None".
    /// </summary>
    public class SelectionsOptions : PropertiesClass, IProperty, INotifyPropertyChanged
    {
        /// <summary>
        /// DebuggerBrowsable Never hides each backing field from debugger variable windows, so only
        /// the matching public property appears there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _EventType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _XTHFAVOURITE_EXCLUDE;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _XTHFAVOURITE_ONLYIF_FAV;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _EXTRASCENARIOS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _EXTRA_SCENARIOS_DETAILS;

        /// <summary>
        /// Subscribers are only notified of real changes, because each setter returns silently when
        /// the value is unchanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The EventType setter runs during construction, but no handler can be attached yet, so no
        /// event is raised. If eventtype is 0 the field already matches and the setter does
        /// nothing.
        /// </summary>
        public SelectionsOptions(int eventtype)
        {
            EventType = eventtype;
        }

        /// <summary>
        /// Leaves every field at its default (0, false or null). Only code inside the class or
        /// reflection can call it.
        /// </summary>
        private SelectionsOptions()
        {
        }

        /// <summary>
        /// Browsable(false) keeps EventType out of a property grid, so callers set it only through
        /// code.
        /// </summary>
        [Browsable(false)]
        public int EventType
        {
            get { return _EventType; }

            set
            {
                // The equality guard stops a repeated assignment from raising a redundant
                // PropertyChanged, which also protects bound editors from feedback loops.
                if (_EventType != value)
                {
                    _EventType = value;
                    OnPropertyChanged(PropertyArgs.EventType);
                }
            }
        }

        /// <summary>
        /// Ordinal editor on an int. Zero is labelled "None" and any positive value is passed
        /// through unchecked.
        /// </summary>
        [Category("Exceptions")]
        [Prop(EditorType = EditorTypeEnum.Ordinals, CustomTextForZero = "None")]
        [DisplayName("Exclude xth fav.")]
        public int XTHFAVOURITE_EXCLUDE
        {
            get { return _XTHFAVOURITE_EXCLUDE; }

            set
            {
                if (_XTHFAVOURITE_EXCLUDE != value)
                {
                    _XTHFAVOURITE_EXCLUDE = value;
                    OnPropertyChanged(PropertyArgs.XTHFAVOURITE_EXCLUDE);
                }
            }
        }

        /// <summary>
        /// Stored independently of XTHFAVOURITE_EXCLUDE, so both can be non-zero, or even equal, at
        /// the same time.
        /// </summary>
        [Category("Exceptions")]
        [Prop(EditorType = EditorTypeEnum.Ordinals, CustomTextForZero = "None")]
        [DisplayName("Only if xth fav.")]
        public int XTHFAVOURITE_ONLYIF_FAV
        {
            get { return _XTHFAVOURITE_ONLYIF_FAV; }

            set
            {
                if (_XTHFAVOURITE_ONLYIF_FAV != value)
                {
                    _XTHFAVOURITE_ONLYIF_FAV = value;
                    OnPropertyChanged(PropertyArgs.XTHFAVOURITE_ONLYIF_FAV);
                }
            }
        }

        /// <summary>
        /// Hidden from the editor. Nothing in this class links this flag to
        /// EXTRA_SCENARIOS_DETAILS.
        /// </summary>
        [Browsable(false)]
        public bool EXTRASCENARIOS
        {
            get { return _EXTRASCENARIOS; }

            set
            {
                if (_EXTRASCENARIOS != value)
                {
                    _EXTRASCENARIOS = value;
                    OnPropertyChanged(PropertyArgs.EXTRASCENARIOS);
                }
            }
        }

        /// <summary>
        /// Free-text value that starts as null, because neither constructor assigns it.
        /// </summary>
        [DisplayName("Extra scenarios")]
        [Category("Extra scenarios")]
        public string EXTRA_SCENARIOS_DETAILS
        {
            get { return _EXTRA_SCENARIOS_DETAILS; }

            set
            {
                // Ordinal comparison is case-sensitive, so changing "abc" to "ABC" raises the
                // event. Null to null is equal and raises nothing, but null to "" counts as a
                // change.
                if (!string.Equals(_EXTRA_SCENARIOS_DETAILS, value, StringComparison.Ordinal))
                {
                    _EXTRA_SCENARIOS_DETAILS = value;
                    OnPropertyChanged(PropertyArgs.EXTRA_SCENARIOS_DETAILS);
                }
            }
        }

        /// <summary>
        /// Copying the delegate to a local first means a handler removed on another thread between
        /// the null check and the call cannot cause a NullReferenceException. Handlers run
        /// synchronously inside the setter, after the field has already been updated. An exception
        /// thrown by a handler reaches the setter's caller with the new value kept.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var ph = PropertyChanged;
            if (ph != null)
                ph(this, eventArgs);
        }
    }

    /// <summary>
    /// Market filter limits for one event type. Odds, runner, bet, matched-amount, book and
    /// place-winner bounds are each stored as a separate minimum or maximum.
    /// </summary>
    public class MarketOptions : SPropertiesClass, IProperty, INotifyPropertyChanged
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _EventType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _MIN_LAY_PRICE;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _MAX_LAY_PRICE;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MAX_NO_RUNNERS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MIN_NO_RUNNERS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _BACK_LAY_RATIO;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _MAX_LIABILITY;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MIN_NO_BETS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MAX_NO_BETS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _MIN_MATCHED_AMOUNT;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _MAX_BACK_BOOK;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _MIN_LAY_BOOK;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MIN_PLACEWINNERS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MAX_PLACEWINNERS;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Defaults are assigned through the setters, while no handler is attached, so no events
        /// fire. Properties not assigned here, such as MIN_NO_RUNNERS, MIN_NO_BETS, MAX_NO_BETS,
        /// MIN_MATCHED_AMOUNT, MAX_BACK_BOOK, MIN_LAY_BOOK and MIN_PLACEWINNERS, stay at 0.
        /// </summary>
        public MarketOptions(int eventtype)
        {
            EventType = eventtype;
            // The maximum is set before the minimum. The order has no effect because neither
            // setter reads the other, so the result is always MIN 2 and MAX 8.
            MAX_LAY_PRICE = 8;
            MIN_LAY_PRICE = 2;
            MAX_NO_RUNNERS = 20;
            BACK_LAY_RATIO = 100;
            MAX_LIABILITY = 100;
            MAX_PLACEWINNERS = 5;
        }

        /// <summary>
        /// Skips the defaults above, so every limit, including MAX_LAY_PRICE and MAX_NO_RUNNERS,
        /// starts at 0.
        /// </summary>
        private MarketOptions()
        {
        }

        /// <summary>
        /// Kept separate from SelectionsOptions.EventType. The two objects must be given the same
        /// value by their creators.
        /// </summary>
        [Browsable(false)]
        public int EventType
        {
            get { return _EventType; }

            set
            {
                if (_EventType != value)
                {
                    _EventType = value;
                    OnPropertyChanged(PropertyArgs.EventType);
                }
            }
        }

        /// <summary>
        /// PropertyOrder values step by five (10, 15, 20 up to 70), so a new property can take an
        /// in-between number without renumbering the rest.
        /// </summary>
        [DisplayName("Min Odds")]
        [Prop(EditorType = EditorTypeEnum.Odds)]
        [Category("Event Settings")]
        [PropertyOrder(10)]
        public double MIN_LAY_PRICE
        {
            get { return _MIN_LAY_PRICE; }

            set
            {
                // Exact double comparison: 2.0 to 2.0000001 counts as a change. NaN never equals
                // itself, so assigning NaN raises the event on every assignment.
                if (_MIN_LAY_PRICE != value)
                {
                    _MIN_LAY_PRICE = value;
                    OnPropertyChanged(PropertyArgs.MIN_LAY_PRICE);
                }
            }
        }

        [Prop(EditorType = EditorTypeEnum.Odds)]
        [DisplayName("Max Odds")]
        [PropertyOrder(15)]
        [Category("Event Settings")]
        public double MAX_LAY_PRICE
        {
            get { return _MAX_LAY_PRICE; }

            set
            {
                if (_MAX_LAY_PRICE != value)
                {
                    _MAX_LAY_PRICE = value;
                    OnPropertyChanged(PropertyArgs.MAX_LAY_PRICE);
                }
            }
        }

        /// <summary>
        /// A positive-integer editor with zero shown as "None". The constructor's default of 20 is
        /// used until changed.
        /// </summary>
        [Prop(EditorType = EditorTypeEnum.IntegerPositive, CustomTextForZero = "None")]
        [Category("Event Settings")]
        [DisplayName("Max Runners")]
        [PropertyOrder(20)]
        public int MAX_NO_RUNNERS
        {
            get { return _MAX_NO_RUNNERS; }

            set
            {
                if (_MAX_NO_RUNNERS != value)
                {
                    _MAX_NO_RUNNERS = value;
                    OnPropertyChanged(PropertyArgs.MAX_NO_RUNNERS);
                }
            }
        }

        [DisplayName("Min Runners")]
        [Prop(EditorType = EditorTypeEnum.IntegerPositive, CustomTextForZero = "None")]
        [PropertyOrder(25)]
        [Category("Event Settings")]
        public int MIN_NO_RUNNERS
        {
            get { return _MIN_NO_RUNNERS; }

            set
            {
                if (_MIN_NO_RUNNERS != value)
                {
                    _MIN_NO_RUNNERS = value;
                    OnPropertyChanged(PropertyArgs.MIN_NO_RUNNERS);
                }
            }
        }

        /// <summary>
        /// Percentage editor with a default of 100. A value of 0 is shown as "None".
        /// </summary>
        [Category("Event Settings")]
        [PropertyOrder(30)]
        [Prop(EditorType = EditorTypeEnum.Percentage, CustomTextForZero = "None")]
        [DisplayName("Max Back/Lay Price Ratio")]
        public double BACK_LAY_RATIO
        {
            get { return _BACK_LAY_RATIO; }

            set
            {
                if (_BACK_LAY_RATIO != value)
                {
                    _BACK_LAY_RATIO = value;
                    OnPropertyChanged(PropertyArgs.BACK_LAY_RATIO);
                }
            }
        }

        /// <summary>
        /// Money editor with a default of 100. This property has no zero label, so 0 is shown as a
        /// plain amount.
        /// </summary>
        [Category("Event Settings")]
        [PropertyOrder(35)]
        [Prop(EditorType = EditorTypeEnum.Money)]
        [DisplayName("Max Stake liability")]
        public double MAX_LIABILITY
        {
            get { return _MAX_LIABILITY; }

            set
            {
                if (_MAX_LIABILITY != value)
                {
                    _MAX_LIABILITY = value;
                    OnPropertyChanged(PropertyArgs.MAX_LIABILITY);
                }
            }
        }

        /// <summary>
        /// MIN_NO_BETS and MAX_NO_BETS both start at 0. Nothing stops a minimum above the maximum,
        /// so any range check must happen where the values are used.
        /// </summary>
        [DisplayName("Min Number of Bets")]
        [Category("Event Settings")]
        [Prop(EditorType = EditorTypeEnum.IntegerPositive, CustomTextForZero = "None")]
        [PropertyOrder(40)]
        public int MIN_NO_BETS
        {
            get { return _MIN_NO_BETS; }

            set
            {
                if (_MIN_NO_BETS != value)
                {
                    _MIN_NO_BETS = value;
                    OnPropertyChanged(PropertyArgs.MIN_NO_BETS);
                }
            }
        }

        [Category("Event Settings")]
        [PropertyOrder(45)]
        [DisplayName("Max Number of Bets")]
        [Prop(EditorType = EditorTypeEnum.IntegerPositive, CustomTextForZero = "None")]
        public int MAX_NO_BETS
        {
            get { return _MAX_NO_BETS; }

            set
            {
                if (_MAX_NO_BETS != value)
                {
                    _MAX_NO_BETS = value;
                    OnPropertyChanged(PropertyArgs.MAX_NO_BETS);
                }
            }
        }

        /// <summary>
        /// Money editor with a zero label, unlike MAX_LIABILITY. The default of 0 is shown as
        /// "None".
        /// </summary>
        [Category("Event Settings")]
        [PropertyOrder(50)]
        [Prop(EditorType = EditorTypeEnum.Money, CustomTextForZero = "None")]
        [DisplayName("Min matched amount")]
        public double MIN_MATCHED_AMOUNT
        {
            get { return _MIN_MATCHED_AMOUNT; }

            set
            {
                if (_MIN_MATCHED_AMOUNT != value)
                {
                    _MIN_MATCHED_AMOUNT = value;
                    OnPropertyChanged(PropertyArgs.MIN_MATCHED_AMOUNT);
                }
            }
        }

        /// <summary>
        /// MAX_BACK_BOOK and MIN_LAY_BOOK are independent percentages, both 0 ("None") after
        /// construction.
        /// </summary>
        [Category("Event Settings")]
        [PropertyOrder(55)]
        [Prop(EditorType = EditorTypeEnum.Percentage, CustomTextForZero = "None")]
        [DisplayName("Max % Book - Back Bets")]
        public double MAX_BACK_BOOK
        {
            get { return _MAX_BACK_BOOK; }

            set
            {
                if (_MAX_BACK_BOOK != value)
                {
                    _MAX_BACK_BOOK = value;
                    OnPropertyChanged(PropertyArgs.MAX_BACK_BOOK);
                }
            }
        }

        [Category("Event Settings")]
        [Prop(EditorType = EditorTypeEnum.Percentage, CustomTextForZero = "None")]
        [PropertyOrder(60)]
        [DisplayName("Min % Book - Lay Bets")]
        public double MIN_LAY_BOOK
        {
            get { return _MIN_LAY_BOOK; }

            set
            {
                if (_MIN_LAY_BOOK != value)
                {
                    _MIN_LAY_BOOK = value;
                    OnPropertyChanged(PropertyArgs.MIN_LAY_BOOK);
                }
            }
        }

        /// <summary>
        /// MIN_PLACEWINNERS starts at 0 while MAX_PLACEWINNERS starts at 5 from the constructor.
        /// </summary>
        [Category("Event Settings")]
        [PropertyOrder(65)]
        [DisplayName("Min No. Place Winners")]
        [Prop(EditorType = EditorTypeEnum.IntegerPositive, CustomTextForZero = "None")]
        public int MIN_PLACEWINNERS
        {
            get { return _MIN_PLACEWINNERS; }

            set
            {
                if (_MIN_PLACEWINNERS != value)
                {
                    _MIN_PLACEWINNERS = value;
                    OnPropertyChanged(PropertyArgs.MIN_PLACEWINNERS);
                }
            }
        }

        [Category("Event Settings")]
        [PropertyOrder(70)]
        [DisplayName("Max No. Place Winners")]
        [Prop(EditorType = EditorTypeEnum.IntegerPositive, CustomTextForZero = "None")]
        public int MAX_PLACEWINNERS
        {
            get { return _MAX_PLACEWINNERS; }

            set
            {
                if (_MAX_PLACEWINNERS != value)
                {
                    _MAX_PLACEWINNERS = value;
                    OnPropertyChanged(PropertyArgs.MAX_PLACEWINNERS);
                }
            }
        }

        /// <summary>
        /// Same snapshot-then-invoke pattern as SelectionsOptions. Each class raises its own event,
        /// so a subscriber on one object hears nothing from the others.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var ph = PropertyChanged;
            if (ph != null)
                ph(this, eventArgs);
        }
    }

    /// <summary>
    /// The PropertySorter type converter is attached only to this class. The other two classes rely
    /// on their base types and attributes alone.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class StopOptions : PropertiesClass, IProperty, INotifyPropertyChanged
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _MAXIMUM_LOSS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _MAXIMUM_PROFIT;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MAX_LOSERS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MAX_WINNERS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _CONS_LOSERS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _CONS_WINNERS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _TRAILING;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _PERC_BANK_STOP;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only the two money limits get defaults (100 each). The four count limits stay 0, and
        /// TRAILING and PERC_BANK_STOP start as false and 0.
        /// </summary>
        public StopOptions()
        {
            MAXIMUM_PROFIT = 100;
            MAXIMUM_LOSS = 100;
        }

        [Category("Stop Conditions")]
        [PropertyOrder(10)]
        [Prop(EditorType = EditorTypeEnum.Money)]
        [DisplayName("Amount Loss")]
        public double MAXIMUM_LOSS
        {
            get { return _MAXIMUM_LOSS; }

            set
            {
                if (_MAXIMUM_LOSS != value)
                {
                    _MAXIMUM_LOSS = value;
                    OnPropertyChanged(PropertyArgs.MAXIMUM_LOSS);
                }
            }
        }

        [PropertyOrder(15)]
        [Category("Stop Conditions")]
        [Prop(EditorType = EditorTypeEnum.Money)]
        [DisplayName("Amount Profit")]
        public double MAXIMUM_PROFIT
        {
            get { return _MAXIMUM_PROFIT; }

            set
            {
                if (_MAXIMUM_PROFIT != value)
                {
                    _MAXIMUM_PROFIT = value;
                    OnPropertyChanged(PropertyArgs.MAXIMUM_PROFIT);
                }
            }
        }

        /// <summary>
        /// MAX_LOSERS, MAX_WINNERS, CONS_LOSERS and CONS_WINNERS carry NeedsFullScan = true and no
        /// EditorType. Zero is labelled "None" for each.
        /// </summary>
        [PropertyOrder(20)]
        [DisplayName("Max Losers")]
        [Category("Stop Conditions")]
        [Prop(NeedsFullScan = true, CustomTextForZero = "None")]
        public int MAX_LOSERS
        {
            get { return _MAX_LOSERS; }

            set
            {
                if (_MAX_LOSERS != value)
                {
                    _MAX_LOSERS = value;
                    OnPropertyChanged(PropertyArgs.MAX_LOSERS);
                }
            }
        }

        [PropertyOrder(25)]
        [Category("Stop Conditions")]
        [Prop(NeedsFullScan = true, CustomTextForZero = "None")]
        [DisplayName("Max Winners")]
        public int MAX_WINNERS
        {
            get { return _MAX_WINNERS; }

            set
            {
                if (_MAX_WINNERS != value)
                {
                    _MAX_WINNERS = value;
                    OnPropertyChanged(PropertyArgs.MAX_WINNERS);
                }
            }
        }

        [Prop(NeedsFullScan = true, CustomTextForZero = "None")]
        [Category("Stop Conditions")]
        [PropertyOrder(30)]
        [DisplayName("Consecutive Losers")]
        public int CONS_LOSERS
        {
            get { return _CONS_LOSERS; }

            set
            {
                if (_CONS_LOSERS != value)
                {
                    _CONS_LOSERS = value;
                    OnPropertyChanged(PropertyArgs.CONS_LOSERS);
                }
            }
        }

        [PropertyOrder(35)]
        [Category("Stop Conditions")]
        [DisplayName("Consecutive Winners")]
        [Prop(NeedsFullScan = true, CustomTextForZero = "None")]
        public int CONS_WINNERS
        {
            get { return _CONS_WINNERS; }

            set
            {
                if (_CONS_WINNERS != value)
                {
                    _CONS_WINNERS = value;
                    OnPropertyChanged(PropertyArgs.CONS_WINNERS);
                }
            }
        }

        /// <summary>
        /// A plain bool with no Prop attribute, so the editor uses its default handling for it.
        /// </summary>
        [DisplayName("Trailing Stop")]
        [PropertyOrder(40)]
        [Category("Stop Conditions")]
        public bool TRAILING
        {
            get { return _TRAILING; }

            set
            {
                if (_TRAILING != value)
                {
                    _TRAILING = value;
                    OnPropertyChanged(PropertyArgs.TRAILING);
                }
            }
        }

        /// <summary>
        /// Percentage editor. The default of 0 is shown as "None".
        /// </summary>
        [Category("Stop Conditions")]
        [DisplayName("% Bank Increase")]
        [Prop(EditorType = EditorTypeEnum.Percentage, CustomTextForZero = "None")]
        [PropertyOrder(45)]
        public double PERC_BANK_STOP
        {
            get { return _PERC_BANK_STOP; }

            set
            {
                // As elsewhere, only a differing value updates the field and notifies. Setting 0
                // on a new instance raises nothing.
                if (_PERC_BANK_STOP != value)
                {
                    _PERC_BANK_STOP = value;
                    OnPropertyChanged(PropertyArgs.PERC_BANK_STOP);
                }
            }
        }

        /// <summary>
        /// Handlers are invoked in subscription order on the setter's thread. A new property needs
        /// a matching member in PropertyArgs to report its name here.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var ph = PropertyChanged;
            if (ph != null)
                ph(this, eventArgs);
        }
    }
}
