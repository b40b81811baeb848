using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CSharpAPI5.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Internal;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraLayout;
using CSharpAPI5;
using DevExpress.XtraBars;


namespace LanneNex
{
    /// <summary>
    /// The static members (allmarkets, AllowedMarkets, SoccerMarkets, LoadHeadless,
    /// GetAllMarketsBothExchanges) are shared by every instance and by the headless path. Opening
    /// the form outside select mode replaces allmarkets with a new empty dictionary, which affects
    /// anything else reading it.
    /// </summary>
    public class FormMarkets : XtraFormShadow
    {
        /// <summary>
        /// Node that popupMenu1_CloseUp puts back as the focused node. It is restored only while
        /// NeedRestoreFocused is true, and barButtonItem_ItemClick sets that flag to false on every
        /// menu click.
        /// </summary>
        private TreeListNode SavedFocused;
        private bool NeedRestoreFocused;
        private CSharpAPI5.XButton Loadbutton;
        private CSharpAPI5.XButton Cancelbutton;
        /// <summary>
        /// Hidden in the constructor and kept among the layout's hidden items. Its Click handler,
        /// loadAllButton_Click, is still called from code by CheckIfAllMarketsAreFetched to load
        /// every event type.
        /// </summary>
        private SimpleButton loadAllButton;
        /// <summary>
        /// Hidden and disabled in the constructor. Its CheckedChanged handler is the only code that
        /// changes CheckOnlyNotHiddenMarkets, which otherwise stays true.
        /// </summary>
        private CheckButton checkVisibleMarketsOnlyButton;
        private PopupMenu popupMenu1;
        private BarButtonItem expandAllbarButtonItem;
        private BarButtonItem ExpandAllCheckedBarButtonItem;
        private BarManager barManager1;
        private Bar bar1;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem collapseAllbarButtonItem;
        private BarButtonItem collapseAllUncheckedbarButtonItem;
        private BarButtonItem uncheckAllbarButtonItem;
        private LayoutControl FormMarketsConvertedLayout;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter1;
        private CheckEdit BSPCheckEdit;
        /// <summary>
        /// Gets a Delete button in the constructor, but both the editor and its layout item are
        /// hidden, and no filter code reads its value.
        /// </summary>
        private SpinEdit MaxWinnersSpinEdit;
        private CheckedComboBoxEdit EventTypesCheckedComboBoxEdit;
        private CheckedComboBoxEdit CountriesCheckedComboBoxEdit;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem10;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem7;
        private SplitterItem splitterItem1;
        private LayoutControlGroup layoutControlGroup2;
        private CheckedComboBoxEdit eventNamesComboBoxEdit;
        private CheckEdit winnerMarketsCheckEdit;
        private CheckEdit placeMarketsCheckEdit;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem14;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem12;
        private TreeListColumn EventsHier;
        private TreeListColumn MarketName;
        private TreeListColumn MarketBFHandle;
        private TreeListColumn StartDate;
        private TreeListColumn ExchangeId;
        private TreeListColumn Country;
        private TreeListColumn NumberOfWinners;
        private TreeListColumn BSPMarket;
        private TreeListColumn TurningInPlay;
        private TreeListColumn EventType;
        private TreeListColumn MenuPath;
        private CheckEdit fcMarketsCheckEdit;
        private LayoutControlItem layoutControlItem11;
        private CheckedComboBoxEdit soccerTypeComboBoxEdit;
        private LayoutControlGroup layoutControlGroup4;
        private LayoutControlItem layoutControlItem15;
        private EmptySpaceItem emptySpaceItem4;
        private TreeListColumn MarketName2;
        /// <summary>
        /// Unbound tree whose rows are built column by column by BFMarketToUnboundData. Top-level
        /// rows are event types, inner rows are menu levels, and leaves are markets. Its
        /// MarketBFHandle cell is the key used to match nodes against markets.
        /// </summary>
        private TreeList treeList1;
        private TreeListColumn DistanceStr;
        private TreeListColumn ExtraEventInfo;
        private TreeListColumn RaceNumber;
        private CheckedComboBoxEdit extraeventinfocheckedboxedit;
        private CheckedComboBoxEdit distancescheckboxedit;
        private CheckedComboBoxEdit racenumbercheckboxedit;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem18;
        private CheckEdit anyPlaceMarketsCheckEdit;
        private LayoutControlItem layoutControlItem19;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When true, the form edits the selection already in the main grid instead of loading new
        /// markets. Check boxes and the auto-filter row are shown, the three filter groups are
        /// hidden, the Load button reads "Select", and Loadbutton_Click closes with OK without
        /// fetching.
        /// </summary>
        public bool SelectMode { get; private set; }
        /// <summary>
        /// When true, loadAllButton_Click's completion presses Load by itself, and
        /// FetchMissingMarkets skips Form1.SaveOptions before closing.
        /// </summary>
        private bool AutoReload { get; set; }
        /// <summary>
        /// Market ids of main-grid rows marked Selected. It is captured only in select mode and
        /// stays null otherwise. FormMarkets_Load uses it to pre-check nodes, and Loadbutton_Click
        /// uses it to list the ids that were dropped.
        /// </summary>
        private List<int> CurrentSelected = null;
        /// <summary>
        /// Caches the tree's active criteria together with a TreeListFilterHelper built for it.
        /// treeList1_FilterNode rebuilds the helper only when ActiveFilterCriteria no longer equals
        /// the cached key, not once for every node it filters.
        /// </summary>
        private KeyValuePair<DevExpress.Data.Filtering.CriteriaOperator, TreeListFilterHelper> eval = default(KeyValuePair<DevExpress.Data.Filtering.CriteriaOperator, TreeListFilterHelper>);

        /// <summary>
        /// Markets keyed by event type id as text, for example "7". GetAllMarketsBothExchanges
        /// appends only to keys that already exist, so each caller pre-creates the keys it wants
        /// filled. The constructor (outside select mode), LoadHeadless and populateInSelectMode
        /// each replace it with a new dictionary.
        /// </summary>
        public static Dictionary<string, List<BFMarket>> allmarkets = new Dictionary<string, List<BFMarket>>();
        public FormMarkets(bool selectmode = false, bool autoreload = false)
        {
            // Any exception in the constructor is logged by Utilities.Exc and the form still
            // opens, possibly with only part of the set-up done.
            Icon=LanneNex.Properties.Resources.bot;
            try
            {
                AutoReload = autoreload;
                // Created before any node is built, because GetChildrenMarkets2 appends every
                // ACTIVE market to this list and Populatecommonfilters reads it to fill the
                // dropdowns.
                InitialAllowedMarkets = new List<BFMarket>();
                SelectMode = selectmode;
                // Sets the form font before InitializeComponent runs; the designer code then sets
                // AutoScaleMode to Font.
                this.Font = new Font(Form1.DefaultFont,9,FontStyle.Regular,GraphicsUnit.Point,161);
                InitializeComponent();
                if (SelectMode)
                {
                    Loadbutton.Text = "Select";
                    // Snapshot of the grid selection taken once, at construction. Later changes to
                    // mainDataSource are not seen by this form.
                    CurrentSelected = CSharpAPI5.Form1.mainDataSource.Where(p => p.Selected == true).Select(p => p.MarketId).ToList();
                }
                // Filtering and the auto-filter row start enabled only in select mode.
                // applycommonfilters and allowFilterButton_CheckedChanged later turn
                // EnableFiltering on in every mode.
                treeList1.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
                treeList1.OptionsBehavior.EnableFiltering = SelectMode;
                treeList1.OptionsView.ShowAutoFilterRow = SelectMode;
                checkVisibleMarketsOnlyButton.Enabled = false;
                treeList1.OptionsFilter.ShowAllValuesInFilterPopup = true;
                // Every column's filter popup becomes a checked list. Together with
                // ShowAllValuesInFilterPopup, the popup lists all values, not only those of rows
                // currently shown.
                treeList1.Columns.Cast<TreeListColumn>().ToList().ForEach (p =>p.OptionsFilter.FilterPopupMode = DevExpress.XtraTreeList.FilterPopupMode.CheckedList);
                // Checking a parent checks its whole subtree. treeList1_AfterCheckNode then
                // unchecks descendants tagged "hidden", so filtered-out markets do not get
                // selected with their parent.
                treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
                // Check boxes are shown only in select mode. In load mode, Loadbutton_Click
                // decides by node visibility instead, because the check state stays Unchecked.
                treeList1.OptionsView.ShowCheckBoxes = SelectMode;
                treeList1.OptionsBehavior.Editable = false;
                treeList1.OptionsView.ShowFocusedFrame = false;
                treeList1.OptionsView.ShowIndicator = false;
                treeList1.OptionsView.ShowRoot = true;
                treeList1.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.ShowAlways;
                // Sorting is disabled, so rows keep the order in which CreateTopLevelNodes and
                // CreateNodes2 added them.
                foreach (TreeListColumn c in treeList1.Columns)
                    c.OptionsColumn.AllowSort = false;
                // These three handlers are attached here and not in InitializeComponent.
                // BeforeExpand builds children lazily, FilterNode replaces the built-in filtering,
                // and AfterCheckNode removes hidden nodes from a recursive check.
                treeList1.BeforeExpand += new BeforeExpandEventHandler(treeList1_BeforeExpand);
                treeList1.FilterNode += new FilterNodeEventHandler(treeList1_FilterNode);
                treeList1.AfterCheckNode += new NodeEventHandler(treeList1_AfterCheckNode);
                checkVisibleMarketsOnlyButton.Visible = false;
                loadAllButton.Visible = false;
                // Cancel is the default result, so closing through Cancel or the window frame
                // reports Cancel. Only select-mode Load and the completion of FetchMissingMarkets
                // set OK.
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                // When no event types are known yet, a GetEventTypesTask runs synchronously before
                // the tree is built from Form1.EventTypes.
                if (Form1.EventTypes.Count == 0)
                {
                    var task = new GetEventTypesTask(true);
                    task.PerformTask();
                }
                // In select mode the dictionary and the nodes are built later, in FormMarkets_Load
                // through populateInSelectMode, from the grid's own markets.
                if (!SelectMode)
                {
                    FormMarkets.allmarkets = new Dictionary<string, List<BFMarket>>();
                    CreateTopLevelNodes(Form1.EventTypes, FormMarkets.allmarkets);
                }
                // Adds a Delete button that clears the countries. The five dependent lists are
                // rebuilt with false, which replaces their data sources without restoring saved
                // checks.
                CountriesCheckedComboBoxEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete));
                CountriesCheckedComboBoxEdit.Properties.ButtonClick += delegate (object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs p)
                {
                    try
                    {
                        if (p.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                        {
                            CountriesCheckedComboBoxEdit.SetEditValue(null);
                            populateEventNames(false);
                            PopulateSoccerNames(false);
                            PopulateDistances(false);
                            PopulateExtraInfo(false);
                            PopulateRaceNumber(false);
                        }
                    }
                    catch (Exception e)
                    {
                        Utilities.Exc(e);
                    }
                };
                // The same clear-and-rebuild as for countries, applied to event types, because
                // every dependent list is restricted to the selected types.
                EventTypesCheckedComboBoxEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete));
                EventTypesCheckedComboBoxEdit.Properties.ButtonClick += delegate (object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs p)
                {
                    try
                    {
                        if (p.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                        {
                            EventTypesCheckedComboBoxEdit.SetEditValue(null);
                            populateEventNames(false);
                            PopulateSoccerNames(false);
                            PopulateDistances(false);
                            PopulateExtraInfo(false);
                            PopulateRaceNumber(false);
                        }
                    }
                    catch (Exception e)
                    {
                        Utilities.Exc(e);
                    }
                };
                // The remaining Delete buttons clear only their own editor. Nothing depends on
                // these lists, so nothing else is rebuilt.
                eventNamesComboBoxEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete));
                eventNamesComboBoxEdit.Properties.ButtonClick += delegate (object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs p)
                {
                    try
                    {
                        if (p.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                        {
                            eventNamesComboBoxEdit.SetEditValue(null);
                        }
                    }
                    catch (Exception e)
                    {
                        Utilities.Exc(e);
                    }
                };
                extraeventinfocheckedboxedit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete));
                extraeventinfocheckedboxedit.Properties.ButtonClick += delegate (object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs p)
                {
                    try
                    {
                        if (p.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                        {
                            extraeventinfocheckedboxedit.SetEditValue(null);
                        }
                    }
                    catch (Exception e)
                    {
                        Utilities.Exc(e);
                    }
                };
                racenumbercheckboxedit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete));
                racenumbercheckboxedit.Properties.ButtonClick += delegate (object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs p)
                {
                    try
                    {
                        if (p.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                        {
                            racenumbercheckboxedit.SetEditValue(null);
                        }
                    }
                    catch (Exception e)
                    {
                        Utilities.Exc(e);
                    }
                };
                distancescheckboxedit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete));
                distancescheckboxedit.Properties.ButtonClick += delegate (object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs p)
                {
                    try
                    {
                        if (p.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                        {
                            distancescheckboxedit.SetEditValue(null);
                        }
                    }
                    catch (Exception e)
                    {
                        Utilities.Exc(e);
                    }
                };
                soccerTypeComboBoxEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete));
                soccerTypeComboBoxEdit.Properties.ButtonClick += delegate (object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs p)
                {
                    try
                    {
                        if (p.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                        {
                            soccerTypeComboBoxEdit.SetEditValue(null);
                        }
                    }
                    catch (Exception e)
                    {
                        Utilities.Exc(e);
                    }
                };
                // MaxWinnersSpinEdit gets a Delete button like the others, but it is hidden just
                // below and its layout item's Visibility is Never.
                MaxWinnersSpinEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete));
                MaxWinnersSpinEdit.Properties.ButtonClick += delegate (object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs p)
                {
                    try
                    {
                        if (p.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                        {
                            MaxWinnersSpinEdit.EditValue = null;
                        }
                    }
                    catch (Exception e)
                    {
                        Utilities.Exc(e);
                    }
                };
                MaxWinnersSpinEdit.Visible = false;
                // Select mode hides the common, racing and soccer filter groups in the layout's
                // customization list, leaving only the tree's own auto-filter row.
                if (SelectMode)
                {
                    layoutControlGroup2.HideToCustomization();
                    layoutControlGroup3.HideToCustomization();
                    layoutControlGroup4.HideToCustomization();
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        /// <summary>
        /// Chooses markets without any window. It fetches navigation data, keeps the ACTIVE markets
        /// and applies the saved LoadOptions in memory, then stores the result in
        /// Form1.SelectedDetailedMarkets. It always returns OK; a failure inside the fetch or the
        /// filters is logged, not thrown.
        /// </summary>
        public static System.Windows.Forms.DialogResult LoadHeadless()
        {
            // Same fallback as the constructor: event types are loaded synchronously when the list
            // is still empty.
            if (Form1.EventTypes.Count == 0)
            {
                var task = new GetEventTypesTask(true);
                task.PerformTask();
            }
            // Starts from every key of AllowedMarkets except "-1", which holds the shared
            // market-name list rather than an event type. int.Parse relies on every other key
            // being numeric text.
            var alleventtypes = new string[FormMarkets.AllowedMarkets.Keys.Count];
            FormMarkets.AllowedMarkets.Keys.CopyTo(alleventtypes, 0);
            var alleventtypes_i = new List<int?>();
            foreach (var eventtype in alleventtypes)
                if (eventtype != "-1")
                    alleventtypes_i.Add(int.Parse(eventtype));
            // Saved event types, when present, replace the full list. Distinct drops repeats; for
            // example [7, 7, 1] becomes [7, 1].
            if (Form1.InO.LoadOptions.EventTypes != null)
            {
                alleventtypes_i = new List<int?>();
                Form1.InO.LoadOptions.EventTypes.Distinct().ToList().ForEach(p => alleventtypes_i.Add(p));
            }
            // The dictionary is rebuilt with one empty list per requested type, because
            // GetAllMarketsBothExchanges adds markets only under keys that already exist.
            FormMarkets.allmarkets = new Dictionary<string, List<BFMarket>>();
            alleventtypes_i.ForEach(k =>
            {
                if (!FormMarkets.allmarkets.ContainsKey(k.ToString()))
                    FormMarkets.allmarkets.Add(k.ToString(), new List<BFMarket>());
            });
            // Passing null for results sends the OPEN markets of exchange 1 into allmarkets.
            FormMarkets.GetAllMarketsBothExchanges(alleventtypes_i.ToArray(), null);
            Form1.SelectedDetailedMarkets = new List<BFMarket>();
            // Flattens every type's list into one list, which the next two steps narrow.
            FormMarkets.allmarkets.ToList().ForEach(p => Form1.SelectedDetailedMarkets.AddRange(p.Value));
            // Keeps only markets that DecideAboutMarket rates ACTIVE, the same rule the tree uses
            // when it builds branches.
            Form1.SelectedDetailedMarkets = Form1.SelectedDetailedMarkets.FindAll(p => FormMarkets.DecideAboutMarket(p.EventsHier.ToList(), p.NamesHier.ToList(), p.Country) == FormMarkets.MarketAppearance.ACTIVE);
            // No tree is passed and ishl is true, so applycommonfilters filters
            // Form1.SelectedDetailedMarkets itself. Its RemoveAll calls act on that list directly,
            // and the list it returns replaces the reference.
            Form1.SelectedDetailedMarkets = applycommonfilters(null, null, true).ToList();
            return System.Windows.Forms.DialogResult.OK;
        }
        /// <summary>
        /// Fills the countries and event-type dropdowns, then the five racing and soccer lists,
        /// checks the items saved in LoadOptions, wires the change handlers, and applies the filter
        /// once. It reads InitialAllowedMarkets, so it runs only after the branches have been
        /// built.
        /// </summary>
        void Populatecommonfilters()
        {
            try
            {
                // Countries come from the loaded markets, excluding empty and null values. Any
                // saved country with no loaded market is appended afterwards, so a saved choice
                // still shows as checked.
                List<CheckedComboCollection> countries = new List<CheckedComboCollection>();
                List<string> allcountries =
                    (from c in InitialAllowedMarkets where c.Country != "" && c.Country != null select c.Country).Distinct().ToList();
                (from k in allcountries.Distinct().ToList() select k).ToList().ForEach(k => countries.Add(new CheckedComboCollection() { Display = k, Value = k }));
                (from p in Form1.InO.LoadOptions.Countries select p).ToList().ForEach(p =>
                {
                    if (!(from k in countries where k.Value == p select k).Any())
                        countries.Add(new CheckedComboCollection() { Display = p, Value = p });
                });
                // Display and Value are the CheckedComboCollection property names this editor
                // binds to.
                this.CountriesCheckedComboBoxEdit.Properties.DisplayMember = "Display";
                this.CountriesCheckedComboBoxEdit.Properties.ValueMember = "Value";
                this.CountriesCheckedComboBoxEdit.Properties.DataSource = countries;
                // SetEditValue with a comma-separated string checks the matching items; for
                // example, saved ["GB", "IE"] becomes "GB, IE".
                this.CountriesCheckedComboBoxEdit.SetEditValue(string.Join(", ", Form1.InO.LoadOptions.Countries.ToArray()));
                // In this list the event type id is the value and its name is the display text.
                EventTypesCheckedComboBoxEdit.Properties.DisplayMember = "Value";
                EventTypesCheckedComboBoxEdit.Properties.ValueMember = "Key";
                var eventshelper = (from k in CSharpAPI5.Form1.EventTypes.Cast<KeyValuePair<int, string>>() select k).ToList();
                // The name is looked up in Form1.EventTypes. For an unknown id, Find returns a
                // default pair, so the display is null. Anonymous objects compare by value, so
                // Distinct leaves one row per type.
                var alleventtypes = (from p in this.InitialAllowedMarkets select new { Key = p.EventType, Value = eventshelper.Find(k => k.Key == p.EventType).Value }).Distinct().ToList();
                EventTypesCheckedComboBoxEdit.Properties.DataSource = alleventtypes;
                var ev = new List<string>();
                // Only saved types that Form1.EventTypes still knows are re-checked; other saved
                // ids are left out of the edit value.
                Form1.InO.LoadOptions.EventTypes.ForEach(p => { if (Form1.EventTypes.ContainsKey(p)) ev.Add(p.ToString()); });
                EventTypesCheckedComboBoxEdit.SetEditValue(string.Join(", ", ev.ToArray()));
                // The handlers are attached after the initial SetEditValue calls, so filling the
                // editors does not pass through them and rewrite LoadOptions.
                CountriesCheckedComboBoxEdit.EditValueChanged += CountriesCheckedComboBoxEdit_EditValueChanged;
                EventTypesCheckedComboBoxEdit.EditValueChanged += EventTypesCheckedComboBoxEdit_EditValueChanged;
                // With true, each list also re-checks the saved LoadOptions values that still
                // exist in it.
                populateEventNames(true);
                PopulateDistances(true);
                PopulateExtraInfo(true);
                PopulateRaceNumber(true);
                PopulateSoccerNames(true);
                // These five editors share one handler, which finds the LoadOptions list to update
                // by comparing the sender.
                eventNamesComboBoxEdit.EditValueChanged += CheckedComboBoxEdit_EditValueChanged;
                soccerTypeComboBoxEdit.EditValueChanged += CheckedComboBoxEdit_EditValueChanged;
                distancescheckboxedit.EditValueChanged += CheckedComboBoxEdit_EditValueChanged;
                racenumbercheckboxedit.EditValueChanged += CheckedComboBoxEdit_EditValueChanged;
                extraeventinfocheckedboxedit.EditValueChanged += CheckedComboBoxEdit_EditValueChanged;
                // Each check edit is data-bound to its LoadOptions flag and also has a handler
                // below. The binding writes the flag, and the handler writes it again and re-runs
                // the filter.
                BSPCheckEdit.DataBindings.Add("EditValue", Form1.InO.LoadOptions, "BSP", false, DataSourceUpdateMode.OnPropertyChanged);
                placeMarketsCheckEdit.DataBindings.Add("EditValue", Form1.InO.LoadOptions, "PlaceMarkets", false, DataSourceUpdateMode.OnPropertyChanged);
                anyPlaceMarketsCheckEdit.DataBindings.Add("EditValue", Form1.InO.LoadOptions, "AnyPlaceMarkets", false, DataSourceUpdateMode.OnPropertyChanged);
                winnerMarketsCheckEdit.DataBindings.Add("EditValue", Form1.InO.LoadOptions, "WinnerMarkets", false, DataSourceUpdateMode.OnPropertyChanged);
                fcMarketsCheckEdit.DataBindings.Add("EditValue", Form1.InO.LoadOptions, "FCMarkets", false, DataSourceUpdateMode.OnPropertyChanged);
                BSPCheckEdit.EditValueChanged += new EventHandler(CheckEdit_EditValueChanged);
                placeMarketsCheckEdit.EditValueChanged += new EventHandler(CheckEdit_EditValueChanged);
                anyPlaceMarketsCheckEdit.EditValueChanged += new EventHandler(CheckEdit_EditValueChanged);
                winnerMarketsCheckEdit.EditValueChanged += new EventHandler(CheckEdit_EditValueChanged);
                fcMarketsCheckEdit.EditValueChanged += new EventHandler(CheckEdit_EditValueChanged);
                // First filter pass, with every criterion group (propname null), applied to the
                // tree.
                applycommonfilters(null, treeList1);
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }
        /// <summary>
        /// Copies the changed check edit's value into the matching LoadOptions flag, then
        /// refilters. The (bool) cast assumes a boolean EditValue; any other value throws and is
        /// logged.
        /// </summary>
        private void CheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var edit = sender as CheckEdit;
                if (sender == BSPCheckEdit)
                    Form1.InO.LoadOptions.BSP = (bool)edit.EditValue;
                else if (sender == placeMarketsCheckEdit)
                    Form1.InO.LoadOptions.PlaceMarkets = (bool)edit.EditValue;
                else if (sender == anyPlaceMarketsCheckEdit)
                    Form1.InO.LoadOptions.AnyPlaceMarkets = (bool)edit.EditValue;
                else if (sender == winnerMarketsCheckEdit)
                    Form1.InO.LoadOptions.WinnerMarkets = (bool)edit.EditValue;
                else if (sender == fcMarketsCheckEdit)
                    Form1.InO.LoadOptions.FCMarkets = (bool)edit.EditValue;
                // BeginUpdate and EndUpdate wrap the refilter so the tree repaints once after the
                // new filter string is set.
                treeList1.BeginUpdate();
                applycommonfilters(null, treeList1);
                treeList1.EndUpdate();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        /// <summary>
        /// Lists soccer market types. It uses only the last NamesHier element of markets of event
        /// type 1, and only when type 1 is among the saved event types. Intersect with
        /// SoccerMarkets drops names outside that list and also removes duplicates.
        /// </summary>
        private void PopulateSoccerNames(bool seteditvalue)
        {
            var soccermarkettypes =
            (from p in this.InitialAllowedMarkets where (p.EventType == 1 && CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Contains(p.EventType)) select p.NamesHier.Last()).ToList().Intersect(FormMarkets.SoccerMarkets.AsEnumerable<string>()).ToList();
            List<KeyValuePair<string, string>> eventnames = new List<KeyValuePair<string, string>>();
            eventnames = (from k in soccermarkettypes select new KeyValuePair<string, string>(k, k)).ToList();
            var values = new List<string>();
            // A saved name is re-checked only when a trimmed match exists. Find returns a default
            // pair with a null Key when nothing matches; for example, a saved "Match Odds " still
            // matches "Match Odds".
            Form1.InO.LoadOptions.SoccerMarketNames.ForEach(p => { if (eventnames.Find(k => k.Key.Trim() == p.Trim()).Key != null) values.Add(p.Trim()); });
            soccerTypeComboBoxEdit.Properties.DisplayMember = "Value";
            soccerTypeComboBoxEdit.Properties.ValueMember = "Key";
            soccerTypeComboBoxEdit.Properties.DataSource = eventnames;
            if (seteditvalue)
                soccerTypeComboBoxEdit.SetEditValue(string.Join(", ", values.ToArray()));
        }
        /// <summary>
        /// Lists race distances from race markets of the saved event types that have a DistanceStr
        /// and whose country is saved, or from any country when none is saved. The key is the
        /// distance and the display adds the first menu name. Distinct compares whole pairs, so one
        /// distance under two different top names gives two rows with the same key.
        /// </summary>
        private void PopulateDistances(bool seteditvalue)
        {
            List<KeyValuePair<string, string>> distances = new List<KeyValuePair<string, string>>();
            distances =
            (from p in this.InitialAllowedMarkets where (p.IsRaceMarket && CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Contains(p.EventType) && !string.IsNullOrEmpty(p.DistanceStr) && (Form1.InO.LoadOptions.Countries.Count == 0 || Form1.InO.LoadOptions.Countries.Contains(p.Country))) select new KeyValuePair<string, string>(p.DistanceStr, p.NamesHier.First() + " - " + p.DistanceStr)).Distinct().ToList();
            var values = new List<string>();
            Form1.InO.LoadOptions.Distances.ForEach(p => { if (distances.Find(k => k.Key.Trim() == p.Trim()).Key != null) values.Add(p.Trim()); });
            distancescheckboxedit.Properties.DisplayMember = "Value";
            distancescheckboxedit.Properties.ValueMember = "Key";
            distancescheckboxedit.Properties.DataSource = distances;
            if (seteditvalue)
                distancescheckboxedit.SetEditValue(string.Join(", ", values.ToArray()));
        }
        /// <summary>
        /// Same selection rule as PopulateDistances, keyed on RaceNumber instead.
        /// </summary>
        private void PopulateRaceNumber(bool seteditvalue)
        {
            List<KeyValuePair<string, string>> racenumber = new List<KeyValuePair<string, string>>();
            racenumber =
            (from p in this.InitialAllowedMarkets where (p.IsRaceMarket && CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Contains(p.EventType) && !string.IsNullOrEmpty(p.RaceNumber) && (Form1.InO.LoadOptions.Countries.Count == 0 || Form1.InO.LoadOptions.Countries.Contains(p.Country))) select new KeyValuePair<string, string>(p.RaceNumber, p.NamesHier.First() + " - " + p.RaceNumber)).Distinct().ToList();
            var values = new List<string>();
            Form1.InO.LoadOptions.RaceNumber.ForEach(p => { if (racenumber.Find(k => k.Key.Trim() == p.Trim()).Key != null) values.Add(p.Trim()); });
            racenumbercheckboxedit.Properties.DisplayMember = "Value";
            racenumbercheckboxedit.Properties.ValueMember = "Key";
            racenumbercheckboxedit.Properties.DataSource = racenumber;
            if (seteditvalue)
                racenumbercheckboxedit.SetEditValue(string.Join(", ", values.ToArray()));
        }
        /// <summary>
        /// Same selection rule as PopulateDistances, keyed on ExtraEventInfo instead.
        /// </summary>
        private void PopulateExtraInfo(bool seteditvalue)
        {
            List<KeyValuePair<string, string>> extrainfo = new List<KeyValuePair<string, string>>();
            extrainfo =
            (from p in this.InitialAllowedMarkets where (p.IsRaceMarket && CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Contains(p.EventType) && !string.IsNullOrEmpty(p.ExtraEventInfo) && (Form1.InO.LoadOptions.Countries.Count == 0 || Form1.InO.LoadOptions.Countries.Contains(p.Country))) select new KeyValuePair<string, string>(p.ExtraEventInfo, p.NamesHier.First() + " - " + p.ExtraEventInfo)).Distinct().ToList();
            var values = new List<string>();
            Form1.InO.LoadOptions.ExtraInfo.ForEach(p => { if (extrainfo.Find(k => k.Key.Trim() == p.Trim()).Key != null) values.Add(p.Trim()); });
            extraeventinfocheckedboxedit.Properties.DisplayMember = "Value";
            extraeventinfocheckedboxedit.Properties.ValueMember = "Key";
            extraeventinfocheckedboxedit.Properties.DataSource = extrainfo;
            if (seteditvalue)
                extraeventinfocheckedboxedit.SetEditValue(string.Join(", ", values.ToArray()));
        }
        /// <summary>
        /// Lists meeting names for event types 7 and 4339 only. Each name comes from the
        /// second-to-last NamesHier element, and with three or more words its last two are dropped:
        /// "A B C D" becomes "A B", and "A B C" becomes "A". The list stays empty until the
        /// event-type editor holds a string value.
        /// </summary>
        private void populateEventNames(bool seteditvalue)
        {
            try
            {
                List<KeyValuePair<string, string>> eventnames = new List<KeyValuePair<string, string>>();
                if (EventTypesCheckedComboBoxEdit.EditValue is string)
                {
                    (from z in InitialAllowedMarkets where (z.EventType == 7 || z.EventType == 4339) && (CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Contains(z.EventType) && (Form1.InO.LoadOptions.Countries.Count == 0 || Form1.InO.LoadOptions.Countries.Contains(z.Country))) select z).ToList().ForEach(k =>
                    {
                        try
                        {
                            // A market with fewer than two names throws here. The inner catch logs
                            // it and skips only that market.
                            var mname = k.NamesHier[k.NamesHier.Length - 2];
                            var ss = new List<string>(mname.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                            if (ss.Count > 2)
                            {
                                ss.RemoveAt(ss.Count - 1);
                                ss.RemoveAt(ss.Count - 1);
                                mname = string.Join(" ", ss.ToArray()).Trim();
                            }
                            // The first display text seen for a name is kept and later duplicates
                            // are skipped, so each name appears once even across several meetings.
                            if (eventnames.Find(e => e.Key.Trim() == mname).Key == null)
                                eventnames.Add(new KeyValuePair<string, string>(mname, k.NamesHier.First() + " - " + mname));
                        }
                        catch (Exception X)
                        {
                            Utilities.Exc(X);
                        }
                    });
                    eventnames = (from k in eventnames.Distinct() select k).ToList();
                }
                var values = new List<string>();
                (from p in Form1.InO.LoadOptions.EventNames.Distinct() select p).ToList().ForEach(p => { if (eventnames.Find(k => k.Key.Trim() == p.Trim()).Key != null) values.Add(p.Trim()); });
                eventNamesComboBoxEdit.Properties.DisplayMember = "Value";
                eventNamesComboBoxEdit.Properties.ValueMember = "Key";
                eventNamesComboBoxEdit.Properties.DataSource = eventnames;
                if (seteditvalue)
                    eventNamesComboBoxEdit.SetEditValue(string.Join(", ", values.ToArray()));
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }
        /// <summary>
        /// Stores the checked values of whichever racing or soccer dropdown changed. The tree is
        /// re-filtered after every change, including when every box is cleared.
        /// </summary>
        private void CheckedComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var newvalues = new List<string>();
                var edit = sender as CheckedComboBoxEdit;
                // Reads the checked items instead of parsing EditValue. An item whose value is not
                // a string fails the cast and is logged and skipped.
                edit.Properties.Items.Cast<CheckedListBoxItem>().Where(p => p.CheckState == CheckState.Checked).ToList().ForEach(p =>
                {
                    try
                    {
                        newvalues.Add((string)p.Value);
                    }
                    catch (Exception X)
                    {
                        Utilities.Exc(X);
                    }
                });
                // The LoadOptions list is replaced, not merged. Clearing every item stores an
                // empty list, and applycommonfilters treats an empty list as no restriction.
                if (sender == eventNamesComboBoxEdit) Form1.InO.LoadOptions.EventNames = newvalues;
                else if (sender == soccerTypeComboBoxEdit) Form1.InO.LoadOptions.SoccerMarketNames = newvalues;
                else if (sender == distancescheckboxedit) Form1.InO.LoadOptions.Distances = newvalues;
                else if (sender == racenumbercheckboxedit) Form1.InO.LoadOptions.RaceNumber = newvalues;
                else if (sender == extraeventinfocheckedboxedit) Form1.InO.LoadOptions.ExtraInfo = newvalues;
                treeList1.BeginUpdate();
                applycommonfilters(null, treeList1);
                treeList1.EndUpdate();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Stores the checked event type ids, rebuilds all five dependent lists for the new types
        /// without restoring saved checks, and refilters. A non-int item value fails the cast and
        /// is logged and skipped.
        /// </summary>
        private void EventTypesCheckedComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var newvalues = new List<int>();
                EventTypesCheckedComboBoxEdit.Properties.Items.Cast<CheckedListBoxItem>().Where(p => p.CheckState == CheckState.Checked).ToList().ForEach(p =>
                {
                    try
                    {
                        newvalues.Add((int)p.Value);
                    }
                    catch (Exception X)
                    {
                        Utilities.Exc(X);
                    }
                });
                Form1.InO.LoadOptions.EventTypes = newvalues;
                populateEventNames(false);
                PopulateSoccerNames(false);
                PopulateDistances(false);
                PopulateExtraInfo(false);
                PopulateRaceNumber(false);
                treeList1.BeginUpdate();
                applycommonfilters(null, treeList1);
                treeList1.EndUpdate();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Stores the checked countries and refilters. Only the event-name list is rebuilt here;
        /// the distance, race number and extra info lists keep the entries they had.
        /// </summary>
        private void CountriesCheckedComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var newvalues = new List<string>();
                CountriesCheckedComboBoxEdit.Properties.Items.Cast<CheckedListBoxItem>().Where(p => p.CheckState == CheckState.Checked).ToList().ForEach(p =>
                {
                    try
                    {
                        newvalues.Add((string)p.Value);
                    }
                    catch (Exception X)
                    {
                        Utilities.Exc(X);
                    }
                });
                Form1.InO.LoadOptions.Countries = newvalues;
                populateEventNames(false);
                treeList1.BeginUpdate();
                applycommonfilters(null, treeList1);
                treeList1.EndUpdate();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted criteria literal; for example,
        /// "it's" becomes "it''s". A null value is returned unchanged.
        /// </summary>
        private static string CriteriaValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Turns LoadOptions into one DevExpress criteria string for the tree. With ishl true it
        /// also narrows Form1.SelectedDetailedMarkets in memory in the same way. propname limits
        /// which groups are evaluated, but every caller here passes null. In tree mode the
        /// in-memory lists stay empty, so the returned list is empty.
        /// </summary>
        private static List<BFMarket> applycommonfilters(string propname, TreeList treeList1, bool ishl = false)
        {

            // This is the same list object as Form1.SelectedDetailedMarkets, so each RemoveAll on
            // it changes that list, not a copy.
            var headlessmarkets = CSharpAPI5.Form1.SelectedDetailedMarkets;
            try
            {
                string resultfilter = "";
                // Filtering is switched on here in every mode, because the built-in filtering
                // would ignore ActiveFilterString if it were off.
                if (treeList1 != null) treeList1.OptionsBehavior.EnableFiltering = true; var allCriteria = new List<string>();
                var eventnameheadless = new List<BFMarket>();
                // Racing block: runs only when type 7 or 4339 is selected. Its criteria are joined
                // with AND and then limited to the selected racing types.
                if ((from p in CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Intersect(new List<int>() { 7, 4339 }) select p).Count() > 0)
                {
                    if (propname == "BSP" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.BSP)
                        {
                            // A BSP criterion is added only when the flag is on. When it is off,
                            // nothing is added, so markets with and without SP both pass.
                            allCriteria.Add(" [BSPMarket]=" + CSharpAPI5.Form1.InO.LoadOptions.BSP.ToString().ToLower() + " ");
                            if (ishl)
                                headlessmarkets.RemoveAll(p => p.BSPMarket != CSharpAPI5.Form1.InO.LoadOptions.BSP);

                        }
                    }
                    var ph = new List<BFMarket>();
                    var sh = new List<string>();
                    if (propname == "PlaceMarkets" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.PlaceMarkets)
                        {
                            // Each ticked market-type box adds one alternative, and the
                            // alternatives are joined with OR below. Ticking Place and Winner
                            // shows both kinds.
                            sh.Add(" [MarketName]= 'To Be Placed'");
                            if (ishl)
                                ph.AddRange(headlessmarkets.FindAll(k => k.MarketName.Equals("To Be Placed")));
                        }
                    }
                    if (propname == "AnyPlaceMarkets" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.AnyPlaceMarkets)
                        {
                            // "Other Place" means any name containing "Placed" except the exact
                            // "To Be Placed".
                            sh.Add(" (Contains([MarketName], 'Placed') And [MarketName] <> 'To Be Placed')");
                            if (ishl)
                                ph.AddRange(headlessmarkets.FindAll(k => k.MarketName.Contains("Placed") && !k.MarketName.Equals("To Be Placed")));
                        }
                    }
                    if (propname == "WinnerMarkets" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.WinnerMarkets)
                        {
                            sh.Add(" Not Contains([MarketName], 'Placed') ");
                            if (ishl)
                                ph.AddRange(headlessmarkets.FindAll(k => !k.MarketName.Contains("Placed")));
                        }
                    }
                    if (propname == "FCMarkets" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.FCMarkets)
                        {
                            sh.Add(" Contains([MarketName], 'Forecast') ");
                            if (ishl)
                                ph.AddRange(headlessmarkets.FindAll(k => k.MarketName.Contains("Forecast")));
                        }
                    }
                    // With Place and Winner ticked this adds " ( [MarketName]= 'To Be Placed' OR
                    // Not Contains([MarketName], 'Placed') ) ".
                    if (sh.Count > 0)
                    {
                        allCriteria.Add(" ( " + string.Join(" OR ", sh.ToArray()) + " ) ");
                        if (ishl)
                            ph = headlessmarkets;
                    }
                    // The Winner alternative alone would also admit Forecast markets, so an
                    // explicit exclusion is added whenever Forecast is unticked. Because of this,
                    // with propname null allCriteria is never empty: it holds either the Forecast
                    // alternative or this exclusion.
                    if (!CSharpAPI5.Form1.InO.LoadOptions.FCMarkets)
                    {
                        allCriteria.Add(" (Not Contains([MarketName], 'Forecast') ) ");
                        if (ishl)
                            headlessmarkets.RemoveAll(p => p.MarketName.Contains("Forecast"));
                    }
                    // The Place and Winner flags are enforced in the tree only through the OR
                    // group above. These two removals apply them to the in-memory list.
                    if (!CSharpAPI5.Form1.InO.LoadOptions.PlaceMarkets)
                    {
                        if (ishl)
                            headlessmarkets.RemoveAll(p => p.MarketName.Contains("Placed"));
                    }
                    if (!CSharpAPI5.Form1.InO.LoadOptions.WinnerMarkets)
                    {
                        // With Winner unticked, headless mode removes every market whose name
                        // contains neither "Placed" nor "Forecast".
                        if (ishl)
                            headlessmarkets.RemoveAll(p => !p.MarketName.Contains("Placed") && !p.MarketName.Contains("Forecast"));
                    }
                    // Event names are matched as substrings of MenuPath and joined with OR. In
                    // headless mode, an empty saved list selects all racing markets of the
                    // selected racing types, while a null list leaves eventnameheadless empty.
                    if (propname == "EventNames" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.EventNames != null)
                        {
                            List<string> enamescriteria = new List<string>();
                            CSharpAPI5.Form1.InO.LoadOptions.EventNames.Distinct().ToList().ForEach(p =>
                            {
                                enamescriteria.Add(" Contains([MenuPath], '" + CriteriaValue(p) + "') ");
                                if (ishl)
                                    eventnameheadless.AddRange(headlessmarkets.FindAll(c => c.MenuPath.Contains(p)));
                            });
                            if (enamescriteria.Count > 0)
                            {
                                allCriteria.Add(" ( " + string.Join(" OR ", enamescriteria.ToArray()) + " ) ");
                            }
                            else if (ishl) eventnameheadless = headlessmarkets.FindAll(c => (c.EventType == 7 || c.EventType == 4339) && CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Contains(c.EventType));
                        }
                    }
                    // Distances are joined with OR. In headless mode the event-name result is
                    // intersected with the matching markets only when at least one market matched;
                    // otherwise it is left as it was.
                    if (propname == "DistanceStr" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.Distances != null)
                        {
                            List<BFMarket> dist = new List<BFMarket>();
                            List<string> distcriteria = new List<string>();
                            CSharpAPI5.Form1.InO.LoadOptions.Distances.Distinct().ToList().ForEach(p =>
                            {
                                distcriteria.Add(" ([DistanceStr] = '" + CriteriaValue(p) + "') ");
                                if (ishl)
                                {
                                    dist.AddRange(headlessmarkets.FindAll(c => c.DistanceStr == p));
                                }
                            });
                            if (ishl && dist.Count > 0)
                                eventnameheadless = eventnameheadless.Intersect(dist).ToList();
                            if (distcriteria.Count > 0)
                            {
                                allCriteria.Add(" ( " + string.Join(" OR ", distcriteria.ToArray()) + " ) ");
                            }
                        }
                    }
                    // Same pattern as distances, on the RaceNumber column.
                    if (propname == "RaceNumber" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.RaceNumber != null)
                        {
                            List<BFMarket> dist = new List<BFMarket>();
                            List<string> distcriteria = new List<string>();
                            CSharpAPI5.Form1.InO.LoadOptions.RaceNumber.Distinct().ToList().ForEach(p =>
                            {
                                distcriteria.Add(" ([RaceNumber] = '" + CriteriaValue(p) + "') ");
                                if (ishl)
                                {
                                    dist.AddRange(headlessmarkets.FindAll(c => c.RaceNumber == p));
                                }
                            });
                            if (ishl && dist.Count > 0)
                                eventnameheadless = eventnameheadless.Intersect(dist).ToList();
                            if (distcriteria.Count > 0)
                            {
                                allCriteria.Add(" ( " + string.Join(" OR ", distcriteria.ToArray()) + " ) ");
                            }
                        }
                    }
                    // Same pattern as distances, on the ExtraEventInfo column.
                    if (propname == "ExtraEventInfo" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.ExtraInfo != null)
                        {
                            List<BFMarket> dist = new List<BFMarket>();
                            List<string> distcriteria = new List<string>();
                            CSharpAPI5.Form1.InO.LoadOptions.ExtraInfo.Distinct().ToList().ForEach(p =>
                            {
                                distcriteria.Add(" ([ExtraEventInfo] = '" + CriteriaValue(p) + "') ");
                                if (ishl)
                                {
                                    dist.AddRange(headlessmarkets.FindAll(c => c.ExtraEventInfo == p));
                                }
                            });
                            if (ishl && dist.Count > 0)
                                eventnameheadless = eventnameheadless.Intersect(dist).ToList();
                            if (distcriteria.Count > 0)
                            {
                                allCriteria.Add(" ( " + string.Join(" OR ", distcriteria.ToArray()) + " ) ");
                            }
                        }
                    }
                    List<string> eventscriteria = new List<string>();
                    CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Intersect(new List<int>() { 7, 4339 }).ToList().ForEach(p => eventscriteria.Add(" [EventType]='" + p + "' "));
                    // Example with only type 7, Winner ticked and Forecast unticked: "( ( Not
                    // Contains([MarketName], 'Placed') ) AND (Not Contains([MarketName],
                    // 'Forecast') ) ) AND ( [EventType]='7' )".
                    resultfilter = "(" + string.Join(" AND ", allCriteria.ToArray()) + ") AND (" + string.Join(" OR ", eventscriteria.ToArray()) + ")";
                }
                var soccermarkettypesheadless = new List<BFMarket>();
                var soccertoken = new List<string>();
                // Soccer block: runs only when type 1 is selected. Chosen soccer market names
                // become "([EventType]='1' AND (names))", joined with OR to the racing filter.
                if ((from p in CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Intersect(new List<int>() { 1 }) select p).Count() > 0)
                {
                    if (propname == "SoccerMarketNames" || propname == null)
                    {
                        if (CSharpAPI5.Form1.InO.LoadOptions.SoccerMarketNames != null)
                        {
                            List<string> enamescriteria = new List<string>();
                            CSharpAPI5.Form1.InO.LoadOptions.SoccerMarketNames.Distinct().ToList().ForEach(p =>
                            {
                                enamescriteria.Add(" ([MarketName] = '" + CriteriaValue(p) + "') ");
                                if (ishl)
                                    soccermarkettypesheadless.AddRange(headlessmarkets.FindAll(c => c.MarketName == p));
                            });
                            if (enamescriteria.Count > 0)
                            {
                                soccertoken.Add(" ( " + string.Join(" OR ", enamescriteria.ToArray()) + " ) ");
                            }
                        }
                    }
                    // When no soccer names are chosen, no soccer token is added, and type 1 is
                    // handled with all its markets in the next block.
                    if (soccertoken.Count > 0)
                        resultfilter = (resultfilter.Trim() != "" ? "( " + resultfilter + " ) OR " : "") + "([EventType]='1' AND " + string.Join(" ", soccertoken.ToArray()) + ")";
                }
                var eventypesheadless = new List<BFMarket>();
                var anoncryteria = new List<string>();
                if (propname == "EventTypes" || propname == null)
                {
                    if (CSharpAPI5.Form1.InO.LoadOptions.EventTypes != null)
                    {
                        List<string> eventscriteria = new List<string>();
                        CSharpAPI5.Form1.InO.LoadOptions.EventTypes.Distinct().ToList().ForEach(p =>
                        {
                            // Other event types pass with all their markets. Type 1 is included
                            // only when no soccer names were chosen, and 7 and 4339 never appear
                            // here because the racing block covers them.
                            if ((p == 1 && soccertoken.Count == 0) || (p != 1 && p != 7 && p != 4339))
                            {
                                eventscriteria.Add(" [EventType]='" + p + "' ");
                                if (ishl)
                                    eventypesheadless.AddRange(headlessmarkets.FindAll(c => c.EventType == p));
                            }
                        });
                        if (eventscriteria.Count > 0)
                            anoncryteria.Add(" ( " + string.Join(" OR ", eventscriteria.ToArray()) + " ) ");
                    }
                }
                // The plain event-type group is joined with OR, so each sport's criteria stay
                // separate; for example, racing rules never exclude a selected tennis market.
                if (anoncryteria.Count > 0)
                    resultfilter = (resultfilter.Trim() != "" ? resultfilter + " OR " : "") + string.Join(" ", anoncryteria.ToArray());
                // Union removes duplicates among markets picked by more than one block.
                headlessmarkets = soccermarkettypesheadless.Union(eventnameheadless).Union(eventypesheadless).ToList();
                List<string> countriescriteria = new List<string>();

                // Countries are joined with OR and then combined with AND around the whole filter.
                // An empty saved list adds nothing, and the headless list is left unchanged.
                if (propname == "Countries" || propname == null)
                {
                    List<BFMarket> countriesheadless = new List<BFMarket>();
                    if (CSharpAPI5.Form1.InO.LoadOptions.Countries != null)
                    {

                        List<string> countrycriteria = new List<string>();
                        CSharpAPI5.Form1.InO.LoadOptions.Countries.Distinct().ToList().ForEach(p =>
                        {
                            countrycriteria.Add(" [Country]='" + CriteriaValue(p) + "' ");
                            if (ishl)
                                countriesheadless.AddRange(headlessmarkets.FindAll(c => c.Country == p));
                        });
                        if (countrycriteria.Count > 0)
                        {
                            countriescriteria.Add(" ( " + string.Join(" OR ", countrycriteria.ToArray()) + " ) ");
                            if (ishl)
                                headlessmarkets = countriesheadless;
                        }
                    }
                }
                if (countriescriteria.Count > 0)
                    resultfilter = "( " + resultfilter + " ) AND " + string.Join(" OR ", countriescriteria.ToArray());
                // Setting ActiveFilterString makes the tree re-filter through
                // treeList1_FilterNode, because that handler marks every node as handled.
                if (treeList1 != null) treeList1.ActiveFilterString = resultfilter;

                // Top-level event types with no child rows, for example a type with no loaded
                // markets, are hidden after filtering.
                if (treeList1 != null) treeList1.Nodes.Cast<TreeListNode>().ToList().ForEach(p => { if (p.Nodes.Count == 0) p.Visible = false; });
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            // On an exception the list is returned as it stood when the failure occurred.
            return headlessmarkets;
        }
        /// <summary>
        /// Adds one top-level row per event type. The row's EventsHier and MarketBFHandle cells
        /// hold the type id and MarketName holds its name. HasChildren shows the expand button
        /// before any child exists, and the "loading" tag marks children as not built yet.
        /// </summary>
        private void CreateTopLevelNodes(Dictionary<int, string> eventtypes, Dictionary<string, List<BFMarket>> allmarkets)
        {
            try
            {
                treeList1.BeginUnboundLoad();
                foreach (var t in eventtypes)
                {
                    // A key is created for every type, even one that gets no node, so a later
                    // fetch can store that type's markets.
                    if (!allmarkets.ContainsKey(t.Key.ToString())) allmarkets.Add(t.Key.ToString(), new List<BFMarket>());
                    // Only types listed in AllowedMarkets get a node. With the table as
                    // initialised, no value equals "-1", so every listed type gets one.
                    if (AllowedMarkets.ContainsKey(t.Key.ToString()) && AllowedMarkets[t.Key.ToString()] != "-1")
                    {
                        var n = treeList1.AppendNode(BFMarketToUnboundData(treeList1, null,t.Key.ToString(), t.Value).ToArray(), null);
                        n.HasChildren = true;
                        n.Tag = "loading";
                    }
                }
                treeList1.EndUnboundLoad();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }

        }
        /// <summary>
        /// Builds allmarkets from Form1.AllMarkets, keeping only markets whose MarketBFHandle
        /// equals the MarketId of some row in the main grid. Each event type is named after the
        /// first NamesHier entry of the first kept market, and one top-level node is then created
        /// per type.
        /// </summary>
        private void populateInSelectMode()
        {
            try
            {
                FormMarkets.allmarkets = new Dictionary<string, List<BFMarket>>();
                // The grid's DataSource is read as a List<BFMarket>; any other source type makes
                // the cast null and the call throws, which is logged.
                var gridmarkets = (from r in (CSharpAPI5.Form1.maingridviewstatic().DataSource as System.Collections.Generic.List<BFMarket>).Cast<BFMarket>() select r.MarketId).ToList();
                Dictionary<int, string> eventtypes = new Dictionary<int, string>();
                CSharpAPI5.Form1.AllMarkets.Values.Cast<List<BFMarket>>().ToList().ForEach(p => p.ForEach(k =>
                {
                    if (gridmarkets.Contains(k.MarketBFHandle))
                    {
                        // The event-type dictionary and allmarkets gain a key together, so
                        // eventtypes.Add never sees a duplicate key.
                        if (!FormMarkets.allmarkets.ContainsKey(k.EventType.ToString()))
                        {
                            eventtypes.Add(k.EventType, k.NamesHier[0]);
                            FormMarkets.allmarkets.Add(k.EventType.ToString(), new System.Collections.Generic.List<BFMarket>());
                        }
                        FormMarkets.allmarkets[k.EventType.ToString()].Add(k);
                    }
                }));
                CreateTopLevelNodes(eventtypes, FormMarkets.allmarkets);
                foreach (TreeListNode node in treeList1.Nodes)
                {
                    appendtag(node.Tag, "fetched");
                    appendtag(node.Tag, "loading");
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }

        }
        /// <summary>
        /// Runs after a user check, with the tree locked so the unchecking of hidden nodes repaints
        /// once.
        /// </summary>
        private void treeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            try
            {
                treeList1.BeginUpdate();
                UnCheckHiddenChildrenRecursively(e.Node, e.Node.Checked);
                treeList1.EndUpdate();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// True when the tag is a string containing s, compared case-insensitively. A non-string or
        /// null tag gives false.
        /// </summary>
        bool checktag(object tag,string s)
        {
            try
            {
                if (tag is string && tag.ToString().ToLower().Contains(s.ToLower())) return true;
            }
            catch (Exception X)
            {
                Utilities.Exc(X); return false;
            }
            return false;
        }
        /// <summary>
        /// After a recursive check, nodes tagged hidden that became checked are flipped back, so
        /// hidden markets end up unchecked. Unchecking leaves them unchecked. The walk covers the
        /// whole subtree.
        /// </summary>
        void UnCheckHiddenChildrenRecursively(TreeListNode node,bool check)
        {
            try
            {
                if (check && checktag(node.Tag,"hidden") && node.Checked == check)
                    node.Checked = !check;
                foreach (TreeListNode n in node.Nodes )
                {
                    UnCheckHiddenChildrenRecursively(n,check);
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Removes every occurrence of s from a string tag; for example, "loadinghidden" becomes
        /// "loading". A non-string tag is returned unchanged. The caller must assign the result
        /// back.
        /// </summary>
        object removetag(object tag, string s)
        {
            try
            {
                if (tag is string)
                    return tag.ToString().Replace(s, "");
                else return tag;
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            return tag;
        }
        /// <summary>
        /// A null tag counts as empty, and s is appended only when absent: null plus "hidden" gives
        /// "hidden", and "loading" plus "hidden" gives "loadinghidden". The presence check is
        /// case-sensitive, unlike checktag. Only the returned value carries the change.
        /// </summary>
        object appendtag(object tag, string s)
        {
            try
            {
                if (tag == null) tag = "";
                if (!tag.ToString().Contains(s))
                    return tag = tag.ToString() + s;
                else return tag;
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            return tag;
        }
        /// <summary>
        /// Replaces the built-in filtering, since e.Handled is set. A node that fits the active
        /// criteria is shown along with all its ancestors; one that does not fit is hidden and,
        /// while CheckOnlyNotHiddenMarkets is true, tagged "hidden". With no active criteria, every
        /// node is shown and the tag is cleared.
        /// </summary>
        private void treeList1_FilterNode(object sender, FilterNodeEventArgs e)
        {
            try
            {
                if (treeList1.ActiveFilterCriteria != null)
                {
                    var data = treeList1.GetDataRecordByNode(e.Node);
                    // The helper is rebuilt only when the criteria object changes, so one filter
                    // pass over many nodes reuses it.
                    if (eval.Key != treeList1.ActiveFilterCriteria)
                    {
                        eval =
                            new KeyValuePair<DevExpress.Data.Filtering.CriteriaOperator, TreeListFilterHelper>(
                                treeList1.ActiveFilterCriteria, new TreeListFilterHelper(treeList1));
                    }
                    if (eval.Value.Fit(e.Node))
                    {
                        // Walking up to the root keeps the whole path to a matching market visible
                        // even when its menu rows do not match by themselves.
                        MakeNodeVisible(e.Node);
                    }
                    else
                    {
                        e.Node.Visible = false;
                        // The "hidden" tag is what UnCheckHiddenChildrenRecursively looks for, so
                        // filtered-out markets stay unchecked when their parent is checked.
                        if (CheckOnlyNotHiddenMarkets)
                            e.Node.Tag = appendtag(e.Node.Tag, "hidden");
                    }
                }
                else {
                    e.Node.Visible = true;
                    if (CheckOnlyNotHiddenMarkets)
                        e.Node.Tag = removetag(e.Node.Tag, "hidden");
                }
                e.Handled = true;
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Shows the node and each ancestor up to the root, clearing their "hidden" tags while
        /// CheckOnlyNotHiddenMarkets is true.
        /// </summary>
        private void MakeNodeVisible(TreeListNode node)
        {
            try
            {
                node.Visible = true;
                if (CheckOnlyNotHiddenMarkets)
                node.Tag = removetag(node.Tag, "hidden");
                if (node.ParentNode != null)
                {
                    MakeNodeVisible(node.ParentNode);
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }

        }
        /// <summary>
        /// Builds one unbound row with one value per column, in column order. For a market, each
        /// value is read by reflection from the BFMarket property named like the column, or null
        /// when no such property exists. Without a market it builds a menu row: EventsHier and
        /// MarketBFHandle get eventshier, MarketName gets name, and the rest stay null.
        /// </summary>
        private List<object> BFMarketToUnboundData(TreeList tl, BFMarket bm = null, string eventshier = null, string name = null)
        {
            List<object> vcpTries = new List<object>();
            try
            {
                foreach (TreeListColumn tlc in tl.Columns)
                {
                    if (bm != null)
                    {
                        PropertyInfo pif = pinfo.Find(p => p.Name == tlc.Name);
                        if (pif != null) vcpTries.Add(pif.GetValue(bm, null));
                        else vcpTries.Add((object)null);
                    }
                    else
                    {
                        if (tlc.Name == "EventsHier" || tlc.Name == "MarketBFHandle") vcpTries.Add((object)eventshier);
                        else if (tlc.Name == "MarketName") vcpTries.Add((object)name);
                        else vcpTries.Add((object)null);
                    }
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            return vcpTries;
        }
        /// <summary>
        /// Public properties of BFMarket, read once per form and searched by column Name in
        /// BFMarketToUnboundData.
        /// </summary>
        List<PropertyInfo> pinfo = new List<PropertyInfo>(typeof(BFMarket).GetProperties());

        /// <summary>
        /// Every ACTIVE market that GetChildrenMarkets2 handled. The filter dropdowns are filled
        /// from this list, so it is populated before Populatecommonfilters runs.
        /// </summary>
        public List<BFMarket> InitialAllowedMarkets { get; set; }
        /// <summary>
        /// Inserts one market's menu path under parent, one level per call. events and names are
        /// parallel lists with the event-type level already removed, and they are consumed from the
        /// front. Example: events ["100","200","300"] and names ["A","B","C"] find or add row
        /// "100"/"A", then "200"/"B", then the leaf for market 300.
        /// </summary>
        private TreeListNode CreateNodes2(TreeListNode parent, List<string> events, List<string> names, MarketAppearance appear,string root_eventtype,Dictionary<string, List<BFMarket>> allmarkets)
        {
            try
            {
                // Recursion ends when a list runs out. If a leaf market was not found, cnode stays
                // null, and the next call stops here before touching it.
                if (events.Count == 0 || names.Count == 0)
                {
                    return parent;
                }
                if (appear == MarketAppearance.ACTIVE)
                {
                    bool exists = false;
                    TreeListNode cnode = null;
                    // A level is matched by its MarketBFHandle cell, so markets that share a menu
                    // path reuse the same rows instead of duplicating them.
                    foreach (TreeListNode child in parent.Nodes)
                    {
                        if (child["MarketBFHandle"].ToString() == events[0])
                        {
                            exists = true;
                            cnode = child;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        // The last element is the market itself. Its BFMarket is found in
                        // allmarkets[root_eventtype] by the integer handle, and the row is filled
                        // from its properties.
                        if (events.Count == 1 && names.Count == 1)
                        {
                            if (!allmarkets.ContainsKey(root_eventtype))
                                return parent;
                            // Every node addition goes through Invoke on the form, and Invoke
                            // waits until the addition has finished before cnode is read below.
                            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                            {
                                try
                                {
                                    var tp = allmarkets[root_eventtype].Find(p => p.MarketBFHandle == int.Parse(events[0]));
                                    if (tp != null)
                                    {
                                        cnode = parent.Nodes.Add(BFMarketToUnboundData(parent.TreeList, tp).ToArray());
                                        parent.HasChildren = true;
                                    }
                                }
                                catch (Exception X)
                                {
                                    Utilities.Exc(X);
                                }
                            }));
                        }
                        else
                        {
                            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                            {
                                try
                                {
                                    cnode = parent.Nodes.Add(BFMarketToUnboundData(parent.TreeList, null, events[0], names[0]).ToArray());
                                    parent.HasChildren = true;
                                }
                                catch (Exception X)
                                {
                                    Utilities.Exc(X);
                                }
                            }));
                        }
                    }
                    var child2 = events[0];
                    // The caller's lists are changed in place; GetChildrenMarkets2 passes fresh
                    // copies for this reason.
                    events.RemoveAt(0);
                    names.RemoveAt(0);
                    CreateNodes2(cnode, events, names, appear, root_eventtype,allmarkets);
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            return parent;

        }
        /// <summary>
        /// Rates a market by its event type, events[0], and its last name. Horse racing (7) and
        /// greyhounds (4339) go to helpers that rate everything ACTIVE. A type missing from
        /// AllowedMarkets falls through to ACTIVE, and so does any exception, such as an empty
        /// events list.
        /// </summary>
        private static MarketAppearance DecideAboutMarket(List<string> events, List<string> names, string countryCode)
        {
            try
            {
                if (AllowedMarkets.ContainsKey(events[0]))
                {
                    if (events[0] == "4339") return CheckGreyhounds(events, names);
                    if (events[0] == "7") return CheckHorseRacing(events, names, countryCode);
                    // HIDDEN is returned only when a type's value is exactly "-1", which no entry
                    // in the initial table has.
                    if (AllowedMarkets[events[0]] == "-1") return MarketAppearance.HIDDEN;
                    // A market is ACTIVE in three cases. Its last name appears between pipes in
                    // the shared "-1" list. Its type's value is "*". Or its type's value, read with
                    // a leading pipe, contains "|" followed by that name, so a single name without
                    // pipes such as "Winner" also passes. The last check has no closing pipe, so it
                    // is a prefix match: "|Match Odds" also matches "Match Odds (Listed)". An empty
                    // value, or ".", never passes the third check.
                    if (AllowedMarkets["-1"].Contains("|" + names.Last() + "|") || AllowedMarkets[events[0]] == "*"
                        || (AllowedMarkets[events[0]] != "" && ("|" + AllowedMarkets[events[0]]).Contains("|" + names[names.Count - 1])))
                        return MarketAppearance.ACTIVE;
                    // INACTIVE markets get no node and are never selected; only ACTIVE ones are
                    // used anywhere in this form.
                    return MarketAppearance.INACTIVE;
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            return MarketAppearance.ACTIVE;
        }
        /// <summary>
        /// Returns ACTIVE for every input.
        /// </summary>
        private static MarketAppearance CheckGreyhounds(List<string> events, List<string> names)
        {
            try
            {
                return MarketAppearance.ACTIVE;
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            return MarketAppearance.HIDDEN;
        }
        /// <summary>
        /// Returns ACTIVE for every input.
        /// </summary>
        private static MarketAppearance CheckHorseRacing(List<string> events, List<string> names, string countryCode)
        {
            try
            {
                return MarketAppearance.ACTIVE;
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            return MarketAppearance.HIDDEN;
        }
        /// <summary>
        /// Order matters only by name here; callers compare values and never rely on their numeric
        /// order.
        /// </summary>
        public enum MarketAppearance { INACTIVE, ACTIVE, HIDDEN };
        /// <summary>
        /// Must stay declared above AllowedMarkets. Static initializers run in textual order, and
        /// AllowedMarkets["1"] joins this array, so moving it below would leave the array null at
        /// that moment and make the type initializer throw. "Double Chance" appears twice;
        /// PopulateSoccerNames' Intersect removes the duplicate.
        /// </summary>
        public static string[] SoccerMarkets = { "Hat-trick Scored?", "Extra Time", "First Half Goals", "Double Chance", "Both teams to Score?", "DRAW NO BET", "Over/Under 7.5 Goals", "Correct Score 2 Away", "Over/Under 8.5 Goals", "First Half Goals 0.5", "First Half Goals 1.5", "Half Time", "Double Chance", "Over/Under 0.5 Goals", "Over/Under 1.5 Goals", "Odd or Even", "Over/Under 3.5 Goals", "Next Goal", "Over/Under 4.5 Goals", "Total Goals", "Over/Under 5.5 Goals", "Over/Under 6.5 Goals", "Over/Under 2.5 Goals", "Correct Score", "Half Time/Full Time", "Asian Handicap", "Match Odds" };
        public static string EventImageGeneric = "generic";
        public static Dictionary<string, string> EventImageNames = new Dictionary<string, string>() { { "-1", "Match Odds" }, { "1", "soccer" }, { "2", "tennis" }, { "3", "golf" }, { "4", "cricker" }, { "6", "boxing" }, { "7", "thoroughbreds" }, { "8", "motorsport" }, { "11", "Winner" }, { "12", "" }, { "1477", "rugbyleague" }, { "3503", "Winner" }, { "4339", "greyhounds" }, { "6422", "Winner" }, { "6423", "." }, { "7511", "baseball" }, { "7522", "basketball" }, { "7523", "Regular Time Match Odds" }, { "7524", "icehockey" }, { "61420", "afl" }, { "468328", "." }, { "998917", "" }, { "2152880", "." } };
        /// <summary>
        /// Maps event type id to the market names allowed for it. "-1" holds names shared by every
        /// type, "*" allows all markets, a name list allows names by prefix after a pipe, and "" or
        /// "." allow only the shared names. Its keys are also the type list that LoadHeadless and
        /// loadAllButton_Click fetch.
        /// </summary>
        public static Dictionary<string, string> AllowedMarkets = new Dictionary<string, string>() {
            {"-1","|Match Odds|Moneyline|Moneyline (Listed)|Regular Time Match Odds|Money Line (Inc. OT)" },
            {"1", string.Concat("|", string.Join("|", FormMarkets.SoccerMarkets)) },
            {"2","" },
            {"3","Winner" },
            {"4","." },
            {"5","." },
            {"6","." },
            {"7","." },
            {"8","*" },
            {"10",""},
            {"11","Winner" },
            {"12","" },
            {"13","" },
            {"14","" },
            {"15","" },
            {"1477","" },
            {"3503","Winner" },
            {"3988","" },
            {"4339","." },
            {"6231","" },
            {"6422","." },
            {"6423","." },
            {"7511","Match Odds (Listed)" },
            {"7522","." },
            {"7523","Regular Time Match Odds" },
            {"7524","." },
            {"7525","" },
            {"61420","" },
            {"66598","" },
            {"66599","" },
            {"72382","" },
            {"136332","" },
            {"256284","" },
            {"300000","" },
            {"315220","" },
            {"451485","" },
            {"468328","." },
            {"627555","" },
            {"678378","" },
            {"982477","" },
            {"998917","" },
            {"998919","" },
            {"998920","." },
            {"606611","" },
            {"998916","" },
            {"620576","" },
            {"1444073","" },
            {"1938544","" },
            {"2030972","" },
            {"2152880","." },
            {"2264869","" },
            {"2378961","" }
        };

        /// <summary>
        /// Fetches every listed type in one call in the background, builds every top-level branch,
        /// then runs the queued follow-up work. The tree stays in BeginUpdate and BeginUnboundLoad
        /// for the whole load, and both are ended through Invoke.
        /// </summary>
        private void loadAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Every key except "-1" is parsed; this assumes all other keys are numeric.
                var alleventtypes = new string[AllowedMarkets.Keys.Count];
                AllowedMarkets.Keys.CopyTo(alleventtypes, 0);
                var alleventtypes_i = new List<int?>();
                foreach (var eventtype in alleventtypes)
                    if (eventtype != "-1")
                        alleventtypes_i.Add(int.Parse(eventtype));
                WinformsAsyncHelper.ExecuteAsync(this, new Action(() =>
                {
                    this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        try
                        {
                            treeList1.BeginUpdate();
                            treeList1.BeginUnboundLoad();
                            OpenWaitForm();
                        }
                        catch (Exception X)
                        {
                            Utilities.Exc(X);
                        }
                    }));
                    // One fetch for all types at once, with results going into allmarkets under
                    // keys that CreateTopLevelNodes created.
                    GetAllMarketsBothExchanges(alleventtypes_i.ToArray(), null);
                    foreach (TreeListNode node in treeList1.Nodes)
                    {
                        if (node.Tag == null) node.Tag = "";
                        // The tag becomes "loadingfetched". GetChildrenMarkets2 still sees
                        // "loading" and builds the children, but skips its own fetch because
                        // "fetched" is present. Since the tag is not exactly "loading", it keeps
                        // this value afterwards, and Loadbutton_Click walks these branches instead
                        // of fetching them again.
                        if (!node.Tag.ToString().Contains("fetched")) node.Tag = node.Tag + "fetched";
                        GetChildrenMarkets2(node);
                    }
                    this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        try
                        {
                            treeList1.EndUnboundLoad();
                            treeList1.EndUpdate();
                        }
                        catch (Exception X)
                        {
                            Utilities.Exc(X);
                        }
                    }));
                }), new Action(() =>
                {
                    // Called again now that the nodes carry "fetched", so
                    // CheckIfAllMarketsAreFetched returns null and filtering is switched on
                    // instead of another load starting.
                    allowFilterButton_CheckedChanged(sender, e);
                    // Runs the work queued while loading, such as the two ExpandAll calls added by
                    // the Expand all menu item, through the tree's Invoke.
                    actionsAfterLoad.ForEach(p => treeList1.Invoke(p));
                    CloseWaitForm();
                    // The filter dropdowns are filled only now, because they are built from
                    // InitialAllowedMarkets, which the branches above have just filled.
                    Populatecommonfilters();
                    if (AutoReload)
                    {
                        Loadbutton_Click(null, null);
                    }
                }));
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
       /// <summary>
       /// Returns OK after starting a full load when no top-level node is tagged "fetched";
       /// otherwise returns null. One fetched node is enough for null, since the check uses Any.
       /// Callers treat OK as "the load has started, finish later".
       /// </summary>
       private Nullable<DialogResult> CheckIfAllMarketsAreFetched()
        {
            try
            {
                if (treeList1.Nodes.Cast<TreeListNode>().Where(p => p.ParentNode == null).Any(p => checktag(p.Tag, "fetched")) == false)
                {
                    CSharpAPI5.WinformsAsyncHelper.ExecuteAsync(treeList1, new Action(() =>
                    {
                        loadAllButton_Click(null, EventArgs.Empty);
                    }), new Action(() => { }));
                    return DialogResult.OK;
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
            return null;
        }
        /// <summary>
        /// Outside select mode, the first call starts the full load and returns.
        /// loadAllButton_Click's completion calls this again, and the second call reaches the lines
        /// below and enables filtering. Select mode enables filtering at once.
        /// </summary>
        private void allowFilterButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!SelectMode)
                {
                    Nullable<DialogResult> d = CheckIfAllMarketsAreFetched();
                    if (d != null && d.Value == DialogResult.Cancel) {
                        return;
                    }
                    else if (d != null && d.Value == DialogResult.OK)
                    {
                        return;
                    }
                }
                // Filtering stays on, but the auto-filter row is removed. In load mode the filters
                // come from the side panel through applycommonfilters.
                treeList1.OptionsBehavior.EnableFiltering = true;
                treeList1.OptionsView.ShowAutoFilterRow = false;
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        /// <summary>
        /// Decides whether nodes that fail the filter get the "hidden" tag used when checking
        /// subtrees.
        /// </summary>
        private void checkVisibleMarketsOnlyButton_CheckedChanged(object sender, EventArgs e)
        {
            CheckOnlyNotHiddenMarkets = checkVisibleMarketsOnlyButton.Checked;
        }

        private void treeList1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Restores focus only while NeedRestoreFocused is true, and the menu handler clears that
        /// flag on every click.
        /// </summary>
        private void popupMenu1_CloseUp(object sender, EventArgs e)
        {
            if (NeedRestoreFocused)
                treeList1.FocusedNode = SavedFocused;
        }

        /// <summary>
        /// Dispatches on the clicked item's Name. Expand all first makes sure markets are loaded;
        /// if a load has just started, ExpandAll is queued twice in actionsAfterLoad and runs when
        /// the load ends. The checked and unchecked variants act only on top-level nodes.
        /// </summary>
        private void barButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                NeedRestoreFocused = false;
                if (e.Item.Name == expandAllbarButtonItem.Name)
                {
                    Nullable<DialogResult> d = CheckIfAllMarketsAreFetched();
                    if (d != null && d.Value == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (d != null && d.Value == DialogResult.OK)
                    {
                        actionsAfterLoad.Add(new Action(() => { treeList1.ExpandAll(); }));
                        actionsAfterLoad.Add(new Action(() => { treeList1.ExpandAll(); }));
                        return;
                    }
                    treeList1.ExpandAll();
                }
                else if (e.Item.Name == ExpandAllCheckedBarButtonItem.Name)
                {
                    // Expands only top-level nodes whose Checked is true, together with all their
                    // descendants.
                    treeList1.Nodes.Cast<TreeListNode>().Where(p => p.Checked == true).ToList().ForEach(p => p.ExpandAll());
                }
                else if (e.Item.Name == collapseAllbarButtonItem.Name)
                {
                    treeList1.CollapseAll();
                }
                else if (e.Item.Name == collapseAllUncheckedbarButtonItem.Name)
                {
                    // Collapses top-level nodes that are fully unchecked; partly checked
                    // (Indeterminate) nodes stay as they are.
                    treeList1.Nodes.Cast<TreeListNode>().Where(p => p.CheckState == CheckState.Unchecked).ToList().ForEach(p => p.Expanded = false);
                }
                else if (e.Item.Name == uncheckAllbarButtonItem.Name)
                    treeList1.UncheckAll();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        /// <summary>
        /// In select mode, builds the grid's markets into the tree synchronously and checks the
        /// nodes of markets already selected, all behind the wait form. In load mode, opens the
        /// wait form and starts the full load; that load's completion closes the wait form.
        /// </summary>
        private void FormMarkets_Load(object sender, EventArgs e)
        {
            try
            {
                if (SelectMode)
                {
                    OpenWaitForm();
                    populateInSelectMode();
                    var act = new Action(() =>
                    {
                        // Builds every top-level branch on the calling thread, inside one unbound
                        // load.
                        treeList1.BeginUnboundLoad();
                        foreach (TreeListNode node in treeList1.Nodes)
                        {
                            GetChildrenMarkets2(node);
                        }
                        this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                        {
                            treeList1.EndUnboundLoad();
                        }));
                        // Checking happens after EndUnboundLoad, once every branch exists, so each
                        // selected market's node can be found.
                        foreach (TreeListNode node in treeList1.Nodes)
                        {
                            Action<TreeListNode> rec = null;
                            rec = (node2) =>
                            {
                                int n;
                                // The recursion descends through every node (a race's id, such as
                                // "28587043.1245", is not an int); a node whose handle cell parses
                                // as an int is checked when it was ticked in the grid.
                                bool k = int.TryParse(node2["MarketBFHandle"].ToString(), out n);
                                if (k)
                                {
                                    // CheckAll checks the node and its subtree, so the matching
                                    // market's row is ticked.
                                    if (CurrentSelected.Contains(n)) node2.CheckAll();
                                }
                                node2.Nodes.Cast<TreeListNode>().ToList().ForEach(p => rec(p));
                            };
                            rec(node);
                        }
                    });
                    // The action runs directly here, not through WinformsAsyncHelper, so
                    // CloseWaitForm runs only after all nodes are built and checked.
                    act();
                    CloseWaitForm();
                }
                else
                {
                    OpenWaitForm();
                    allowFilterButton_CheckedChanged(null, e);
                }
                // Focus goes to the form once the wait form has been handled.
                base.Focus();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                applycommonfilters(null, treeList1);
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        /// <summary>
        /// Fits every column to its content except MarketName and MenuPath, which keep their width.
        /// </summary>
        private void treeList1_Resize(object sender, EventArgs e)
        {
            try
            {
                treeList1.Columns.Cast<TreeListColumn>().Where(p => p.FieldName != "MarketName" && p.FieldName != "MenuPath").ToList().ForEach(k => k.BestFit());
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Defaults to true, so nodes hidden by the filter are tagged "hidden" and excluded from
        /// recursive checks unless the hidden toggle button changes this.
        /// </summary>
        bool CheckOnlyNotHiddenMarkets = true;

        /// <summary>
        /// Builds one node's children in the background and closes the wait form when done.
        /// GetChildrenMarkets2 opens the wait form only when it must fetch, and the completion
        /// closes it either way.
        /// </summary>
        void CreateChildrenNodesAsync(TreeListNode node)
        {

            var act = new Action(() =>
            {
                try
                {
                    treeList1.BeginUnboundLoad();
                    GetChildrenMarkets2(node);
                    this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        treeList1.EndUnboundLoad();
                    }));
                }
                catch(Exception X)
                {
                    Utilities.Exc(X);
                }
            });
            WinformsAsyncHelper.ExecuteAsync(this, act, new Action(() => { try { CloseWaitForm(); }
                catch (Exception X)
                {
                    Utilities.Exc(X);
                } }));
        }
        /// <summary>
        /// Work that must wait until the full load has finished. loadAllButton_Click's completion
        /// invokes every entry through the tree.
        /// </summary>
        List<Action> actionsAfterLoad = new List<Action>();
        /// <summary>
        /// Every expand calls GetChildrenMarkets2, which returns at once unless the node's tag
        /// still contains "loading", so children are built only while that tag remains.
        /// </summary>
        private void treeList1_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            try
            {
                treeList1.BeginUpdate();
                CreateChildrenNodesAsync(e.Node);
                treeList1.EndUpdate();
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        /// <summary>
        /// Walks down to the leaves of a top-level branch. A leaf is selected when it is checked
        /// or, outside select mode, visible, when its handle names a market in
        /// allmarkets[eventtype], and when that market is not already in SelectedDetailedMarkets.
        /// eventtype is the top node's MarketBFHandle cell, which holds the type id.
        /// </summary>
        private void LookupForCheckedMarkets(TreeListNode tn,string eventtype)
        {
            try
            {
                if (tn.Nodes == null || tn.Nodes.Count == 0)
                {
                    // Outside select mode the check boxes are not shown, so visibility after
                    // filtering decides which leaves are taken.
                    if (tn.Checked || ((!SelectMode) && tn.Visible == true))
                        if (FormMarkets.allmarkets.ContainsKey(eventtype) && FormMarkets.allmarkets[eventtype].Find(p => p.MarketBFHandle.ToString() == tn["MarketBFHandle"].ToString()) != null)
                        {
                            if (CSharpAPI5.Form1.SelectedDetailedMarkets.Find(p => p.MarketBFHandle.ToString() == tn["MarketBFHandle"].ToString()) == null)
                            {

                                CSharpAPI5.Form1.SelectedDetailedMarkets.Add(
                                    FormMarkets.allmarkets[eventtype].Find(p => p.MarketBFHandle.ToString() == tn["MarketBFHandle"].ToString()));
                            }
                        }
                }
                else
                {
                    foreach (TreeListNode child in tn.Nodes)
                        LookupForCheckedMarkets(child,eventtype);
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Rebuilds Form1.SelectedDetailedMarkets from the tree. Branches that were never built are
        /// fetched (load mode) or taken whole (select mode). Load mode ends in FetchMissingMarkets,
        /// which closes the form. Select mode records the dropped ids and closes with OK here.
        /// </summary>
        private void Loadbutton_Click(object sender, EventArgs e)
        {
            try
            {
                CSharpAPI5.Form1.SelectedDetailedMarkets = new List<BFMarket>();
                var toFetch = new List<string>();
                foreach (TreeListNode node in treeList1.Nodes)
                {
                    // In select mode an unchecked type is skipped. In load mode CheckState is
                    // always Unchecked, so only hidden types are skipped and every visible type is
                    // processed.
                    if (node.CheckState == CheckState.Unchecked && (SelectMode || node.Visible==false))continue;
                    // A tag of exactly "loading" means the branch was never built, so there are no
                    // leaves to walk.
                    if (node.Tag is string && node.Tag.ToString() == "loading") {
                        if (!SelectMode)
                        {
                            toFetch.Add(node["EventsHier"].ToString());
                        }
                        else
                        {
                            // In select mode the whole type is taken when its node is checked, one
                            // copy per handle.
                            if (node.Checked || (!SelectMode && node.Visible == true))
                                foreach (var bm in allmarkets[node["EventsHier"].ToString()])
                                {
                                    if (CSharpAPI5.Form1.SelectedDetailedMarkets.Find(p => p.MarketBFHandle == bm.MarketBFHandle) == null)
                                        CSharpAPI5.Form1.SelectedDetailedMarkets.Add(bm);
                                }
                        }
                    }
                    else
                        LookupForCheckedMarkets(node, node["MarketBFHandle"].ToString());
                }
                if (!SelectMode)
                {
                    FetchMissingMarkets(toFetch);
                }
                else
                {
                    CSharpAPI5.Form1.UnSelectedDetailedMarkets = new List<int>();
                    // Example: CurrentSelected [10, 11] with only market 10 chosen gives
                    // UnSelectedDetailedMarkets [11].
                    foreach (var i in CurrentSelected)
                    {
                        if (CSharpAPI5.Form1.SelectedDetailedMarkets.Find(p => p.MarketBFHandle == i) == null)
                            CSharpAPI5.Form1.UnSelectedDetailedMarkets.Add(i);
                    }
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Fetches the given event types whose top node is still tagged "loading", adds their
        /// ACTIVE markets to SelectedDetailedMarkets, then closes with OK. These markets pass only
        /// DecideAboutMarket, not the tree filters. The buttons stay disabled until the completion
        /// runs.
        /// </summary>
        void FetchMissingMarkets(List<string> etypes)
        {
            try
            {
                Loadbutton.Enabled = false;
                Cancelbutton.Enabled = false;
                List<int> tofetch = new List<int>();
                // A type id is kept only when a top node with that MarketBFHandle cell still has
                // "loading" in its tag; int.Parse assumes the id is numeric.
                foreach (var str in etypes)
                    foreach (TreeListNode eventtype in treeList1.Nodes)
                        if (eventtype["MarketBFHandle"].ToString() == str && (eventtype.Tag is string) && (eventtype.Tag as string).Contains("loading"))
                        {
                            tofetch.Add(int.Parse(str));
                        }
                // Copied into an int? array because GetAllMarketsBothExchanges takes
                // Nullable<int>[].
                Nullable<int>[] z = new Nullable<int>[tofetch.Count];
                for (int i=0;i<tofetch.Count;i++)
                    z[i]= tofetch[i];
                var act = new Action(() =>
                {
                    // With nothing to fetch, neither the wait form nor the request is started, and
                    // the completion runs straight away.
                    if (z.Length != 0)
                    {
                        this.OpenWaitForm();
                        FormMarkets.GetAllMarketsBothExchanges(z);
                    }
                });
                WinformsAsyncHelper.ExecuteAsync(this, act, new Action(() =>
                {
                    foreach (int q in tofetch)
                    {
                        if (allmarkets.ContainsKey(q.ToString()))
                        {
                            foreach (BFMarket bm in allmarkets[q.ToString()])
                            {
                                // Each market already in the list, compared by MarketBFHandle, is
                                // added only once.
                                if (DecideAboutMarket(bm.EventsHier.ToList(), bm.NamesHier.ToList(), bm.Country) == FormMarkets.MarketAppearance.ACTIVE)
                                    if (CSharpAPI5.Form1.SelectedDetailedMarkets.Find(p => p.MarketBFHandle == bm.MarketBFHandle) == null)
                                        CSharpAPI5.Form1.SelectedDetailedMarkets.Add(bm);
                            }
                        }
                    }
                    Loadbutton.Enabled = true;
                    Cancelbutton.Enabled = true;
                    CloseWaitForm();
                    this.DialogResult = DialogResult.OK;
                    // Options are saved only for a load the user started; an AutoReload run closes
                    // without saving.
                    if (!AutoReload) CSharpAPI5.Form1.SaveOptions();
                    this.Close();
                }));
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Disables the form and shows WaitForm1 over it with the app's default skin. CloseWaitForm
        /// is the matching call that closes it and re-enables the form.
        /// </summary>
        void OpenWaitForm()
        {
            try
            {
                this.Enabled = false;
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = CSharpAPI5.Form1.DefaultSkinName;
                SplashScreenManager.ShowForm(this, typeof(WaitForm1), false, false, false);
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        void CloseWaitForm()
        {
            try
            {
                SplashScreenManager.CloseForm(false);

                this.Enabled = true;
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }
        /// <summary>
        /// Requests navigation data through JsonRpcClient, parses the markets of the given event
        /// types, and keeps only OPEN ones. With results null, markets of exchange 1 are appended
        /// to allmarkets under their event type, but only when that key already exists; others are
        /// dropped. With a results list, every OPEN market goes there, whatever its exchange.
        /// Earlier entries are never checked, so a repeated call appends again.
        /// </summary>
        public static void GetAllMarketsBothExchanges(Nullable<int>[] eventtypes, List<BFMarket> results = null)
        {
            try
            {
                var reqres = (new Api_ng_sample_code.JsonRpcClient(LanneNex.Constants.url, LanneNex.Constants.appId, LanneNex.Constants.sessionToken).getNavData());
                var markets = BFMarket.ParseNavigationDataResp(reqres, eventtypes);
                var markets2 = BFMarket.ParseNavigationDataResp( new Api_ng_sample_code.JsonRpcClient(LanneNex.Constants.url, LanneNex.Constants.appId, LanneNex.Constants.sessionToken).getNavData(), eventtypes);
                foreach (var t in markets2)
                {
                    if (t.Value.Status == Api_ng_sample_code.TO.MarketStatus.OPEN)
                    {
                        if (results == null)
                        {
                            if (t.Value.ExchangeID == 1)
                            {
                                if (allmarkets.ContainsKey(t.Value.EventType.ToString()))
                                {
                                    allmarkets[t.Value.EventType.ToString()].Add(t.Value);
                                }
                            }
                        }
                        else
                        {
                            results.Add(t.Value);
                        }
                    }
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        /// <summary>
        /// Builds a top-level node's branch from allmarkets. It returns at once unless the tag
        /// contains "loading". In load mode it first fetches the node's type when the tag lacks
        /// "fetched". A tag of exactly "loading" is then cleared to "", so later calls return
        /// immediately.
        /// </summary>
        void GetChildrenMarkets2(DevExpress.XtraTreeList.Nodes.TreeListNode pnode)
        {
            try
            {
                if (!(pnode.Tag is string) || !pnode.Tag.ToString().Contains("loading")) return;
                var node = pnode;
                if (!SelectMode)
                {
                    // The per-type fetch is skipped for "loadingfetched" nodes, because
                    // loadAllButton_Click has already fetched every type.
                    if (allmarkets.ContainsKey(node["EventsHier"].ToString()) && (!(pnode.Tag is string) || !pnode.Tag.ToString().Contains("fetched")))
                    {
                        OpenWaitForm();
                        FormMarkets.GetAllMarketsBothExchanges(new Nullable<int>[] { int.Parse(node["EventsHier"].ToString()) }, null);
                    }
                }
                if (node.Tag is string && (string)node.Tag == "loading")
                {
                    node.Tag = node.Tag.ToString().Replace("loading", "").Trim();
                }
                foreach (BFMarket bm in (!SelectMode ? allmarkets : allmarkets)[node["EventsHier"].ToString()])
                {
                    // Markets with fewer than two levels in either hierarchy cannot form a path
                    // under the type node, so they are skipped.
                    if (bm.NamesHier.Length < 2 || bm.EventsHier.Length < 2) continue;
                    // Only markets whose first event id equals this node's type id are placed
                    // under it.
                    if (bm.EventsHier[0] == node["EventsHier"].ToString())
                    {
                        var events = new List<string>(bm.EventsHier);
                        var names = new List<string>(bm.NamesHier);
                        FormMarkets.MarketAppearance appear = DecideAboutMarket(events, names, bm.Country);
                        if (appear == MarketAppearance.ACTIVE)
                        {
                            // The event-type level is removed from the copies, since pnode already
                            // represents it, and CreateNodes2 adds the remaining levels.
                            events.RemoveAt(0);
                            names.RemoveAt(0);
                            CreateNodes2(pnode, events, names, appear, bm.EventsHier[0], SelectMode ? allmarkets : allmarkets);
                            InitialAllowedMarkets.Add(bm);
                        }
                    }
                }
            }
            catch (Exception X)
            {
                Utilities.Exc(X);
            }
        }

        /// <summary>
        /// Closing leaves DialogResult at the Cancel set in the constructor.
        /// </summary>
        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and the layout. The menu item handlers, the tree's Resize and
        /// MouseUp handlers and the form's Load handler are wired here, while BeforeExpand,
        /// FilterNode and AfterCheckNode are attached in the constructor. The Load and Cancel
        /// buttons, the filter panel and the tree sit in FormMarketsConvertedLayout.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Loadbutton = new CSharpAPI5.XButton();
            FormMarketsConvertedLayout = new LayoutControl();
            anyPlaceMarketsCheckEdit = new CheckEdit();
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            ExpandAllCheckedBarButtonItem = new BarButtonItem();
            expandAllbarButtonItem = new BarButtonItem();
            collapseAllbarButtonItem = new BarButtonItem();
            collapseAllUncheckedbarButtonItem = new BarButtonItem();
            uncheckAllbarButtonItem = new BarButtonItem();
            bar2 = new Bar();
            bar3 = new Bar();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            extraeventinfocheckedboxedit = new CheckedComboBoxEdit();
            distancescheckboxedit = new CheckedComboBoxEdit();
            racenumbercheckboxedit = new CheckedComboBoxEdit();
            soccerTypeComboBoxEdit = new CheckedComboBoxEdit();
            fcMarketsCheckEdit = new CheckEdit();
            eventNamesComboBoxEdit = new CheckedComboBoxEdit();
            placeMarketsCheckEdit = new CheckEdit();
            MaxWinnersSpinEdit = new SpinEdit();
            EventTypesCheckedComboBoxEdit = new CheckedComboBoxEdit();
            CountriesCheckedComboBoxEdit = new CheckedComboBoxEdit();
            checkVisibleMarketsOnlyButton = new CheckButton();
            loadAllButton = new SimpleButton();
            winnerMarketsCheckEdit = new CheckEdit();
            BSPCheckEdit = new CheckEdit();
            Cancelbutton = new CSharpAPI5.XButton();
            treeList1 = new TreeList();
            EventsHier = new TreeListColumn();
            MarketName = new TreeListColumn();
            MarketBFHandle = new TreeListColumn();
            StartDate = new TreeListColumn();
            ExchangeId = new TreeListColumn();
            Country = new TreeListColumn();
            NumberOfWinners = new TreeListColumn();
            MarketName2 = new TreeListColumn();
            BSPMarket = new TreeListColumn();
            TurningInPlay = new TreeListColumn();
            EventType = new TreeListColumn();
            ExtraEventInfo = new TreeListColumn();
            RaceNumber = new TreeListColumn();
            DistanceStr = new TreeListColumn();
            MenuPath = new TreeListColumn();
            layoutControlItem3 = new LayoutControlItem();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem6 = new LayoutControlItem();
            emptySpaceItem7 = new EmptySpaceItem();
            layoutControlItem4 = new LayoutControlItem();
            layoutControlGroup2 = new LayoutControlGroup();
            layoutControlItem7 = new LayoutControlItem();
            layoutControlItem9 = new LayoutControlItem();
            layoutControlItem8 = new LayoutControlItem();
            layoutControlGroup3 = new LayoutControlGroup();
            layoutControlItem14 = new LayoutControlItem();
            layoutControlItem13 = new LayoutControlItem();
            layoutControlItem11 = new LayoutControlItem();
            layoutControlItem16 = new LayoutControlItem();
            layoutControlItem18 = new LayoutControlItem();
            layoutControlItem17 = new LayoutControlItem();
            layoutControlItem19 = new LayoutControlItem();
            layoutControlItem12 = new LayoutControlItem();
            layoutControlItem10 = new LayoutControlItem();
            splitterItem1 = new SplitterItem();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlGroup4 = new LayoutControlGroup();
            layoutControlItem15 = new LayoutControlItem();
            emptySpaceItem4 = new EmptySpaceItem();
            popupMenu1 = new PopupMenu(components);
            layoutConverter1 = new DevExpress.XtraLayout.Converter.LayoutConverter(components);
            emptySpaceItem3 = new EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)FormMarketsConvertedLayout).BeginInit();
            FormMarketsConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)anyPlaceMarketsCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)extraeventinfocheckedboxedit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)distancescheckboxedit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)racenumbercheckboxedit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)soccerTypeComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fcMarketsCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)eventNamesComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)placeMarketsCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)MaxWinnersSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)EventTypesCheckedComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CountriesCheckedComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)winnerMarketsCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BSPCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)treeList1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem18).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem17).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem19).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem15).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
            this.SuspendLayout();
            // 
            // Loadbutton
            // 
            Loadbutton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Loadbutton.FlatStyle = FlatStyle.System;
            Loadbutton.Location = new Point(12, 444);
            Loadbutton.Name = "Loadbutton";
            Loadbutton.Size = new Size(120, 22);
            Loadbutton.StyleController = FormMarketsConvertedLayout;
            Loadbutton.TabIndex = 1;
            Loadbutton.Text = "Load";
            Loadbutton.UseSkins = false;
            Loadbutton.UseVisualStyleBackColor = true;
            Loadbutton.Click += new EventHandler(Loadbutton_Click);
            // 
            // FormMarketsConvertedLayout
            // 
            FormMarketsConvertedLayout.Controls.Add(anyPlaceMarketsCheckEdit);
            FormMarketsConvertedLayout.Controls.Add(extraeventinfocheckedboxedit);
            FormMarketsConvertedLayout.Controls.Add(distancescheckboxedit);
            FormMarketsConvertedLayout.Controls.Add(racenumbercheckboxedit);
            FormMarketsConvertedLayout.Controls.Add(soccerTypeComboBoxEdit);
            FormMarketsConvertedLayout.Controls.Add(fcMarketsCheckEdit);
            FormMarketsConvertedLayout.Controls.Add(eventNamesComboBoxEdit);
            FormMarketsConvertedLayout.Controls.Add(placeMarketsCheckEdit);
            FormMarketsConvertedLayout.Controls.Add(MaxWinnersSpinEdit);
            FormMarketsConvertedLayout.Controls.Add(EventTypesCheckedComboBoxEdit);
            FormMarketsConvertedLayout.Controls.Add(CountriesCheckedComboBoxEdit);
            FormMarketsConvertedLayout.Controls.Add(checkVisibleMarketsOnlyButton);
            FormMarketsConvertedLayout.Controls.Add(loadAllButton);
            FormMarketsConvertedLayout.Controls.Add(winnerMarketsCheckEdit);
            FormMarketsConvertedLayout.Controls.Add(Loadbutton);
            FormMarketsConvertedLayout.Controls.Add(BSPCheckEdit);
            FormMarketsConvertedLayout.Controls.Add(Cancelbutton);
            FormMarketsConvertedLayout.Controls.Add(treeList1);
            FormMarketsConvertedLayout.Dock = DockStyle.Fill;
            FormMarketsConvertedLayout.HiddenItems.AddRange(new BaseLayoutItem[] { layoutControlItem3, layoutControlItem1 });
            FormMarketsConvertedLayout.Location = new Point(0, 49);
            FormMarketsConvertedLayout.Name = "FormMarketsConvertedLayout";
            FormMarketsConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1959, 309, 250, 350);
            FormMarketsConvertedLayout.Root = layoutControlGroup1;
            FormMarketsConvertedLayout.Size = new Size(988, 478);
            FormMarketsConvertedLayout.TabIndex = 11;
            // 
            // anyPlaceMarketsCheckEdit
            // 
            anyPlaceMarketsCheckEdit.Location = new Point(167, 203);
            anyPlaceMarketsCheckEdit.MenuManager = barManager1;
            anyPlaceMarketsCheckEdit.Name = "anyPlaceMarketsCheckEdit";
            anyPlaceMarketsCheckEdit.Properties.Caption = "Other Place";
            anyPlaceMarketsCheckEdit.Size = new Size(111, 19);
            anyPlaceMarketsCheckEdit.StyleController = FormMarketsConvertedLayout;
            anyPlaceMarketsCheckEdit.TabIndex = 20;
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new Bar[] { bar1, bar2, bar3 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { ExpandAllCheckedBarButtonItem, expandAllbarButtonItem, collapseAllbarButtonItem, collapseAllUncheckedbarButtonItem, uncheckAllbarButtonItem });
            barManager1.MainMenu = bar2;
            barManager1.MaxItemId = 5;
            barManager1.StatusBar = bar3;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 1;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(ExpandAllCheckedBarButtonItem),
                new LinkPersistInfo(expandAllbarButtonItem),
                new LinkPersistInfo(collapseAllbarButtonItem, true),
                new LinkPersistInfo(collapseAllUncheckedbarButtonItem),
                new LinkPersistInfo(uncheckAllbarButtonItem)});
            bar1.Text = "Tools";
            bar1.Visible = false;
            // 
            // ExpandAllCheckedBarButtonItem
            // 
            ExpandAllCheckedBarButtonItem.Caption = "Expand all checked";
            ExpandAllCheckedBarButtonItem.Id = 0;
            ExpandAllCheckedBarButtonItem.Name = "ExpandAllCheckedBarButtonItem";
            ExpandAllCheckedBarButtonItem.ItemClick += new ItemClickEventHandler(barButtonItem_ItemClick);
            // 
            // expandAllbarButtonItem
            // 
            expandAllbarButtonItem.Caption = "Expand all";
            expandAllbarButtonItem.Id = 1;
            expandAllbarButtonItem.Name = "expandAllbarButtonItem";
            expandAllbarButtonItem.Visibility = BarItemVisibility.Never;
            expandAllbarButtonItem.ItemClick += new ItemClickEventHandler(barButtonItem_ItemClick);
            // 
            // collapseAllbarButtonItem
            // 
            collapseAllbarButtonItem.Caption = "Collapse all";
            collapseAllbarButtonItem.Id = 2;
            collapseAllbarButtonItem.Name = "collapseAllbarButtonItem";
            collapseAllbarButtonItem.ItemClick += new ItemClickEventHandler(barButtonItem_ItemClick);
            // 
            // collapseAllUncheckedbarButtonItem
            // 
            collapseAllUncheckedbarButtonItem.Caption = "Collapse all unchecked";
            collapseAllUncheckedbarButtonItem.Id = 3;
            collapseAllUncheckedbarButtonItem.Name = "collapseAllUncheckedbarButtonItem";
            collapseAllUncheckedbarButtonItem.ItemClick += new ItemClickEventHandler(barButtonItem_ItemClick);
            // 
            // uncheckAllbarButtonItem
            // 
            uncheckAllbarButtonItem.Caption = "Clear Selections";
            uncheckAllbarButtonItem.Id = 4;
            uncheckAllbarButtonItem.Name = "uncheckAllbarButtonItem";
            uncheckAllbarButtonItem.ItemClick += new ItemClickEventHandler(barButtonItem_ItemClick);
            // 
            // bar2
            // 
            bar2.BarName = "Main menu";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Top;
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Main menu";
            bar2.Visible = false;
            // 
            // bar3
            // 
            bar3.BarName = "Status bar";
            bar3.CanDockStyle = BarCanDockStyle.Bottom;
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = BarDockStyle.Bottom;
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.UseWholeRow = true;
            bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(988, 49);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 527);
            barDockControlBottom.Size = new Size(988, 23);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 49);
            barDockControlLeft.Size = new Size(0, 478);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(988, 49);
            barDockControlRight.Size = new Size(0, 478);
            // 
            // extraeventinfocheckedboxedit
            // 
            extraeventinfocheckedboxedit.Location = new Point(107, 320);
            extraeventinfocheckedboxedit.MenuManager = barManager1;
            extraeventinfocheckedboxedit.Name = "extraeventinfocheckedboxedit";
            extraeventinfocheckedboxedit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            extraeventinfocheckedboxedit.Properties.PopupFormMinSize = new Size(0, 100);
            extraeventinfocheckedboxedit.Size = new Size(171, 20);
            extraeventinfocheckedboxedit.StyleController = FormMarketsConvertedLayout;
            extraeventinfocheckedboxedit.TabIndex = 19;
            // 
            // distancescheckboxedit
            // 
            distancescheckboxedit.Location = new Point(107, 296);
            distancescheckboxedit.MenuManager = barManager1;
            distancescheckboxedit.Name = "distancescheckboxedit";
            distancescheckboxedit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            distancescheckboxedit.Properties.PopupFormMinSize = new Size(0, 100);
            distancescheckboxedit.Size = new Size(171, 20);
            distancescheckboxedit.StyleController = FormMarketsConvertedLayout;
            distancescheckboxedit.TabIndex = 18;
            // 
            // racenumbercheckboxedit
            // 
            racenumbercheckboxedit.Location = new Point(107, 272);
            racenumbercheckboxedit.MenuManager = barManager1;
            racenumbercheckboxedit.Name = "racenumbercheckboxedit";
            racenumbercheckboxedit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            racenumbercheckboxedit.Properties.PopupFormMinSize = new Size(0, 100);
            racenumbercheckboxedit.Size = new Size(171, 20);
            racenumbercheckboxedit.StyleController = FormMarketsConvertedLayout;
            racenumbercheckboxedit.TabIndex = 17;
            // 
            // soccerTypeComboBoxEdit
            // 
            soccerTypeComboBoxEdit.Location = new Point(107, 386);
            soccerTypeComboBoxEdit.MenuManager = barManager1;
            soccerTypeComboBoxEdit.Name = "soccerTypeComboBoxEdit";
            soccerTypeComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            soccerTypeComboBoxEdit.Properties.PopupFormMinSize = new Size(0, 100);
            soccerTypeComboBoxEdit.Size = new Size(171, 20);
            soccerTypeComboBoxEdit.StyleController = FormMarketsConvertedLayout;
            soccerTypeComboBoxEdit.TabIndex = 16;
            // 
            // fcMarketsCheckEdit
            // 
            fcMarketsCheckEdit.Location = new Point(24, 226);
            fcMarketsCheckEdit.MenuManager = barManager1;
            fcMarketsCheckEdit.Name = "fcMarketsCheckEdit";
            fcMarketsCheckEdit.Properties.Caption = "Forecast Betting";
            fcMarketsCheckEdit.Size = new Size(254, 19);
            fcMarketsCheckEdit.StyleController = FormMarketsConvertedLayout;
            fcMarketsCheckEdit.TabIndex = 15;
            // 
            // eventNamesComboBoxEdit
            // 
            eventNamesComboBoxEdit.Location = new Point(107, 156);
            eventNamesComboBoxEdit.MenuManager = barManager1;
            eventNamesComboBoxEdit.Name = "eventNamesComboBoxEdit";
            eventNamesComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            eventNamesComboBoxEdit.Size = new Size(171, 20);
            eventNamesComboBoxEdit.StyleController = FormMarketsConvertedLayout;
            eventNamesComboBoxEdit.TabIndex = 14;
            // 
            // placeMarketsCheckEdit
            // 
            placeMarketsCheckEdit.Location = new Point(24, 203);
            placeMarketsCheckEdit.MenuManager = barManager1;
            placeMarketsCheckEdit.Name = "placeMarketsCheckEdit";
            placeMarketsCheckEdit.Properties.Caption = "Place Markets";
            placeMarketsCheckEdit.Size = new Size(139, 19);
            placeMarketsCheckEdit.StyleController = FormMarketsConvertedLayout;
            placeMarketsCheckEdit.TabIndex = 12;
            // 
            // MaxWinnersSpinEdit
            // 
            MaxWinnersSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            MaxWinnersSpinEdit.Location = new Point(107, 90);
            MaxWinnersSpinEdit.MenuManager = barManager1;
            MaxWinnersSpinEdit.Name = "MaxWinnersSpinEdit";
            MaxWinnersSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            MaxWinnersSpinEdit.Properties.Mask.EditMask = "n0";
            MaxWinnersSpinEdit.Size = new Size(171, 20);
            MaxWinnersSpinEdit.StyleController = FormMarketsConvertedLayout;
            MaxWinnersSpinEdit.TabIndex = 9;
            // 
            // EventTypesCheckedComboBoxEdit
            // 
            EventTypesCheckedComboBoxEdit.Location = new Point(107, 42);
            EventTypesCheckedComboBoxEdit.MenuManager = barManager1;
            EventTypesCheckedComboBoxEdit.Name = "EventTypesCheckedComboBoxEdit";
            EventTypesCheckedComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            EventTypesCheckedComboBoxEdit.Size = new Size(171, 20);
            EventTypesCheckedComboBoxEdit.StyleController = FormMarketsConvertedLayout;
            EventTypesCheckedComboBoxEdit.TabIndex = 8;
            // 
            // CountriesCheckedComboBoxEdit
            // 
            CountriesCheckedComboBoxEdit.Location = new Point(107, 66);
            CountriesCheckedComboBoxEdit.MenuManager = barManager1;
            CountriesCheckedComboBoxEdit.Name = "CountriesCheckedComboBoxEdit";
            CountriesCheckedComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            CountriesCheckedComboBoxEdit.Size = new Size(171, 20);
            CountriesCheckedComboBoxEdit.StyleController = FormMarketsConvertedLayout;
            CountriesCheckedComboBoxEdit.TabIndex = 7;
            // 
            // checkVisibleMarketsOnlyButton
            // 
            checkVisibleMarketsOnlyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            checkVisibleMarketsOnlyButton.Location = new Point(12, 421);
            checkVisibleMarketsOnlyButton.Name = "checkVisibleMarketsOnlyButton";
            checkVisibleMarketsOnlyButton.Size = new Size(154, 22);
            checkVisibleMarketsOnlyButton.StyleController = FormMarketsConvertedLayout;
            checkVisibleMarketsOnlyButton.TabIndex = 6;
            checkVisibleMarketsOnlyButton.Text = "Check Visible Markets Only";
            checkVisibleMarketsOnlyButton.Visible = false;
            checkVisibleMarketsOnlyButton.CheckedChanged += new EventHandler(checkVisibleMarketsOnlyButton_CheckedChanged);
            // 
            // loadAllButton
            // 
            loadAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            loadAllButton.Location = new Point(273, 421);
            loadAllButton.Name = "loadAllButton";
            loadAllButton.Size = new Size(111, 22);
            loadAllButton.StyleController = FormMarketsConvertedLayout;
            loadAllButton.TabIndex = 4;
            loadAllButton.Text = "Load All";
            loadAllButton.Visible = false;
            loadAllButton.Click += new EventHandler(loadAllButton_Click);
            // 
            // winnerMarketsCheckEdit
            // 
            winnerMarketsCheckEdit.Location = new Point(24, 180);
            winnerMarketsCheckEdit.MenuManager = barManager1;
            winnerMarketsCheckEdit.Name = "winnerMarketsCheckEdit";
            winnerMarketsCheckEdit.Properties.Caption = "Winner Markets";
            winnerMarketsCheckEdit.Size = new Size(254, 19);
            winnerMarketsCheckEdit.StyleController = FormMarketsConvertedLayout;
            winnerMarketsCheckEdit.TabIndex = 13;
            // 
            // BSPCheckEdit
            // 
            BSPCheckEdit.Location = new Point(24, 249);
            BSPCheckEdit.MenuManager = barManager1;
            BSPCheckEdit.Name = "BSPCheckEdit";
            BSPCheckEdit.Properties.Caption = "Markets with Starting Price";
            BSPCheckEdit.Size = new Size(254, 19);
            BSPCheckEdit.StyleController = FormMarketsConvertedLayout;
            BSPCheckEdit.TabIndex = 10;
            // 
            // Cancelbutton
            // 
            Cancelbutton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Cancelbutton.FlatStyle = FlatStyle.System;
            Cancelbutton.Location = new Point(239, 444);
            Cancelbutton.Name = "Cancelbutton";
            Cancelbutton.Size = new Size(128, 22);
            Cancelbutton.StyleController = FormMarketsConvertedLayout;
            Cancelbutton.TabIndex = 2;
            Cancelbutton.Text = "Cancel";
            Cancelbutton.UseSkins = false;
            Cancelbutton.UseVisualStyleBackColor = true;
            Cancelbutton.Click += new EventHandler(Cancelbutton_Click);
            // 
            // treeList1
            // 
            treeList1.Columns.AddRange(new TreeListColumn[] { EventsHier, MarketName, MarketBFHandle, StartDate, ExchangeId, Country, NumberOfWinners, MarketName2, BSPMarket, TurningInPlay, EventType, ExtraEventInfo, RaceNumber, DistanceStr, MenuPath });
            treeList1.Location = new Point(299, 12);
            treeList1.Name = "treeList1";
            treeList1.Size = new Size(677, 428);
            treeList1.TabIndex = 3;
            treeList1.MouseUp += new MouseEventHandler(treeList1_MouseUp);
            treeList1.Resize += new EventHandler(treeList1_Resize);
            // 
            // EventsHier
            // 
            EventsHier.Caption = "EventsHier";
            EventsHier.FieldName = "EventsHier";
            EventsHier.Name = "EventsHier";
            EventsHier.UnboundType = UnboundColumnType.String;
            // 
            // MarketName
            // 
            MarketName.Caption = "MarketName";
            MarketName.FieldName = "MarketName";
            MarketName.Name = "MarketName";
            MarketName.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            MarketName.UnboundType = UnboundColumnType.String;
            MarketName.Visible = true;
            MarketName.VisibleIndex = 0;
            MarketName.Width = 64;
            // 
            // MarketBFHandle
            // 
            MarketBFHandle.Caption = "MarketBFHandle";
            MarketBFHandle.FieldName = "MarketBFHandle";
            MarketBFHandle.Name = "MarketBFHandle";
            // 
            // StartDate
            // 
            StartDate.Caption = "StartDate";
            StartDate.FieldName = "StartDate";
            StartDate.Format.FormatString = "d";
            StartDate.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            StartDate.Name = "StartDate";
            StartDate.UnboundType = UnboundColumnType.DateTime;
            StartDate.Visible = true;
            StartDate.VisibleIndex = 1;
            StartDate.Width = 64;
            // 
            // ExchangeId
            // 
            ExchangeId.Caption = "ExchangeId";
            ExchangeId.FieldName = "ExchangeId";
            ExchangeId.Name = "ExchangeId";
            ExchangeId.UnboundType = UnboundColumnType.String;
            // 
            // Country
            // 
            Country.Caption = "Country";
            Country.FieldName = "Country";
            Country.Name = "Country";
            Country.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            Country.Visible = true;
            Country.VisibleIndex = 2;
            Country.Width = 64;
            // 
            // NumberOfWinners
            // 
            NumberOfWinners.Caption = "Number Of Winners";
            NumberOfWinners.FieldName = "NumberOfWinners";
            NumberOfWinners.Name = "NumberOfWinners";
            NumberOfWinners.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Equals;
            NumberOfWinners.UnboundType = UnboundColumnType.Integer;
            NumberOfWinners.Visible = true;
            NumberOfWinners.VisibleIndex = 3;
            NumberOfWinners.Width = 94;
            // 
            // MarketName2
            // 
            MarketName2.Caption = "MarketName2";
            MarketName2.FieldName = "MarketName2";
            MarketName2.Name = "MarketName2";
            // 
            // BSPMarket
            // 
            BSPMarket.Caption = "SP Betting?";
            BSPMarket.FieldName = "BSPMarket";
            BSPMarket.Name = "BSPMarket";
            BSPMarket.UnboundType = UnboundColumnType.Boolean;
            BSPMarket.Visible = true;
            BSPMarket.VisibleIndex = 4;
            BSPMarket.Width = 59;
            // 
            // TurningInPlay
            // 
            TurningInPlay.Caption = "Turning In Play?";
            TurningInPlay.FieldName = "TurningInPlay";
            TurningInPlay.Name = "TurningInPlay";
            TurningInPlay.UnboundType = UnboundColumnType.Boolean;
            // 
            // EventType
            // 
            EventType.Caption = "Event Type";
            EventType.FieldName = "EventType";
            EventType.Name = "EventType";
            // 
            // ExtraEventInfo
            // 
            ExtraEventInfo.Caption = "ExtraEventInfo";
            ExtraEventInfo.FieldName = "ExtraEventInfo";
            ExtraEventInfo.Name = "ExtraEventInfo";
            ExtraEventInfo.Visible = true;
            ExtraEventInfo.VisibleIndex = 7;
            ExtraEventInfo.Width = 60;
            // 
            // RaceNumber
            // 
            RaceNumber.Caption = "RaceNumber";
            RaceNumber.FieldName = "RaceNumber";
            RaceNumber.Name = "RaceNumber";
            RaceNumber.Visible = true;
            RaceNumber.VisibleIndex = 8;
            RaceNumber.Width = 72;
            // 
            // DistanceStr
            // 
            DistanceStr.Caption = "DistanceStr";
            DistanceStr.FieldName = "DistanceStr";
            DistanceStr.Name = "DistanceStr";
            DistanceStr.Visible = true;
            DistanceStr.VisibleIndex = 6;
            DistanceStr.Width = 60;
            // 
            // MenuPath
            // 
            MenuPath.Caption = "MenuPath";
            MenuPath.FieldName = "MenuPath";
            MenuPath.Name = "MenuPath";
            MenuPath.UnboundType = UnboundColumnType.String;
            MenuPath.Visible = true;
            MenuPath.VisibleIndex = 5;
            MenuPath.Width = 60;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = loadAllButton;
            layoutControlItem3.CustomizationFormText = "loadAllButtonitem";
            layoutControlItem3.Location = new Point(261, 409);
            layoutControlItem3.MaxSize = new Size(115, 26);
            layoutControlItem3.MinSize = new Size(115, 26);
            layoutControlItem3.Name = "loadAllButtonitem";
            layoutControlItem3.Size = new Size(115, 26);
            layoutControlItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = checkVisibleMarketsOnlyButton;
            layoutControlItem1.CustomizationFormText = "checkVisibleMarketsOnlyButtonitem";
            layoutControlItem1.Location = new Point(0, 409);
            layoutControlItem1.MaxSize = new Size(158, 26);
            layoutControlItem1.MinSize = new Size(158, 26);
            layoutControlItem1.Name = "checkVisibleMarketsOnlyButtonitem";
            layoutControlItem1.Size = new Size(158, 26);
            layoutControlItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem5, layoutControlItem6, emptySpaceItem7, layoutControlItem4, layoutControlGroup2, layoutControlGroup3, splitterItem1, layoutControlItem2, layoutControlGroup4, emptySpaceItem4 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(988, 478);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = Cancelbutton;
            layoutControlItem5.CustomizationFormText = "Cancelbuttonitem";
            layoutControlItem5.Location = new Point(227, 432);
            layoutControlItem5.MaxSize = new Size(132, 26);
            layoutControlItem5.MinSize = new Size(132, 26);
            layoutControlItem5.Name = "Cancelbuttonitem";
            layoutControlItem5.Size = new Size(132, 26);
            layoutControlItem5.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem5.TextSize = new Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = Loadbutton;
            layoutControlItem6.CustomizationFormText = "Loadbuttonitem";
            layoutControlItem6.Location = new Point(0, 432);
            layoutControlItem6.MaxSize = new Size(124, 26);
            layoutControlItem6.MinSize = new Size(124, 26);
            layoutControlItem6.Name = "Loadbuttonitem";
            layoutControlItem6.Size = new Size(124, 26);
            layoutControlItem6.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem6.TextSize = new Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            emptySpaceItem7.Location = new Point(359, 432);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new Size(609, 26);
            emptySpaceItem7.TextSize = new Size(0, 0);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = treeList1;
            layoutControlItem4.CustomizationFormText = "treeList1item";
            layoutControlItem4.Location = new Point(287, 0);
            layoutControlItem4.MinSize = new Size(104, 24);
            layoutControlItem4.Name = "treeList1item";
            layoutControlItem4.Size = new Size(681, 432);
            layoutControlItem4.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { layoutControlItem7, layoutControlItem9, layoutControlItem8 });
            layoutControlGroup2.Location = new Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new Size(282, 114);
            layoutControlGroup2.Text = "Common Filters";
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = CountriesCheckedComboBoxEdit;
            layoutControlItem7.CustomizationFormText = "Countries";
            layoutControlItem7.Location = new Point(0, 24);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new Size(258, 24);
            layoutControlItem7.Text = "Countries";
            layoutControlItem7.TextSize = new Size(80, 13);
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = MaxWinnersSpinEdit;
            layoutControlItem9.CustomizationFormText = "Max Winners";
            layoutControlItem9.Location = new Point(0, 48);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new Size(258, 24);
            layoutControlItem9.Text = "Max Winners";
            layoutControlItem9.TextSize = new Size(80, 13);
            layoutControlItem9.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = EventTypesCheckedComboBoxEdit;
            layoutControlItem8.CustomizationFormText = "Event Types";
            layoutControlItem8.Location = new Point(0, 0);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new Size(258, 24);
            layoutControlItem8.Text = "Event Types";
            layoutControlItem8.TextSize = new Size(80, 13);
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.CustomizationFormText = "Racing Filters";
            layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] { layoutControlItem14, layoutControlItem13, layoutControlItem11, layoutControlItem16, layoutControlItem18, layoutControlItem17, layoutControlItem19, layoutControlItem12, layoutControlItem10 });
            layoutControlGroup3.Location = new Point(0, 114);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.Size = new Size(282, 230);
            layoutControlGroup3.Text = "Racing Filters";
            // 
            // layoutControlItem14
            // 
            layoutControlItem14.Control = eventNamesComboBoxEdit;
            layoutControlItem14.CustomizationFormText = "Event Names";
            layoutControlItem14.Location = new Point(0, 0);
            layoutControlItem14.MaxSize = new Size(0, 24);
            layoutControlItem14.MinSize = new Size(121, 24);
            layoutControlItem14.Name = "layoutControlItem14";
            layoutControlItem14.Size = new Size(258, 24);
            layoutControlItem14.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem14.Text = "Event Names";
            layoutControlItem14.TextSize = new Size(80, 13);
            // 
            // layoutControlItem13
            // 
            layoutControlItem13.Control = winnerMarketsCheckEdit;
            layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            layoutControlItem13.Location = new Point(0, 24);
            layoutControlItem13.MaxSize = new Size(0, 23);
            layoutControlItem13.MinSize = new Size(102, 23);
            layoutControlItem13.Name = "layoutControlItem13";
            layoutControlItem13.Size = new Size(258, 23);
            layoutControlItem13.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem13.TextSize = new Size(0, 0);
            layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.Control = fcMarketsCheckEdit;
            layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            layoutControlItem11.Location = new Point(0, 70);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new Size(258, 23);
            layoutControlItem11.TextSize = new Size(0, 0);
            layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            layoutControlItem16.Control = racenumbercheckboxedit;
            layoutControlItem16.CustomizationFormText = "layoutControlItem16";
            layoutControlItem16.Location = new Point(0, 116);
            layoutControlItem16.Name = "layoutControlItem16";
            layoutControlItem16.Size = new Size(258, 24);
            layoutControlItem16.Text = "Race Number";
            layoutControlItem16.TextSize = new Size(80, 13);
            // 
            // layoutControlItem18
            // 
            layoutControlItem18.Control = extraeventinfocheckedboxedit;
            layoutControlItem18.CustomizationFormText = "layoutControlItem18";
            layoutControlItem18.Location = new Point(0, 164);
            layoutControlItem18.Name = "layoutControlItem18";
            layoutControlItem18.Size = new Size(258, 24);
            layoutControlItem18.Text = "Extra Event Info";
            layoutControlItem18.TextSize = new Size(80, 13);
            // 
            // layoutControlItem17
            // 
            layoutControlItem17.Control = distancescheckboxedit;
            layoutControlItem17.CustomizationFormText = "layoutControlItem17";
            layoutControlItem17.Location = new Point(0, 140);
            layoutControlItem17.Name = "layoutControlItem17";
            layoutControlItem17.Size = new Size(258, 24);
            layoutControlItem17.Text = "Race Distance";
            layoutControlItem17.TextSize = new Size(80, 13);
            // 
            // layoutControlItem19
            // 
            layoutControlItem19.Control = anyPlaceMarketsCheckEdit;
            layoutControlItem19.Location = new Point(143, 47);
            layoutControlItem19.Name = "layoutControlItem19";
            layoutControlItem19.Size = new Size(115, 23);
            layoutControlItem19.TextSize = new Size(0, 0);
            layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            layoutControlItem12.Control = placeMarketsCheckEdit;
            layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            layoutControlItem12.Location = new Point(0, 47);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new Size(143, 23);
            layoutControlItem12.TextSize = new Size(0, 0);
            layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = BSPCheckEdit;
            layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            layoutControlItem10.Location = new Point(0, 93);
            layoutControlItem10.MaxSize = new Size(0, 23);
            layoutControlItem10.MinSize = new Size(155, 23);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new Size(258, 23);
            layoutControlItem10.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem10.TextSize = new Size(0, 0);
            layoutControlItem10.TextVisible = false;
            // 
            // splitterItem1
            // 
            splitterItem1.AllowHotTrack = true;
            splitterItem1.CustomizationFormText = "splitterItem1";
            splitterItem1.Location = new Point(282, 0);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.Size = new Size(5, 410);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.CustomizationFormText = "allowFilterButtonitem";
            layoutControlItem2.Location = new Point(124, 432);
            layoutControlItem2.MaxSize = new Size(103, 26);
            layoutControlItem2.MinSize = new Size(103, 26);
            layoutControlItem2.Name = "allowFilterButtonitem";
            layoutControlItem2.Size = new Size(103, 26);
            layoutControlItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            layoutControlGroup4.CustomizationFormText = "Soccer Filters";
            layoutControlGroup4.Items.AddRange(new BaseLayoutItem[] { layoutControlItem15 });
            layoutControlGroup4.Location = new Point(0, 344);
            layoutControlGroup4.Name = "layoutControlGroup4";
            layoutControlGroup4.Size = new Size(282, 66);
            layoutControlGroup4.Text = "Soccer Filters";
            // 
            // layoutControlItem15
            // 
            layoutControlItem15.Control = soccerTypeComboBoxEdit;
            layoutControlItem15.CustomizationFormText = "Market Type";
            layoutControlItem15.Location = new Point(0, 0);
            layoutControlItem15.Name = "layoutControlItem15";
            layoutControlItem15.Size = new Size(258, 24);
            layoutControlItem15.Text = "Market Type";
            layoutControlItem15.TextSize = new Size(80, 13);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            emptySpaceItem4.Location = new Point(0, 410);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new Size(287, 22);
            emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(expandAllbarButtonItem),
                new LinkPersistInfo(ExpandAllCheckedBarButtonItem),
                new LinkPersistInfo(collapseAllbarButtonItem, true),
                new LinkPersistInfo(collapseAllUncheckedbarButtonItem),
                new LinkPersistInfo(uncheckAllbarButtonItem, true)});
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            popupMenu1.CloseUp += new EventHandler(popupMenu1_CloseUp);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem3.Location = new Point(618, 24);
            emptySpaceItem3.Name = "emptySpaceItem2";
            emptySpaceItem3.Size = new Size(240, 10);
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // FormMarkets
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(988, 550);
            this.Controls.Add(FormMarketsConvertedLayout);
            this.Controls.Add(barDockControlLeft);
            this.Controls.Add(barDockControlRight);
            this.Controls.Add(barDockControlBottom);
            this.Controls.Add(barDockControlTop);
            this.Name = "FormMarkets";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Markets";
            this.Load += new EventHandler(FormMarkets_Load);
            ((System.ComponentModel.ISupportInitialize)FormMarketsConvertedLayout).EndInit();
            FormMarketsConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)anyPlaceMarketsCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)extraeventinfocheckedboxedit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)distancescheckboxedit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)racenumbercheckboxedit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)soccerTypeComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)fcMarketsCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)eventNamesComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)placeMarketsCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)MaxWinnersSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)EventTypesCheckedComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CountriesCheckedComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)winnerMarketsCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)BSPCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)treeList1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem14).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem13).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem16).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem18).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem17).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem19).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem12).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem15).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
