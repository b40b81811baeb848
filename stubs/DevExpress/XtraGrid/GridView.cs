// Stand-in for DevExpress.XtraGrid.Views.Grid: GridView (options, row/cell events) shown on its GridControl's DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public Point HitPoint { get; internal set; }
        public bool InRow => RowHandle >= 0;
        public bool InRowCell => InRow && Column != null;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMenuType { User, Summary, Column, Group, Row }
    public enum RowVisibleState { Hidden, Visible, Partially }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public DefaultBoolean AllowFixedGroups { get; set; }
        public bool Editable { get; set; } = true;
    }
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowSort { get; set; } = true;
    }
    public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }
    public class GridOptionsFilter { public bool AllowFilterEditor { get; set; } = true; }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowSplitItem { get; set; } = true;
    }
    public class GridOptionsPrint
    {
        public bool ExpandAllDetails { get; set; }
        public bool PrintDetails { get; set; }
        public bool ShowPrintExportProgress { get; set; } = true;
    }
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
    }
    public class GridOptionsView
    {
        public bool AllowCellMerge { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
        public bool RowAutoHeight { get; set; }
        public bool ShowChildrenInGroupPanel { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }
    /// <summary>
    /// Only the Row appearance exists in this stub, while the DevExpress GridView also has
    /// appearances such as those for the focused row, the column headers and the footer.
    /// </summary>
    public class GridViewAppearances { public AppearanceObject Row { get; } = new AppearanceObject(); }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellClickEventArgs : DXMouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e) { RowHandle = rowHandle; Column = column; CellValue = cellValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>
    /// These args carry no Menu, unlike DevExpress, whose handlers can add or remove items in it;
    /// here a handler can only read the hit information and set Allow.
    /// </summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridHitInfo hitInfo) { MenuType = menuType; HitInfo = hitInfo; }
        public GridMenuType MenuType { get; }
        public GridHitInfo HitInfo { get; }
        public Point Point => HitInfo.HitPoint;
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight) { RowHandle = rowHandle; RowHeight = rowHeight; }
        public int RowHandle { get; }
        public int RowHeight { get; set; }
    }
    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, object cellValue, RepositoryItem item) { RowHandle = rowHandle; Column = column; CellValue = cellValue; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class MasterRowCanExpandEventArgs : EventArgs
    {
        public MasterRowCanExpandEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);

    public class MasterRowGetChildListEventArgs : EventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex, IList childList) { RowHandle = rowHandle; RelationIndex = relationIndex; ChildList = childList; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
        public IList ChildList { get; set; }
    }
    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

    public class GridView : ColumnView
    {
        readonly HashSet<int> expanded = new HashSet<int>();
        int focused;
        public GridView() { }
        public GridView(GridControl grid) { GridControl = grid; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string PreviewFieldName { get; set; } = "";
        public int RowHeight { get; set; } = -1;

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellClickEventHandler RowCellClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowHeightEventHandler CalcRowHeight;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event MasterRowCanExpandEventHandler MasterRowExpanding;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;

        GridControl Shown => GridControl != null && GridControl.MainView == this ? GridControl : null;
        internal override void OnColumnsChanged() { if (!IsLocked) Shown?.BuildColumns(); }
        internal override void OnColumnWidthChanged(GridColumn column) { Shown?.SetColumnWidth(column); }
        internal override void OnDataChanged() { expanded.Clear(); if (!IsLocked) Shown?.BuildColumns(); }
        public override void RefreshData() { Shown?.BuildColumns(); }
        public override void RefreshRow(int rowHandle) { if (IsValidRowHandle(rowHandle) && Shown != null && rowHandle < Shown.Rows.Count) Shown.InvalidateRow(rowHandle); }
        public override void RefreshRowCell(int rowHandle, GridColumn column)
        {
            var g = Shown;
            int c = g == null ? -1 : g.ColumnIndex(column);
            if (c < 0 || !IsValidRowHandle(rowHandle) || rowHandle >= g.Rows.Count) RefreshRow(rowHandle); else g.InvalidateCell(c, rowHandle);
        }
        public override void CloseEditor() { Shown?.EndEdit(); }

        public override int FocusedRowHandle
        {
            get => Shown != null ? (Shown.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle) : IsValidRowHandle(focused) ? focused : GridControl.InvalidRowHandle;
            set { focused = value; var g = Shown; if (g != null && IsValidRowHandle(value) && value < g.Rows.Count && g.Columns.Count > 0) g.CurrentCell = g[g.CurrentCell?.ColumnIndex ?? g.FirstVisibleColumnIndex(), value]; }
        }
        public override int[] GetSelectedRows() => Shown == null ? base.GetSelectedRows() : Shown.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Union(Shown.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)).OrderBy(i => i).ToArray();

        public RowVisibleState IsRowVisible(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return RowVisibleState.Hidden;
            var g = Shown;
            if (g == null || !g.IsHandleCreated || rowHandle >= g.Rows.Count) return RowVisibleState.Visible;
            int first = g.FirstDisplayedScrollingRowIndex;
            return first < 0 || rowHandle < first ? RowVisibleState.Hidden : rowHandle < first + g.DisplayedRowCount(false) ? RowVisibleState.Visible : rowHandle < first + g.DisplayedRowCount(true) ? RowVisibleState.Partially : RowVisibleState.Hidden;
        }
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new GridHitInfo { HitPoint = pt };
            var g = Shown;
            if (g == null) return hi;
            var h = g.HitTest(pt.X, pt.Y);
            if (h.RowIndex >= 0) hi.RowHandle = h.RowIndex;
            if (h.ColumnIndex >= 0) hi.Column = g.Columns[h.ColumnIndex].Tag as GridColumn;
            return hi;
        }

        public void BestFitColumns() { foreach (var c in VisibleColumns) BestFitColumn(c); }
        internal void BestFitColumn(GridColumn column)
        {
            var g = Shown;
            if (g == null) return;
            Font font = Appearance.Row.Options.UseFont ? Appearance.Row.Font : g.Font;
            int w = TextRenderer.MeasureText(column.Caption ?? "", g.ColumnHeadersDefaultCellStyle.Font ?? g.Font).Width + 12;
            int n = OptionsView.BestFitMaxRowCount > 0 ? Math.Min(RowCount, OptionsView.BestFitMaxRowCount) : RowCount;
            for (int r = 0; r < n; r++)
                foreach (var line in (GetRowCellDisplayText(r, column) ?? "").Split('\n')) w = Math.Max(w, TextRenderer.MeasureText(line, font).Width + 8);
            column.Width = Math.Min(w, 600);
        }

        // Master-detail: a row's relations are its list-valued properties; the code's handlers may veto or supply them.
        public string GetRelationName(int rowHandle, int relationIndex)
        {
            var rels = Relations(GetRow(rowHandle));
            return relationIndex >= 0 && relationIndex < rels.Count ? rels[relationIndex] : "";
        }
        static List<string> Relations(object row) => row == null ? new List<string>() : System.ComponentModel.TypeDescriptor.GetProperties(row).Cast<System.ComponentModel.PropertyDescriptor>()
            .Where(p => typeof(IList).IsAssignableFrom(p.PropertyType) && !p.PropertyType.IsArray).Select(p => p.Name).ToList();
        /// <summary>
        /// This stub only adds or removes the handle in a set, which GetMasterRowExpanded and
        /// ExportTable read and OnDataChanged clears, and it raises and draws nothing, whereas
        /// DevExpress raises MasterRowExpanding or MasterRowCollapsing and shows or hides the
        /// detail view.
        /// </summary>
        public void SetMasterRowExpanded(int rowHandle, bool expand) { if (expand) expanded.Add(rowHandle); else expanded.Remove(rowHandle); }
        public bool GetMasterRowExpanded(int rowHandle) => expanded.Contains(rowHandle);
        IList ChildList(int rowHandle, int relationIndex)
        {
            var can = new MasterRowCanExpandEventArgs(rowHandle, relationIndex);
            MasterRowExpanding?.Invoke(this, can);
            if (!can.Allow) return null;
            object row = GetRow(rowHandle);
            var a = new MasterRowGetChildListEventArgs(rowHandle, relationIndex, System.ComponentModel.TypeDescriptor.GetProperties(row)[GetRelationName(rowHandle, relationIndex)]?.GetValue(row) as IList);
            MasterRowGetChildList?.Invoke(this, a);
            return a.ChildList;
        }
        internal override List<string[]> ExportTable()
        {
            var rows = base.ExportTable();
            if (!OptionsDetail.EnableMasterViewMode || !OptionsPrint.PrintDetails) return rows;
            var all = new List<string[]> { rows[0] };
            for (int r = 0; r < RowCount; r++)
            {
                all.Add(rows[r + 1]);
                if (!OptionsPrint.ExpandAllDetails && !expanded.Contains(r)) continue;
                for (int rel = 0; rel < Relations(GetRow(r)).Count; rel++)
                {
                    var child = ChildList(r, rel);
                    if (child == null || child.Count == 0) continue;
                    var props = System.Windows.Forms.ListBindingHelper.GetListItemProperties(child).Cast<System.ComponentModel.PropertyDescriptor>().ToList();
                    all.Add(new[] { "" }.Concat(props.Select(p => p.DisplayName)).ToArray());
                    foreach (var item in child) all.Add(new[] { "" }.Concat(props.Select(p => Convert.ToString(p.GetValue(item)))).ToArray());
                }
            }
            return all;
        }

        // Raised by the GridControl while it paints, clicks and edits.
        internal AppearanceObject RowAppearance(int rowHandle)
        {
            var a = new AppearanceObject();
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, a));
            return a;
        }
        internal AppearanceObject CellAppearance(int rowHandle, GridColumn column, object value)
        {
            if (RowCellStyle == null) return null;
            var a = new AppearanceObject();
            RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, value, a));
            return a;
        }
        internal void OnRowCellClick(MouseEventArgs e, int rowHandle, GridColumn column) { RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, rowHandle, column, GetRowCellValue(rowHandle, column))); }
        internal bool OnPopupMenuShowing(GridHitInfo hi)
        {
            // Only Row, Column or User is ever chosen here, so handlers never get the Summary or
            // Group menu types that DevExpress gives for the footer and the group panel.
            var a = new PopupMenuShowingEventArgs(hi.InRow ? GridMenuType.Row : hi.Column != null ? GridMenuType.Column : GridMenuType.User, hi);
            PopupMenuShowing?.Invoke(this, a);
            return a.Allow;
        }
        internal int? OnCalcRowHeight(int rowHandle, int height)
        {
            if (CalcRowHeight == null) return null;
            var a = new RowHeightEventArgs(rowHandle, height);
            CalcRowHeight(this, a);
            return a.RowHeight;
        }
        internal RepositoryItem CellEditor(int rowHandle, GridColumn column)
        {
            var a = new CustomRowCellEditEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column), column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, a);
            return a.RepositoryItem;
        }
    }
}
