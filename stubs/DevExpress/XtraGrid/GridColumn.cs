// Stand-in for DevExpress.XtraGrid.Columns: grid columns (field, caption, order, width, format, editor) and their collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        int visibleIndex = -1, width = 75;
        bool visible;
        string caption;
        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Caption { get => caption ?? FieldName; set { caption = value; Changed(); } }
        public object Tag { get; set; }
        public ColumnView View { get; internal set; }
        public int AbsoluteIndex => View == null ? -1 : View.Columns.IndexOf(this);
        public AppearanceObjectEx AppearanceCell { get; } = new AppearanceObjectEx();
        public AppearanceObjectEx AppearanceHeader { get; } = new AppearanceObjectEx();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public RepositoryItem ColumnEdit { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        // DevExpress keeps Visible and VisibleIndex in step: a hidden column has index -1.
        public bool Visible { get => visible; set { if (visible == value) return; visible = value; if (value && visibleIndex < 0) visibleIndex = int.MaxValue; if (!value) visibleIndex = -1; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; Changed(); } }
        public int Width { get => width; set { width = value; View?.OnColumnWidthChanged(this); } }
        public void BestFit() { (View as DevExpress.XtraGrid.Views.Grid.GridView)?.BestFitColumn(this); }
        void Changed() { View?.OnColumnsChanged(); }
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        readonly ColumnView view;
        public GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[int index] => (GridColumn)List[index];
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in List) if (c.FieldName == fieldName) return c;
            return null;
        }
        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in List) if (c.Name == name) return c;
            return null;
        }
        public int Add(GridColumn column) => List.Add(column);
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName }; Add(c); return c; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) List.Add(c); }
        public int IndexOf(GridColumn column) => List.IndexOf(column);
        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).View = view; view.OnColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).View = null; view.OnColumnsChanged(); }
        protected override void OnClearComplete() { view.OnColumnsChanged(); }
        public new IEnumerator<GridColumn> GetEnumerator() { foreach (GridColumn c in List) yield return c; }
    }
}
