// Stands in for DevExpress WinForms: the grid views (BaseView, ColumnView, GridView, BandedGridView),
// their options, event arguments and hit information. A view keeps the row handles (index in the
// view's own order over the bound DataView), focus, selection, sorting and the open cell editor, and
// shows its rows in a DataGridView (virtual mode) that its GridControl hosts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl grid;
        internal int LockCount;
        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return grid; }
            set
            {
                if (grid == value) return;
                grid = value;
                if (value != null) value.ViewCollection.Add(this);
            }
        }

        public abstract object DataSource { get; }
        public abstract bool IsEditing { get; }
        public abstract void CloseEditor();
        internal abstract Control Surface { get; }
        internal abstract void SetSource(object source);
        internal abstract void UpdateLockReleased();
        internal abstract void GridClosed();

        internal bool Locked { get { return LockCount > 0 || (grid != null && grid.IsUpdateLocked); } }
        public void BeginUpdate() { LockCount++; }
        public void EndUpdate() { if (LockCount > 0 && --LockCount == 0) UpdateLockReleased(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        public event MouseEventHandler MouseDown;
        public event EventHandler DoubleClick;
        internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void RaiseDoubleClick() { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); }
    }

    public class ColumnView : BaseView
    {
        private readonly GridColumnCollection columns;
        private readonly List<GridColumn> visibleColumns = new List<GridColumn>();
        private readonly GridColumnReadOnlyCollection sortedColumns = new GridColumnReadOnlyCollection();
        private readonly List<bool> sortDescending = new List<bool>();
        private readonly HashSet<DataRow> selected = new HashSet<DataRow>();
        internal readonly GridSurface surface;
        private object source;
        private DataView dv;
        private List<DataRowView> order;
        private int focused = -1, selectionLock;
        private DataRow focusedRow, editedRow;
        private DataRowView newRowView;
        private GridColumn focusedColumn, editColumn;
        private DataRow editRow;
        private BaseEdit editor;
        private bool dirty, syncing;
        internal readonly GridOptionsView optionsView = new GridOptionsView();
        internal readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        internal readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        internal readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
        internal readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();

        public ColumnView()
        {
            columns = new GridColumnCollection(this);
            surface = new GridSurface(this);
            optionsView.Changed = optionsBehavior.Changed = optionsSelection.Changed = ColumnsChanged;
        }

        public GridColumnCollection Columns { get { return columns; } }
        public GridColumnReadOnlyCollection SortedColumns { get { return sortedColumns; } }
        internal override Control Surface { get { return surface; } }
        public override object DataSource { get { return source; } }
        public override bool IsEditing { get { return editor != null; } }
        internal DataView BoundView { get { return dv; } }
        internal bool CanEditCells { get { return optionsBehavior.Editable; } }
        internal bool ShowsNewItemRow { get { return optionsView.NewItemRowPosition != NewItemRowPosition.None && CanEditCells && dv != null && dv.AllowNew; } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event InitNewRowEventHandler InitNewRow;
        public event ValidateRowEventHandler ValidateRow;

        #region rows
        internal override void SetSource(object value)
        {
            HideEditor();
            if (dv != null) dv.ListChanged -= OnListChanged;
            source = value;
            BindingSource bs = value as BindingSource;
            DataTable table = value as DataTable;
            dv = value as DataView ?? (table != null ? table.DefaultView : bs != null ? bs.List as DataView : null);
            if (dv != null) dv.ListChanged += OnListChanged;
            order = null;
            newRowView = null;
            editedRow = null;
            selected.Clear();
            DataChanged();
            ColumnsChanged();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && sortedColumns.Count == 0)
            {
                if (!Locked) surface.Invalidate();
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                return;
            order = null;
            if (newRowView != null && newRowView.Row.RowState == DataRowState.Detached && !newRowView.IsNew)
                newRowView = null;
            DataChanged();
        }

        /// <summary>Keeps the focus on the same DataRow when it is still shown, else on the same position.</summary>
        private void DataChanged()
        {
            int n = RowCount, h = focused;
            if (focusedRow != null && GetDataRow(h) != focusedRow)
            {
                int found = IndexOfRow(focusedRow);
                if (found >= 0) h = found;
            }
            if (h >= n) h = n - 1;
            if (h < 0 && n > 0) h = 0;
            selected.RemoveWhere(delegate(DataRow r) { return r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached; });
            if (editedRow != null && newRowView == null && (editedRow.RowState == DataRowState.Deleted || editedRow.RowState == DataRowState.Detached))
                editedRow = null;
            SetFocus(h, false);
            if (Locked) dirty = true; else SyncSurface();
        }

        internal override void UpdateLockReleased()
        {
            if (dirty && !Locked) { dirty = false; SyncColumns(); SyncSurface(); }
        }

        private void EnsureOrder()
        {
            if (order != null || sortedColumns.Count == 0 || dv == null) return;
            order = new List<DataRowView>();
            foreach (DataRowView r in dv) order.Add(r);
            List<DataRowView> original = new List<DataRowView>(order);
            Dictionary<DataRowView, int> pos = new Dictionary<DataRowView, int>();
            for (int i = 0; i < original.Count; i++) pos[original[i]] = i;
            order.Sort(delegate(DataRowView a, DataRowView b)
            {
                for (int i = 0; i < sortedColumns.Count; i++)
                {
                    string f = sortedColumns.List[i].FieldName;
                    int c = Comparer.Default.Compare(a.Row.Table.Columns.Contains(f) ? Nz(a[f]) : null, b.Row.Table.Columns.Contains(f) ? Nz(b[f]) : null);
                    if (c != 0) return sortDescending[i] ? -c : c;
                }
                return pos[a].CompareTo(pos[b]);
            });
        }

        private static object Nz(object v) { return v is DBNull ? null : v; }

        internal DataRowView GetRowView(int rowHandle)
        {
            if (dv == null || rowHandle < 0) return null;
            EnsureOrder();
            if (order != null) return rowHandle < order.Count ? order[rowHandle] : null;
            return rowHandle < dv.Count ? dv[rowHandle] : null;
        }

        private int IndexOfRow(DataRow row)
        {
            for (int i = 0, n = RowCount; i < n; i++)
                if (GetDataRow(i) == row) return i;
            return -1;
        }

        /// <summary>Number of rows shown; handles 0..RowCount-1 are valid.</summary>
        public int RowCount { get { return dv == null ? 0 : dv.Count; } }

        /// <summary>Number of data rows (the stand-in has no column filter, group rows or counted new-item row: RowCount).</summary>
        public int DataRowCount { get { return RowCount; } }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView r = GetRowView(rowHandle);
            return r == null ? null : r.Row;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataRow r = GetDataRow(rowHandle);
            return r == null || !r.Table.Columns.Contains(fieldName) ? null : r[fieldName];
        }
        #endregion

        #region focus and selection
        public int FocusedRowHandle
        {
            get { return focused; }
            set { SetFocus(value, true); SyncFocus(); }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (focusedColumn == value) return;
                PostEditor();
                focusedColumn = value;
                SyncFocus();
                if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs());
            }
        }

        /// <summary>Moves the focus; leaving an edited row validates and commits it first (false when refused).</summary>
        internal bool SetFocus(int handle, bool commit)
        {
            DataRow row = GetDataRow(handle);
            // A handle with no row becomes -1 in this stub. DevExpress reports "no focused row" as
            // GridControl.InvalidRowHandle instead.
            if (row == null) handle = -1;
            if (handle == focused && row == focusedRow)
            {
                // focused again: the detail level follows the row's key as it is now (a new row gets its key after it started)
                if (GridControl != null) GridControl.MasterRowChanged(this);
                return true;
            }
            if (commit)
            {
                CloseEditor();
                if (!CommitRow()) return false;
                if (row != null && GetDataRow(handle) != row) handle = IndexOfRow(row);
            }
            int prev = focused;
            focused = handle;
            focusedRow = row;
            if (selectionLock == 0)
            {
                selected.Clear();
                if (row != null) selected.Add(row);
            }
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, handle));
            if (GridControl != null) GridControl.MasterRowChanged(this);
            return true;
        }

        private bool CommitRow()
        {
            if (editedRow == null) return true;
            int h = IndexOfRow(editedRow);
            ValidateRowEventArgs e = new ValidateRowEventArgs(h);
            if (ValidateRow != null) ValidateRow(this, e);
            if (!e.Valid)
            {
                // This stub shows only an OK error box and keeps the row. DevExpress by default
                // asks whether to correct the value, and answering no cancels the row's changes.
                if (surface.ContainsFocus) MessageBox.Show(surface, e.ErrorText, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (newRowView != null)
            {
                // a new row the table refuses (a missing or repeated key) stays in the grid to be corrected
                DataRowView r = newRowView;
                newRowView = null;
                try { r.EndEdit(); }
                catch (DataException ex)
                {
                    newRowView = r;
                    if (surface.ContainsFocus) MessageBox.Show(surface, ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            editedRow = null;
            return true;
        }

        public int[] GetSelectedRows()
        {
            List<int> list = new List<int>();
            if (selected.Count > 0)
                for (int i = 0, n = RowCount; i < n; i++)
                    if (selected.Contains(GetDataRow(i))) list.Add(i);
            return list.ToArray();
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public bool IsRowSelected(int rowHandle) { DataRow r = GetDataRow(rowHandle); return r != null && selected.Contains(r); }
        public void ClearSelection() { selected.Clear(); SyncSelection(); }
        public void SelectRow(int rowHandle)
        {
            DataRow r = GetDataRow(rowHandle);
            if (r == null) return;
            if (!optionsSelection.MultiSelect) selected.Clear();
            selected.Add(r);
            SyncSelection();
        }
        public void BeginSelection() { selectionLock++; }
        public void EndSelection() { if (selectionLock > 0 && --selectionLock == 0) SyncSelection(); }
        #endregion

        #region editing
        internal RepositoryItem EditorFor(int rowHandle, GridColumn column)
        {
            RepositoryItem item = column.ColumnEdit;
            GridView gv = this as GridView;
            if (gv != null) item = gv.OnCustomRowCellEdit(rowHandle, column, item);
            if (item == null)
            {
                DataColumn dc = dv == null ? null : dv.Table.Columns[column.FieldName];
                item = dc != null && dc.DataType == typeof(bool) ? (RepositoryItem)new RepositoryItemCheckEdit() : new RepositoryItemTextEdit();
            }
            return item;
        }

        /// <summary>Opens the cell editor of the focused cell (on the new-item row it starts a new row).</summary>
        public void ShowEditor()
        {
            if (editor != null || !CanEditCells) return;
            GridColumn col = focusedColumn ?? FirstFocusableColumn();
            if (col == null || !col.CanEdit || !col.OptionsColumn.AllowFocus) return;
            DataRow row = GetDataRow(focused);
            if (row == null || !row.Table.Columns.Contains(col.FieldName)) return;
            focusedColumn = col;
            int h = focused;
            RepositoryItem item = EditorFor(h, col);
            if (item.ReadOnly || !item.Enabled) return;
            BaseEdit ed = item.CreateEditor();
            if (ed == null) return;
            object v = row[col.FieldName];
            ed.EditValue = v is DBNull ? null : v;
            ed.EditValueChanged += delegate
            {
                if (editor == ed && CellValueChanging != null)
                    CellValueChanging(this, new CellValueChangedEventArgs(h, col, ed.EditValue));
            };
            HookEditorKeys(ed, delegate(object s, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape) { HideEditor(); surface.Focus(); e.Handled = true; }
                else if (e.KeyCode == Keys.Enter)
                {
                    // Enter closes the editor without a focus change, so the editor's own check runs here
                    CancelEventArgs ce = new CancelEventArgs();
                    ed.Properties.RaiseValidating(ed, ce);
                    e.Handled = true;
                    if (ce.Cancel) return;
                    CloseEditor();
                    surface.Focus();
                    if (optionsNavigation.EnterMoveNextColumn) MoveNextColumn();
                    e.Handled = true;
                }
            });
            ed.Validated += delegate { if (editor == ed) CloseEditor(); };
            editor = ed;
            editColumn = col;
            editRow = row;
            int ci = surface.IndexOf(col);
            if (ci >= 0 && h < surface.RowCount)
            {
                ed.Bounds = surface.GetCellDisplayRectangle(ci, h, false);
                surface.Controls.Add(ed);
                ed.Focus();
            }
        }

        /// <summary>Enter and Escape typed anywhere inside the editor (its inner box has the focus) close it, once per key
        /// (the editor also raises its inner box's keys as its own).</summary>
        private static void HookEditorKeys(Control c, KeyEventHandler handler)
        {
            c.PreviewKeyDown += delegate(object s, PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) e.IsInputKey = true;
            };
            c.KeyDown += delegate(object s, KeyEventArgs e) { if (!e.Handled) handler(s, e); };
            foreach (Control child in c.Controls) HookEditorKeys(child, handler);
        }

        /// <summary>Drops the open editor without posting its value.</summary>
        public void HideEditor()
        {
            BaseEdit ed = editor;
            if (ed == null) return;
            editor = null;
            GridControl.DropPendingValidation(ed);
            surface.Controls.Remove(ed);
            ed.Dispose();
        }

        /// <summary>
        /// Its grid is closing: the view no longer follows its rows (a DataView disposed after it raises no focus change),
        /// and a new row that was never ended is cancelled, not left in the view of a cached table.
        /// </summary>
        internal override void GridClosed()
        {
            if (dv != null) dv.ListChanged -= OnListChanged;
            if (newRowView != null) newRowView.CancelEdit();
        }

        /// <summary>Posts the open editor's value into the DataRow and commits a row added through the grid.</summary>
        public override void CloseEditor()
        {
            PostEditor();
            // Here CloseEditor also commits a row added through the grid. In DevExpress,
            // CloseEditor only posts the value and hides the editor; ending the row is
            // UpdateCurrentRow's job.
            if (newRowView != null) CommitRow();
        }

        /// <summary>Posts the open editor's value only: moving to another cell of a new row leaves it uncommitted.</summary>
        private void PostEditor()
        {
            if (editor != null)
            {
                object v = editor.EditValue;
                GridColumn col = editColumn;
                DataRow row = editRow;
                HideEditor();
                PostValue(row, col, v);
            }
        }

        internal void PostValue(DataRow row, GridColumn col, object value)
        {
            if (row == null || row.RowState == DataRowState.Deleted) return;
            DataColumn dc = row.Table.Columns[col.FieldName];
            if (dc == null || dc.ReadOnly) return;
            object v = value ?? DBNull.Value;
            if (v is string && ((string)v).Length == 0 && dc.DataType != typeof(string)) v = DBNull.Value;
            else if (!(v is DBNull) && !dc.DataType.IsInstanceOfType(v))
            {
                try { v = Convert.ChangeType(v is IConvertible ? v : v.ToString(), dc.DataType); }
                catch (Exception) { return; }
            }
            if (row[dc].Equals(v)) return;
            row[dc] = v;
            editedRow = row;
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(IndexOfRow(row), col, v));
        }

        internal void ToggleCheck(int rowHandle, GridColumn col)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null || !CanEditCells || !col.CanEdit) return;
            object v = row[col.FieldName];
            bool nv = !(v is bool && (bool)v);
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(rowHandle, col, nv));
            PostValue(row, col, nv);
        }

        /// <summary>Adds a row through the view: it is focused and InitNewRow lets code fill it.</summary>
        internal void StartNewRow()
        {
            if (dv == null || !CanEditCells || !CommitRow()) return;
            newRowView = dv.AddNew();
            editedRow = newRowView.Row;
            int h = IndexOfRow(editedRow);
            SetFocus(h, false);
            // InitNewRow gets the row's ordinary position handle here. DevExpress passes
            // GridControl.NewItemRowHandle for a row being added.
            if (InitNewRow != null) InitNewRow(this, new InitNewRowEventArgs(h));
            SyncSurface();
        }

        internal void DeleteSelectedRows()
        {
            HideEditor();
            List<DataRow> rows = new List<DataRow>();
            foreach (int h in GetSelectedRows()) rows.Add(GetDataRow(h));
            if (rows.Count == 0 && focusedRow != null) rows.Add(focusedRow);
            foreach (DataRow r in rows)
            {
                if (!CancelNewRow(r) && r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached) r.Delete();
            }
        }

        /// <summary>Cancels the row added through the grid when it is r and not yet committed; false for any other row.</summary>
        private bool CancelNewRow(DataRow r)
        {
            if (newRowView == null || newRowView.Row != r) return false;
            DataRowView nv = newRowView;
            newRowView = null;
            editedRow = null;
            nv.CancelEdit();
            return true;
        }

        internal void DoNavigatorAction(NavigatorButtonType type)
        {
            switch (type)
            {
                case NavigatorButtonType.First: FocusedRowHandle = 0; break;
                case NavigatorButtonType.Prev: if (focused > 0) FocusedRowHandle = focused - 1; break;
                case NavigatorButtonType.Next: if (focused + 1 < RowCount) FocusedRowHandle = focused + 1; break;
                case NavigatorButtonType.Last: FocusedRowHandle = RowCount - 1; break;
                case NavigatorButtonType.Append: CloseEditor(); StartNewRow(); break;
                case NavigatorButtonType.Remove: if (CanEditCells) DeleteSelectedRows(); break;
                case NavigatorButtonType.Edit: ShowEditor(); break;
                case NavigatorButtonType.EndEdit: CloseEditor(); CommitRow(); break;
                case NavigatorButtonType.CancelEdit:
                    // as the grid's CancelUpdateCurrentRow: the open editor is dropped, and so is the focused new row not yet committed
                    HideEditor();
                    CancelNewRow(focusedRow);
                    break;
            }
        }

        private GridColumn FirstFocusableColumn()
        {
            foreach (GridColumn c in visibleColumns)
                if (c.OptionsColumn.AllowFocus) return c;
            return null;
        }

        internal void MoveNextColumn()
        {
            int i = focusedColumn == null ? -1 : visibleColumns.IndexOf(focusedColumn);
            for (int j = i + 1; j < visibleColumns.Count; j++)
                if (visibleColumns[j].OptionsColumn.AllowFocus) { FocusedColumn = visibleColumns[j]; return; }
            if (focused + 1 < RowCount) { FocusedRowHandle = focused + 1; FocusedColumn = FirstFocusableColumn(); }
        }
        #endregion

        #region columns and display
        internal int VisibleColumnIndex(GridColumn c) { return visibleColumns.IndexOf(c); }

        internal void MoveVisibleColumn(GridColumn c, int index)
        {
            visibleColumns.Remove(c);
            if (index >= 0) visibleColumns.Insert(Math.Min(index, visibleColumns.Count), c);
            ColumnsChanged();
        }

        internal IList<GridColumn> VisibleColumns { get { return visibleColumns; } }

        internal void ColumnsChanged()
        {
            if (syncing) return;
            if (Locked) dirty = true; else { SyncColumns(); SyncSurface(); }
        }

        internal bool SortDescending(int index) { return sortDescending[index]; }

        internal void ToggleSort(GridColumn c)
        {
            if (!optionsCustomization.AllowSort || c.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            int i = sortedColumns.List.IndexOf(c);
            bool desc = i >= 0 && !sortDescending[i];
            // Each header click sorts by that one column only, ascending first and then flipping.
            // DevExpress keeps the other sorted columns on Shift+click and clears the sort on
            // Ctrl+click; this stub ignores both keys.
            sortedColumns.List.Clear();
            sortDescending.Clear();
            sortedColumns.List.Add(c);
            sortDescending.Add(desc);
            order = null;
            DataChanged();
            ColumnsChanged();
        }

        /// <summary>The text shown for a cell: format of the column or its editor, then CustomColumnDisplayText.</summary>
        internal string GetDisplayText(int rowHandle, GridColumn col, object value)
        {
            RepositoryItem item = col.ColumnEdit;
            string text;
            if (value == null || value is DBNull) text = "";
            else if (col.DisplayFormat.FormatType != FormatType.None || item == null) text = col.DisplayFormat.GetDisplayText(value);
            else text = item.GetDisplayText(value);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(rowHandle, col, value, text);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        private void SyncColumns()
        {
            syncing = true;
            try { surface.BuildColumns(); }
            finally { syncing = false; }
        }

        internal void SyncSurface()
        {
            if (Locked) { dirty = true; return; }
            surface.SyncRows();
            SyncFocus();
            SyncSelection();
        }

        private void SyncFocus()
        {
            if (Locked) { dirty = true; return; }
            surface.PushFocus(focused, focusedColumn);
        }

        private void SyncSelection()
        {
            if (selectionLock > 0 || Locked) { dirty = true; return; }
            surface.PushSelection(selected);
        }

        internal void SurfaceFocusChanged(int rowIndex, GridColumn col)
        {
            if (rowIndex == RowCount && ShowsNewItemRow)
            {
                if (col != null && col.OptionsColumn.AllowFocus) focusedColumn = col;
                return;
            }
            selectionLock++;
            bool ok;
            try { ok = SetFocus(rowIndex, true); }
            finally { selectionLock--; }
            if (!ok) { SyncFocus(); return; }
            if (col != focusedColumn && col != null && col.OptionsColumn.AllowFocus) FocusedColumn = col;
        }

        internal void SurfaceSelectionChanged(IEnumerable<int> rows)
        {
            selected.Clear();
            foreach (int h in rows)
            {
                DataRow r = GetDataRow(h);
                if (r != null) selected.Add(r);
            }
        }
        #endregion

        /// <summary>Writes the visible columns (captions as the header row) and rows to an .xls workbook.</summary>
        public void ExportToXls(string fileName)
        {
            NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("Sheet1");
            NPOI.SS.UserModel.IRow header = sheet.CreateRow(0);
            for (int c = 0; c < visibleColumns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(visibleColumns[c].Caption);
                sheet.SetColumnWidth(c, Math.Min(255, Math.Max(4, visibleColumns[c].Width / 7)) * 256);
            }
            for (int h = 0; h < RowCount; h++)
            {
                NPOI.SS.UserModel.IRow xr = sheet.CreateRow(h + 1);
                for (int c = 0; c < visibleColumns.Count; c++)
                {
                    object v = GetRowCellValue(h, visibleColumns[c].FieldName);
                    NPOI.SS.UserModel.ICell cell = xr.CreateCell(c);
                    if (v == null || v is DBNull) continue;
                    if (v is bool) cell.SetCellValue((bool)v);
                    else if (v is DateTime) cell.SetCellValue(GetDisplayText(h, visibleColumns[c], v));
                    else if (v is IConvertible && !(v is string) && !(v is DBNull)) cell.SetCellValue(Convert.ToDouble(v));
                    else cell.SetCellValue(GetDisplayText(h, visibleColumns[c], v));
                }
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                book.Write(fs);
        }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        private readonly int handle;
        /// <summary>
        /// The previous handle is dropped, so these arguments offer no PrevFocusedRowHandle, unlike
        /// DevExpress's FocusedRowChangedEventArgs.
        /// </summary>
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { handle = focusedRowHandle; }
        public int FocusedRowHandle { get { return handle; } }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    /// <summary>
    /// Empty here. DevExpress's arguments give both the previous and the new focused column.
    /// </summary>
    public class FocusedColumnChangedEventArgs : EventArgs
    {
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int rowHandle, GridColumn column, object value, string text) { RowHandle = rowHandle; Column = column; Value = value; DisplayText = text; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle) { RowHandle = rowHandle; Valid = true; ErrorText = ""; }
        public int RowHandle { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object value, string text)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = value; DisplayText = text;
        }
        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum NewItemRowPosition { None, Top, Bottom }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
    public enum GridMenuType { User, Column, Row }
    public enum RowVisibleState { Hidden, Visible, Partially }

    public class GridViewAppearances
    {
        private readonly AppearanceObject headerPanel = new AppearanceObject();
        public AppearanceObject HeaderPanel { get { return headerPanel; } }
    }

    public class GridOptionsView
    {
        internal Action Changed;
        private NewItemRowPosition newItemRow;
        private bool autoWidth = true;
        /// <summary>
        /// Defaults to false here and is never read, so no group panel is drawn. In DevExpress it
        /// defaults to true.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ColumnAutoWidth { get { return autoWidth; } set { autoWidth = value; if (Changed != null) Changed(); } }
        public NewItemRowPosition NewItemRowPosition { get { return newItemRow; } set { newItemRow = value; if (Changed != null) Changed(); } }
        /// <summary>
        /// Defaults to false and is never read in this stub. DevExpress defaults it to true and
        /// draws expand buttons on master rows.
        /// </summary>
        public bool ShowDetailButtons { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool AllowCellMerge { get; set; }
    }

    public class GridOptionsBehavior
    {
        internal Action Changed;
        private bool editable = true;
        public bool Editable { get { return editable; } set { editable = value; if (Changed != null) Changed(); } }
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public GridOptionsCustomization() { AllowSort = true; }
        /// <summary>
        /// These three default to false here and are never read: this stub has no filtering,
        /// grouping or quick column hiding. DevExpress defaults all three to true.
        /// </summary>
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowQuickHideColumns { get; set; }
    }

    public class GridOptionsMenu
    {
        /// <summary>
        /// Both default to false and are never read, since this stub shows no built-in menus.
        /// DevExpress defaults both to true.
        /// </summary>
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
    }

    public class GridOptionsNavigation
    {
        /// <summary>
        /// Never read. A row added to the data by code keeps the focus on the previously focused
        /// row, whatever this option holds.
        /// </summary>
        public bool AutoFocusNewRow { get; set; }
        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsSelection
    {
        internal Action Changed;
        private bool multiSelect;
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; if (Changed != null) Changed(); } }
        /// <summary>
        /// Defaults to false and is never read. DevExpress defaults it to true and paints the
        /// focused cell with its own appearance.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridOptionsDetail
    {
        /// <summary>
        /// Every option here defaults to false and none is read. DevExpress defaults
        /// AllowZoomDetail, EnableMasterViewMode and ShowDetailTabs to true.
        /// </summary>
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
        public bool AllowZoomDetail { get; set; }
        public bool EnableMasterViewMode { get; set; }
        public bool ShowDetailTabs { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool ShowAllTableValuesInFilterPopup { get; set; }
    }

    public class GridOptionsPrint
    {
        /// <summary>
        /// Defaults to false and is never read, since this stub does not print. DevExpress defaults
        /// it to true.
        /// </summary>
        public bool AutoWidth { get; set; }
    }

    public class GridView : ColumnView
    {
        private readonly GridViewAppearances appearance;
        private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
        private readonly GridOptionsDetail optionsDetail = new GridOptionsDetail();
        private readonly GridOptionsFilter optionsFilter = new GridOptionsFilter();
        private readonly GridOptionsPrint optionsPrint = new GridOptionsPrint();

        public GridView() : this(new GridViewAppearances()) { }
        internal GridView(GridViewAppearances appearance) { this.appearance = appearance; BestFitMaxRowCount = -1; }

        public GridViewAppearances Appearance { get { return appearance; } }
        public GridOptionsView OptionsView { get { return optionsView; } }
        public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }
        public GridOptionsNavigation OptionsNavigation { get { return optionsNavigation; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridOptionsDetail OptionsDetail { get { return optionsDetail; } }
        public GridOptionsFilter OptionsFilter { get { return optionsFilter; } }
        public GridOptionsPrint OptionsPrint { get { return optionsPrint; } }
        public int FixedLineWidth { get; set; }
        /// <summary>
        /// Defaults to None here and is never read. DevExpress defaults it to CellFocus.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int BestFitMaxRowCount { get; set; }
        public bool Editable { get { return optionsBehavior.Editable; } }

        /// <summary>Scrolls so that the row is the first one shown.</summary>
        public int TopRowIndex
        {
            get { return Math.Max(0, surface.FirstDisplayedScrollingRowIndex); }
            set { try { if (value >= 0 && value < surface.RowCount) surface.FirstDisplayedScrollingRowIndex = value; } catch (InvalidOperationException) { } }
        }

        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public RowVisibleState IsRowVisible(int rowHandle)
        {
            if (!surface.IsHandleCreated || rowHandle < 0 || rowHandle >= surface.RowCount) return RowVisibleState.Hidden;
            int first = surface.FirstDisplayedScrollingRowIndex;
            if (rowHandle < first || rowHandle >= first + surface.DisplayedRowCount(true)) return RowVisibleState.Hidden;
            return rowHandle < first + surface.DisplayedRowCount(false) ? RowVisibleState.Visible : RowVisibleState.Partially;
        }

        /// <summary>Sizes each visible column to its caption and the text of its first BestFitMaxRowCount rows.</summary>
        public void BestFitColumns()
        {
            int n = BestFitMaxRowCount < 0 ? RowCount : Math.Min(RowCount, BestFitMaxRowCount);
            Font font = surface.Font;
            foreach (GridColumn c in new List<GridColumn>(VisibleColumns))
            {
                int w = TextRenderer.MeasureText(c.Caption, font).Width;
                for (int h = 0; h < n; h++)
                    w = Math.Max(w, TextRenderer.MeasureText(GetDisplayText(h, c, GetRowCellValue(h, c.FieldName)), font).Width);
                c.Width = w + 12;
            }
        }

        /// <summary>The stand-in keeps no expanded master rows: the detail level always shows the focused master row's children.</summary>
        public void CollapseAllDetails() { }

        /// <summary>Point in GridControl client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            DataGridView.HitTestInfo hi = surface.HitTest(pt.X - surface.Left, pt.Y - surface.Top);
            GridColumn col = hi.ColumnIndex >= 0 ? surface.Columns[hi.ColumnIndex].Tag as GridColumn : null;
            switch (hi.Type)
            {
                case DataGridViewHitTestType.Cell: return new GridHitInfo(GridHitTest.RowCell, col);
                case DataGridViewHitTestType.RowHeader: return new GridHitInfo(GridHitTest.Row, null);
                case DataGridViewHitTestType.ColumnHeader: return new GridHitInfo(GridHitTest.Column, col);
                default: return new GridHitInfo(GridHitTest.None, null);
            }
        }

        internal RepositoryItem OnCustomRowCellEdit(int rowHandle, GridColumn column, RepositoryItem item)
        {
            if (CustomRowCellEdit == null) return item;
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, item);
            CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal void OnRowCellStyle(int rowHandle, GridColumn column, DataGridViewCellStyle style)
        {
            AppearanceObject a = new AppearanceObject();
            // Only the back color of the column's cell appearance is taken over. Only the back
            // color, fore color and font of the resulting appearance reach the cell; DevExpress
            // applies the whole appearance.
            if (column.AppearanceCell.Options.UseBackColor) a.BackColor = column.AppearanceCell.BackColor;
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, a));
            if (!a.BackColor.IsEmpty) style.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) style.ForeColor = a.ForeColor;
            if (a.Font != null) style.Font = a.Font;
        }

        internal bool HasCustomDraw { get { return CustomDrawCell != null; } }
        internal void OnCustomDrawCell(RowCellCustomDrawEventArgs e) { CustomDrawCell(this, e); }

        internal void ShowPopupMenu(Point pt)
        {
            GridHitInfo hi = CalcHitInfo(pt);
            if (hi.HitTest == GridHitTest.None) return;
            PopupMenuShowingEventArgs e = new PopupMenuShowingEventArgs(hi, new DXPopupMenu());
            if (PopupMenuShowing != null) PopupMenuShowing(this, e);
            e.Menu.ShowPopup(GridControl, pt);
        }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo, DXPopupMenu menu) { HitInfo = hitInfo; Menu = menu; }
        public GridHitInfo HitInfo { get; private set; }
        /// <summary>The stand-in shows no built-in menus, so every menu holds the code's own items.</summary>
        public GridMenuType MenuType { get { return GridMenuType.User; } }
        public DXPopupMenu Menu { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    /// <summary>The DataGridView that shows a view's rows in virtual mode; edits go through the view's editor.</summary>
    internal class GridSurface : DataGridView
    {
        private readonly ColumnView view;
        private bool pushing;
        private int user;

        public GridSurface(ColumnView view)
        {
            this.view = view;
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersWidth = 24;
            DoubleBuffered = true;
            BackgroundColor = SystemColors.Window;
        }

        private GridView Grid { get { return view as GridView; } }

        // A paint queued before its window was closed does not reach the (disposed) data behind it.
        protected override void OnPaint(PaintEventArgs e) { Form f = FindForm(); if (f != null && !f.IsDisposed && !f.Disposing) base.OnPaint(e); }

        private GridColumn ColumnAt(int index) { return index >= 0 && index < ColumnCount ? Columns[index].Tag as GridColumn : null; }

        internal int IndexOf(GridColumn c)
        {
            for (int i = 0; i < ColumnCount; i++)
                if (Columns[i].Tag == c) return i;
            return -1;
        }

        internal void BuildColumns()
        {
            pushing = true;
            try
            {
                CurrentCell = null;
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                Rows.Clear();
                Columns.Clear();
                List<GridColumn> list = new List<GridColumn>(view.VisibleColumns);
                list.Sort(delegate(GridColumn a, GridColumn b)
                {
                    int fa = a.Fixed == FixedStyle.Left ? 0 : 1, fb = b.Fixed == FixedStyle.Left ? 0 : 1;
                    return fa != fb ? fa.CompareTo(fb) : view.VisibleColumnIndex(a).CompareTo(view.VisibleColumnIndex(b));
                });
                DataView dv = view.BoundView;
                foreach (GridColumn c in list)
                {
                    DataColumn dc = dv == null ? null : dv.Table.Columns[c.FieldName];
                    bool check = c.ColumnEdit is RepositoryItemCheckEdit || (c.ColumnEdit == null && dc != null && dc.DataType == typeof(bool));
                    DataGridViewColumn col = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    col.Tag = c;
                    col.HeaderText = c.Caption;
                    col.Width = Math.Max(c.Width, 5);
                    col.FillWeight = Math.Max(c.Width, 5);
                    col.DefaultCellStyle.Alignment = Align(c.AppearanceCell.Options.UseTextOptions ? c.AppearanceCell : c.ColumnEdit != null ? c.ColumnEdit.Appearance : null, col.DefaultCellStyle.Alignment);
                    col.SortMode = DataGridViewColumnSortMode.Programmatic;
                    Columns.Add(col);
                    col.Frozen = c.Fixed == FixedStyle.Left;
                    int si = view.SortedColumns.List.IndexOf(c);
                    if (si >= 0) col.HeaderCell.SortGlyphDirection = view.SortDescending(si) ? SortOrder.Descending : SortOrder.Ascending;
                }
                GridView gv = Grid;
                MultiSelect = gv != null && gv.OptionsSelection.MultiSelect;
                // A DataGridView cannot fill its width while columns are frozen.
                if (gv != null && gv.OptionsView.ColumnAutoWidth && !list.Exists(delegate(GridColumn c) { return c.Fixed == FixedStyle.Left; }))
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                if (gv != null)
                    ColumnHeadersDefaultCellStyle.Alignment = Align(gv.Appearance.HeaderPanel, ColumnHeadersDefaultCellStyle.Alignment);
            }
            finally { pushing = false; }
        }

        private static DataGridViewContentAlignment Align(AppearanceObject a, DataGridViewContentAlignment other)
        {
            if (a == null || !a.Options.UseTextOptions) return other;
            switch (a.TextOptions.HAlignment)
            {
                case HorzAlignment.Near: return DataGridViewContentAlignment.MiddleLeft;
                case HorzAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
                case HorzAlignment.Far: return DataGridViewContentAlignment.MiddleRight;
                default: return other;
            }
        }

        internal void SyncRows()
        {
            if (ColumnCount == 0) return;
            pushing = true;
            try
            {
                // The new-item row is one extra surface row at index RowCount, with no handle of
                // its own. DevExpress gives it GridControl.NewItemRowHandle.
                RowCount = view.RowCount + (view.ShowsNewItemRow ? 1 : 0);
                Invalidate();
            }
            finally { pushing = false; }
        }

        internal void PushFocus(int rowHandle, GridColumn column)
        {
            if (ColumnCount == 0 || rowHandle < 0 || rowHandle >= RowCount) return;
            int ci = column == null ? -1 : IndexOf(column);
            if (ci < 0) ci = CurrentCellAddress.X >= 0 ? CurrentCellAddress.X : 0;
            // Already there (the user's click put it there): setting it again would select the row out of the view's sight.
            if (CurrentCellAddress == new Point(ci, rowHandle)) return;
            pushing = true;
            try { CurrentCell = this[ci, rowHandle]; }
            catch (Exception) { }
            finally { pushing = false; }
        }

        internal void PushSelection(HashSet<DataRow> rows)
        {
            if (ColumnCount == 0) return;
            pushing = true;
            try
            {
                ClearSelection();
                if (rows.Count > 0)
                    for (int i = 0, n = Math.Min(view.RowCount, RowCount); i < n; i++)
                        if (rows.Contains(view.GetDataRow(i))) Rows[i].Selected = true;
            }
            finally { pushing = false; }
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            object v = c == null ? null : view.GetRowCellValue(e.RowIndex, c.FieldName);
            if (c == null || e.RowIndex >= view.RowCount) e.Value = null;
            else if (Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) e.Value = v is bool && (bool)v;
            else
            {
                string text = view.GetDisplayText(e.RowIndex, c, v);
                // Cell merge: a cell equal to the one above it shows blank, so equal runs read as one cell.
                if (Grid != null && Grid.OptionsView.AllowCellMerge && c.OptionsColumn.AllowMerge != DefaultBoolean.False && e.RowIndex > 0
                    && text == view.GetDisplayText(e.RowIndex - 1, c, view.GetRowCellValue(e.RowIndex - 1, c.FieldName)))
                    text = "";
                e.Value = text;
            }
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c != null && Grid != null && e.RowIndex >= 0 && e.RowIndex < view.RowCount)
                Grid.OnRowCellStyle(e.RowIndex, c, e.CellStyle);
            base.OnCellFormatting(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c != null && Grid != null && Grid.HasCustomDraw && e.RowIndex >= 0 && e.RowIndex < view.RowCount)
            {
                object v = view.GetRowCellValue(e.RowIndex, c.FieldName);
                string text = Convert.ToString(e.FormattedValue);
                // This appearance is a copy built for the event and is never read back. Changing
                // it in CustomDrawCell does not alter the default painting, as it would in
                // DevExpress.
                AppearanceObject a = new AppearanceObject();
                a.BackColor = e.CellStyle.BackColor;
                a.ForeColor = e.CellStyle.ForeColor;
                a.Font = e.CellStyle.Font;
                RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, a, e.RowIndex, c, v is DBNull ? null : v, text);
                Grid.OnCustomDrawCell(args);
                if (args.Handled) { e.Handled = true; return; }
                if (args.DisplayText != text)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    bool sel = (e.State & DataGridViewElementStates.Selected) != 0;
                    TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, e.CellBounds,
                        sel ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                    e.Handled = true;
                    return;
                }
            }
            base.OnCellPainting(e);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            // Only the user moves the focus here; the grid's own first placement of its current cell is ignored.
            if (!pushing && (user > 0 || ContainsFocus) && CurrentCellAddress.Y >= 0)
            {
                // a key typed in the open editor (Tab) moved the cell: the editor is dropped, the keyboard stays in the grid
                bool keys = view.IsEditing && ContainsFocus && !Focused;
                view.SurfaceFocusChanged(CurrentCellAddress.Y, ColumnAt(CurrentCellAddress.X));
                if (keys && !view.IsEditing && !IsDisposed) Focus();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            view.SyncSurface();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (pushing || (user == 0 && !ContainsFocus)) return;
            List<int> rows = new List<int>();
            foreach (DataGridViewRow r in SelectedRows) rows.Add(r.Index);
            view.SurfaceSelectionChanged(rows);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            GridColumn c = e.Column.Tag as GridColumn;
            if (!pushing && c != null && AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.None)
            {
                pushing = true;
                try { c.Width = e.Column.Width; } finally { pushing = false; }
            }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (e.Button == MouseButtons.Left && c != null) view.ToggleSort(c);
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (e.Button != MouseButtons.Left || c == null || e.RowIndex < 0 || ModifierKeys != Keys.None) return;
            if (e.RowIndex == view.RowCount && view.ShowsNewItemRow) view.StartNewRow();
            if (Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) view.ToggleCheck(e.RowIndex, c);
            else if (c == view.FocusedColumn) view.ShowEditor();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (view.GridControl != null) view.GridControl.RaiseKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.F2) { view.ShowEditor(); e.Handled = true; return; }
            user++;
            try { base.OnKeyDown(e); }
            finally { user--; }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && view.optionsNavigation.EnterMoveNextColumn && !view.IsEditing)
            {
                view.MoveNextColumn();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || view.IsEditing) return;
            GridColumn c = ColumnAt(CurrentCellAddress.X);
            if (c == null || !c.OptionsColumn.AllowFocus || Columns[CurrentCellAddress.X] is DataGridViewCheckBoxColumn) return;
            if (CurrentCellAddress.Y == view.RowCount && view.ShowsNewItemRow) view.StartNewRow();
            view.ShowEditor();
            TextBoxBase box = FindTextBox(Controls);
            if (box != null) { box.Text = e.KeyChar.ToString(); box.SelectionStart = 1; e.Handled = true; }
        }

        private static TextBoxBase FindTextBox(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                TextBoxBase t = c as TextBoxBase ?? FindTextBox(c.Controls);
                if (t != null) return t;
            }
            return null;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (view.GridControl != null) view.GridControl.FocusedView = view;
        }

        private MouseEventArgs ToGrid(MouseEventArgs e) { return new MouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            user++;
            try
            {
                base.OnMouseDown(e);
                // A click on the row indicator focuses that row.
                HitTestInfo hi = HitTest(e.X, e.Y);
                if (hi.Type == DataGridViewHitTestType.RowHeader && hi.RowIndex >= 0 && hi.RowIndex != CurrentCellAddress.Y && ColumnCount > 0 && ModifierKeys == Keys.None)
                    CurrentCell = this[Math.Max(0, CurrentCellAddress.X), hi.RowIndex];
            }
            finally { user--; }
            view.RaiseMouseDown(e);
            if (view.GridControl != null) view.GridControl.RaiseMouse(0, ToGrid(e));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (view.GridControl != null) view.GridControl.RaiseMouse(1, ToGrid(e));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (view.GridControl != null) view.GridControl.RaiseMouse(2, ToGrid(e));
            if (e.Button == MouseButtons.Right && Grid != null && view.GridControl != null) Grid.ShowPopupMenu(ToGrid(e).Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (view.GridControl != null) view.GridControl.RaiseMouse(3, null);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            view.RaiseDoubleClick();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, Column }

    public class GridHitInfo
    {
        /// <summary>
        /// Holds only the hit kind and the column. DevExpress's GridHitInfo also reports the row
        /// handle and flags such as InRow and InColumn.
        /// </summary>
        internal GridHitInfo(GridHitTest hitTest, GridColumn column) { HitTest = hitTest; Column = column; }
        public GridHitTest HitTest { get; private set; }
        public GridColumn Column { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridViewAppearances : GridViewAppearances
    {
        private readonly AppearanceObject bandPanel = new AppearanceObject();
        public AppearanceObject BandPanel { get { return bandPanel; } }
    }

    public class BandedGridColumn : GridColumn { }

    public class GridBandColumnCollection : IEnumerable
    {
        private readonly List<BandedGridColumn> list = new List<BandedGridColumn>();
        public void Add(BandedGridColumn column) { list.Add(column); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>A caption over a group of columns; the stand-in keeps the grouping, the columns stay in the view's column order.</summary>
    public class GridBand
    {
        private readonly GridBandColumnCollection columns = new GridBandColumnCollection();
        public string Caption { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Never read: this stub draws no band headers, so the width sizes nothing.
        /// </summary>
        public int Width { get; set; }
        public GridBandColumnCollection Columns { get { return columns; } }
    }

    public class GridBandCollection : IEnumerable
    {
        private readonly List<GridBand> list = new List<GridBand>();
        public void AddRange(GridBand[] bands) { list.AddRange(bands); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class BandedGridView : GridView
    {
        private readonly GridBandCollection bands = new GridBandCollection();
        public BandedGridView() : base(new BandedGridViewAppearances()) { }
        public GridBandCollection Bands { get { return bands; } }
        public new BandedGridViewAppearances Appearance { get { return (BandedGridViewAppearances)base.Appearance; } }
    }
}
