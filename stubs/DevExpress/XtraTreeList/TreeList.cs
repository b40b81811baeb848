// Stand-in for DevExpress.XtraTreeList: an unbound TreeList (nodes holding one value per column, check boxes, filter by
// criteria string) shown on a WinForms TreeView whose node text is the visible columns' values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Internal;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }
    /// <summary>
    /// Nodes are never sorted here, so AllowSort changes nothing, whereas DevExpress sorts a column
    /// when its header is clicked.
    /// </summary>
    public class TreeListOptionsColumn { public bool AllowSort { get; set; } = true; }
    public class TreeListOptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
    }
    public class TreeListColumn
    {
        int visibleIndex = -1;
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Name { get; set; } = "";
        public FormatInfo Format { get; } = new FormatInfo();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
        public bool Visible { get => visibleIndex >= 0; set { if (value != Visible) visibleIndex = value ? int.MaxValue : -1; } }
        public int VisibleIndex { get => visibleIndex; set => visibleIndex = value; }
        public int Width { get; set; } = 75;
        public TreeList TreeList { get; internal set; }
        public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;
        public void BestFit()
        {
            if (TreeList == null) return;
            int w = TextRenderer.MeasureText(Caption, TreeList.Font).Width + 8;
            foreach (var n in TreeList.AllNodes()) w = Math.Max(w, TextRenderer.MeasureText(Format.GetDisplayText(n[AbsoluteIndex]), TreeList.Font).Width + 8);
            Width = w;
        }
    }
    public class TreeListColumnCollection : List<TreeListColumn>
    {
        readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public new void Add(TreeListColumn c) { c.TreeList = owner; base.Add(c); }
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
        public TreeListColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList tree;
        readonly TreeListNode parent;
        internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; this.parent = parent; }
        public int Count => list.Count;
        public TreeListNode this[int index] => list[index];
        public TreeListNode Add(object nodeData)
        {
            var n = new TreeListNode(tree, parent, nodeData as object[] ?? (nodeData as IEnumerable)?.Cast<object>().ToArray() ?? new object[0]);
            list.Add(n);
            if (parent != null) parent.HasChildren = true;
            tree.Changed(true);
            return n;
        }
        public void Remove(TreeListNode node) { list.Remove(node); tree.Changed(false); }
        public void Clear() { list.Clear(); tree.Changed(false); }
        public IEnumerator<TreeListNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class TreeListNode
    {
        readonly object[] values;
        bool isChecked, visible = true, expanded, hasChildren;
        internal TreeNode View;
        internal TreeListNode(TreeList tree, TreeListNode parent, object[] values) { TreeList = tree; ParentNode = parent; this.values = values; Nodes = new TreeListNodes(tree, this); }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        internal object[] Values => values;
        public object this[int columnIndex] => columnIndex >= 0 && columnIndex < values.Length ? values[columnIndex] : null;
        public object this[string fieldName] { get { var c = TreeList.Columns.FindIndex(p => p.FieldName == fieldName || p.Name == fieldName); return this[c]; } }
        public object this[TreeListColumn column] => this[TreeList.Columns.IndexOf(column)];
        public bool HasChildren { get => hasChildren || Nodes.Count > 0; set { hasChildren = value; TreeList.Changed(false); } }
        public bool Visible { get => visible; set { visible = value; TreeList.Changed(false); } }
        public bool Expanded { get => expanded; set { expanded = value; TreeList.Changed(false); } }
        public bool Checked { get => isChecked; set { isChecked = value; TreeList.CheckChanged(this); } }
        /// <summary>
        /// CheckState is computed and read-only here: Checked when the node is checked, and
        /// Indeterminate when only some descendant is checked. DevExpress lets code set it.
        /// </summary>
        public CheckState CheckState => isChecked ? CheckState.Checked : Descendants().Any(n => n.isChecked) ? CheckState.Indeterminate : CheckState.Unchecked;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        internal IEnumerable<TreeListNode> Descendants() => Nodes.SelectMany(n => new[] { n }.Concat(n.Descendants()));
        public void CheckAll() { TreeList.BeginUpdate(); Checked = true; foreach (var n in Descendants()) n.Checked = true; TreeList.EndUpdate(); }
        public void ExpandAll() { TreeList.BeginUpdate(); foreach (var n in new[] { this }.Concat(Descendants()).Where(n => n.HasChildren)) TreeList.Expand(n); TreeList.EndUpdate(); }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum FilterMode { Default, Standard, Smart, Extended, ParentBranch, EntireBranch, Matches }
    public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart, Excel }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class TreeListOptionsBehavior
    {
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool Editable { get; set; } = true;
        public bool EnableFiltering { get; set; }
    }
    public class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; }
        public bool ShowAllValuesInFilterPopup { get; set; }
    }
    /// <summary>
    /// Only ShowCheckBoxes and ShowRoot reach the TreeView. ShowAutoFilterRow, ShowFilterPanelMode,
    /// ShowFocusedFrame and ShowIndicator are only stored, while DevExpress draws an auto filter
    /// row, a filter panel, a focus frame and an indicator column from them.
    /// </summary>
    public class TreeListOptionsView
    {
        internal Action Changed;
        bool checkBoxes, showRoot = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowCheckBoxes { get => checkBoxes; set { checkBoxes = value; Changed?.Invoke(); } }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get => showRoot; set { showRoot = value; Changed?.Invoke(); } }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
        public bool CanExpand { get; set; } = true;
    }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node) { }
        public bool Handled { get; set; }
    }
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    /// <summary>
    /// The TreeView gives each node a single line of text: NodeText joins the visible columns'
    /// values with three spaces. DevExpress draws a cell per column under column headers, so a
    /// column's Width, Caption and BestFit change nothing that is shown here.
    /// </summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = BorderStyle.FixedSingle };
        int updates;
        bool syncing, filterDirty, inViewEvent;
        CriteriaOperator criteria;
        string filterString = "";

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Controls.Add(view);
            OptionsView.Changed = () => { view.CheckBoxes = OptionsView.ShowCheckBoxes; view.ShowRootLines = OptionsView.ShowRoot; Sync(); };
            // The TreeView is rebuilt only after its own event has returned.
            view.BeforeExpand += (s, e) =>
            {
                if (syncing || !(e.Node.Tag is TreeListNode n)) return;
                inViewEvent = true;
                var a = new BeforeExpandEventArgs(n);
                BeforeExpand?.Invoke(this, a);
                if (!a.CanExpand) e.Cancel = true; else n.Expanded = true;
                inViewEvent = false;
            };
            view.AfterCollapse += (s, e) => { if (!syncing && e.Node.Tag is TreeListNode n) { inViewEvent = true; n.Expanded = false; inViewEvent = false; } };
            view.AfterCheck += (s, e) => { if (!syncing && e.Node.Tag is TreeListNode n) { inViewEvent = true; UserChecked(n, e.Node.Checked); inViewEvent = false; } };
            view.MouseUp += (s, e) => OnMouseUp(e);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public event BeforeExpandEventHandler BeforeExpand;
        public event FilterNodeEventHandler FilterNode;
        public event NodeEventHandler AfterCheckNode;
        public void BeginInit() { }
        public void EndInit() { }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => (parentNode?.Nodes ?? Nodes).Add(nodeData);
        public object GetDataRecordByNode(TreeListNode node) => node?.Values;
        public TreeListNode FocusedNode { get => view.SelectedNode?.Tag as TreeListNode; set { if (value?.View != null) view.SelectedNode = value.View; } }
        internal IEnumerable<TreeListNode> AllNodes() => Nodes.SelectMany(n => new[] { n }.Concat(n.Descendants()));

        public void BeginUpdate() { updates++; }
        public void EndUpdate() { if (updates > 0 && --updates == 0) Refresh(); }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        public override void Refresh() { if (filterDirty) ApplyFilter(); Sync(); base.Refresh(); }

        // The filter: a criteria string over the columns' field names (as DevExpress writes it).
        public string ActiveFilterString
        {
            get => filterString;
            set { filterString = value ?? ""; criteria = string.IsNullOrWhiteSpace(filterString) ? null : CriteriaExpression.Parse(filterString); filterDirty = true; if (updates == 0) Refresh(); }
        }
        public CriteriaOperator ActiveFilterCriteria => criteria;

        // Parents first, so a FilterNode handler that shows a matching node's ancestors is not undone by them.
        void ApplyFilter()
        {
            filterDirty = false;
            // OptionsFilter.FilterMode is never read. With a criteria set, a node stays visible
            // exactly when it or any of its descendants fits, whatever mode is chosen, while
            // DevExpress varies by mode which parents and children remain shown.
            if (!OptionsBehavior.EnableFiltering) return;
            updates++;
            var helper = criteria == null ? null : new TreeListFilterHelper(this);
            foreach (var n in AllNodes().ToList())
            {
                var e = new FilterNodeEventArgs(n);
                FilterNode?.Invoke(this, e);
                if (!e.Handled) n.Visible = helper == null || helper.Fit(n) || n.Descendants().Any(d => helper.Fit(d));
            }
            updates--;
        }

        internal void Changed(bool added) { if (added && criteria != null) filterDirty = true; if (updates == 0) Refresh(); }
        internal void CheckChanged(TreeListNode n) { if (!syncing && n.View != null && n.View.Checked != n.Checked) { syncing = true; n.View.Checked = n.Checked; syncing = false; } }
        void UserChecked(TreeListNode n, bool value)
        {
            n.Checked = value;
            if (OptionsBehavior.AllowRecursiveNodeChecking) foreach (var d in n.Descendants()) d.Checked = value;
            AfterCheckNode?.Invoke(this, new NodeEventArgs(n));
        }
        internal void Expand(TreeListNode n)
        {
            if (n.Expanded) return;
            var a = new BeforeExpandEventArgs(n);
            BeforeExpand?.Invoke(this, a);
            if (a.CanExpand) n.Expanded = true;
        }
        /// <summary>
        /// Only visible nodes are expanded, and at most 50 passes run, each expanding the nodes
        /// whose children the previous pass's BeforeExpand handlers loaded. Deeper levels stay
        /// collapsed, whereas DevExpress expands every level.
        /// </summary>
        public void ExpandAll() { BeginUpdate(); for (int i = 0; i < 50; i++) { var todo = AllNodes().Where(n => n.HasChildren && !n.Expanded && n.Visible).ToList(); if (todo.Count == 0) break; todo.ForEach(Expand); } EndUpdate(); }
        public void CollapseAll() { BeginUpdate(); foreach (var n in AllNodes()) n.Expanded = false; EndUpdate(); }
        public void UncheckAll() { BeginUpdate(); foreach (var n in AllNodes()) n.Checked = false; EndUpdate(); }

        string NodeText(TreeListNode n) => string.Join("   ", Columns.Select((c, i) => (c, i)).Where(p => p.c.Visible).OrderBy(p => p.c.VisibleIndex).ThenBy(p => p.i)
            .Select(p => p.c.Format.FormatType == FormatType.None && n[p.i] is DateTime d ? d.ToString("g") : p.c.Format.GetDisplayText(n[p.i])).Where(t => t != ""));

        // Rebuilds the TreeView from the visible nodes; a node with children still to load gets a placeholder child.
        void Sync()
        {
            if (updates > 0) return;
            if (IsHandleCreated && (InvokeRequired || inViewEvent)) { BeginInvoke(new MethodInvoker(Sync)); return; }
            syncing = true;
            var focused = FocusedNode; var top = view.TopNode?.Tag as TreeListNode;
            view.BeginUpdate();
            view.Nodes.Clear();
            Fill(view.Nodes, Nodes);
            if (focused?.View != null) view.SelectedNode = focused.View;
            if (top?.View != null) view.TopNode = top.View;
            view.EndUpdate();
            syncing = false;
        }
        void Fill(TreeNodeCollection target, TreeListNodes source)
        {
            foreach (var n in source)
            {
                n.View = null;
                if (!n.Visible) continue;
                var tn = new TreeNode(NodeText(n)) { Tag = n, Checked = n.Checked };
                n.View = tn;
                target.Add(tn);
                if (n.Nodes.Count > 0) Fill(tn.Nodes, n.Nodes);
                else if (n.HasChildren) tn.Nodes.Add(new TreeNode("..."));
                if (n.Expanded && tn.Nodes.Count > 0) tn.Expand();
            }
        }
    }
}
