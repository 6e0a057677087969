/*
 * A WinForms user control that shows attached items in a DevExpress grid, with a side control for
 * moving rows up and down. After construction, callers tailor it by removing columns for one kind
 * of item (machinery, instruments or material) or by making it read-only. On Load it walks up the
 * parent chain to find an enclosing AttachBaseControl, which then supplies the display text of the
 * name, spec and unit cells. When the recovery-category cell changes, the new non-zero value is
 * copied to the other rows whose 回收主材 is non-zero, in a DataView that comes from a
 * CallbackDataViewEvent subscriber or from the grid's own data source. Clicking the navigator's
 * Remove button asks AllowDeleteEvent subscribers first and cancels the removal if they refuse.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ObviLix.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
namespace ObviLix.LibManager.Controls
{
    /// <summary>
    /// 附属材料双击变成指定的子界面
    /// </summary>
	internal class AttachGridControl : ObviLix.Controls.BaseControl
    {
        /// <summary>
        ///  附属材料双击变成的子界面
        /// </summary>
        private AttachBaseControl m_AttachBaseControl = null;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col编码;
        private DevExpress.XtraGrid.Columns.GridColumn col名称;
        private DevExpress.XtraGrid.Columns.GridColumn col规格型号;
        private DevExpress.XtraGrid.Columns.GridColumn col单位;
        private DevExpress.XtraGrid.Columns.GridColumn col数量;
        private DevExpress.XtraGrid.Columns.GridColumn col回收数量;
        private DevExpress.XtraGrid.Columns.GridColumn col回收类别;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit数量;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox回收;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col选择;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col组号;
        private GridColumn col单价;
        private GridColumn col备注;
        private MoveUpBottomControl moveUpBottomControl1;
        //负责向上、向下移动行

        /// <summary>
        /// 获得是否允许删除
        /// </summary>
        [Category("AttachGridControl"), Description("获得是否允许删除")]
        public event System.EventHandler AllowDeleteEvent;

        /// <summary>
        /// AllowDelete starts true, so a subscriber that never sets it allows the delete.
        /// AllowDeleteEvent is a plain EventHandler, so subscribers receive this type as EventArgs
        /// and must cast it.
        /// </summary>
        public class AllowDeleteEventArgs : EventArgs
        {
            public bool AllowDelete
            {
                get { return m_bAllowDelete; }
                set { m_bAllowDelete = value; }
            }
            private bool m_bAllowDelete = true;
        }

        public AttachGridControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// gridView的引用
        /// </summary>
        [Browsable(false)]
        public DevExpress.XtraGrid.Views.Grid.GridView MainGridView
        {
            get { return gridView1; }
        }

        /// <summary>
        /// Hands gridView1 to the base class as its grid view.
        /// </summary>
        protected override DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return gridView1; }
        }

        protected void InitialMaterialCallbackTable()
        {
            // Loads the recovery-category combo items from CommonTable.T_MaterialCallBack through
            // the base class's FillComboBoxEdit.
            FillComboBoxEdit(repositoryItemComboBox回收, CommonTable.T_MaterialCallBack, "值", "类别");
        }

        /// <summary>
        /// 设置为只读
        /// </summary>
        public void SetReadOnly()
        {
            // Disables row moving and cell editing, and hides the navigator's Remove button so
            // rows cannot be deleted.
            moveUpBottomControl1.Enabled = false;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
        }

        /// <summary>
        /// 清空机械视图的列
        /// </summary>
        internal void Clear机械Columns()
        {
            // Of the eleven designer columns, this leaves only 编码, 名称 and 数量. 单价/备注, 单位, 规格型号 and
            // the 回收 columns are removed without a Contains check, unlike 选择 and 组号.
            RemoveCheckColumn();//删除选择
            RemoveGroupNOColumn();//删除组号
            Remove单价备注Columns();
            this.gridView1.Columns.Remove(this.col单位);
            this.gridView1.Columns.Remove(this.col规格型号);
            Remove回收Columns();
        }

        internal void Remove回收Columns()
        {
            this.gridView1.Columns.Remove(this.col回收数量);
            this.gridView1.Columns.Remove(this.col回收类别);
        }

        protected void Remove单价备注Columns()
        {
            this.gridView1.Columns.Remove(this.col单价);
            this.gridView1.Columns.Remove(this.col备注);
        }

        /// <summary>
        /// 清空仪器仪表的列
        /// </summary>
        internal void Clear仪器仪表Columns()
        {
            // Instruments use exactly the machinery column layout.
            Clear机械Columns();
        }

        /// <summary>
        /// 清空材料的列
        /// </summary>
        internal void Clear材料Columns()
        {
            RemoveCheckColumn();//删除选择
            RemoveGroupNOColumn();//删除组号
            Remove单价备注Columns();
            // In simple mode the recovery columns go away. Otherwise the combo is filled and the
            // change handler attached. Each call to Set回收类别响应 adds one more subscription, so the
            // handler would run once per call.
            if (LibManagerTool.m_bSimpleType)
            {
                Remove回收Columns();
            }
            else
            {
                InitialMaterialCallbackTable();
                Set回收类别响应();
            }
        }

        protected void RemoveCheckColumn()
        {
            // The Contains check lets this run again after the column is already gone.
            if (this.gridView1.Columns.Contains(this.col选择))
            {
                this.gridView1.Columns.Remove(this.col选择);
            }
        }

        protected void RemoveGroupNOColumn()
        {
            if (this.gridView1.Columns.Contains(this.col组号))
            {
                this.gridView1.Columns.Remove(this.col组号);
            }
        }

        protected void Set回收类别响应()
        {
            gridView1.CellValueChanged += new CellValueChangedEventHandler(gridView1_CellValueChanged);
        }

        /// <summary>
        /// 除组号列外的列不允许排序，组号列居中显示
        /// </summary>
        protected void SetGroupGridControlColumnType()
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridView1.Columns)
            {
                // 组号 is skipped here, but the designer already sets its AllowSort to False.
                if (column != this.col组号)
                {
                    column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                }
            }

            this.col组号.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col组号.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        }

        /// <summary>
        /// 材料/机械/仪器仪表不可修改非选择列（如名称、规格型号，单位）
        /// </summary>
        protected void SetGroupGridControlSelectColumnType()
        {
            // Switches from the designer's MouseUp to MouseDown, so the editor opens on the press.
            // Every column except 选择 becomes unfocusable and read-only.
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridView1.Columns)
            {
                if (column != this.col选择)
                {
                    column.OptionsColumn.AllowFocus = false;
                    column.OptionsColumn.ReadOnly = true;
                    column.OptionsColumn.AllowEdit = false;//不开放编辑功能
                }
            }
        }
        /// <summary>
        /// A CallbackDataViewEvent subscriber fills DataView. gridView1_CellValueChanged disposes
        /// that view when it finishes.
        /// </summary>
        public class CallbackDataViewArgs
        {
            private DataView m_dv;

            public DataView DataView
            {
                get { return m_dv; }
                set { m_dv = value; }
            }
        }

        public delegate void CallbackDataViewEventHandler(object sender, CallbackDataViewArgs e);

        /// <summary>
        /// 回收材料修改
        /// </summary>
        [Description("回收材料修改")]
        public event CallbackDataViewEventHandler CallbackDataViewEvent;

        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only the 回收类别 column, which is bound to field 回收主材, is handled here.
            if (e.Column != col回收类别)
                return;
            // The unboxing cast throws if the combo value is not an int. A value of 0 leaves the
            // other rows unchanged.
            int value = (int)e.Value;
            if (value == 0)
                return;

            DataView dataView = null;
            bool isExistDataView = false;
            // A subscriber's view takes precedence. Without a subscriber, the grid's DataSource is
            // used only if it is a DataView; otherwise it is null and nothing happens.
            if (this.CallbackDataViewEvent != null)
            {
                CallbackDataViewArgs args = new CallbackDataViewArgs();
                this.CallbackDataViewEvent(this, args);
                dataView = args.DataView;
                isExistDataView = true;
            }
            else
            {
                dataView = this.gridControl1.DataSource as DataView;
            }
            try
            {
                if (dataView == null || dataView.Count == 1) //== 1则不能修改
                    return;
                // Rows whose 回收主材 is 0 keep it. Each other row takes the new value. For example,
                // with value 2, rows [0,1,2,3] become [0,2,2,2]. Equals(0) compares with a boxed
                // Int32, so a field stored as another numeric type never counts as 0.
                for (int i = 0; i < dataView.Count; i++)
                {
                    object objValue = dataView[i].Row["回收主材"];
                    if ((!objValue.Equals(0)) && (!objValue.Equals(value)))
                    {
                        dataView[i].Row["回收主材"] = value;
                    }
                }
            }
            finally
            {
                // Only a view obtained from the event is disposed. The grid's own DataSource view
                // is left alone.
                if (isExistDataView && dataView != null)
                {
                    dataView.Dispose();
                }
            }
        }

        /// <summary>
        /// 检测改变后的值,如果异常返回 true
        /// </summary>
        /// <returns></returns>
        protected virtual bool CheckCellValueChanged(CellValueChangedEventArgs e)
        {
            return false;
        }

        private void gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // The result of CheckCellValueChanged is discarded, so an override can act only
            // through side effects.
            CheckCellValueChanged(e);
        }


        private void gridControl1_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            // Only the Remove button is checked. With no subscriber, the removal goes ahead.
            // Setting Handled stops the navigator's own removal.
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                if (AllowDeleteEvent != null)
                {
                    AllowDeleteEventArgs args = new AllowDeleteEventArgs();
                    AllowDeleteEvent(this, args);
                    if (!args.AllowDelete)
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        /// <summary>
        /// 附属材料双击变成的子界面
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public AttachBaseControl AttachBaseControl
        {
            get { return m_AttachBaseControl; }
        }

        private void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (m_AttachBaseControl == null)
                return;
            if (e.Column == col名称 || e.Column == col规格型号 || e.Column == col单位)
            {
                m_AttachBaseControl.DisplayAttachInfo(gridView1, e);
            }
        }

        private void AttachGridControl_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where the parent chain is the design surface.
            if (DesignMode)
                return;
            GetAttachBaseControl(this.Parent);
        }

        /// <summary>
        /// 得到附属子界面
        /// </summary>
        /// <param name="control"></param>
        private void GetAttachBaseControl(Control control)
        {
            if (control == null)
                return;
            // Recursion walks Parent links upward and stops at the first AttachBaseControl or at
            // the top, where Parent is null. Load starts it at this.Parent, so the control itself
            // is never checked.
            if (control is AttachBaseControl)
            {
                m_AttachBaseControl = (AttachBaseControl)control;
            }
            else
            {
                GetAttachBaseControl(control.Parent);
            }
        }

        #region 向上向下移动

        /// <summary>
        /// 修改行过滤器
        /// </summary>
        /// <param name="dv"></param>
        public void RowFilterChanged(DataView dv)
        {
            // Binds the mover to gridView1 when it has no helper yet. The next line reads
            // MoveUpBottomHelper again, so it depends on that assignment. dv must not be null.
            if (this.moveUpBottomControl1.MoveUpBottomHelper == null)
            {
                this.moveUpBottomControl1.GridView = this.gridView1;
            }
            this.moveUpBottomControl1.MoveUpBottomHelper.RowFilter = dv.RowFilter;

            //清除所有选择
            if (this.gridView1.RowCount > 0
                && this.gridView1.FocusedRowHandle != 0)
            {
                // Focus returns to row 0 and the selection is cleared only when rows exist and
                // focus is elsewhere.
                this.gridView1.ClearSelection();
                this.gridView1.FocusedRowHandle = 0;
            }
        }

        public void SetNoMoveDownUp()
        {
            // Hides the move buttons and lets the grid fill the whole control.
            this.moveUpBottomControl1.Visible = false;
            this.gridControl1.Dock = DockStyle.Fill;
        }
        #endregion
        protected override void Dispose(bool disposing)
		{

			// InitializeComponent never assigns components, so this check skips it unless
			// something else sets it.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout defines the eleven columns in display order. 组号 is bound to field 组索引
		/// and 回收类别 to 回收主材. The navigator hides Append and the edit buttons but keeps Remove.
		/// CellValueChanging and CustomColumnDisplayText are wired here, whereas CellValueChanged
		/// is wired only by Set回收类别响应.
		/// </summary>
		private void InitializeComponent() {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col选择 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.col组号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col编码 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCalcEdit数量 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.col回收数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col回收类别 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox回收 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.moveUpBottomControl1 = new ObviLix.Controls.MoveUpBottomControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit数量)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox回收)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl1_EmbeddedNavigator_ButtonClick);
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCalcEdit数量,
            this.repositoryItemComboBox回收,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1});
            this.gridControl1.Size = new System.Drawing.Size(688, 260);
            this.gridControl1.TabIndex = 6;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col选择,
            this.col组号,
            this.col编码,
            this.col名称,
            this.col规格型号,
            this.col单位,
            this.col数量,
            this.col回收数量,
            this.col回收类别,
            this.col单价,
            this.col备注});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanging);
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            // 
            // col选择
            // 
            this.col选择.Caption = "选择";
            this.col选择.ColumnEdit = this.repositoryItemCheckEdit1;
            this.col选择.FieldName = "选择";
            this.col选择.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col选择.Name = "col选择";
            this.col选择.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.col选择.OptionsColumn.FixedWidth = true;
            this.col选择.OptionsFilter.AllowFilter = false;
            this.col选择.Visible = true;
            this.col选择.VisibleIndex = 0;
            this.col选择.Width = 45;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // col组号
            // 
            this.col组号.Caption = "组号";
            this.col组号.FieldName = "组索引";
            this.col组号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col组号.Name = "col组号";
            this.col组号.OptionsColumn.AllowEdit = false;
            this.col组号.OptionsColumn.AllowFocus = false;
            this.col组号.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.col组号.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.col组号.OptionsColumn.ReadOnly = true;
            this.col组号.Visible = true;
            this.col组号.VisibleIndex = 1;
            this.col组号.Width = 45;
            // 
            // col编码
            // 
            this.col编码.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.col编码.AppearanceCell.Options.UseBackColor = true;
            this.col编码.Caption = "编码";
            this.col编码.FieldName = "编码";
            this.col编码.Name = "col编码";
            this.col编码.OptionsColumn.AllowEdit = false;
            this.col编码.OptionsColumn.AllowFocus = false;
            this.col编码.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.col编码.OptionsColumn.ReadOnly = true;
            this.col编码.OptionsFilter.AllowFilter = false;
            this.col编码.Visible = true;
            this.col编码.VisibleIndex = 2;
            // 
            // col名称
            // 
            this.col名称.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.col名称.AppearanceCell.Options.UseBackColor = true;
            this.col名称.Caption = "名称";
            this.col名称.FieldName = "名称";
            this.col名称.Name = "col名称";
            this.col名称.OptionsColumn.AllowEdit = false;
            this.col名称.OptionsColumn.AllowFocus = false;
            this.col名称.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.col名称.OptionsColumn.ReadOnly = true;
            this.col名称.OptionsFilter.AllowFilter = false;
            this.col名称.Visible = true;
            this.col名称.VisibleIndex = 3;
            this.col名称.Width = 200;
            // 
            // col规格型号
            // 
            this.col规格型号.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.col规格型号.AppearanceCell.Options.UseBackColor = true;
            this.col规格型号.Caption = "规格型号";
            this.col规格型号.FieldName = "规格型号";
            this.col规格型号.Name = "col规格型号";
            this.col规格型号.OptionsColumn.AllowEdit = false;
            this.col规格型号.OptionsColumn.AllowFocus = false;
            this.col规格型号.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.col规格型号.OptionsColumn.ReadOnly = true;
            this.col规格型号.OptionsFilter.AllowFilter = false;
            this.col规格型号.Visible = true;
            this.col规格型号.VisibleIndex = 4;
            this.col规格型号.Width = 100;
            // 
            // col单位
            // 
            this.col单位.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.col单位.AppearanceCell.Options.UseBackColor = true;
            this.col单位.Caption = "单位";
            this.col单位.FieldName = "单位";
            this.col单位.Name = "col单位";
            this.col单位.OptionsColumn.AllowEdit = false;
            this.col单位.OptionsColumn.AllowFocus = false;
            this.col单位.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.col单位.OptionsColumn.ReadOnly = true;
            this.col单位.OptionsFilter.AllowFilter = false;
            this.col单位.Visible = true;
            this.col单位.VisibleIndex = 5;
            this.col单位.Width = 60;
            // 
            // col数量
            // 
            this.col数量.Caption = "数量";
            this.col数量.ColumnEdit = this.repositoryItemCalcEdit数量;
            this.col数量.DisplayFormat.FormatString = "G0";
            this.col数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col数量.FieldName = "数量";
            this.col数量.Name = "col数量";
            this.col数量.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.col数量.OptionsFilter.AllowFilter = false;
            this.col数量.Visible = true;
            this.col数量.VisibleIndex = 6;
            this.col数量.Width = 65;
            // 
            // repositoryItemCalcEdit数量
            // 
            this.repositoryItemCalcEdit数量.AutoHeight = false;
            this.repositoryItemCalcEdit数量.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit数量.Name = "repositoryItemCalcEdit数量";
            // 
            // col回收数量
            // 
            this.col回收数量.Caption = "回收数量";
            this.col回收数量.ColumnEdit = this.repositoryItemCalcEdit数量;
            this.col回收数量.DisplayFormat.FormatString = "G0";
            this.col回收数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col回收数量.FieldName = "回收数量";
            this.col回收数量.Name = "col回收数量";
            this.col回收数量.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.col回收数量.OptionsFilter.AllowFilter = false;
            this.col回收数量.Visible = true;
            this.col回收数量.VisibleIndex = 7;
            this.col回收数量.Width = 65;
            // 
            // col回收类别
            // 
            this.col回收类别.Caption = "回收类别";
            this.col回收类别.ColumnEdit = this.repositoryItemComboBox回收;
            this.col回收类别.FieldName = "回收主材";
            this.col回收类别.Name = "col回收类别";
            this.col回收类别.Visible = true;
            this.col回收类别.VisibleIndex = 8;
            // 
            // repositoryItemComboBox回收
            // 
            this.repositoryItemComboBox回收.AutoHeight = false;
            this.repositoryItemComboBox回收.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox回收.Name = "repositoryItemComboBox回收";
            this.repositoryItemComboBox回收.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // col单价
            // 
            this.col单价.Caption = "单价";
            this.col单价.DisplayFormat.FormatString = "g0";
            this.col单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col单价.FieldName = "单价";
            this.col单价.Name = "col单价";
            this.col单价.OptionsColumn.AllowEdit = false;
            this.col单价.OptionsColumn.AllowFocus = false;
            this.col单价.OptionsColumn.ReadOnly = true;
            this.col单价.Visible = true;
            this.col单价.VisibleIndex = 9;
            this.col单价.Width = 70;
            // 
            // col备注
            // 
            this.col备注.Caption = "备注";
            this.col备注.FieldName = "备注";
            this.col备注.Name = "col备注";
            this.col备注.OptionsColumn.AllowEdit = false;
            this.col备注.OptionsColumn.AllowFocus = false;
            this.col备注.OptionsColumn.ReadOnly = true;
            this.col备注.Visible = true;
            this.col备注.VisibleIndex = 10;
            this.col备注.Width = 130;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // moveUpBottomControl1
            // 
            this.moveUpBottomControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpBottomControl1.Location = new System.Drawing.Point(689, 2);
            this.moveUpBottomControl1.Name = "moveUpBottomControl1";
            this.moveUpBottomControl1.Size = new System.Drawing.Size(58, 98);
            this.moveUpBottomControl1.TabIndex = 7;
            // 
            // AttachGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.moveUpBottomControl1);
            this.Controls.Add(this.gridControl1);
            this.Name = "AttachGridControl";
            this.Size = new System.Drawing.Size(749, 260);
            this.Load += new System.EventHandler(this.AttachGridControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit数量)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox回收)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
