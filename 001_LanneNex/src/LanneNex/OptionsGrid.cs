/*
 * The host sets OptionsType, subscribes NeedsSelectedObject and then assigns InO. Whenever the
 * shown object must change, the rows are cleared and the handler is asked for the object of one
 * event type, starting with -1. After that, the lookup's value drives each request. PerEvent and
 * ShowLookupControl together decide whether the lookup is visible. Cell editors and row colouring
 * are handed to static SGrid<SPropertiesClass> helpers, which use the PersistentRepository the
 * host supplies.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex.Stake_Plans;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;

namespace LanneNex
{
    /// <summary>
    /// Editor of one option object of InO. With PerEvent the lookup picks the event type (the
    /// OptionsType entries of InO, -1 = All) and the grid shows that event type's object; without
    /// it the grid shows the single object. The object comes from NeedsSelectedObject. Rows get
    /// the same editors as in SGrid.
    /// </summary>
    public partial class OptionsGrid : XtraUserControl
    {
        /// <summary>
        /// Returns the object the grid should edit for the given event type. The grid only holds it
        /// as the SelectedObject of its property grid.
        /// </summary>
        public delegate object NeedsSelectedObjectEventHandler(object sender, int eventtype);
        public event NeedsSelectedObjectEventHandler NeedsSelectedObject;

        private Options ino;
        /// <summary>
        /// Defaults to true, so the lookup is visible until PerEvent or ShowLookupControl is set to
        /// false.
        /// </summary>
        private bool perevent = true;

        public OptionsGrid()
        {
            try
            {
                this.InitializeComponent();
                this.OptionsPropertyGrid.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
                this.OptionsPropertyGrid.CustomRecordCellEdit += this.OptionsPropertyGrid_CustomRecordCellEdit;
                this.EventTypeLookUpEdit.EditValueChanged += this.EventTypeLookUpEdit_EditValueChanged;
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        public PropertyGridControl PropertyGrid { get { return this.OptionsPropertyGrid; } }
        public DevExpress.XtraEditors.Repository.PersistentRepository PersistentRepository { get; set; }
        public Type OptionsType { get; set; }
        private bool showlookup = true;

        public bool ShowLookupControl
        {
            get { return this.showlookup; }
            // The lookup is visible only when both flags are true, and each setter recomputes
            // visibility from both.
            set { this.showlookup = value; this.EventTypeLookUpEdit.Visible = this.perevent && value; }
        }

        public bool PerEvent
        {
            get { return this.perevent; }
            set { this.perevent = value; this.EventTypeLookUpEdit.Visible = value && this.showlookup; }
        }

        public Options InO
        {
            get { return this.ino; }
            set
            {
                try
                {
                    this.ino = value;
                    // Assigning null keeps the object that is already shown.
                    if (value == null) return;
                    // The -1 object is loaded even when PerEvent is false. That object is the
                    // single one edited in that mode.
                    this.UpdateSelectedObject(-1);
                    // GetEventTypes receives OptionsType, so that property must be set before InO.
                    // Assigning -1 to the lookup below may raise EditValueChanged and request the
                    // -1 object a second time.
                    if (this.perevent)
                    {
                        // The lookup starts on "All" (-1); choosing an event type shows its object.
                        this.EventTypeLookUpEdit.Properties.DataSource = value.GetEventTypes(this.OptionsType);
                        this.EventTypeLookUpEdit.EditValue = -1;
                    }
                }
                catch (Exception ex) { Utilities.Exc(ex); }
            }
        }

        public void InvalidateGrid()
        {
            try
            {
                // The change handler ignores null, so the current object stays in the grid while
                // the lookup shows no event type.
                this.EventTypeLookUpEdit.EditValue = null;
                this.OptionsPropertyGrid.Refresh();
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        public void ColorRowFromPropertyName(PropertyInfo prop, bool? isgreen)
        {
            SGrid<SPropertiesClass>.ColorRowFromPropertyName(this.OptionsPropertyGrid.Rows, prop, isgreen);
        }

        private void UpdateSelectedObject(int eventtype)
        {
            // With no subscriber, the grid keeps its current rows and object.
            if (this.NeedsSelectedObject == null) return;
            // Rows are rebuilt on every request, even when the handler returns the same object
            // again.
            this.OptionsPropertyGrid.Rows.Clear();
            this.OptionsPropertyGrid.SelectedObject = this.NeedsSelectedObject(this, eventtype);
        }

        private void EventTypeLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Only int values lead to a new object. Null, as set by InvalidateGrid, is
                // skipped.
                if (this.EventTypeLookUpEdit.EditValue is int)
                    this.UpdateSelectedObject((int)this.EventTypeLookUpEdit.EditValue);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        private void OptionsPropertyGrid_CustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e)
        {
            // A failure while choosing an editor is logged, and the cell keeps the grid's default
            // editor.
            try { SGrid<SPropertiesClass>.CustomRecordCellEdit(sender, e, this.PersistentRepository); }
            catch (Exception ex) { Utilities.Exc(ex); }
        }
    }
}
