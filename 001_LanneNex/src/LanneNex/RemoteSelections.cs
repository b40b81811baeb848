/*
 * Holds the settings and run logic for downloading tip selections from a remote site and applying
 * them to the loaded markets. RemoteSelections exposes editable properties that raise
 * PropertyChanged only on a real change, and LoadDefault fills them. StartFlow builds a two-step
 * Flow. The first step checks access once, enforces the daily time window and waits for markets,
 * then downloads selections and hands matched ones to the main form. The second step confirms
 * every row matched. StopFlow cancels the running flow, and Log reads through whichever flow is
 * current.
 */
using LanneNex.Flows;
using LanneNex.Stake_Plans;
using CSharpAPI5;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout.Utils;
using HtmlAgilityPack;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace LanneNex
{
    /// <summary>
    /// Sort key for properties: by order number ascending, then by name with string.Compare.
    /// CompareTo casts its argument, so it must be a non-null PropertyOrderPair.
    /// </summary>
    public class PropertyOrderPair : IComparable
    {
        private int _order;
        private string _name;
        public string Name { get { return _name; } }

        public PropertyOrderPair(string name, int order)
        {
            _order = order;
            _name = name;
        }
        public int CompareTo(object obj)
        {
            // Equal order values fall through to a name comparison, e.g. (10,"B") vs (10,"A")
            // returns a positive result, while (10,"Z") vs (12,"A") returns -1 because order wins.
            int orderInt2 = ((PropertyOrderPair)obj)._order;
            if (orderInt2 == _order)
            {
                string name2 = ((PropertyOrderPair)obj)._name;
                return string.Compare(_name, name2);
            }
            if (orderInt2 > _order)
                return -1;
            else
                return 1;
        }
    }

    public class RemoteSelections : SPropertiesClass, IProperty, INotifyPropertyChanged
    {
        private bool enabled;
        private bool isActive;
        private string name;
        private string description;
        private string website;
        private string userIdentificationDescription;
        private bool requiresAuthentication;
        private string checkUrlOneZero;
        private string selectionsUrl;
        private DateTime timeStart;
        private DateTime timeEnd;
        private string triggerDownload;
        /// <summary>
        /// Backing field of the private flow property; null until StartFlow runs, which makes Log
        /// return null and StopFlow do nothing.
        /// </summary>
        private Flow flow1;

        [TypeConverter(typeof(PropertySorter))]
        public RemoteSelections()
            : base()
        {
            // Defaults are applied before the handler is attached, so setting them does not run
            // RemoteSelections_PropertyChanged.
            LoadDefault();
             
            this.PropertyChanged += RemoteSelections_PropertyChanged;
        }

        /// <summary>
        /// Swaps one particular entered value back to the placeholder text. The reset raises
        /// PropertyChanged again, but the placeholder fails the check, so it does not recurse
        /// further.
        /// </summary>
        private void RemoteSelections_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "UserIdentificationDescription" && this.UserIdentificationDescription.Trim() == "support@vendor.example")
            {
                this.UserIdentificationDescription = "Enter Your Email...";
            }
            
        }

        /// <summary>
        /// Resets every setting, including the window of 10:30 to 14:30 built on DateTime.MinValue,
        /// where only the time of day is ever read. The URLs are built from the configured site
        /// address.
        /// </summary>
        public void LoadDefault()
        {
            IsActive = true;
            TriggerDownload = "Download Now";
            Name = "TipSource";
            Description = "Tip Source";
            Website = Settings1.Default.TIPSTER_URL;
            RequiresAuthentication = true;
            SelectionsUrl = Settings1.Default.TIPSTER_URL + "/tips/csv/Auto_Tipster_ST2%20Export.csv";
            // The {0} placeholder is filled with UserIdentificationDescription by
            // CheckAuthentication via String.Format.
            CheckUrlOneZero = Settings1.Default.TIPSTER_URL + "/members/Get-IE_V8.php?em={0}&&p=1,2,4,8link";
            UserIdentificationDescription = "Enter Your Email...";
            TimeStart = DateTime.MinValue.Add(TimeSpan.FromHours(10.5));
            TimeEnd = DateTime.MinValue.Add(TimeSpan.FromHours(14.5));
            Enabled = false;
        }

        #region PropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        

        #region Public properties

        [Category("")]
        [DisplayName("Enabled")]
        public bool Enabled
        {
            get { return this.enabled; }
            // Each setter below raises PropertyChanged only when the value differs; string
            // properties compare ordinally, so a change of letter case counts as a change.
            set { if (this.enabled != value) { this.enabled = value; OnPropertyChanged(mo.Enabled); } }
        }

        [Browsable(false)]
        public bool IsActive { get { return this.isActive; } set { if (this.isActive != value) { this.isActive = value; OnPropertyChanged(mo.IsActive); } } }

        [Category("")]
        [DisplayName("Name")]
        [PropertyOrder(10)]
        public string Name { get { return this.name; } set { if (!(this.name == value || (value != null && value.Equals(this.name, StringComparison.Ordinal)))) { this.name = value; OnPropertyChanged(mo.Name); } } }

        [Category("")]
        [DisplayName("Description")]
        [PropertyOrder(12)]
        public string Description { get { return this.description; } set { if (!(this.description == value || (value != null && value.Equals(this.description, StringComparison.Ordinal)))) { this.description = value; OnPropertyChanged(mo.Description); } } }

        [Category("")]
        [DisplayName("Website")]
        [PropertyOrder(13)]
        public string Website { get { return this.website; } set { if (!(this.website == value || (value != null && value.Equals(this.website, StringComparison.Ordinal)))) { this.website = value; OnPropertyChanged(mo.Website); } } }

        [Category("")]
        [DisplayName("User Identification")]
        [PropertyOrder(14)]
        public string UserIdentificationDescription { get { return this.userIdentificationDescription; } set { if (!(this.userIdentificationDescription == value || (value != null && value.Equals(this.userIdentificationDescription, StringComparison.Ordinal)))) { this.userIdentificationDescription = value; OnPropertyChanged(mo.UserIdentificationDescription); } } }

        [Browsable(false)]
        public bool RequiresAuthentication { get { return this.requiresAuthentication; } set { if (this.requiresAuthentication != value) { this.requiresAuthentication = value; OnPropertyChanged(mo.RequiresAuthentication); } } }

        [Browsable(false)]
        public string CheckUrlOneZero { get { return this.checkUrlOneZero; } set { if (!(this.checkUrlOneZero == value || (value != null && value.Equals(this.checkUrlOneZero, StringComparison.Ordinal)))) { this.checkUrlOneZero = value; OnPropertyChanged(mo.CheckUrlOneZero); } } }

        [Browsable(false)]
        public string SelectionsUrl { get { return this.selectionsUrl; } set { if (!(this.selectionsUrl == value || (value != null && value.Equals(this.selectionsUrl, StringComparison.Ordinal)))) { this.selectionsUrl = value; OnPropertyChanged(mo.SelectionsUrl); } } }

        [Category("")]
        [PropertyOrder(16)]
        [DisplayName("Time Start (UTC)")]
        [Prop(EditorType = EditorTypeEnum.Time)]
        public DateTime TimeStart { get { return this.timeStart; } set { if (!this.timeStart.Equals(value)) { this.timeStart = value; OnPropertyChanged(mo.TimeStart); } } }

        [Category("")]
        [DisplayName("Time End (UTC)")]
        [PropertyOrder(17)]
        [Prop(EditorType = EditorTypeEnum.Time)]
        public DateTime TimeEnd { get { return this.timeEnd; } set { if (!this.timeEnd.Equals(value)) { this.timeEnd = value; OnPropertyChanged(mo.TimeEnd); } } }

        [Category("")]
        [DisplayName("Manual Download")]
        [PropertyOrder(15)]
        [Prop(EditorType = EditorTypeEnum.Button)]
        public string TriggerDownload { get { return this.triggerDownload; } set { if (!(this.triggerDownload == value || (value != null && value.Equals(this.triggerDownload, StringComparison.Ordinal)))) { this.triggerDownload = value; OnPropertyChanged(mo.TriggerDownload); } } }

        
        /// <summary>
        /// Cancels the current flow, if one was started, with a user-stop message.
        /// </summary>
        internal void StopFlow()
        { 
                if (flow != null)
                    flow.Cancel("User has stopped the service");
        }

        [Browsable(false)]
        public Logger Log => flow != null ? flow.Log : null;
            

        /// <summary>
        /// Log is derived from this property, so a change here also raises a change for Log.
        /// </summary>
        Flow flow
        {
            get => this.flow1;
            set { if (!Equals(this.flow1, value)) { this.flow1 = value; OnPropertyChanged(mo.Log); OnPropertyChanged(mo.flow); } }
        }

        #endregion

        /// <summary>
        /// Replaces any previous flow with a new one each call and starts it at the end. gotaccess
        /// is captured by the Init closure, so it survives repeated Init calls of this flow and the
        /// remote check is skipped once it has succeeded.
        /// </summary>
        internal void StartFlow()
        {
            this.flow = new Flow(@"Remote Selections");
            bool gotaccess = false;
            flow.Steps = new System.Collections.Generic.List<FlowStep> {
                new FlowStep()
                {
                    Init = o=>
                    {
                        if (!gotaccess)
                        {
                            gotaccess = CheckAuthentication();
                        }

                        if (!gotaccess)
                        {
                            o.StopAndComplete();
                            o.Flow.Cancel("User authentication failed. Service is stopped");
                           
                            this.Enabled = false;
                        }

                        
                        // Only times of day are compared. At 12:00 with the defaults, spanStart is
                        // +1.5h and spanEnd is -2.5h, so ok is true. At exactly 10:30, spanStart
                        // is 0, so the start instant is excluded. If TimeStart is later than
                        // TimeEnd, ok can never be true.
                        var spanStart = Form1.Now().TimeOfDay.Subtract(TimeStart.TimeOfDay);
                        var spanEnd = Form1.Now().TimeOfDay.Subtract(TimeEnd.TimeOfDay);

                        var ok = spanStart.TotalSeconds > 0 && spanEnd.TotalSeconds < 0;
                        

                        if(!ok)
                        {
                            flow.Log.AddUserLog("Outside the time range for downloading");
                            // A positive spanEnd means the end time has passed today, e.g. 15:00
                            // gives +0.5h, so the flow is cancelled and the service disabled.
                            // Before the start time, it only logs and returns false.
                            if(spanEnd.TotalSeconds > 0)
                            {
                                o.StopAndComplete();
                                o.Flow.Cancel("The Cut-off time for downloading selections is over. Service is stopped");
                                
                                this.Enabled = false;
                                
                            }
                            return false;
                        }
                        else if (Form1.maingridviewstatic().RowCount == 0)
                        {
                            flow.Log.AddUserLog("No markets have been loaded");
                            return false;
                        }
                        else if (!Form1.AllMarketsLoaded)
                        {
                            flow.Log.AddUserLog("Not all markets have been loaded yet");
                            return false;
                        }
                        else return true;
                    },
                    Action = o =>
                    {
                        // The download result is not awaited here; its Completed event is handed
                        // to resultHandler through WaitEvent.
                        var result = RemoteSelectionsCommon.DownloadRemoteSelection(Form1.InO.GetRemoteSelectionsOpt(0));
                        if (result.Success)
                        {
                            Func<object, bool> resultHandler = delegate (object sender)
                            {
                                // The handler returns false on a failed download, after logging
                                // any message. It returns true only when at least one selection
                                // was added.
                                var selectionResult = sender as RemoteSelectionsCommon.RemoteSeletionResult;
                                if (!selectionResult.Success)
                                {
                                    if (!string.IsNullOrEmpty(selectionResult.Message))
                                        o.Log.AddUserLog(selectionResult.Message);
                                    return false;
                                }
                                else
                                {
                                    if (RemoteSelectionsCommon.Current != null)
                                    {
                                        // Rows without a selection, and rows whose selection is an
                                        // AfterDueTime marker, are dropped before matching.
                                        var selections = RemoteSelectionsCommon.Current.Rows
                                                .Where(p => (p.UserSelection != null && !(p.UserSelection is RemoteSelectionsCommon.AfterDueTime)))
                                                .Select(p => p.UserSelection).ToList();

                                        var addedSels = Form1.UseMatchedSelections(selections, RemoteSelectionsCommon.Current, false);
                                        // The grid load and layout change run through Invoke so
                                        // they execute on the main form's UI thread. The grid is
                                        // loaded only the first time the result group becomes
                                        // visible.
                                        Form1.mainform.Invoke(new MethodInvoker(() =>
                                        {
                                            if (!Form1.mainform.remoteselectionresultControlGroup.Visible)
                                            {
                                                Form1.mainform.remoteSelectionsGridControl_Load(null, null);
                                                Form1.mainform.remoteselectionresultControlGroup.Visibility = LayoutVisibility.Always;
                                            }
                                        }));

                                        // Produces text such as "3 selections added.Service
                                        // terminated" when selections were added, or "0 selections
                                        // added." otherwise.
                                        o.Log.AddUserLog((addedSels != null ? addedSels.Count.ToString() + " selections added." : "") +
                                         (addedSels != null && addedSels.Count > 0 ? "Service terminated" : ""));

                                        if (addedSels.Count > 0)
                                        {
                                            // Adding any selection disables the service.
                                            this.Enabled = false;
                                            return true;
                                        }
                                    }
                                    return false;
                                }
                            };
                            o.WaitEvent(result, "Completed", resultHandler);
                        }
                        return false;
                    }
                },
                new FlowStep()
                {
                    Init = o => 
                    { 
                        // Passes only when every row of the current result has a UserSelection. A
                        // partial match cancels the flow and disables the service, and a null
                        // result just returns false.
                        if(RemoteSelectionsCommon.Current != null)
                        {
                            var matched = RemoteSelectionsCommon.Current.Rows.FindAll(p => p.UserSelection != null);
                            if(matched.Count != RemoteSelectionsCommon.Current.Rows.Count)
                            {
                                flow.Cancel("Cannot match all selections");
                                this.Enabled = false;
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        } else
                            return false;
                    },
                    Action = o=> { return true; }
                    

                }
            };
            flow.Start();
        }


        #region CheckAuthentication

        /// <summary>
        /// Returns true only when authentication is required, both the check URL and the user
        /// identification are non-empty, and the synchronous response text is exactly "1". Any
        /// other case returns false.
        /// </summary>
        public bool CheckAuthentication()
        {
            if (this.RequiresAuthentication)
            {
                if (!string.IsNullOrEmpty(this.CheckUrlOneZero) && !string.IsNullOrEmpty(this.UserIdentificationDescription))
                {
                    Downloader d = new Downloader(frmLogin.webProxy, true);
                    // The user identification is inserted into the URL's {0} slot.
                    d.CustomUrl = String.Format(this.CheckUrlOneZero, this.UserIdentificationDescription);
                    return d.GetDataSync("") == "1";
                } else
                {
                    return false;
                }
            }
            else
                return false;
        }

        #endregion

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = this.PropertyChanged;
            if (handler != null) handler(this, eventArgs);
        }
    }
}
