// Stand-in for DevExpress.XtraGrid.Views.Base: BaseView/ColumnView hold a grid's data (rows of its DataSource), columns, values and exports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRow, object row, object value, bool isGet) { Column = column; ListSourceRowIndex = listSourceRow; Row = row; Value = value; IsGetData = isGet; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceRow, object value, string text) { Column = column; ListSourceRowIndex = listSourceRow; Value = value; DisplayText = text; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        int updates;
        public string Name { get; set; } = "";
        public GridControl GridControl { get => grid; set { grid = value; } }
        public void BeginInit() { }
        public void EndInit() { }
        public virtual void BeginUpdate() { updates++; }
        public virtual void EndUpdate() { if (updates > 0 && --updates == 0) RefreshData(); }
        protected bool IsLocked => updates > 0;
        public virtual void RefreshData() { }
    }

    // Row handles are positions in the DataSource's list (the stand-in neither groups nor reorders rows).
    public abstract class ColumnView : BaseView
    {
        object dataSource;
        IList list = new object[0];
        readonly Dictionary<(object, GridColumn), object> unboundValues = new Dictionary<(object, GridColumn), object>();
        protected ColumnView() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
        public object DataSource => dataSource;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;

        internal IList List => list;
        internal void SetDataSource(object ds)
        {
            if (list is IBindingList old) old.ListChanged -= OnListChanged;
            dataSource = ds;
            list = ds is DataTable t ? t.DefaultView : ds is IListSource ls ? ls.GetList() : ds as IList ?? (ds is IEnumerable e ? e.Cast<object>().ToList() : (IList)new object[0]);
            if (list is IBindingList bl) bl.ListChanged += OnListChanged;
            unboundValues.Clear();
            if (Columns.Count == 0 && ds != null) PopulateColumns(ds);
            OnDataChanged();
        }
        void OnListChanged(object sender, ListChangedEventArgs e) { if (!IsLocked) RefreshData(); }
        internal virtual void OnColumnsChanged() { }
        internal virtual void OnColumnWidthChanged(GridColumn column) { }
        internal virtual void OnDataChanged() { }

        public int RowCount => list.Count;
        public int DataRowCount => list.Count;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < list.Count;
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? list[rowHandle] : null;
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        /// <summary>
        /// This stub stores any number as the focused handle, with no range check and no event. In
        /// DevExpress, setting this property moves focus and raises FocusedRowChanged.
        /// </summary>
        public virtual int FocusedRowHandle { get; set; }
        /// <summary>
        /// This stub always returns at most the focused row. In DevExpress, with multi-select on,
        /// this returns every selected row.
        /// </summary>
        public virtual int[] GetSelectedRows() => IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];

        public void PopulateColumns() { PopulateColumns(dataSource); }
        public void PopulateColumns(object ds)
        {
            Columns.Clear();
            int i = 0;
            foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(ds is DataTable t ? t.DefaultView : ds))
                Columns.Add(new GridColumn { FieldName = pd.Name, Name = "col" + pd.Name, Caption = pd.DisplayName, VisibleIndex = i++ });
        }

        static PropertyDescriptor Prop(object row, string field) => row == null ? null : TypeDescriptor.GetProperties(row)[field];
        public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName });
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            if (column.UnboundType != DevExpress.Data.UnboundColumnType.Bound || Prop(row, column.FieldName) == null)
            {
                unboundValues.TryGetValue((row, column), out object v);
                var a = new CustomColumnDataEventArgs(column, rowHandle, row, v, true);
                CustomUnboundColumnData?.Invoke(this, a);
                return a.Value;
            }
            object value = Prop(row, column.FieldName).GetValue(row);
            // This stub turns a DBNull field into null. DevExpress returns DBNull.Value for such
            // cells of data-table sources.
            return value is DBNull ? null : value;
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value); }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return;
            var pd = Prop(row, column.FieldName);
            if (column.UnboundType != DevExpress.Data.UnboundColumnType.Bound || pd == null)
            {
                unboundValues[(row, column)] = value;
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, rowHandle, row, value, false));
            }
            else pd.SetValue(row, ConvertTo(value, pd.PropertyType));
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            RefreshRowCell(rowHandle, column);
        }
        // Value typed or picked by the user in a cell: CellValueChanging, then written as SetRowCellValue does.
        internal void PostEditorValue(int rowHandle, GridColumn column, object value)
        {
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            SetRowCellValue(rowHandle, column, value);
        }
        static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return type == typeof(object) || !type.IsValueType || Nullable.GetUnderlyingType(type) != null ? null : Activator.CreateInstance(type);
            if (type.IsInstanceOfType(value)) return value;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum) return Enum.Parse(type, value.ToString());
            return TypeDescriptor.GetConverter(type).ConvertFrom(null, CultureInfo.CurrentCulture, value is string ? value : Convert.ToString(value, CultureInfo.CurrentCulture));
        }

        // The text a cell shows: DisplayFormat, then the handlers of CustomColumnDisplayText.
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            string text = column.DisplayFormat.FormatType == DevExpress.Utils.FormatType.None && column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value)
                : value is DateTime d && string.IsNullOrEmpty(column.DisplayFormat.FormatString) ? d.ToString("g") : column.DisplayFormat.GetDisplayText(value);
            if (value is System.Drawing.Image) text = "";
            var a = new CustomColumnDisplayTextEventArgs(column, rowHandle, value, text);
            CustomColumnDisplayText?.Invoke(this, a);
            return a.DisplayText;
        }
        public List<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).Select((c, i) => (c, i)).OrderBy(p => p.c.VisibleIndex).ThenBy(p => p.i).Select(p => p.c).ToList();

        public virtual void RefreshRow(int rowHandle) { }
        public virtual void RefreshRowCell(int rowHandle, GridColumn column) { RefreshRow(rowHandle); }
        public virtual void CloseEditor() { }

        // Exports write the visible columns of every row as the grid shows them (display text).
        public void ExportToCsv(string filePath) { GridExport.Csv(filePath, ExportTable()); }
        public void ExportToXls(string filePath) { GridExport.Xls(filePath, ExportTable()); }
        public void ExportToPdf(string filePath) { GridExport.Pdf(filePath, ExportTable()); }
        internal virtual List<string[]> ExportTable()
        {
            var cols = VisibleColumns;
            var rows = new List<string[]> { cols.Select(c => c.Caption).ToArray() };
            for (int r = 0; r < RowCount; r++) rows.Add(cols.Select(c => GetRowCellDisplayText(r, c)).ToArray());
            return rows;
        }

        // Layout: each column's visibility, order and width by its Name.
        public void SaveLayoutToXml(string xmlFile)
        {
            new XElement("Layout", Columns.Select(c => new XElement("Column", new XAttribute("Name", c.Name), new XAttribute("FieldName", c.FieldName),
                new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)))).Save(xmlFile);
        }
        public void RestoreLayoutFromXml(string xmlFile)
        {
            BeginUpdate();
            foreach (var x in XElement.Load(xmlFile).Elements("Column"))
            {
                var c = (string)x.Attribute("Name") != "" ? Columns.ColumnByName((string)x.Attribute("Name")) : Columns[(string)x.Attribute("FieldName")];
                if (c == null) continue;
                c.Width = (int)x.Attribute("Width");
                c.VisibleIndex = (bool)x.Attribute("Visible") ? (int)x.Attribute("VisibleIndex") : -1;
            }
            EndUpdate();
            OnColumnsChanged();
        }
    }
}
