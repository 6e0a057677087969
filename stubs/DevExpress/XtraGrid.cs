// Stands in for DevExpress WinForms: the data grid control (GridControl), its view collection,
// master-detail levels and grid columns. The views live in XtraGrid.Views.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts the DataGridView of its main view (and, with a level tree, the detail view of the
    /// focused master row below it) and the embedded navigator.
    /// </summary>
    public class GridControl : Control, ISupportInitialize, INavigatableControl
    {
        private object dataSource;
        private BaseView mainView, focusedView;
        private readonly GridControlViewCollection views = new GridControlViewCollection();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly GridLevelTree levelTree = new GridLevelTree();
        private readonly ControlNavigator navigator;
        private int updateCount;

        public GridControl()
        {
            navigator = new ControlNavigator(this);
            navigator.Visible = false;
            Controls.Add(navigator);
            views.Owner = this;
            levelTree.Nodes.Owner = this;
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; if (mainView != null) mainView.SetSource(value); }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                if (mainView != null) Controls.Remove(mainView.Surface);
                mainView = value;
                focusedView = null;
                if (value == null) return;
                value.GridControl = this;
                value.Surface.Dock = DockStyle.Fill;
                Controls.Add(value.Surface);
                value.Surface.BringToFront();
                value.SetSource(dataSource);
            }
        }

        /// <summary>The view that has the keyboard focus; the main view unless a detail view got it.</summary>
        public BaseView FocusedView
        {
            get { return focusedView ?? mainView; }
            internal set { focusedView = value; }
        }

        public GridControlViewCollection Views { get { return views; } }
        public GridControlViewCollection ViewCollection { get { return views; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public ControlNavigator EmbeddedNavigator { get { return navigator; } }
        public bool UseEmbeddedNavigator { get { return navigator.Visible; } set { navigator.Visible = value; } }
        public GridLevelTree LevelTree { get { return levelTree; } }

        internal bool IsUpdateLocked { get { return updateCount > 0; } }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                foreach (BaseView v in views)
                    v.UpdateLockReleased();
                MasterRowChanged(mainView as ColumnView);
            }
        }

        /// <summary>
        /// Both methods do nothing in this stub. In DevExpress, EndInit completes the
        /// initialization that designer code started with BeginInit, and applies the grid and view
        /// settings made in between.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Shows the detail level's view below the main view; its rows follow the focused master row.</summary>
        internal void AddLevel(GridLevelNode node)
        {
            // The detail view is docked once below the main view with a splitter, and its rows are
            // swapped as the master focus moves. DevExpress instead shows detail views inside
            // expanded master rows, one clone per expanded row.
            BaseView detail = node.LevelTemplate;
            if (detail == null) return;
            detail.GridControl = this;
            detail.Surface.Dock = DockStyle.Bottom;
            detail.Surface.Height = Math.Max(80, Height * 2 / 5);
            Controls.Add(detail.Surface);
            Splitter splitter = new Splitter();
            splitter.Dock = DockStyle.Bottom;
            Controls.Add(splitter);
            // Docking order from the bottom: navigator, detail view, splitter, then the main view filling the rest.
            detail.Surface.SendToBack();
            navigator.SendToBack();
            if (mainView != null) mainView.Surface.BringToFront();
        }

        internal void MasterRowChanged(ColumnView master)
        {
            if (master == null || master != mainView) return;
            foreach (GridLevelNode node in levelTree.Nodes)
            {
                ColumnView detail = node.LevelTemplate as ColumnView;
                if (detail == null) continue;
                System.Data.DataRowView drv = master.GetRowView(master.FocusedRowHandle);
                detail.SetSource(drv != null && drv.DataView.Table.ChildRelations.Contains(node.RelationName)
                    ? drv.CreateChildView(node.RelationName) : null);
            }
        }

        /// <summary>Navigator actions on the focused view: First/Prev/Next/Last move the focus, Append starts a new row, Remove deletes the selected rows, CancelEdit drops the open edit.</summary>
        public void DoAction(NavigatorButtonType type)
        {
            ColumnView view = FocusedView as ColumnView;
            if (view != null)
                view.DoNavigatorAction(type);
        }

        /// <summary>The focus given to the grid goes on to the focused view's rows.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (FocusedView != null) FocusedView.Surface.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DropPendingValidation(this);
                foreach (BaseView v in views) v.GridClosed();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Mono keeps on the form the controls whose validation a click on a non-validating button (Cancel) put off,
        /// and removing one of them from inside a user control throws there: the grid's controls leave that list first.
        /// </summary>
        internal static void DropPendingValidation(Control c)
        {
            Form form = c.FindForm();
            FieldInfo fi = typeof(ContainerControl).GetField("pending_validation_chain", BindingFlags.Instance | BindingFlags.NonPublic);
            ArrayList list = form == null || fi == null ? null : fi.GetValue(form) as ArrayList;
            if (list == null) return;
            foreach (Control x in list.ToArray())
                if (x == c || c.Contains(x)) list.Remove(x);
            if (list.Count == 0) fi.SetValue(form, null);
        }

        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }
        internal void RaiseMouse(int kind, MouseEventArgs e)
        {
            if (kind == 0) OnMouseDown(e);
            else if (kind == 1) OnMouseMove(e);
            else if (kind == 2) OnMouseUp(e);
            else OnMouseLeave(EventArgs.Empty);
        }
    }

    public class GridControlViewCollection : IEnumerable
    {
        private readonly List<BaseView> list = new List<BaseView>();
        internal GridControl Owner;
        public void Add(BaseView view)
        {
            if (list.Contains(view)) return;
            list.Add(view);
            if (view.GridControl != Owner) view.GridControl = Owner;
        }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
        internal bool Contains(BaseView view) { return list.Contains(view); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class GridLevelTree
    {
        private readonly GridLevelNodeCollection nodes = new GridLevelNodeCollection();
        public GridLevelNodeCollection Nodes { get { return nodes; } }
    }

    public class GridLevelNodeCollection : IEnumerable
    {
        private readonly List<GridLevelNode> list = new List<GridLevelNode>();
        internal GridControl Owner;
        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode n in nodes)
            {
                list.Add(n);
                Owner.AddLevel(n);
            }
        }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>A detail level: the view that shows the rows of RelationName under the focused master row.</summary>
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        internal GridColumn Owner;
        private bool allowEdit = true, readOnly, allowFocus = true;
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; Owner.Changed(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Owner.Changed(); } }
        public bool AllowFocus { get { return allowFocus; } set { allowFocus = value; Owner.Changed(); } }
        /// <summary>
        /// AllowMove starts false in this stub, while DevExpress columns allow the user to move
        /// them by default.
        /// </summary>
        public bool AllowMove { get; set; }
        public bool FixedWidth { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        /// <summary>
        /// AllowFilter starts false in this stub, while in DevExpress it defaults to true.
        /// </summary>
        public bool AllowFilter { get; set; }
    }

    public class GridColumn : Component
    {
        private string fieldName = "", caption;
        private int width = 75, visibleIndex = -1, groupIndex = -1;
        private FixedStyle fixedStyle;
        private RepositoryItem columnEdit;
        private readonly OptionsColumn optionsColumn = new OptionsColumn();
        private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
        private readonly AppearanceObject appearanceCell = new AppearanceObject();
        private readonly FormatInfo displayFormat = new FormatInfo();
        internal ColumnView view;

        public GridColumn() { optionsColumn.Owner = this; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        /// <summary>
        /// Setting GroupIndex here only stores the number and notifies no view, so no grouping
        /// happens. In DevExpress, a non-negative GroupIndex groups the view's rows by this column.
        /// </summary>
        public int GroupIndex { get { return groupIndex; } set { groupIndex = value; } }
        public FixedStyle Fixed { get { return fixedStyle; } set { fixedStyle = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public AppearanceObject AppearanceCell { get { return appearanceCell; } }
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public OptionsColumn OptionsColumn { get { return optionsColumn; } }
        public OptionsColumnFilter OptionsFilter { get { return optionsFilter; } }
        public ColumnView View { get { return view; } }

        /// <summary>Position among the visible columns, -1 when hidden; setting it moves the column there.</summary>
        public int VisibleIndex
        {
            get { return view == null ? visibleIndex : view.VisibleColumnIndex(this); }
            set { visibleIndex = value; if (view != null) view.MoveVisibleColumn(this, value); }
        }

        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? int.MaxValue : -1;
            }
        }

        internal bool CanEdit { get { return optionsColumn.AllowEdit && !optionsColumn.ReadOnly; } }
        internal int StoredVisibleIndex { get { return visibleIndex; } }
        internal void Changed() { if (view != null) view.ColumnsChanged(); }
    }

    public class GridColumnCollection : IEnumerable
    {
        private readonly List<GridColumn> list = new List<GridColumn>();
        private readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public int Count { get { return list.Count; } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return list.Find(delegate(GridColumn c) { return c.FieldName == fieldName; });
        }
        public bool Contains(GridColumn column) { return list.Contains(column); }
        public void Add(GridColumn column) { AddRange(new GridColumn[] { column }); }

        public void AddRange(GridColumn[] columns)
        {
            List<GridColumn> added = new List<GridColumn>();
            foreach (GridColumn c in columns)
                if (!list.Contains(c)) { list.Add(c); added.Add(c); }
            // Columns that come with a visible index take their places in ascending order.
            added.Sort(delegate(GridColumn a, GridColumn b) { return a.StoredVisibleIndex.CompareTo(b.StoredVisibleIndex); });
            foreach (GridColumn c in added)
            {
                c.view = view;
                if (c.StoredVisibleIndex >= 0) view.MoveVisibleColumn(c, c.StoredVisibleIndex);
            }
            view.ColumnsChanged();
        }

        public void Remove(GridColumn column)
        {
            if (!list.Remove(column)) return;
            view.MoveVisibleColumn(column, -1);
            column.view = null;
            view.ColumnsChanged();
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class GridColumnReadOnlyCollection : IEnumerable
    {
        internal readonly List<GridColumn> List = new List<GridColumn>();
        public int Count { get { return List.Count; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
}
