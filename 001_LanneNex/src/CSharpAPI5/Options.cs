/*
 * Holds the application's settings in one object: per-event-type selection and market option
 * lists, child option objects for stops, bets, loading and scheduling, the stake-plan and strategy
 * instance lists, and scalar settings. Each setter calls signal only when the new value differs
 * from the stored one. CreateDefaultOptions builds a populated instance, and SPOpt and StrategyOpt
 * are derived from the keys of the attribute-bearing lists. Child objects forward their changes
 * through this object's PropertyChanged, and stake plans and strategies also through
 * SPPropertyChanged, only after RegisterEvents has run for the current child instances. With
 * initial set, RegisterEvents also scans the assembly to fill the static AllProperties list and
 * the XML overrides.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LanneNex;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using CSharpAPI5.Utils;
using LanneNex.Stake_Plans;
using Api_ng_sample_code.TO;

namespace CSharpAPI5
{
    public partial class Options : PropertiesClass, IProperty, INotifyPropertyChanged {

        /// <summary>
        /// The default goes through the property rather than the field, so construction already
        /// raises one change signal. Every other scalar setting starts at its type default (false
        /// or 0).
        /// </summary>
        public Options() {
            USE_NTPSYNC = "time.windows.com";
        }

        /// <summary>
        /// The eventtype value goes only to the single MarketOptions and SelectionsOptions entries,
        /// and every other list starts with one default item. The returned object has no child
        /// event subscriptions yet, so RegisterEvents must run before child changes reach
        /// PropertyChanged.
        /// </summary>
        public static Options CreateDefaultOptions(int eventtype) {
            Options Opt = new Options {
                MarketOpt = new List<MarketOptions> {new MarketOptions(eventtype)},
                SelOpt = new List<SelectionsOptions> {new SelectionsOptions(eventtype)},
                RemoteSelectionsOpt = new List<RemoteSelections> {new RemoteSelections()},
                StopOpt = new StopOptions(),
                BetOpt = new BetOptions(),
                BetOptTop = new BetOptionsTop(),
                SPOptWithAttributes = SPropertiesClass.CreateDefaultAllStakePlans<StakePlanPropertiesClass>(),
                LoadOptions = new LoadOptions(true),
                ScheduleOptions = new ScheduleOptions(),
                StrategyOptWithAttributes = SPropertiesClass.CreateDefaultAllStakePlans<Strategy>()
            };
            // Taking the keys gives the same stake-plan instances that SPOptWithAttributes holds.
            // A setting changed through SPOpt is therefore seen by GetSPOpt<T>, which searches the
            // attribute list. Both WithAttributes lists carry XmlIgnore.
            Opt.SPOpt =Opt.SPOptWithAttributes .Select(p => p.Key).ToList();
            Opt.StrategyOpt = Opt.StrategyOptWithAttributes.Select(p => p.Key).ToList();
            // The selected strategy and stake plan are stored as types. GetStrategyOpt and
            // GetSPOpt resolve them to instances by exact type match in StrategyOpt and SPOpt.
            Opt.Strategy = typeof (SG_Favourites);
            Opt.StakePlan = typeof(SP_FixedBack);
            return Opt;
        }

        /// <summary>
        /// The initial pass gathers reflection data once for every PropertiesClass subclass. Every
        /// call, initial or not, rewires each current child's change events to the forwarders
        /// below.
        /// </summary>
        public void RegisterEvents(bool initial) {
            try {
                if (initial) {
                    // IsSubclassOf matches direct and indirect descendants but not PropertiesClass
                    // itself. Options is included because it derives from PropertiesClass.
                    List<Type> allproperties = Assembly.GetExecutingAssembly().GetTypes()
                                                                                 .Where(x => x.IsSubclassOf(typeof(PropertiesClass)))
                                                                                 .ToList();
                    // Types are tracked by simple name, so a second type with the same name in
                    // another namespace is skipped entirely, both for AllProperties and for the
                    // overrides.
                    List<string> temp = new List<string>();
                    allproperties.ForEach(p => {
                        try {
                            if (!temp.Contains(p.Name)) {
                                temp.Add(p.Name);
                                p.GetProperties().ToList().ForEach
                                    (prop => {
                                        // The attribute search includes inherited attributes, and
                                        // only the first PropAttribute is kept. A property without
                                        // one is still added, with AInfo null. AllProperties is
                                        // static and only appended to here, so each pass with
                                        // initial true adds one more entry per property.
                                        object[] attributes = prop.GetCustomAttributes(typeof(PropAttribute), true);
                                        var attr = (attributes != null && attributes.Count() > 0) ? ((PropAttribute)(attributes.First()))
                                                                                                  : null;
                                        AllProperties.Add (new PropInfo {
                                            PInfo = prop,
                                            AInfo = attr
                                        });
                                     }
                                    );


                                // These objects feed the overrides registered in
                                // CurrentValuesOverrides for each type. Public properties whose
                                // names start with an underscore, and SPOpt, are marked not
                                // ignored, and every other property is marked ignored. For
                                // example, "_X" is kept and "BetOpt" is ignored.
                                XmlAttributes ignore = new XmlAttributes {XmlIgnore = true};
                                XmlAttributes dontignore = new XmlAttributes {XmlIgnore = false};
                                p.GetProperties().ToList().ForEach(pr => {
                                    // The try sits inside the loop, so a failing Add is passed to
                                    // Exc and the loop continues with the next property.
                                    try  {
                                        if (pr.Name.StartsWith ("_") || (pr.Name == "SPOpt" )) CurrentValuesOverrides.Add(p, pr.Name, dontignore);
                                        else CurrentValuesOverrides.Add(p, pr.Name, ignore);
                                    } catch(Exception ex) {
                                        ex.Exc();
                                    }
                                } );
                            }
                        } catch(Exception ex) {
                            ex.Exc();
                        }
                    });
                }

                // Removing before adding keeps exactly one subscription per child when
                // RegisterEvents runs again on the same objects. For an ordinary event, removing a
                // handler that was never added does nothing. Lists or objects that are null are
                // skipped.
                if (SelOpt != null) {
                    SelOpt.ForEach(p => p.PropertyChanged -= p_PropertyChanged);
                    SelOpt.ForEach(p => p.PropertyChanged += p_PropertyChanged);
                }
                if (RemoteSelectionsOpt != null) {
                    RemoteSelectionsOpt.ForEach(p => p.PropertyChanged -= p_PropertyChanged);
                    RemoteSelectionsOpt.ForEach(p => p.PropertyChanged += p_PropertyChanged);
                }
                if (MarketOpt != null) {
                    MarketOpt.ForEach(p => p.PropertyChanged -= p_PropertyChanged);
                    MarketOpt.ForEach(p => p.PropertyChanged += p_PropertyChanged);
                }

                if (StopOpt != null) {
                    StopOpt.PropertyChanged -= p_PropertyChanged;
                    StopOpt.PropertyChanged += p_PropertyChanged;
                }

                if (BetOpt != null) {
                    BetOpt.PropertyChanged -= p_PropertyChanged;
                    BetOpt.PropertyChanged += p_PropertyChanged;
                }
                if (BetOptTop != null) {
                    BetOptTop.PropertyChanged -= p_PropertyChanged;
                    BetOptTop.PropertyChanged += p_PropertyChanged;
                }

                // Stake plans and strategies get both handlers, so one change in them raises
                // PropertyChanged and then SPPropertyChanged.
                if (SPOpt != null) {
                    SPOpt.ForEach(p => p.PropertyChanged -= p_PropertyChanged);
                    SPOpt.ForEach(p => p.PropertyChanged += p_PropertyChanged);

                    SPOpt.ForEach(p => p.PropertyChanged -= sp_PropertyChanged);
                    SPOpt.ForEach(p => p.PropertyChanged += sp_PropertyChanged);
                }
                if (StrategyOpt != null) {
                    StrategyOpt.ForEach(p => p.PropertyChanged -= p_PropertyChanged);
                    StrategyOpt.ForEach(p => p.PropertyChanged += p_PropertyChanged);

                    StrategyOpt.ForEach(p => p.PropertyChanged -= sp_PropertyChanged);
                    StrategyOpt.ForEach(p => p.PropertyChanged += sp_PropertyChanged);
                }


                // Load and schedule options only forward through the general PropertyChanged.
                if (LoadOptions != null) {
                    LoadOptions.PropertyChanged -= p_PropertyChanged;
                    LoadOptions.PropertyChanged += p_PropertyChanged;
                }

                if (ScheduleOptions != null) {
                    ScheduleOptions.PropertyChanged -= p_PropertyChanged;
                    ScheduleOptions.PropertyChanged += p_PropertyChanged;
                }

            }
            catch(Exception ex) {
                // Any exception in the method is passed to Exc and swallowed. A failure partway
                // through leaves the children after that point without forwarding.
                ex.Exc();
            }
        }

        /// <summary>
        /// Re-raises the child's arguments with this object as sender. Listeners receive the
        /// child's property name but cannot tell from the sender which child changed.
        /// </summary>
        void p_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            try {
                if (PropertyChanged != null) PropertyChanged(this, e);
            } catch(Exception ex) {
                ex.Exc();
            }
        }

        /// <summary>
        /// Same forwarding as p_PropertyChanged, but on SPPropertyChanged. Only stake-plan and
        /// strategy children are subscribed to it.
        /// </summary>
        void sp_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            try {
                if (SPPropertyChanged != null) SPPropertyChanged(this, e);
            } catch(Exception ex) {
                ex.Exc();
            }
        }

        /// <summary>
        /// The new modifier hides the base member of the same name. Because the class lists
        /// INotifyPropertyChanged itself, that interface's event maps to this declaration. In this
        /// file it is raised only by p_PropertyChanged.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangedEventHandler SPPropertyChanged;

        /// <summary>
        /// Returns SelOpt's event types when asked for SelectionsOptions. Any other type, including
        /// null, gets MarketOpt's.
        /// </summary>
        public List<KeyValuePair<int,string>> GetEventTypes(Type OptionsType) {
            if (OptionsType == typeof (SelectionsOptions)) return GetEventTypes();
            return GetMarketEventTypes();
        }
       
        /// <summary>
        /// Yields one pair per SelOpt entry, in list order. The id -1 is labelled "All", and any
        /// other id is looked up in Form1.EventTypes. For example, entries -1 and 7 give (-1,
        /// "All") and (7, Form1.EventTypes[7]).
        /// </summary>
        List<KeyValuePair<int, string>> GetEventTypes() {
            List<KeyValuePair<int, string>> res = new List<KeyValuePair<int, string>>(
                SelOpt.Select(p => new KeyValuePair<int, string>(p.EventType, ((p.EventType == -1) ? "All" :
                                                                                                    Form1.EventTypes[p.EventType]))
                              )
                );
            return res;
        }
        
        /// <summary>
        /// Same mapping as GetEventTypes, applied to the MarketOpt entries.
        /// </summary>
        List<KeyValuePair<int, string>> GetMarketEventTypes() {
            List<KeyValuePair<int, string>> res = new List<KeyValuePair<int, string>> (
                    MarketOpt.Select(p => new KeyValuePair<int,string>(p.EventType, ((p.EventType == -1) ? "All" : 
                                                                                                        Form1.EventTypes[p.EventType]))
                                    )
                    );
            return res;
        }


        /// <summary>
        /// Shared by every Options instance, and filled only by RegisterEvents with initial set.
        /// </summary>
        public static List<PropInfo> AllProperties = new List<PropInfo>();

        /// <summary>
        /// Equals on a List compares references, so assigning a different list with the same
        /// contents still signals. Assigning new child objects needs another RegisterEvents call
        /// before their changes are forwarded.
        /// </summary>
        [Browsable(false)]
        public List<SelectionsOptions> SelOpt {
            get { return _SelOpt; }
            set {
                if (Equals(_SelOpt, value)) return;
                _SelOpt = value;
                signal(MethodBase.GetCurrentMethod ().GetPropertyName());
            }
        }

        [Browsable(false)]
        public List<MarketOptions> MarketOpt {
            get { return _MarketOpt; }
            set {
                if (Equals(_MarketOpt, value)) return;
                _MarketOpt = value;
                signal(MethodBase.GetCurrentMethod ().GetPropertyName());
            }
        }

        [Browsable(false)]
        public List<RemoteSelections> RemoteSelectionsOpt {
            get { return _RemoteSelectionsOpt; }
            set {
                if (Equals(_RemoteSelectionsOpt, value)) return;
                _RemoteSelectionsOpt = value;
                signal(MethodBase.GetCurrentMethod ().GetPropertyName());
            }
        }

        [Browsable(false)]
        public StopOptions StopOpt {
            get { return _StopOpt; }
            set {
                if (Equals(_StopOpt, value)) return;
                _StopOpt = value;
                signal(MethodBase.GetCurrentMethod ().GetPropertyName());
            }
        }
        [Browsable(false)]
        public BetOptions BetOpt {
            get { return _BetOpt; }
            set {
                if (Equals(_BetOpt, value)) return;
                _BetOpt = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        [Browsable(false)]
        public BetOptionsTop BetOptTop {
            get { return _BetOptTop; }
            set {
                if (Equals(_BetOptTop, value)) return;
                _BetOptTop = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        [Browsable(false)]
        public List<StakePlanPropertiesClass> SPOpt {
            get { return _SPOpt; }
            set {
                if (Equals(_SPOpt, value)) return;
                _SPOpt = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

        [Browsable(false)]
        public List<Strategy> StrategyOpt {
            get { return _StrategyOpt; }
            set {
                if (Equals(_StrategyOpt, value)) return;
                _StrategyOpt = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        /// <summary>
        /// Excluded from XML serialization. After loading, this list and SPOptWithAttributes need
        /// rebuilding separately from StrategyOpt and SPOpt.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public List<KeyValuePair<Strategy, SPAttribute>> StrategyOptWithAttributes {
            get { return _StrategyOptWithAttributes; }
            set {
                if (Equals(_StrategyOptWithAttributes, value)) return;
                _StrategyOptWithAttributes = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public List<KeyValuePair<StakePlanPropertiesClass, SPAttribute>> SPOptWithAttributes {
            get { return _SPOptWithAttributes; }
            set {
                if (Equals(_SPOptWithAttributes, value)) return;
                _SPOptWithAttributes = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        [Browsable(false)]
        public LoadOptions LoadOptions {
            get { return _LoadOptions; }
            set {
                if (Equals(_LoadOptions, value)) return;
                _LoadOptions = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        [Browsable(false)]
        public ScheduleOptions ScheduleOptions {
            get { return _ScheduleOptions; }
            set {
                if (Equals(_ScheduleOptions, value)) return;
                _ScheduleOptions = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        public bool AUTO_REFRESH_PRICES {
            get { return _AUTO_REFRESH_PRICES; }
            set {
                if (_AUTO_REFRESH_PRICES == value) return;
                _AUTO_REFRESH_PRICES = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

        /// <summary>
        /// The ordinal comparison treats two nulls as equal, so resetting null to null raises no
        /// signal.
        /// </summary>
        public string USE_NTPSYNC {
            get { return _USE_NTPSYNC; }
            set {
                if (String.Equals(_USE_NTPSYNC, value, StringComparison.Ordinal)) return;
                _USE_NTPSYNC = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

        public int TIMEZONE {
            get { return _TIMEZONE; }
            set {
                if (_TIMEZONE == value) return;
                _TIMEZONE = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

        /// <summary>
        /// The PropAttribute flag is not read in this file. RegisterEvents stores it in
        /// AllProperties, where other code can inspect it.
        /// </summary>
        [Prop(NeedsFullScan = true)]
        public bool LAST_DAY_RECOVERY
        {
            get { return _LAST_DAY_RECOVERY; }
            set
            {
                if (_LAST_DAY_RECOVERY == value) return;
                _LAST_DAY_RECOVERY = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        /// <summary>
        /// StrategyName is signalled first because its getter derives from this type.
        /// </summary>
        [Prop(NeedsFullScan = true)]
        [XmlIgnore]
        public Type Strategy {
            get { return _Strategy; }
            set {
                if (_Strategy == value) return;
                _Strategy = value;
                signal("StrategyName");
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

        [Prop(NeedsFullScan = true) ]
        [XmlIgnore]
        public Type RemoteSelections {
            get { return _RemoteSelections; }
            set {
                if (_RemoteSelections == value) return;
                _RemoteSelections = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

        /// <summary>
        /// While Strategy is set, the getter returns the type's name, so a value stored through the
        /// setter only shows when Strategy is null. For example, the default typeof(SG_Favourites)
        /// gives "SG_Favourites".
        /// </summary>
        public string StrategyName
        {
            get { return Strategy != null ? Strategy.Name : _StrategyName; }
            set {
                if (String.Equals(_StrategyName, value, StringComparison.Ordinal)) return;
                _StrategyName = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        /// <summary>
        /// Raises three notifications: the derived name, StakePlanType through a lambda, and this
        /// property under the literal "StakePlan".
        /// </summary>
        [Prop (NeedsFullScan = true)]
        [XmlIgnore]
        public Type StakePlan  {
            get { return _StakePlan; }
            set {
                if (_StakePlan == value) return;
                _StakePlan = value;
                signal("StakePlanName");
                signal(this.GetPropertyName(p => StakePlanType));
                signal("StakePlan");
            }
        }
        /// <summary>
        /// Like StrategyName, the stored value only shows while StakePlan is null.
        /// </summary>
        public string StakePlanName
        {
            get { return StakePlan != null ? StakePlan.Name : _StakePlanName; }
            set {
                if (String.Equals(_StakePlanName, value, StringComparison.Ordinal)) return;
                _StakePlanName = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        /// <summary>
        /// Reads OldName from the first SPAttribute declared directly on the plan type. If the type
        /// has none, First throws, so every type assigned to StakePlan needs that attribute.
        /// Returns null when no plan is set.
        /// </summary>
        public string StakePlanType
        {
            get { return StakePlan != null ? ((StakePlan.GetCustomAttributes(typeof(SPAttribute), false).First() as SPAttribute).OldName) : null; }
        }
        /// <summary>
        /// Compared with exact floating-point equality, so any change in value, however small,
        /// signals.
        /// </summary>
        [Browsable(false)]
        public double INITIAL_ACCOUNT {
            get { return _INITIAL_ACCOUNT; }
            set {
                if (_INITIAL_ACCOUNT == value) return;
                _INITIAL_ACCOUNT = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        [Browsable(false)]
        public int WINDOW_SIZE_HEIGHT {
            get { return _WINDOW_SIZE_HEIGHT; }
            set {
                if (_WINDOW_SIZE_HEIGHT == value) return;
                _WINDOW_SIZE_HEIGHT = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        [Browsable(false)]
        public int WINDOW_SIZE_WIDTH {
            get { return _WINDOW_SIZE_WIDTH; }
            set {
                if (_WINDOW_SIZE_WIDTH == value) return;
                _WINDOW_SIZE_WIDTH = value;
                signal(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }
        /// <summary>
        /// Backing fields are hidden from the debugger's variable views. Inspection goes through
        /// the properties instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<SelectionsOptions> _SelOpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<MarketOptions> _MarketOpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<RemoteSelections> _RemoteSelectionsOpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private StopOptions _StopOpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BetOptions _BetOpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BetOptionsTop _BetOptTop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<StakePlanPropertiesClass> _SPOpt  ;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Strategy> _StrategyOpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<KeyValuePair<Strategy,SPAttribute>> _StrategyOptWithAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<KeyValuePair<StakePlanPropertiesClass, SPAttribute>> _SPOptWithAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LoadOptions _LoadOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ScheduleOptions _ScheduleOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _AUTO_REFRESH_PRICES;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _USE_NTPSYNC;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _TIMEZONE;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _LAST_DAY_RECOVERY;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Type _Strategy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Type _RemoteSelections;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Type _StakePlan;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _INITIAL_ACCOUNT;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _WINDOW_SIZE_HEIGHT;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _WINDOW_SIZE_WIDTH;
        private string _StrategyName = "";
        private string _StakePlanName = "";
    }
}
