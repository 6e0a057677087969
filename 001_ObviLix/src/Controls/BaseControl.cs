/*
 * A DevExpress user control base that derived editing screens extend by overriding virtual hooks:
 * the data tables, grid view, toolbar bar and resource lookup. On Load it walks the child controls
 * to set up numeric editors, then calls InitialLoad, then restores each grid's saved column layout
 * from CommonTable.ConfigDataSet.GridColumnWidth. On Dispose it hands BeforeDisposeGridControl to
 * BaseForm.DisposeGridControl, and that callback writes the current layouts back into the same
 * table. Saving runs CheckEdit to push pending edits into the tables, then SaveData(trans) inside
 * a DbHelperTransHelper, then raises OnSaved. Toolbar helpers add items to the ToolStrip bar and
 * route button clicks by caption to Execute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using System.Resources;
using System.Globalization;
using ObviLix.Assist;
using LANBERIO;
using LANBERIO.CommonTools;

namespace ObviLix.Controls
{
    public class BaseControl : XtraUserControl
    {
        /// <summary>
        /// Per-control database helper. While it is null, DBHelper returns
        /// CommonTable.ProjectHelper instead.
        /// </summary>
        OleDbHelper m_dbHelper = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows the exception text, indented by four spaces, with the numeric code on a new line,
        /// in an error box owned by this control. Any exception thrown while showing the box is
        /// swallowed and Cancel is returned, so a call from inside a catch block does not raise a
        /// second exception.
        /// </summary>
        public DialogResult ExceptionMessageBox(int nCode, Exception ee)
        {
            try
            {
                return XtraMessageBox.Show(this, "    " + ee.Message + "\n错误号:" + nCode, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
            }
            return System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 提示消息框
        /// </summary>
        /// <param name="text">要显示的消息文本</param>
        /// <param name="strCaption">标题</param>
        /// <param name="buttons">消息框按钮</param>
        /// <param name="icon">图标显示</param>
        /// <returns></returns>
        public DialogResult MessageBox(string text, string strCaption,
                                       MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return XtraMessageBox.Show(this, text, strCaption, buttons, icon);
        }

        /// <summary>
        /// Shortcut with a fixed caption, an OK button and the information icon.
        /// </summary>
        public DialogResult MessageBox(string text)
        {
            return MessageBox(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Raised by RaiseOnSaved with null EventArgs, and from SaveData() only after the
        /// transaction block has completed.
        /// </summary>
        public event EventHandler OnSaved;
        public delegate bool GetSaveChangesHandler();
        /// <summary>
        /// When subscribed, its return value replaces AcceptChangesWhenSave for every table
        /// SaveData(trans) executes. With several subscribers, the multicast call yields only the
        /// last handler's result.
        /// </summary>
        public event GetSaveChangesHandler GetSaveChangesEvent;
        /// <summary>
        /// Static, so it is shared by every BaseControl instance. It fires once for each
        /// GridControl found during load, with the grid as sender and null args.
        /// </summary>
        public static event EventHandler DoGridEvent;

        /// <summary>
        /// One helper per control, used by the FillComboBoxEdit overloads and disposed in Dispose.
        /// </summary>
        private ComboBoxEditItemHelper m_ComboBoxEditItemHelper = new ComboBoxEditItemHelper();

        public BaseControl()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        public virtual bool AllControlValueOK
        {
            get
            {
                return true;
            }
        }

        [Browsable(false)]
        public ComboBoxEditItemHelper ComboBoxEditItemHelper
        {
            get
            {
                return m_ComboBoxEditItemHelper;
            }
        }

        /// <summary>
        /// Base returns null, which makes CheckEdit fall back to ending edits on the tables from
        /// GetDataSources.
        /// </summary>
        protected virtual GridView GridView
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Pushes pending UI edits into the data before a save. With a GridView it closes the
        /// active cell editor, then reassigns the CurrencyManager Position to its own value, first
        /// for the view's data source and then for the grid control's. Without a GridView it calls
        /// EndCurrentEdit on each table's binding manager. The cast to CurrencyManager and all
        /// other failures are swallowed, so SaveData continues either way.
        /// </summary>
        public virtual void CheckEdit()
        {
            try
            {
                BaseView view = GridView;
                if (view != null)
                {
                    view.CloseEditor();
                    if (view.DataSource != null)
                    {
                        CurrencyManager cm = (CurrencyManager)this.BindingContext[view.DataSource];
                        cm.Position = cm.Position;
                    }
                    if (view.GridControl.DataSource != null)
                    {
                        CurrencyManager cm = (CurrencyManager)this.BindingContext[view.GridControl.DataSource];
                        cm.Position = cm.Position;
                    }
                }
                else
                {
                    DataTable[] dts = GetDataSources();
                    if (dts != null)
                    {
                        foreach (DataTable dt in dts)
                        {
                            BindingContext[dt].EndCurrentEdit();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        [Browsable(false)]
        public virtual bool Modified
        {
            get
            {
                // Stops at the first table that Utility.IsDataTableModified reports. With no
                // tables the result is false.
                DataTable[] dts = GetDataSources();
                if (dts != null)
                {
                    foreach (DataTable dt in dts)
                    {
                        if (Utility.IsDataTableModified(dt))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Takes precedence over DataSource; see GetDataSources.
        /// </summary>
        protected virtual DataTable[] DataSources
        {
            get
            {
                return null;
            }
        }

        protected virtual DataTable DataSource
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns DataSources when it is not null, even when it is an empty array. Otherwise it
        /// wraps DataSource in a one-element array. Example: DataSources null and DataSource T
        /// gives [T]; both null gives null, which every caller here checks.
        /// </summary>
        protected DataTable[] GetDataSources()
        {
            DataTable[] dts = DataSources;
            if (dts == null)
            {
                DataTable dt = DataSource;
                if (dt != null)
                {
                    dts = new DataTable[] { dt };
                }
            }
            return dts;
        }

        /// <summary>
        /// Passed to cmd.Execute as its third argument, unless GetSaveChangesEvent supplies a
        /// value.
        /// </summary>
        protected virtual bool AcceptChangesWhenSave
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Passed unchanged as cmd.Execute's last argument for every table.
        /// </summary>
        protected virtual bool StepExecuteWhenSave
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Applies to every table from GetDataSources; nothing happens when there are none.
        /// </summary>
        public void AcceptChanges()
        {
            DataTable[] dts = GetDataSources();
            if (dts != null)
            {
                foreach (DataTable dt in dts)
                {
                    dt.AcceptChanges();
                }
            }
        }

        public void RejectChanges()
        {
            DataTable[] dts = GetDataSources();
            if (dts != null)
            {
                foreach (DataTable dt in dts)
                {
                    dt.RejectChanges();
                }
            }
        }

        /// <summary>
        /// Called once per table with its command generator, before SaveData(trans) would execute
        /// it. Returning true makes SaveData skip cmd.Execute for that table. The out value becomes
        /// Execute's second argument and defaults to true.
        /// </summary>
        protected virtual bool SetCmdOtherParameter(OleDbCommandGenerator cmd, out bool bAutoReplaceAutoInc)
        {
            bAutoReplaceAutoInc = true;
            return false;
        }
        
        protected virtual void SaveData(System.Data.OleDb.OleDbTransaction trans)
        {
            // Runs inside the caller's transaction. Any exception from a table propagates to
            // SaveData(), which reports it.
            DataTable[] dts = GetDataSources();

            if (dts != null)
            {
                foreach (DataTable dt in dts)
                {
                    // A new generator per table, disposed before the next table starts.
                    using (OleDbCommandGenerator cmd = new OleDbCommandGenerator(dt))
                    {
                        bool bAutoReplaceAutoInc;
                        if (!SetCmdOtherParameter(cmd, out bAutoReplaceAutoInc))
                        {
                            // Read per table, so the event is invoked once for each table that is
                            // executed.
                            bool bAcceptChangesWhenSave = AcceptChangesWhenSave;
                            if (GetSaveChangesEvent != null)
                            {
                                bAcceptChangesWhenSave = GetSaveChangesEvent();
                            }
                            cmd.Execute(trans, bAutoReplaceAutoInc,
                                bAcceptChangesWhenSave, StepExecuteWhenSave);
                        }
                    }
                }
            }
        }

        protected void RaiseOnSaved()
        {
            if (OnSaved != null)
            {
                OnSaved(this, null);
            }
        }

        /// <summary>
        /// CheckEdit must run first, or values still in an open editor would not reach the tables.
        /// UseCommit is set only after every table has executed, so an exception leaves it unset
        /// when the helper is disposed. Success returns true and raises OnSaved; any failure is
        /// shown with code 10015 and returns false.
        /// </summary>
        public virtual bool SaveData()
        {
            try
            {
                CheckEdit();
                using (DbHelperTransHelper hh = new DbHelperTransHelper(DBHelper))
                {
                    SaveData(hh.OleDbTransaction);
                    hh.UseCommit = true;
                }

                RaiseOnSaved();
                return true;
            }
            catch (Exception ee)
            {
                ExceptionMessageBox(10015, ee);
            }
            return false;
        }

        /// <summary>
        /// CanPrint, Print, PrintPreview and CanSave are hooks with permissive or empty defaults
        /// for derived controls to override.
        /// </summary>
        [Browsable(false)]
        public virtual bool CanPrint
        {
            get
            {
                return true;
            }
        }

        public virtual void Print()
        {

        }

        public virtual void PrintPreview()
        {

        }

        [Browsable(false)]
        public virtual bool CanSave
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Wired to Load in InitializeComponent and skipped in the designer. Columns that
        /// InitialLoad creates exist before LoadControlGridColumn looks them up by field name,
        /// because of the order below. EndLoadControlGridColumn runs last, after all layouts are
        /// restored.
        /// </summary>
        private void BaseControl_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            CheckPercentTextBox(this);
            InitialLoad();

            // The audit hook runs only when OEM.OEMInfo exists and its Is审计 flag is set.
            if (OEM.OEMInfo != null && OEM.OEMInfo.Is审计)
            {
                EndInitialLoadSJDo();
            }

            LoadControlGridColumn(this);
            EndLoadControlGridColumn();
        }

        /// <summary>
        /// 有审计相关的代码就重载这个函数
        /// </summary>
        protected virtual void EndInitialLoadSJDo()
        {

        }

        protected virtual void EndLoadControlGridColumn()
        {

        }

        /// <summary>
        /// Recursive walk over child controls. A GridControl is handled and not descended into. A
        /// nested BaseControl is skipped because its own Load handler does the same work for its
        /// children.
        /// </summary>
        private void LoadControlGridColumn(Control ctrlParent)
        {
            foreach (Control ctrl in ctrlParent.Controls)
            {
                GridControl grid = ctrl as GridControl;
                if (grid != null)
                {
                    LoadGridColumn(grid);
                    BaseForm.SetGridIme(grid);
                    SetGridViewFocusRectStyle(grid);
                    // Added each time this method runs for the grid; the handler passes Delete key
                    // presses to GridControlPressDelete.
                    grid.KeyDown += new KeyEventHandler(grid_KeyDown);

                    if (DoGridEvent != null)
                    {
                        DoGridEvent(grid, null);
                    }
                }
                else if (ctrl as BaseControl == null)
                {
                    LoadControlGridColumn(ctrl);
                }
            }
        }

        /// <summary>
        /// 把有标题的区域用线框框上（虚线效果）。
        /// 参考：http://www.devexpress.com/Support/Center/Question/Details/Q333704。
        /// </summary>
        /// <param name="grid"></param>
        private void SetGridViewFocusRectStyle(GridControl grid)
        {
            // Covers every view in grid.Views, not only MainView.
            foreach (DevExpress.XtraGrid.Views.Base.BaseView bv in grid.Views)
            {
                GridView gridView = bv as GridView;
                if (gridView != null)
                {
                    gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
                }
            }
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // BaseForm.CheckPressDeleteKey decides what counts as a delete press. The hook then
            // receives the grid that raised the event.
            if (BaseForm.CheckPressDeleteKey(sender, e))
            {
                GridControlPressDelete(sender as GridControl);
            }
        }

        protected virtual void GridControlPressDelete(GridControl gridControl)
        {

        }

        /// <summary>
        /// Saved rows are keyed by this control's full type name and by "gridName-viewName", and
        /// sorted by VisibleIndex. Example: grid gridControl1 with view gridView1 gives GridName
        /// "gridControl1-gridView1". Non-fixed columns are applied first; fixed columns follow, in
        /// the same order. Saved columns the view no longer has are ignored.
        /// </summary>
        private void LoadGridColumn(GridControl grid)
        {
            GridView view = grid.MainView as GridView;
            // Only a GridView has a column layout to restore; another kind of view is left as it is.
            if (view == null)
            {
                return;
            }
            // Stops users from hiding columns by dragging them off the header.
            view.OptionsCustomization.AllowQuickHideColumns = false;

            // Errors are swallowed so a bad saved layout cannot stop loading. EndInit sits outside
            // the try, so it still balances BeginInit after a failure.
            try
            {
                view.BeginInit();

                string strTableName = GetType().FullName;
                string strGridName = grid.Name + "-" + view.Name;

                DataRow[] drs = CommonTable.ConfigDataSet.GridColumnWidth.Select("TableName='" + strTableName + "' And GridName='" + strGridName + "'", "VisibleIndex");
                List<ConfigDataSet.GridColumnWidthRow> listFixed = new List<ConfigDataSet.GridColumnWidthRow>();
                foreach (DataRow drWidth in drs)
                {
                    ConfigDataSet.GridColumnWidthRow dr = (ConfigDataSet.GridColumnWidthRow)drWidth;
                    GridColumn gc = view.Columns.ColumnByFieldName(dr.ColumnName);
                    if (gc != null)
                    {
                        if (gc.Fixed == FixedStyle.None)
                        {
                            SetOneColumn(dr, gc);
                        }
                        else
                        {
                            listFixed.Add(dr);
                        }
                    }
                }

                // Every row in listFixed matched a column above, so the lookup here finds it
                // again.
                foreach (ConfigDataSet.GridColumnWidthRow dr in listFixed)
                {
                    GridColumn gc = view.Columns.ColumnByFieldName(dr.ColumnName);
                    SetOneColumn(dr, gc);
                }
            }
            catch
            {
            }

            view.EndInit();
        }

        /// <summary>
        /// Copies the saved grouping, width and position onto one column, with GroupIndex set
        /// before VisibleIndex.
        /// </summary>
        private void SetOneColumn(ConfigDataSet.GridColumnWidthRow dr, GridColumn gc)
        {
            gc.GroupIndex = dr.GroupIndex;
            gc.Width = dr.Width;
            gc.VisibleIndex = dr.VisibleIndex;
        }

        protected virtual void InitialLoad()
        {

        }

        /// <summary>
        /// Recursive, and skips nested BaseControls. Every TextEdit with a Numeric mask gets IME
        /// disabled. Percent masks also get BaseForm.edit_Validating: "P" matches, because the
        /// case-insensitive comparison is with "p"; "0.00%" matches through its trailing "%"; "n2"
        /// only gets IME disabled.
        /// </summary>
        private void CheckPercentTextBox(Control ctrlParent)
        {
            foreach (Control ctrl in ctrlParent.Controls)
            {
                if (ctrl is TextEdit)
                {
                    TextEdit edit = (TextEdit)ctrl;
                    if (edit.Properties.Mask.MaskType == MaskType.Numeric)
                    {
                        edit.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        if (edit.Properties.Mask.EditMask.ToLower() == "p" || edit.Properties.Mask.EditMask.EndsWith("%"))
                        {
                            edit.Validating += new System.ComponentModel.CancelEventHandler(BaseForm.edit_Validating);
                        }
                    }
                }
                else if (!(ctrl is BaseControl))
                {
                    CheckPercentTextBox(ctrl);
                }
            }
        }

        [Browsable(false)]
        [DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OleDbHelper DBHelper
        {
            get
            {
                // The getter never returns the null backing field, only the project-wide helper in
                // its place.
                if (m_dbHelper == null)
                {
                    return CommonTable.ProjectHelper;
                }
                return m_dbHelper;            
            }
            set
            {
                m_dbHelper = value;
            }            
        }

        /// <summary>
        /// DevExpress editors bind through EditValue; this overload passes null as the null value.
        /// </summary>
        protected System.Windows.Forms.Binding AddDevDataBind(Control ctrl, object objDataSource, string strDataMember)
        {
            return AddDevDataBind(ctrl, objDataSource, strDataMember, null);
        }

        protected System.Windows.Forms.Binding AddDevDataBind(Control ctrl, object objDataSource, string strDataMember, object objNullValue)
        {
            return AddDataBind(ctrl, "EditValue", objDataSource, strDataMember, objNullValue);
        }

        /// <summary>
        /// Clears all existing bindings on the control first, so each control keeps one binding.
        /// Formatting is off, the source updates on every property change, and objNullValue is
        /// shown when the source value is DBNull.
        /// </summary>
        protected System.Windows.Forms.Binding AddDataBind(Control ctrl, string strProperty, object objDataSource, string strDataMember, object objNullValue)
        {
            ctrl.DataBindings.Clear();
            return ctrl.DataBindings.Add(strProperty, objDataSource, strDataMember, false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, objNullValue);
        }
        
        protected System.Windows.Forms.Binding AddNewDataBind(Control ctrl, string strProperty, object objDataSource, string strDataMember, object objNullValue)
        {
            return AddDataBind(ctrl, strProperty, objDataSource, strDataMember, objNullValue);
        }

        /// <summary>
        /// Binds against the single DataSource hook, not DataSources.
        /// </summary>
        protected System.Windows.Forms.Binding AddNewDataBind(Control ctrl, string strProperty, string strDataMember, object objNullValue)
        {
            return AddNewDataBind(ctrl, strProperty, DataSource, strDataMember, objNullValue);
        }
        
        /// <summary>
        /// Binds Text, showing an empty string for DBNull.
        /// </summary>
        protected System.Windows.Forms.Binding AddNewTextDataBind(Control ctrl, string strDataMember)
        {
            return AddNewDataBind(ctrl, "Text", strDataMember, "");
        }

        /// <summary>
        /// The binding member comes from each child control's string Tag.
        /// </summary>
        protected void BindAllChildControl()
        {
            BindChildControls(Controls);
        }

        /// <summary>
        /// A TextEdit with a string Tag binds Text, and a DateTimePicker binds Value, showing
        /// DateTime.Now at bind time for DBNull. Neither is descended into. Other controls are
        /// recursed when they have children; BaseControl children are skipped entirely.
        /// </summary>
        private void BindChildControls(Control.ControlCollection ctrlCol)
        {
            foreach (Control ctrl in ctrlCol)
            {
                if ((ctrl is BaseControl) == false)
                {
                    object objTag = ctrl.Tag;
                    if (objTag is string)
                    {
                        if (ctrl is TextEdit)
                        {
                            AddNewTextDataBind(ctrl, (string)objTag);
                            continue;
                        }
                        if (ctrl is DateTimePicker)
                        {
                            AddNewDataBind(ctrl, "Value", (string)objTag, DateTime.Now);
                            continue;
                        }
                    }
                    if (ctrl.Controls.Count > 0)
                    {
                        BindChildControls(ctrl.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// 等于不为空，所有通过FillxxxComboBoxEdit创建的DataTable，都会添加到这个List里面，最后在Dispose的时候释放。
        /// </summary>
        protected List<DataTable> ListDataTableNeedDispose
        {
            get
            {
                // Created on first access. Dispose checks the backing field directly, so a control
                // that never filled a combo allocates no list.
                if (m_listDataTableNeedDispose == null)
                {
                    m_listDataTableNeedDispose = new List<DataTable>();
                }

                return m_listDataTableNeedDispose;
            }
        }

        /// <summary>
        /// Loads every row of strTableName and tracks the table for disposal. Item creation is left
        /// to ComboBoxEditItemHelper.Add.
        /// </summary>
        protected void FillComboBoxEdit(DbHelper helper, string strTableName, ComboBoxEdit comboBoxEdit, string strValueField, string strDisplayField)
        {
            DataTable dt = helper.GetDataTable("Select * From " + strTableName);
            ListDataTableNeedDispose.Add(dt);
            FillComboBoxEdit(comboBoxEdit, dt, strValueField, strDisplayField);
        }

        protected void FillComboBoxEdit(ComboBoxEdit comboBoxEdit, DataView dv, string strValueField, string strDisplayField)
        {
            m_ComboBoxEditItemHelper.Add(comboBoxEdit, dv, strValueField, strDisplayField);
        }

        protected void FillComboBoxEdit(ComboBoxEdit comboBoxEdit, DataTable dt, string strValueField, string strDisplayField)
        {
            m_ComboBoxEditItemHelper.Add(comboBoxEdit, dt, strValueField, strDisplayField);
        }

        /// <summary>
        /// Same as the table-name overload, but runs the caller's SQL and fills a repository combo
        /// used inside grids or bars.
        /// </summary>
        protected void FillComboBoxEdit(string strSQL, DbHelper helper, RepositoryItemComboBox comboBoxEdit, string strValueField, string strDisplayField)
        {
            DataTable dt = helper.GetDataTable(strSQL);
            ListDataTableNeedDispose.Add(dt);
            FillComboBoxEdit(comboBoxEdit, dt, strValueField, strDisplayField);
        }

        protected void FillComboBoxEdit(RepositoryItemComboBox comboBoxEdit, DataView dv, string strValueField, string strDisplayField)
        {
            m_ComboBoxEditItemHelper.Add(comboBoxEdit, dv, strValueField, strDisplayField);
        }

        protected void FillComboBoxEdit(RepositoryItemComboBox comboBoxEdit, DataTable dt, string strValueField, string strDisplayField)
        {
            m_ComboBoxEditItemHelper.Add(comboBoxEdit, dt, strValueField, strDisplayField);
        }

        /// <summary>
        /// Display-only overload that works on the editor's Properties, so the value and display
        /// fields are the same.
        /// </summary>
        protected void FillComboBoxEdit(ComboBoxEdit comboBoxEdit, DataTable dt, string strDisplayField)
        {
            FillComboBoxEdit(comboBoxEdit.Properties, dt, strDisplayField);
        }

        /// <summary>
        /// Replaces all items with each row's raw display-field value, in row order; BeginUpdate
        /// and EndUpdate batch the redraws.
        /// </summary>
        protected void FillComboBoxEdit(RepositoryItemComboBox comboBoxEdit, DataTable dt, string strDisplayField)
        {
            comboBoxEdit.Items.BeginUpdate();
            comboBoxEdit.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                comboBoxEdit.Items.Add(dr[strDisplayField]);
            }
            comboBoxEdit.Items.EndUpdate();
        }

        /// <summary>
        /// Callback for BaseForm.DisposeGridControl. It replaces this grid's saved rows with one
        /// row per current column, under the same keys LoadGridColumn reads. If MainView is not a
        /// GridView, view is null, the exception is swallowed and nothing is saved.
        /// </summary>
        private void BeforeDisposeGridControl(DevExpress.XtraGrid.GridControl grid)
        {
            try
            {
                GridView view = grid.MainView as GridView;            
                string strTableName = GetType().FullName;
                string strGridName = grid.Name + "-" + view.Name;
                ConfigDataSet.GridColumnWidthDataTable dt = CommonTable.ConfigDataSet.GridColumnWidth;
                foreach (DataRow dr in dt.Select("TableName='" + strTableName + "' And GridName='" + strGridName + "'"))
                {
                    // Old rows are deleted before adding, so repeated disposals do not accumulate
                    // duplicates.
                    dr.Delete();
                }
                foreach (GridColumn gc in view.Columns)
                {
                    ConfigDataSet.GridColumnWidthRow dr = dt.NewGridColumnWidthRow();
                    dr.TableName = strTableName;
                    dr.GridName = strGridName;
                    dr.ColumnName = gc.FieldName;
                    dr.Width = gc.Width;
                    dr.GroupIndex = gc.GroupIndex;
                    dr.VisibleIndex = gc.VisibleIndex;
                    dt.AddGridColumnWidthRow(dr);
                }
                // Commits the deletes and adds in the in-memory table.
                dt.AcceptChanges();
            }
            catch
            {
            }
        }

        #region ToolStrip

        /// <summary>
        /// Base returns null. Every toolbar helper below dereferences it, so a derived control that
        /// uses them must return its Bar.
        /// </summary>
        protected virtual Bar ToolStrip
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 当按下工具栏按钮时，执行具体命令的函数。
        /// </summary>
        /// <param name="strCmd"></param>
        /// <returns>如果处理了返回true，没处理则返回false。</returns>
        protected virtual bool Execute(string strCmd)
        {
            return false;
        }

        protected BarEditItem AddToolStripComboBox(string strText)
        {
            // Right-aligned, and starts no group.
            return AddToolStripComboBox(strText, false);
        }

        protected BarEditItem AddToolStripComboBox(string strText, bool bBeginGroup)
        {
            return AddToolStripComboBox(strText, BarItemLinkAlignment.Right, bBeginGroup);
        }

        /// <summary>
        /// Builds a selection-only combo, since text editing is disabled, with a magenta bold 12pt
        /// font. The width is set after adding because SetBarEditItemWidth searches links that
        /// AddBarEditItem creates.
        /// </summary>
        protected BarEditItem AddToolStripComboBox(string strText, BarItemLinkAlignment tsAlignment, bool bBeginGroup)
        {
            RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
            repositoryItemComboBox.AutoHeight = false;
            repositoryItemComboBox.Name = "repositoryItemComboBox";
            repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repositoryItemComboBox.Appearance.ForeColor = System.Drawing.Color.Magenta;
            repositoryItemComboBox.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            BarEditItem item = AddBarEditItem(strText, tsAlignment, bBeginGroup, repositoryItemComboBox);
            SetBarEditItemWidth(item, 120);

            return item;
        }

        /// <summary>
        /// Sets the width on the first link for the item; nothing happens when no link matches.
        /// </summary>
        protected void SetBarEditItemWidth(BarEditItem item, int nWidth)
        {
            foreach (LinkPersistInfo lpi in ToolStrip.LinksPersistInfo)
            {
                if (lpi.Item == item)
                {
                    lpi.UserWidth = nWidth;
                    break;
                }
            }
        }

        protected BarEditItem AddBarEditItem(string strText, bool bBeginGroup, RepositoryItem repositoryItem)
        {
            return AddBarEditItem(strText, BarItemLinkAlignment.Right, bBeginGroup, repositoryItem);
        }

        /// <summary>
        /// The repository item is registered with the bar manager before the item is linked into
        /// the bar.
        /// </summary>
        protected BarEditItem AddBarEditItem(string strText, BarItemLinkAlignment tsAlignment, bool bBeginGroup, RepositoryItem repositoryItem)
        {
            BarEditItem barEditItem = new BarEditItem();
            barEditItem.Alignment = tsAlignment;
            barEditItem.Caption = strText;
            barEditItem.Edit = repositoryItem;
            ToolStrip.Manager.RepositoryItems.Add(repositoryItem);

            this.AddToolStripItem(barEditItem, bBeginGroup);
            return barEditItem;
        }

        protected BarButtonItem AddToolStripButton(string strText)
        {
            return AddToolStripButton(strText, false);
        }

        /// <summary>
        /// Left-aligned; the caption doubles as the image resource name.
        /// </summary>
        protected BarButtonItem AddToolStripButton(string strText, bool bBeginGroup)
        {
            return AddToolStripButton(strText, strText, BarItemLinkAlignment.Left, bBeginGroup);
        }

        protected BarButtonItem AddToolStripButton(string strText, BarItemLinkAlignment tsAlignment, bool bBeginGroup)
        {
            return AddToolStripButton(strText, strText, tsAlignment, bBeginGroup);
        }

        /// <summary>
        /// The caption is also the command string tsb_ItemClick passes to Execute, so changing it
        /// changes which command runs.
        /// </summary>
        protected BarButtonItem AddToolStripButton(string strImageName, string strText, BarItemLinkAlignment tsAlignment, bool bBeginGroup)
        {
            BarButtonItem barButtonItem = new BarButtonItem();
            SetToolStripInfo(strImageName, strText, tsAlignment, barButtonItem);
            AddToolStripItem(barButtonItem, bBeginGroup);
            return barButtonItem;
        }

        /// <summary>
        /// Registers the item with the bar manager and appends a link. Edit items also get
        /// BarLinkUserDefines.Width, so the UserWidth from SetBarEditItemWidth applies.
        /// </summary>
        protected LinkPersistInfo AddToolStripItem(BarItem item, bool bBeginGroup)
        {
            ToolStrip.Manager.Items.Add(item);
            LinkPersistInfo linkPersistInfo;
            if (item is BarEditItem)
            {
                linkPersistInfo = new LinkPersistInfo(BarLinkUserDefines.Caption | BarLinkUserDefines.Width, item, BarItemPaintStyle.CaptionGlyph);
            }
            else
            {
                linkPersistInfo = new LinkPersistInfo(BarLinkUserDefines.Caption, item, BarItemPaintStyle.CaptionGlyph);
            }

            linkPersistInfo.BeginGroup = bBeginGroup;
            ToolStrip.LinksPersistInfo.Add(linkPersistInfo);

            return linkPersistInfo;
        }

        protected virtual ResourceManager GetResourceManager()
        {
            return null;
        }

        protected virtual CultureInfo GetCultureInfo()
        {
            return null;
        }

        /// <summary>
        /// Needs GetResourceManager overridden, because a null manager throws here; the culture may
        /// be null. A missing resource gives a null glyph. A non-Image resource is cast to Icon and
        /// converted to a bitmap.
        /// </summary>
        protected Image GetImage(string strImageName)
        {
            ResourceManager manager = GetResourceManager();
            CultureInfo culture = GetCultureInfo();

            object objRet = manager.GetObject(strImageName, culture);
            if (objRet != null)
            {
                if (objRet is Image)
                {
                    return (Image)objRet;
                }
                return ((Icon)objRet).ToBitmap();
            }
            return null;
        }

        private void SetToolStripInfo(string strImageName, string strText, BarItemLinkAlignment tsAlignment, BarItem tsb)
        {
            tsb.Glyph = GetImage(strImageName);

            tsb.Caption = strText;
            tsb.Alignment = tsAlignment;
            tsb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(tsb_ItemClick);
        }

        private void tsb_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Routes the clicked item's caption to Execute; the handled flag it returns is ignored
            // here.
            Execute(e.Item.Caption);
        }

        protected BarItem GetToolStripItemByText(string strText)
        {
            // Returns the first link whose caption matches exactly, or null.
            foreach (LinkPersistInfo lpi in ToolStrip.LinksPersistInfo)
            {
                if (lpi.Item.Caption == strText)
                {
                    return lpi.Item;
                }
            }
            return null;
        }

        /// <summary>
        /// 隐藏指定的按钮，其余按钮显示
        /// </summary>
        /// <param name="strTexts"></param>
        protected void CheckInvisibleButton(params string[] strTexts)
        {
            // Matching is exact and case-sensitive. Only BarButtonItems change; edit items keep
            // their visibility. Calling it with no arguments shows every button.
            List<string> listTexts = new List<string>(strTexts);
            foreach (LinkPersistInfo lpi in ToolStrip.LinksPersistInfo)
            {
                BarButtonItem barButton = lpi.Item as BarButtonItem;
                if (barButton != null)
                {
                    barButton.Visibility = listTexts.Contains(barButton.Caption) ? BarItemVisibility.Never : BarItemVisibility.Always;
                }
            }
        }

        #endregion

        /// <summary>
        /// Linear scan using Equals on the stored cell value, so types must match: a boxed int 5
        /// does not equal a boxed long 5. Returns -1 when nothing matches.
        /// </summary>
        protected static int FindIndex(DataView dv, object obj, string strField)
        {
            for (int i = 0; i < dv.Count; i++)
            {
                if (dv[i][strField].Equals(obj))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Treats IID as both the auto-increment and the primary key field. The Execute flags take
        /// the same positions SaveData(trans) fills from bAutoReplaceAutoInc, AcceptChangesWhenSave
        /// and StepExecuteWhenSave.
        /// </summary>
        protected static void SaveOneTable(DbHelperTransHelper hh, DataTable dt)
        {
            using (OleDbCommandGenerator cmd = new OleDbCommandGenerator(dt))
            {
                cmd.AutoIncField = "IID";
                cmd.SetAutoIncFieldAsPKField();
                cmd.Execute(hh.OleDbTransaction, true, false, false);
            }
        }

        /// <summary>
        /// 等于不为空，所有通过FillxxxComboBoxEdit创建的DataTable，都会添加到这个List里面，最后在Dispose的时候释放。
        /// </summary>
        private List<DataTable> m_listDataTableNeedDispose;

        /// <summary>
        /// The finalizer path only calls the base. The managed path captures the grid layouts
        /// through DisposeGridControl before base.Dispose, while child controls are still present.
        /// The combo tables are disposed after base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            m_ComboBoxEditItemHelper.Dispose();
            BaseForm.DisposeGridControl(this, BeforeDisposeGridControl);

            base.Dispose(disposing);            


            if (m_listDataTableNeedDispose != null)
            {
                foreach (DataTable dt in m_listDataTableNeedDispose)
                {
                    dt.Dispose();
                }

                m_listDataTableNeedDispose.Clear();
            }
        }

        /// <summary>
        /// Wires Load to BaseControl_Load, which drives all of the load-time setup above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseControl";
            this.Size = new System.Drawing.Size(695, 470);
            this.Load += new System.EventHandler(this.BaseControl_Load);
            this.ResumeLayout(false);
        }
    }
}
