/*
 * A DevExpress property grid paired with a lookup of plan type names lets the user pick one plan
 * and edit its settings. Assigning InO fills the lookup from SPropertiesClass.GetStakePlans<T>,
 * optionally filtered by bet side, and selects the name of the type stored in InO's
 * EditValueMember property. Each string placed in the lookup raises NeedsSelectedObject, which by
 * default finds the matching instance in InO's OptionsListMember list. The grid then shows that
 * instance, and SelectedObjectChanged writes its type back into InO. Row editors come from
 * CustomRecordCellEdit, which reads PropAttribute on each bound property and takes shared items
 * from PersistentRepository, so EditValueMember, OptionsListMember and PersistentRepository have
 * to be set before InO or the grid's editor requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraVerticalGrid;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraVerticalGrid.PropertyGridTools;
using System.ComponentModel;
using LanneNex.Stake_Plans;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Api_ng_sample_code.TO;
using CSharpAPI5.Utils;
using DevExpress.XtraVerticalGrid.Events;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.DXErrorProvider;
using CSharpAPI5;

namespace LanneNex
{
	public partial class SGrid<T> : DevExpress.XtraEditors.XtraUserControl
		where T : SPropertiesClass
	{
		#region MEMBERVARIABLES
		/// <summary>
		/// The InO setter fills the lookup and subscribes to PropertyChanged only while this is
		/// true. The constructor sets it to true, and PerStakePlan is the only other place that
		/// changes it.
		/// </summary>
		private bool perstakeplan;
        private Options ino;
		#endregion

        public PropertyGridControl PropertyGrid { get { return this.OptionsPropertyGrid; } }

		#region DECLARATIONS
		/// <summary>
		/// Updated by RequestSelectObject each time a handler returns a non-null object, so it
		/// holds the runtime type of the last object looked up.
		/// </summary>
		private System.Type SelectedObjectType = null;
		public delegate object NeedsSelectedObjectEventHandler(object sender, string stakeplanname);
		public delegate void SelectedObjectChangedEventHandler(object sender, System.Type newstakeplan);
		/// <summary>
		/// Because the field is static in a generic class, each closed SGrid&lt;T&gt; has one copy
		/// shared by all of its instances. It is captured from the first row that ColorRow touches.
		/// </summary>
		public static Color normalpropertycolor = Color.Empty;
		#endregion

        /// <summary>
        /// InitializeComponent has to run first, because every control wired below is created
        /// there.
        /// </summary>
        public SGrid() {
            try {
                this.InitializeComponent();
                this.perstakeplan = true;

                this.OptionsPropertyGrid.OptionsBehavior.UseDefaultEditorsCollection = true;

                this.OptionsLookUpEdit.EditValueChanged += new System.EventHandler(this.SelOptionsLookUpEdit_EditValueChanged);
                this.OptionsLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SelOptionsLookUpEdit_ButtonClick);

                this.OptionsPropertyGrid.ShowButtonMode = ShowButtonModeEnum.Default;

                // A multicast delegate returns only the result of its last handler. An external
                // handler added to NeedsSelectedObject after this one therefore supplies the
                // object the grid shows.
                this.NeedsSelectedObject += this.StakePlansGrid_NeedsSelectedObject;
                this.SelectedObjectChanged += this.StakePlansGrid_SelectedObjectChanged;
                this.OptionsPropertyGrid.CustomRecordCellEdit += this.OptionsPropertyGrid_CustomRecordCellEdit;

                // Turns off alphabetical sorting, so the rows are not reordered by name.
                OptionsPropertyGrid.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
                this.ShowLookupControl = true;
                // Strategy grids move the reload check box into the customization form and hide
                // the lookup's caption.
                if (typeof(T) == typeof(Strategy)) {
                    this.layoutControlItem1.HideToCustomization();
                    this.LookupLayoutControlItem.TextVisible=false;
                }
            } catch (Exception ex) { Utilities.Exc(ex); }
        }

		public bool ShowLookupControl { get; set; }

		/// <summary>
		/// Setting EditValue to null still raises EditValueChanged, but that handler ignores
		/// non-string values. The grid keeps its current object and only repaints.
		/// </summary>
		public void InvalidateGrid() {
		    try {
				OptionsLookUpEdit.EditValue = null;
				OptionsPropertyGrid.Refresh();
            } catch (Exception ex) { Utilities.Exc(ex); }
        }

		public bool FilterByBetType { get; set; }
		public string OptionsListMember { get; set; }
		public string EditValueMember { get; set; }

        /// <summary>
        /// Resolves a dotted field path one segment at a time and consumes the list as it goes. For
        /// example, ["BetOpt","BET_TYPE"] finds BetOpt on t and then BET_TYPE on BetOpt's type. It
        /// returns null when a segment does not exist.
        /// </summary>
        private static PropertyInfo GetExpandablePropertyInfo(Type t, List<string> pathlist) {
            PropertyInfo pi = t.GetProperty(pathlist.First());
            try {
                pathlist.RemoveAt(0);
                if (pathlist.Count > 0) return GetExpandablePropertyInfo(pi.PropertyType, pathlist);
            } catch (Exception ex) { Utilities.Exc(ex); }
            return pi;            
        }

        /// <summary>
        /// Delegates to the static overload, starting from this grid's top-level rows.
        /// </summary>
        public void ColorRowFromPropertyName(PropertyInfo prop, bool? isgreen) {
            try {
                SGrid<T>.ColorRowFromPropertyName(this.PropertyGridControl.Rows, prop, isgreen);
            } catch (Exception ex) { Utilities.Exc(ex); }

        }

        /// <summary>
        /// Null restores the captured normal color, true paints the header and value green, and
        /// false paints them red.
        /// </summary>
        private static void ColorRow(BaseRow row, bool? isgreen) {
            try {
                if (normalpropertycolor == Color.Empty) normalpropertycolor = row.HeaderInfo.Style.ForeColor;

                row.HeaderInfo.Style.ForeColor = !isgreen.HasValue ? normalpropertycolor : (isgreen.Value ? Color.Green : Color.Red);
                row.Appearance.ForeColor = !isgreen.HasValue ? normalpropertycolor : (isgreen.Value ? Color.Green : Color.Red);
            } catch (Exception ex) { Utilities.Exc(ex); }
        }

        /// <summary>
        /// Descends into category rows and recolors every other row. The row whose FieldName equals
        /// prop.Name gets the given color and all other rows are reset, so at most one field is
        /// highlighted at a time. A null prop resets every row.
        /// </summary>
        public static void ColorRowFromPropertyName(VGridRows rows, PropertyInfo prop, bool? isgreen) {
            try {
                rows.Cast<BaseRow>()
                    .ToList()
                    .ForEach(
                        k => {
                            try {
                                if (k is CategoryRow) {
                                    ColorRowFromPropertyName(k.ChildRows, prop, isgreen);
                                } else {
                                    if (prop != null && k.Properties.FieldName == prop.Name) ColorRow(k, isgreen);
                                    else ColorRow(k, null);
                                }
                            } catch (Exception ex) { Utilities.Exc(ex); }
                        }
                    );
            } catch (Exception ex) { Utilities.Exc(ex); }
        }
        
        /// <summary>
        /// Kept static, taking the repository as a parameter, so any PropertyGridControl can share
        /// the editor rules. A row is customised only when its property carries exactly one
        /// PropAttribute. Read-only and parent-row handling at the end applies to every
        /// non-category row.
        /// </summary>
        public static void CustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e, PersistentRepository repo) {
            try {
                Type type = ((sender as PropertyGridControl).SelectedObject).GetType();

                if (e.Row is DevExpress.XtraVerticalGrid.Rows.CategoryRow) return;

                var atts = GetExpandablePropertyInfo(type, e.Row.Properties.FieldName.Split('.').ToList()).GetCustomAttributes(typeof(PropAttribute), true);

                if (atts != null && atts.Length == 1) {
                    var att = atts.First() as PropAttribute;
                    // With no currency culture available, Money is treated as GenericDecimal. A
                    // Money property then gets the plain decimal spin editor instead of a
                    // culture-masked one.
                    EditorTypeEnum et = (att.EditorType == EditorTypeEnum.Money && Form1.CultureFromCurrency == null) ? EditorTypeEnum.GenericDecimal : att.EditorType; //Overwrite money editor with generic decimal

                    if (et == EditorTypeEnum.Invisible) {
                        e.Row.Visible = false;
                        return;
                    }

                    if (et == EditorTypeEnum.Money) {
                        // The shared money item itself is modified, so its culture and font apply
                        // to every row that uses it.
                        RepositoryItem x = repo.Items["MoneyRepositoryItemSpinEdit"];
                        (x as RepositoryItemSpinEdit).Mask.Culture = Form1.CultureFromCurrency;
                        x.Appearance.Font = new Font(Form1.DefaultFont, Form1.DefaultFontSize, FontStyle.Regular);
                        e.RepositoryItem = x;
                    } else if (et == EditorTypeEnum.Odds) e.RepositoryItem = repo.Items["OddsRepositoryItemSpinEdit"];
                    else if (et == EditorTypeEnum.Percentage) e.RepositoryItem = repo.Items["PercentageRepositoryItemSpinEdit"];
                    else if (et == EditorTypeEnum.GenericDecimal) e.RepositoryItem = repo.Items["GenericDecimalRepositoryItemSpinEdit"];
                    else if (et == EditorTypeEnum.Ordinals && !(e.RepositoryItem is RepositoryItemSpinEdit)) {
                        // Cloned so that the per-row limits and display handler do not alter the
                        // shared integer item. The minimum is 0 when a zero caption exists and 1
                        // otherwise, and int values are shown through Utilities.AddOrdinal.
                        e.RepositoryItem = (RepositoryItem)repo.Items["IntegerRepositoryItemSpinEdit"].Clone();
                        (e.RepositoryItem as RepositoryItemSpinEdit).MinValue = (att.CustomTextForZero != null) ? (decimal)0 : (decimal)1;
                        (e.RepositoryItem as RepositoryItemSpinEdit).MaxValue = (decimal)int.MaxValue;
                        e.RepositoryItem.CustomDisplayText += (object o, CustomDisplayTextEventArgs p) => {
                            try { if (p.Value is int) p.DisplayText = Utilities.AddOrdinal((int)p.Value); } catch (Exception ex) { Utilities.Exc(ex); }
                        };
                    }else if (et == EditorTypeEnum.Time) {
                        // Each call gets a new time editor.
                        RepositoryItemTimeEdit timeedit = new RepositoryItemTimeEdit();
                        e.RepositoryItem = timeedit;
                    } else if (et == EditorTypeEnum.Button) {
                        // The button editor keeps its row in Tag. The text box is disabled, so the
                        // row is driven only by the button's Click handler.
                        RepositoryItemButtonEdit but = new RepositoryItemButtonEdit();
                        but.Buttons[0].Caption = "Test";
                        but.Tag = e.Row;
                        but.TextEditStyle = TextEditStyles.DisableTextEditor;

                        EventInfo eh = but.GetType().GetEvent("Click");

                        string method;
                        Type et4;
                        MethodInfo mi;

                        // EventHandler is read as a full type name followed by a method name. For
                        // example, "A.B.Run" resolves type "A.B" and its public static method
                        // "Run".
                        if (!string.IsNullOrEmpty(att.EventHandler)) {
                            List<string> classpath = new List<string>(att.EventHandler.Split('.'));
                            method = classpath.Last();
                            classpath.Remove(method);
                            // Type.GetType with a name that has no assembly part searches only the
                            // calling assembly and the core library.
                            et4 = Type.GetType(string.Join(".", classpath.ToArray()));
                            mi = et4.GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod);
                        } else {
                            // Without a named handler, the button uses
                            // RemoteSelectionsCommon.UserTriggerHandler.
                            method = "UserTriggerHandler";
                            et4 = typeof(RemoteSelectionsCommon);
                            mi = et4.GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod);
                        }

                        // The handler is attached only when both the Click event and the method
                        // are found. The method must match Click's delegate signature for
                        // CreateDelegate to succeed.
                        if (eh != null && mi != null) eh.AddEventHandler(but, Delegate.CreateDelegate(eh.EventHandlerType, mi));

                        e.RepositoryItem = but;
                    } else if (e.Row.Properties.RowType == typeof(List<MultiplierClass>)) {
                        if (e.Row.Properties.FieldName == "TrapSequence")
                            e.RepositoryItem = FibonacciForm<SG_TrapSequence>.SetRepositoryItem();
                        else
                            e.RepositoryItem = FibonacciForm<SP_CustomMultiplier>.SetRepositoryItem();
                    } else if (e.Row.Properties.FieldName == "MultipleFavsValue") {
                        // The row gets its own copy of the checked combo, so its data source and
                        // members do not affect other rows using the shared item.
                        if (e.RepositoryItem != repo.Items["repositoryItemCheckedComboBoxEdit"]) {
                            e.RepositoryItem = (RepositoryItem)repo.Items["repositoryItemCheckedComboBoxEdit"].Clone();
                            RepositoryItemCheckedComboBoxEdit p = e.RepositoryItem as RepositoryItemCheckedComboBoxEdit;
                            p.ValueMember = string.Empty;
                            p.DisplayMember = string.Empty;

                            // The choices are plain ints 1 to 50, so ValueMember and DisplayMember
                            // are left empty above.
                            List<int> queryresult = new List<int>();

                            for (int i = 1; i <= 50; i++)
                                queryresult.Add(i);

                            p.DataSource = queryresult;
                        }
                    } else if (e.Row.Properties.FieldName == "MultipleTrapsValue") {
                        // This works like MultipleFavsValue, but binds Trap objects 1 to 20
                        // through their Number property.
                        if (e.RepositoryItem != repo.Items["repositoryItemCheckedComboBoxEdit"]) {
                            e.RepositoryItem = (RepositoryItem)repo.Items["repositoryItemCheckedComboBoxEdit"].Clone();
                            RepositoryItemCheckedComboBoxEdit p = e.RepositoryItem as RepositoryItemCheckedComboBoxEdit;
                            p.ValueMember = @"Number";
                            p.DisplayMember = @"Number";

                            List<Trap> queryresult = new List<Trap>();

                            for (int i = 1; i <= 20; i++)
                                queryresult.Add(new Trap() { Number = i });

                            p.DataSource = queryresult;
                        }
                    } else if (e.Row.Properties.RowType == typeof(string) || e.Row.Properties.RowType.IsSubclassOf(typeof(System.Enum))) {
                    } else if (e.Row.Properties.RowType != typeof(bool) && !(e.RepositoryItem is RepositoryItemSpinEdit)) {
                        // Any other non-bool row without a spin editor gets an integer spin clone.
                        // IntegerPositive sets the minimum to 0, Integer sets it to int.MinValue,
                        // and other types keep the clone's own minimum.
                        e.RepositoryItem = (RepositoryItem)repo.Items["IntegerRepositoryItemSpinEdit"].Clone();
                        (e.RepositoryItem as RepositoryItemSpinEdit).MaxValue = (decimal)int.MaxValue;
                        if (et == EditorTypeEnum.IntegerPositive)
                            (e.RepositoryItem as RepositoryItemSpinEdit).MinValue = (decimal)0;
                        else if (et == EditorTypeEnum.Integer)
                            (e.RepositoryItem as RepositoryItemSpinEdit).MinValue = (decimal)int.MinValue;
                    }

                    // Attribute limits are applied only when they are above zero. The editor is
                    // cloned only if its limit differs, so a MinimumValue of 5 yields a private
                    // copy with MinValue 5.
                    if (att != null && att.MinimumValue > 0)
                        if (e.RepositoryItem is RepositoryItemSpinEdit)
                            if ((e.RepositoryItem as RepositoryItemSpinEdit).MinValue != (decimal)att.MinimumValue) {
                                e.RepositoryItem = (RepositoryItemSpinEdit)e.RepositoryItem.Clone();
                                (e.RepositoryItem as RepositoryItemSpinEdit).MinValue = (decimal)att.MinimumValue;
                            }
                    if (att != null && att.MaximumValue > 0)
                        if (e.RepositoryItem is RepositoryItemSpinEdit)
                            if ((e.RepositoryItem as RepositoryItemSpinEdit).MaxValue != (decimal)att.MaximumValue) {
                                e.RepositoryItem = (RepositoryItemSpinEdit)e.RepositoryItem.Clone();
                                (e.RepositoryItem as RepositoryItemSpinEdit).MaxValue = (decimal)att.MaximumValue;
                            }

                    // The spin editor is always cloned before the handler is added, so the zero
                    // caption appears only on this row.
                    if (att != null)
                        if (att.CustomTextForZero != null) {
                            RepositoryItemSpinEdit spinedit = e.RepositoryItem as RepositoryItemSpinEdit;
                            if (spinedit != null) e.RepositoryItem = spinedit = (RepositoryItemSpinEdit)spinedit.Clone();
                            if (spinedit != null)
                                spinedit.CustomDisplayText += (object o, CustomDisplayTextEventArgs p) => {
                                    // The "as int?" test matches only boxed int values, so a
                                    // decimal zero keeps its normal text.
                                    try { if ((p.Value as int?) == 0) p.DisplayText = att.CustomTextForZero; }
                                    catch (Exception ex) { Utilities.Exc(ex); }
                                };
                        }

                }

                // Fields whose names start with an underscore are read-only. Non-bool rows switch
                // to a plain text editor that copies the spin editor's mask so the values look the
                // same, and the row is then disabled.
                if (e.Row.Properties.FieldName.StartsWith("_")) {
                    if (e.Row.Properties.RowType != typeof(bool)) {
                        RepositoryItemTextEdit readonlyedit = new RepositoryItemTextEdit();
                        if (e.RepositoryItem is RepositoryItemSpinEdit)
                            readonlyedit.Mask.Assign((e.RepositoryItem as RepositoryItemSpinEdit).Mask);
                        e.RepositoryItem = readonlyedit;
                    }
                    (e.Row as EditorRow).Enabled = false;
                }

                // Rows with children are disabled, so expandable objects are edited only through
                // their child rows.
                if (e.Row.HasChildren) (e.Row as EditorRow).Enabled = false;
            } catch (Exception ex) { Utilities.Exc(ex); }

        }

        /// <summary>
        /// Returns the same control as PropertyGrid.
        /// </summary>
        public PropertyGridControl PropertyGridControl { get { return this.OptionsPropertyGrid; } }
        
		private void OptionsPropertyGrid_CustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e)
		{
            // Supplies this control's PersistentRepository to the shared editor rules.
            try { CustomRecordCellEdit(sender, e, this.PersistentRepository); 
            } catch (Exception ex) { Utilities.Exc(ex); }
		}

		/// <summary>
		/// Uses reflection to store the newly shown object's type in InO's EditValueMember
		/// property. Nothing happens while InO is null.
		/// </summary>
		private void StakePlansGrid_SelectedObjectChanged(object sender, System.Type newstakeplan)
		{
			try {
				if (this.InO != null) {						
					this.InO.GetType().GetProperty(this.EditValueMember).SetValue(this.InO, newstakeplan, null);
				}
			} catch (Exception ex) { Utilities.Exc(ex); }
		}

		public PersistentRepository PersistentRepository { get; set; }

		/// <summary>
		/// Reads the list named by OptionsListMember and returns the item whose runtime type name
		/// equals the lookup key. It returns null when no item matches.
		/// </summary>
		private object StakePlansGrid_NeedsSelectedObject(object sender, string stakeplanname) {
			return (this.InO.GetType().GetProperty(this.OptionsListMember).GetValue(this.InO, null) as List<T>).Find((T p) => p.GetType().Name == stakeplanname);
		}

		/// <summary>
		/// Keeps the flag and the lookup's visibility in step: false hides the lookup row and true
		/// shows it.
		/// </summary>
		private bool PerStakePlan
		{
			get { return this.perstakeplan; }
			set
			{
				try {
					this.perstakeplan = value;
					this.LookupLayoutControlItem.Visibility = (value == false) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				} catch (Exception ex) { Utilities.Exc(ex); }
			}
		}

		/// <summary>
		/// Removing the handler before adding it keeps one subscription when the same Options
		/// object is assigned again.
		/// </summary>
		public Options InO { get { return this.ino; } set {
			try {
				this.ino = value;
                if (value != null) {
                    if (this.perstakeplan) {
                        this.SetLookupDataSource(value);
                        value.PropertyChanged -= this.value_PropertyChanged;
                        value.PropertyChanged += this.value_PropertyChanged;
                    }
                }
			} catch (Exception ex) { Utilities.Exc(ex); }
        }}

		/// <summary>
		/// Only stake-plan grids react, and only to BET_TYPE. The lookup is refilled for the new
		/// side and switched to the fixed lay or fixed back plan, and that selection loads the plan
		/// into the grid.
		/// </summary>
		private void value_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            try {
                if (e.PropertyName == "BET_TYPE" && this.InO != null && typeof(T) == typeof(StakePlanPropertiesClass)) {
                    this.SetLookupDataSource(this.InO);
                    if (this.InO.BetOpt.BET_TYPE == Side.LAY) OptionsLookUpEdit.EditValue = typeof(SP_FixedLay).Name;
                    else OptionsLookUpEdit.EditValue = typeof(SP_FixedBack).Name;
                }
            } catch (Exception ex) { Utilities.Exc(ex); }
        }

        /// <summary>
        /// Sets the data source before EditValue so the new name can be found. Assigning EditValue
        /// raises EditValueChanged, which loads the matching object into the grid.
        /// </summary>
        private void SetLookupDataSource(Options value) {
            try {
                if (this.FilterByBetType) {
                    OptionsLookUpEdit.Properties.DataSource = SPropertiesClass.GetStakePlans<T>(value.BetOpt.BET_TYPE);
                    this.LookupLayoutControlItem.Text = (value.BetOpt.BET_TYPE == Side.BACK) ? "Back Stake Plans: " : "Lay Stake Plans: ";
                } else OptionsLookUpEdit.Properties.DataSource = SPropertiesClass.GetStakePlans<T>();
                OptionsLookUpEdit.EditValue = (value.GetType().GetProperty(this.EditValueMember).GetValue(value, null) as System.Type).Name;

                // Cleared first because WinForms refuses a second binding to the same property on
                // repeated calls. Only stake-plan grids rebind, and they bind to Form1.InO with
                // updates pushed on every change.
                this.ReloadPreviousCheckEdit.DataBindings.Clear();
                if (typeof(T) == typeof(StakePlanPropertiesClass))
                    this.ReloadPreviousCheckEdit.DataBindings.Add("EditValue", Form1.InO, "LAST_DAY_RECOVERY", false, DataSourceUpdateMode.OnPropertyChanged);
            } catch (Exception ex) { Utilities.Exc(ex); }
        }

		public event NeedsSelectedObjectEventHandler NeedsSelectedObject;
		public event SelectedObjectChangedEventHandler SelectedObjectChanged;

		/// <summary>
		/// Raises NeedsSelectedObject with the chosen type name and records the type of any
		/// non-null result.
		/// </summary>
		private object RequestSelectObject(string key)
		{
			object o = this.NeedsSelectedObject(this, key);
			if (o != null) this.SelectedObjectType = o.GetType();
			return o;
		}

		public int MyProperty { get; set; }

        /// <summary>
        /// Checked at load time, so ShowLookupControl can still be set between construction and
        /// display.
        /// </summary>
        private void OptionsGrid_Load(object sender, EventArgs e) {
            if (!this.ShowLookupControl) this.LookupLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        /// <summary>
        /// The old rows are cleared before the new object is assigned, so the grid builds its rows
        /// from the new object's properties. Listeners are then told the new type.
        /// </summary>
        private void UpdateSelectedObject(object o) {
            try {
                this.OptionsPropertyGrid.Rows.Clear();
                this.OptionsPropertyGrid.SelectedObject = o;
                    if (this.SelectedObjectChanged != null) this.SelectedObjectChanged(this, o.GetType());
            } catch (Exception ex) { Utilities.Exc(ex); }
        }

		/// <summary>
		/// Only string values (type names) load an object. Nulls, such as those from
		/// InvalidateGrid, are ignored.
		/// </summary>
		private void SelOptionsLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			try {
				object o = (sender as LookUpEdit).EditValue;
				if (o is string) {
					this.UpdateSelectedObject(this.RequestSelectObject(o as string));
				}
			} catch (Exception ex) { Utilities.Exc(ex); }
		}

		private void SelOptionsLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
		}
	}
}
