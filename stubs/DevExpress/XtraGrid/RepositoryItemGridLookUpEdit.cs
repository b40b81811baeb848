// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit (XtraGrid): a lookup cell editor whose list is
// shown through a GridView's columns; the GridControl drops it down as a list of the DataSource's items.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        GridView view;
        public DefaultBoolean AllowNullInput { get; set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public GridView View { get => view ?? (view = new GridView()); set => view = value; }
        public void PopulateViewColumns() { View.PopulateColumns(DataSource); }

        internal IEnumerable Items() => System.Windows.Forms.ListBindingHelper.GetList(DataSource) as IEnumerable ?? new object[0];
        static object Field(object item, string name) => string.IsNullOrEmpty(name) ? item : TypeDescriptor.GetProperties(item)[name]?.GetValue(item);
        internal object ItemValue(object item) => Field(item, ValueMember);
        internal string ItemText(object item) => View.Columns.Count == 0 ? string.Concat(Field(item, DisplayMember))
            : string.Join("  ", View.VisibleColumns.Select(c => c.DisplayFormat.GetDisplayText(Field(item, c.FieldName))));
    }
}
