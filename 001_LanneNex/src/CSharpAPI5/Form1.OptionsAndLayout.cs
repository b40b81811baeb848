/*
 * Connects the form's option editors to the loaded options object InO, refreshes the session token
 * on a timer, strips borders and padding from layout controls, and manages the time-zone picker,
 * the connection status item and the ribbon glyphs. LoadNewOptions must run before
 * AfterLoadNewOptions, because the second binds every grid to the InO that the first builds and
 * subscribes to its change events. Property changes then fan out by name to the ribbon, the time
 * display, the logging flag and the wallet handlers. TIMEZONE is an index into
 * TimeZoneInformation.TimeZoneNames, shared by PopulateTimezones, the bar combo and SetTimeZone.
 * The keep-alive handler overwrites Constants.sessionToken, which its next request sends back.
 */
#pragma warning disable 168

using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics.PerformanceData;
using System.ServiceModel.Channels;

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Timers;

using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Columns;
using LanneNex;
using Api_ng_sample_code.TO;
using System.Collections.Concurrent;

using Wintellect.PowerCollections;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Dictionary = System.Collections.Generic.Dictionary<string, string>;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Threading.Tasks.Dataflow;
using CSharpAPI5.WJS.Utils;
using System.Net.Http;

using CSharpAPI5.Utils;

namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region KeepAlive
        /// <summary>
        /// Attaches the handler and enables the timer. TimeSpan(0, 0, 50, 0) is 0 days, 0 hours, 50
        /// minutes and 0 seconds, so Interval is 3,000,000 ms.
        /// </summary>
        private void StartKeepAlive()
        {
            _keepAliveTimer.Elapsed += OnKeepAliveTimer;
            _keepAliveTimer.Interval = new TimeSpan(0, 0, 50, 0).TotalMilliseconds;
            _keepAliveTimer.Enabled = true;
        }

        /// <summary>
        /// Runs on a timer thread rather than the UI thread. It POSTs an empty body carrying the
        /// current token and reads a JSON object whose "token" value becomes the new
        /// Constants.sessionToken. Any failure is logged and leaves the old token in place: a bad
        /// URL, a network error, or a missing "status" or "token" key.
        /// </summary>
        private void OnKeepAliveTimer(object source, ElapsedEventArgs e)
        {
            WebRequest httpWReq = null;
            var status = "";
            try
            {
                // new Uri throws on a malformed setting, and the catch below handles it.
                string URL = LanneNex.Settings1.Default.BETFAIR_KEEPALIVE_URL;
                httpWReq = WebRequest.Create(new Uri(URL));
                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/json-rpc";
                // ContentLength is set to zero before any header is added, because the request has
                // no body stream at all.
                httpWReq.ContentLength = 0;  // an empty POST; Mono sends no length otherwise (411)
                ((HttpWebRequest)httpWReq).Accept = "application/json";
                httpWReq.Headers.Add(HttpRequestHeader.AcceptCharset, "ISO-8859-1,utf-8");
                httpWReq.Headers.Add("X-Authentication", Constants.sessionToken);
                httpWReq.Headers.Add("Accept-Encoding", "gzip,deflate,sdch");
                // A null Proxy sends the request directly and bypasses any system proxy.
                httpWReq.Proxy = null;
                ((HttpWebRequest)httpWReq).KeepAlive = true;
                ((HttpWebRequest)httpWReq).ServicePoint.Expect100Continue = false;
                ((HttpWebRequest)httpWReq).AutomaticDecompression = DecompressionMethods.GZip |
                                                                    DecompressionMethods.Deflate;
                // The application header is added only when an id is configured, so an empty appId
                // sends the token alone.
                if (!string.IsNullOrEmpty(Constants.appId))
                {
                    httpWReq.Headers.Add("X-Application", Constants.appId);
                }
                using (var response = httpWReq.GetResponse())
                using (var sReader = new StreamReader(response.GetResponseStream()))
                {
                    var respJsonString = sReader.ReadToEnd();
                    // The response is read as flat string pairs.
                    var result = JsonConvert.DeserializeObject<Dictionary<string, string>>(respJsonString);
                    // "status" is read before "token", so a reply without "status" throws here and
                    // the token is not replaced.
                    status = "Status: " + result["status"];
                    Constants.sessionToken = result["token"];
                }
            }
            catch (Exception ex)
            {
                Utils.Utilities.Exc(ex);
            }
        }
        #endregion

        /// <summary>
        /// Static so that the BAD_CONNECTION branch of the change handler in AfterLoadNewOptions
        /// can call it. It shows the OK caption and glyph when the flag is false and the problem
        /// pair otherwise.
        /// </summary>
        public static void UpdateConnectionInfo()
        {
            if (!InO.BetOpt.BAD_CONNECTION)
            {
                GetThisForm().serverstatus_barItem.Caption = "Connection OK";
                GetThisForm().serverstatus_barItem.Glyph = GetImage("OK", false);
            }
            else
            {
                GetThisForm().serverstatus_barItem.Caption = "Connection Problems";
                GetThisForm().serverstatus_barItem.Glyph = GetImage("problem", false);
            }
        }

        private void HideGridLines(DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
        }

        /// <summary>
        /// Callers pass a grid's Parent cast with "as", which is null when the parent is not a
        /// LayoutControl. That is why null returns early. Only items that are LayoutControlGroup
        /// are flattened, and any other item is left as it is.
        /// </summary>
        private void DoLayoutControl(DevExpress.XtraLayout.LayoutControl lcontrol)
        {
            if (lcontrol == null) return;
            lcontrol.Padding = new System.Windows.Forms.Padding(0);
            foreach (var item in lcontrol.Items)
            {
                if (item is DevExpress.XtraLayout.LayoutControlGroup)
                {
                    DoLayoutControlGroup(item as DevExpress.XtraLayout.LayoutControlGroup);
                }
            }
        }
        /// <summary>
        /// Hides the group frame but keeps item indents, then zeroes both the outer padding and the
        /// spacing between items so the group adds no space of its own.
        /// </summary>
        private void DoLayoutControlGroup(DevExpress.XtraLayout.LayoutControlGroup g)
        {
            g.GroupBordersVisible = false;
            g.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            g.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            g.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
        }

        /// <summary>
        /// Applies a compact look to the three known grid types and leaves any other type
        /// untouched. Stake plan and strategy grids get rows at least 25 high and a font one point
        /// below DefaultFontSize. OptionsGrid gets rows of 20 and a font three points below, so a
        /// DefaultFontSize of 10 gives 9 and 7. Every branch takes its font family from
        /// optionsGrid1.
        /// </summary>
        private void PrepareOptionsGrid(DevExpress.XtraEditors.XtraUserControl grid)
        {

            // Each branch also flattens the LayoutControl the grid sits in, if it sits in one.
            if (grid is StakePlansGrid)
            {
                ((StakePlansGrid)grid).PropertyGrid.OptionsView.MinRowAutoHeight = 25;
                ((StakePlansGrid)grid).Appearance.Font = new Font(optionsGrid1.Appearance.Font.FontFamily, DefaultFontSize - 1);
                ((StakePlansGrid)grid).PropertyGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                ((StakePlansGrid)grid).BorderStyle = System.Windows.Forms.BorderStyle.None;
                DoLayoutControl((((StakePlansGrid)grid).Parent as DevExpress.XtraLayout.LayoutControl));
            }
            else if (grid is StrategiesGrid)
            {
                ((StrategiesGrid)grid).PropertyGrid.OptionsView.MinRowAutoHeight = 25;
                ((StrategiesGrid)grid).Appearance.Font = new Font(optionsGrid1.Appearance.Font.FontFamily, DefaultFontSize - 1);
                ((StrategiesGrid)grid).PropertyGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                ((StrategiesGrid)grid).BorderStyle = System.Windows.Forms.BorderStyle.None;
                DoLayoutControl((((StrategiesGrid)grid).Parent as DevExpress.XtraLayout.LayoutControl));
            }
            else if (grid is OptionsGrid)
            {

                ((OptionsGrid)grid).PropertyGrid.OptionsView.MinRowAutoHeight = 20;
                ((OptionsGrid)grid).Appearance.Font = new Font(optionsGrid1.Appearance.Font.FontFamily, DefaultFontSize - 3);
                ((OptionsGrid)grid).PropertyGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                ((OptionsGrid)grid).BorderStyle = System.Windows.Forms.BorderStyle.None;
                DoLayoutControl((((OptionsGrid)grid).Parent as DevExpress.XtraLayout.LayoutControl));
            }

        }

        /// <summary>
        /// The checked gallery item's caption is used as the skin name.
        /// </summary>
        private void ribbonGalleryBarItem1_GalleryItemCheckedChanged(object sender, DevExpress.XtraBars.Ribbon.GalleryItemEventArgs e)
        {
            try
            {
                DefaultSkinName = e.Item.Caption;
            }
            catch (Exception ex)
            {
                Utils.Utilities.Exc(ex);
            }
        }
        /// <summary>
        /// SkinHelper fills both the ribbon gallery and the popup menu with the available skins.
        /// </summary>
        void AddThemeChooser(DevExpress.XtraBars.RibbonGalleryBarItem ribbonGalleryBarItem1, PopupMenu popupmenuGallery)
        {
            ribbonGalleryBarItem1.Caption = "saasdasdSA";
            DevExpress.XtraBars.Helpers.SkinHelper.InitSkinGallery(ribbonGalleryBarItem1, true);
            DevExpress.XtraBars.Helpers.SkinHelper.InitSkinPopupMenu(popupmenuGallery);
        }

        /// <summary>
        /// Binds every option grid to the current static InO, hooks the extra-scenarios editor and
        /// the property-change dispatch, then applies the time zone. When initial is true the
        /// time-zone combo is not repopulated; SetTimeZone runs in both cases. Any exception is
        /// logged, and the rest of the binding is skipped.
        /// </summary>
        public static void AfterLoadNewOptions(bool initial)
        {
            try
            {
                Form1 f = GetThisForm();

                // Every grid below shares this one persistent repository.
                f.seloptions.PersistentRepository = f.persistentRepository1;
                // The grid asks for its object through this callback. Because the lambda reads the
                // static InO when it is called, the grid sees whatever InO holds at that moment.
                f.seloptions.NeedsSelectedObject -= (_sender, _value) => { return InO.GetSelOpt(_value); };
                f.seloptions.NeedsSelectedObject += (_sender, _value) => { return InO.GetSelOpt(_value); };
                f.seloptions.OptionsType = typeof(SelectionsOptions);
                f.seloptions.InvalidateGrid();
                f.seloptions.InO = InO;

                // a button for extra scenarios
                RepositoryItemButtonEdit scenarioedit = f.seloptions.PropertyGrid.RepositoryItems.Add("ButtonEdit") as RepositoryItemButtonEdit;
                scenarioedit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
                scenarioedit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                f.seloptions.PropertyGrid.GetRowByFieldName("EXTRA_SCENARIOS_DETAILS").Properties.RowEdit = scenarioedit;

                f.bbiResetKeptWallet.Visibility = BarItemVisibility.Never;
                // Full logging is on exactly when OPTIMIZATION_MODE is off, and the
                // OPTIMIZATION_MODE branch below keeps this in step.
                logfull = !f.seloptions.InO.BetOpt.OPTIMIZATION_MODE;

                // Dispatches on the changed property's name. The first test stands apart from the
                // else-if chain, so a VIRTUAL_WALLET change both hides the reset button and
                // reaches the virtual-wallet branch further down.
                InO.PropertyChanged += new PropertyChangedEventHandler(delegate (object o, PropertyChangedEventArgs a)
                {
                    try
                    {
                        if (a.PropertyName == "VIRTUAL_WALLET" || a.PropertyName == "KEEP_BOT_WALLET")
                        {
                            f.bbiResetKeptWallet.Visibility = BarItemVisibility.Never;
                        }
                        if (a.PropertyName == "EXTRA_SCENARIOS_DETAILS")
                        {
                            f.seloptions.PropertyGrid.FocusNext();
                        }
                        else if (a.PropertyName == "TIMEZONE")
                        {
                            // The time zone is applied before the main grid refreshes, so the
                            // refreshed rows use the new zone.
                            f.SetTimeZone();
                            maingridviewstatic().RefreshData();
                        }
                        else if (a.PropertyName == "OPTIMIZATION_MODE")
                        {
                            logfull = !f.seloptions.InO.BetOpt.OPTIMIZATION_MODE;
                        }
                        else if (a.PropertyName == "StakePlan")
                        {
                            // The chosen plan starts afresh, as the active plan does at the start.
                            if (StakePlans.ContainsKey(InO.StakePlanType)) StakePlans[InO.StakePlanType].init();
                            // Stake-plan changes are also handed to the form's own stake-plan
                            // handler.
                            f.SPInO_PropertyChanged(o, a);
                        }
                        else if (a.PropertyName == "VIRTUAL_WALLET" || a.PropertyName == "VIRTUAL_WALLET_UK")
                        {
                            f.virtual_wallet_Click(null, null);
                        }
                        else if (a.PropertyName == "BAD_CONNECTION")
                        {
                            UpdateConnectionInfo();
                        }
                        else if (a.PropertyName == "BET_TYPE")
                        {
                            // BeginInvoke queues the update on the thread that owns the ribbon and
                            // returns without waiting. A BET_TYPE of 0 shows BACK in
                            // PriceBackColor, and any other value shows LAY in PriceLayColor.
                            var ribbonc = GetThisForm().Ribbon;
                            ribbonc.BeginInvoke(new MethodInvoker(() =>
                            {
                                try
                                {
                                    ribbonc.PageCategories.GetCategoryByName("BetType").Color = InO.BetOpt.BET_TYPE == 0
                                    ? PriceBackColor
                                    : PriceLayColor;
                                    ribbonc.PageCategories.GetCategoryByName("BetType").Text = InO.BetOpt.BET_TYPE == 0 ? "BACK" : "LAY";
                                }
                                catch (Exception ex)
                                {
                                    Utils.Utilities.Exc(ex);
                                }
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.Utilities.Exc(ex);
                    }
                });

                // Applies the current wallet state once, before any change event has fired.
                f.virtual_wallet_Click(null, null);

                // Stake-plan property changes go to the same handler as the StakePlan branch
                // above.
                InO.SPPropertyChanged += f.SPInO_PropertyChanged;

                // Builds the cell text from the current selection's details. The count is the
                // number of comma-separated fields divided by three with integer division:
                // "a,b,c,d,e,f" gives 2, seven fields also give 2, and an empty string gives 0. It
                // also sets button 1 to Right while extra scenarios are on and to Combo while they
                // are off. A null details string shows the "none" text without changing the
                // buttons.
                scenarioedit.CustomDisplayText += new CustomDisplayTextEventHandler(delegate (object o, CustomDisplayTextEventArgs a)
                {
                    try
                    {
                        string x = InO.GetSelOpt(-1).EXTRA_SCENARIOS_DETAILS;
                        if (x != null)
                        {
                            if (InO.GetSelOpt(-1).EXTRASCENARIOS)
                            {
                                a.DisplayText = (x.Split(',').Length / 3).ToString() + " extra scenarios";
                                if (scenarioedit.Buttons.Count == 2) if (scenarioedit.Buttons[1].Kind != ButtonPredefines.Right) { scenarioedit.Buttons.RemoveAt(1); scenarioedit.Buttons.Add(new EditorButton(ButtonPredefines.Right)); }
                            }
                            else
                            {
                                a.DisplayText = "No extra scenarios";
                                if (scenarioedit.Buttons.Count == 2) if (scenarioedit.Buttons[1].Kind != ButtonPredefines.Combo) { scenarioedit.Buttons.RemoveAt(1); scenarioedit.Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
                            }
                        }
                        else a.DisplayText = "No extra scenarios";
                    }
                    catch (Exception ex)
                    {
                        Utils.Utilities.Exc(ex);
                    }
                });

                // A Close button opens the scenarios form. Right turns extra scenarios off, and
                // Combo turns them on. After a toggle, the next display pass swaps the button to
                // match the new state.
                scenarioedit.ButtonClick += new ButtonPressedEventHandler(delegate (object o, ButtonPressedEventArgs a)
                {
                    try
                    {
                        f.seloptions.PropertyGrid.FocusedRow = f.seloptions.PropertyGrid.GetRowByFieldName("EXTRA_SCENARIOS_DETAILS");
                        if (a.Button.Kind == ButtonPredefines.Close)
                        {
                            f.extrascenarios_form();
                        }
                        else if (a.Button.Kind == ButtonPredefines.Right)
                        {
                            InO.GetSelOpt(-1).EXTRASCENARIOS = false;
                            f.seloptions.PropertyGrid.FocusNext();
                        }
                        else if (a.Button.Kind == ButtonPredefines.Combo)
                        {
                            InO.GetSelOpt(-1).EXTRASCENARIOS = true;
                            f.seloptions.PropertyGrid.FocusNext();
                        }
                        // This FocusNext runs for every button kind, so the toggle branches move
                        // focus twice.
                        f.seloptions.PropertyGrid.FocusNext();
                    }
                    catch (Exception ex)
                    {
                        Utils.Utilities.Exc(ex);
                    }
                });




                // Remote selections, market options and the three single-object grids below follow
                // the same binding pattern as seloptions.
                f.RemoteSelectionsGrid.PersistentRepository = f.persistentRepository1;
                f.RemoteSelectionsGrid.NeedsSelectedObject -= (_sender, _value) => { return InO.GetRemoteSelectionsOpt(_value); };
                f.RemoteSelectionsGrid.NeedsSelectedObject += (_sender, _value) => { return InO.GetRemoteSelectionsOpt(_value); };
                f.RemoteSelectionsGrid.OptionsType = typeof(RemoteSelections);
                f.RemoteSelectionsGrid.InvalidateGrid();
                f.RemoteSelectionsGrid.InO = InO;


                f.MarketOptionsGrid.PersistentRepository = f.persistentRepository1;
                f.MarketOptionsGrid.NeedsSelectedObject -= (_sender, _value) => { return InO.GetMarketOpt(_value); };
                f.MarketOptionsGrid.NeedsSelectedObject += (_sender, _value) => { return InO.GetMarketOpt(_value); };
                f.MarketOptionsGrid.OptionsType = typeof(MarketOptions);
                f.MarketOptionsGrid.InvalidateGrid();
                f.MarketOptionsGrid.InO = InO;


                // For this grid and the next two, the callback ignores the requested value and
                // always returns the same InO member. PerEvent is set to false for each of them.
                f.optionsGrid1.PersistentRepository = f.persistentRepository1;
                f.optionsGrid1.NeedsSelectedObject -= (_sender, _value) => { return InO.BetOpt; };
                f.optionsGrid1.NeedsSelectedObject += (_sender, _value) => { return InO.BetOpt; };
                f.optionsGrid1.PerEvent = false;
                f.optionsGrid1.InvalidateGrid();
                f.optionsGrid1.InO = InO;

                f.optionsGrid2.PersistentRepository = f.persistentRepository1;
                f.optionsGrid2.NeedsSelectedObject -= (_sender, _value) => { return InO.BetOptTop; };
                f.optionsGrid2.NeedsSelectedObject += (_sender, _value) => { return InO.BetOptTop; };
                f.optionsGrid2.PerEvent = false;
                f.optionsGrid2.InvalidateGrid();
                f.optionsGrid2.InO = InO;


                f.stopOptionsGrid.PersistentRepository = f.persistentRepository1;
                f.stopOptionsGrid.NeedsSelectedObject -= (_sender, _value) => { return InO.StopOpt; };
                f.stopOptionsGrid.NeedsSelectedObject += (_sender, _value) => { return InO.StopOpt; };
                f.stopOptionsGrid.PerEvent = false;
                f.stopOptionsGrid.InvalidateGrid();
                f.stopOptionsGrid.InO = InO;


                // Stake plan and strategy grids get no selection callback, only the repository and
                // InO.
                f.stakePlansGrid1.PersistentRepository = f.persistentRepository1;
                f.stakePlansGrid1.InvalidateGrid();
                f.stakePlansGrid1.InO = InO;

                f.strategiesGrid.PersistentRepository = f.persistentRepository1;
                f.strategiesGrid.InvalidateGrid();
                f.strategiesGrid.InO = InO;


                // Runs after every grid has been bound, passing on whether this is the first load.
                InO.RegisterEvents(initial);

                // A TIMEZONE of 0 is replaced by the last index whose name equals the local
                // standard name. If there is no match, 34 is used when the list has more than 34
                // names and 0 otherwise: with 100 names and no match, 34 is used. A local zone
                // found at index 0 also leaves 0.
                if (InO.TIMEZONE == 0)
                {
                    var d = Array.LastIndexOf(TimeZoneInformation.TimeZoneNames, TimeZone.CurrentTimeZone.StandardName); if (d == -1) { if (TimeZoneInformation.TimeZoneNames.Length > 34) d = 34; else d = 0; }
                    InO.TIMEZONE = d;
                }

                InO.PropertyChanged += new PropertyChangedEventHandler(f.InO_PropertyChanged);

                if (!initial)
                {
                    f.PopulateTimezones();
                }
                f.SetTimeZone();
            }
            catch (Exception ex)
            {
                Utils.Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Reads a saved options file into the static InO and rebuilds the stake plan and strategy
        /// objects from their stored settings. It then picks the active ones by matching class
        /// name.
        /// </summary>
        public static void LoadNewOptions(string filename)
        {
            try
            {
                //Read saved Options
                InO = (Options)LanneNex.PropertiesClass.FromString(File.ReadAllText(filename), typeof(Options));
                //Load user StakePlans Options
                InO.SPOptWithAttributes = LanneNex.Stake_Plans.SPropertiesClass.CreateExistingStakePlans<LanneNex.Stake_Plans.StakePlanPropertiesClass>(InO.SPOpt);
                InO.StrategyOptWithAttributes = LanneNex.Stake_Plans.SPropertiesClass.CreateExistingStakePlans<LanneNex.Stake_Plans.Strategy>(InO.StrategyOpt);

                //Select StakePlan Options
                InO.StakePlan = InO.SPOptWithAttributes.Find(p => p.Key.GetType().Name == InO.StakePlanName).Key.GetType();
                InO.Strategy = InO.StrategyOptWithAttributes.Find(p => p.Key.GetType().Name == InO.StrategyName).Key.GetType();
                // A file without schedule settings gets default ones.
                if (InO.ScheduleOptions == null) InO.ScheduleOptions = new ScheduleOptions();
            }
            catch (Exception ex)
            {
                Utils.Utilities.Exc(ex);
                // Unlike the other handlers in this file, this one rethrows after logging, so the
                // caller sees that the load failed.
                throw ex;
            }
        }

        /// <summary>
        /// Fills the combo with display names in the same order as TimeZoneNames, so a combo index
        /// equals a TIMEZONE value. An out-of-range TIMEZONE falls back to 0: with 50 items, a
        /// value of 60 becomes 0.
        /// </summary>
        void PopulateTimezones()
        {
            try
            {
                repositoryItemComboBox3.Items.Clear();
                // Iterates through all available time zone names.
                foreach (string timeZoneName in TimeZoneInformation.TimeZoneNames) repositoryItemComboBox3.Items.Add(TimeZoneInformation.GetTimeZone(timeZoneName).DisplayName);
                timezonesBarEditItem.Width = 300;
                if (repositoryItemComboBox3.Items.Count <= InO.TIMEZONE) InO.TIMEZONE = 0;
                timezonesBarEditItem.EditValue = repositoryItemComboBox3.Items[InO.TIMEZONE];
                timezonesBarEditItem.EditValueChanged += new EventHandler(delegate (object o, EventArgs p)
                {
                    try
                    {
                        // A value that is not in the list gives IndexOf -1, which is stored as is.
                        InO.TIMEZONE = repositoryItemComboBox3.Items.IndexOf(timezonesBarEditItem.EditValue);
                    }
                    catch (Exception ex)
                    {
                        Utils.Utilities.Exc(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Utils.Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Measures each combo item with a screen Graphics and returns the widest width plus 20.
        /// Widths of 80.4 and 120.7 give 140. When nothing is selected, the NullText width replaces
        /// the item maximum, even a larger one. Any failure, including an Edit that is not a combo
        /// box, returns 20.
        /// </summary>
        private int getMaxWidth(BarEditItem editItem)
        {
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    var check = (RepositoryItemComboBox)editItem.Edit;
                    var cip = check.Items;
                    float currWidth;
                    float maxWidth = 0;
                    foreach (var t in cip)
                    {
                        currWidth = g.MeasureString(t.ToString(), editItem.Font).Width;
                        if (currWidth > maxWidth) maxWidth = currWidth;
                    }
                    if (editItem.EditValue == null)
                    {
                        maxWidth = g.MeasureString(check.NullText, editItem.Font).Width;
                    }
                    return (int)maxWidth + 20;
                }
            }
            catch (Exception ex)
            {
                Utils.Utilities.Exc(ex);
            }
            return 20;
        }

        /// <summary>
        /// Only items that host a control are switched; empty space and other items are skipped.
        /// </summary>
        private void LayoutControlGroupEnable(DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup, bool enabled)
        {
            try
            {
                layoutControlGroup.Items.Cast<DevExpress.XtraLayout.BaseLayoutItem>()
                    .Where(k => k is DevExpress.XtraLayout.LayoutControlItem && (k as DevExpress.XtraLayout.LayoutControlItem).Control != null)
                    .ToList()
                    .ForEach(p => (p as DevExpress.XtraLayout.LayoutControlItem).Control.Enabled = enabled);
            }
            catch (Exception ex)
            {
                Utils.Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Holds the backslash-escaped zone prefix last built by SetTimeZone.
        /// </summary>
        public static string TMZLabel { get; set; }

        /// <summary>
        /// Queued on the ribbon's thread. It takes the display name of the zone at index TIMEZONE
        /// and keeps the text up to and including the first ")". For "(UTC+02:00) Sample" that is
        /// "(UTC+02:00)", and a name without ")" gives an empty prefix. An out-of-range index is
        /// caught and logged.
        /// </summary>
        void SetTimeZone()
        {
            ribbonControl1.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    timezonedisplayname = TimeZoneInformation.GetTimeZone(TimeZoneInformation.TimeZoneNames[InO.TIMEZONE]).DisplayName;
                    var displaytmz = timezonedisplayname.Substring(0, timezonedisplayname.IndexOf(")") + 1);
                    string tmzescaped = "";
                    // Each character gets a backslash so the mask treats it as literal text:
                    // "(UTC)" becomes "\(\U\T\C\)".
                    displaytmz.ToList().ForEach((p) => { tmzescaped += "\\" + p; }); // escape string for masking
                    (timeBarEditItem.Edit as RepositoryItemTextEdit).Mask.EditMask = "HH:mm:ss " + tmzescaped;
                    TMZLabel = tmzescaped;
                    timeBarEditItem.Hint = timezonedisplayname;
                }
                catch (Exception ex)
                {
                    Utils.Utilities.Exc(ex);
                }
            }));
        }



        /// <summary>
        /// Items that use LargeGlyph ask GetImage with true, and small Glyph items with false. If
        /// one lookup throws, the assignments after it are skipped and the error is logged.
        /// </summary>
        private void SetImages()
        {
            try
            {
                pdfBarButtonItem.Glyph = GetImage("file_extension_pdf", false);
                excelBarButtonItem.Glyph = GetImage("export_excel", false);
                StartButtonItem.LargeGlyph = GetImage("running", true);
                loadMarketsButtonItem.LargeGlyph = GetImage("loadraces", true);
                filterMarketsButtonItem.LargeGlyph = GetImage("advancedselect", true);
                MenuPathBarButtonItem.LargeGlyph = GetImage("menupath", true);
                exporttoexcel.LargeGlyph = GetImage("saveexport", true);
                openViewsBarButtonItem.LargeGlyph = GetImage("showview", true);
                barButtonItem9.LargeGlyph = GetImage("scheduletask", true);
                RestoreViewsBarButtonItem.LargeGlyph = GetImage("restorelayout", true);
                importSelectionsBarButtonItem.LargeGlyph = GetImage("import", true);
                exportSelectionsBarButtonItem.LargeGlyph = GetImage("export", true);
                manualBarButtonItem.LargeGlyph = GetImage("help", true);
                saveSettingsBarButtonItem.LargeGlyph = GetImage("saveexport", true);
                registerBarButtonItem.LargeGlyph = GetImage("activationkey", true);
                launchNewInstanceBarButtonItem.LargeGlyph = GetImage("launchnewinstance", true);
                loadSettingsBarButtonItem.LargeGlyph = GetImage("loadsettings", true);
                renameBarButtonItem.LargeGlyph = GetImage("renameinstance", true);
                timezonesBarEditItem.Glyph = GetImage("timezone", false);
                SupportBarButtonItem.LargeGlyph = GetImage("help", true);
                reviewHistoryBarEditItem.Glyph = GetImage("reviewpl", false);
            }
            catch (Exception ex)
            {
                Utils.Utilities.Exc(ex);
            }

        }
    }
}
