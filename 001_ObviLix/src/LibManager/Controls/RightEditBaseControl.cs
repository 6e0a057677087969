/*
 * Shows the rows of one library table in a DevExpress grid, with a toolbar docked at the bottom,
 * and lets the user edit, delete, save, link and drag those rows. BindData loads the table for
 * LibID through CommonTable.GetLibDataTable, sets column defaults and wraps the table in m_dv,
 * sorted by 编码 or 定额编号. It builds the grid columns from GetColumnInfo on the first bind only.
 * Perform then enables or disables editing from IsEdit. Subclasses shape the grid through the
 * virtual hooks GetColumnInfo, PreBindData, BindOther, InitialColumnEdit, CanDrag, DoDragChange
 * and OnSaveClick. m_dv is shared by binding, lookup, counting, clearing and the combo-box value
 * lists, so most members need BindData to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System.Data;
using LANBERIO;
using LANBERIO.CommonTools;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;


namespace ObviLix.LibManager.Controls
{
	internal class RightEditBaseControl : RightBaseControl
	{
		#region delegates
		/// <summary>
		/// Raised by gridView1_DoubleClick, with the chosen DataRow as sender, only when exactly
		/// one saved, unchanged row is double-clicked with the left button.
		/// </summary>
		[Description("双击Grid")]			public event EventHandler DblClickGridViewEvent;	
		#endregion
		/// <summary>
		/// Built lazily by SortedBy编码DataView over the table of m_dv. BindData and Dispose dispose
		/// it.
		/// </summary>
		private DataView m_dvSortedBy编码;
		/// <summary>
		/// The view bound to the grid. It stays null until the first BindData, and each BindData
		/// replaces it.
		/// </summary>
		private DataView m_dv;
		/// <summary>
		/// Stays at -1 until InRationRelativeInitial stores it; it forms part of the config key
		/// that remembers the chosen library.
		/// </summary>
		private int m_nRationLibID = -1;
		/// <summary>
		/// Set on every mouse press by gridView1_MouseDown. gridView1_DoubleClick needs it true and
		/// clears it, so only a left-button double click can raise DblClickGridViewEvent.
		/// </summary>
		private bool m_bIsLeftButton;

		private System.ComponentModel.IContainer components;
		protected DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit名称;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit编号;
		private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit数字;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox规格型号;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox单位;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit备注;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// Drag starter with a 200 ms interval. A right press on a row cell starts it, and leaving,
		/// moving or releasing the mouse stops it. A drag therefore begins only if the right button
		/// is held still for 200 ms.
		/// </summary>
		private System.Windows.Forms.Timer timerDataGridDrag;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		/// <summary>
		/// Its caption is switched between the two drop-down items. CheckNeedDelete compares it
		/// with toolStripMenuItem直接删除 to decide whether to ask before deleting.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem toolStripSplitButton删除;
		protected DevExpress.XtraBars.BarButtonItem toolStripButton查看关联信息;
		private DevExpress.XtraBars.BarButtonItem toolStripButton查看关联定额;
		private DevExpress.XtraBars.BarButtonItem toolStripButton保存;
		private DevExpress.XtraBars.BarButtonItem barButtonItem7;
		private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem8;
		private DevExpress.XtraBars.BarButtonItem toolStripMenuItem直接删除;
		private DevExpress.XtraBars.BarButtonItem barButtonItem9;
		/// <summary>
		/// Library selector, hidden until InRationRelativeInitial shows it and fills
		/// repositoryItemComboBox2.
		/// </summary>
		private DevExpress.XtraBars.BarEditItem toolStripComboBoxLibName;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
		private DevExpress.XtraBars.BarButtonItem toolStripButton参考新建定额;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

		public RightEditBaseControl()
		{
			InitializeComponent();
		}

		protected override ResourceManager GetResourceManager()
		{
			return ObviLix.Properties.Resources.ResourceManager;
		}

		protected override CultureInfo GetCultureInfo() {
			return ObviLix.Properties.Resources.Culture;
		}

		#region 重定义
        /// <summary>
        /// Checked by gridControl1_MouseDown before arming the drag timer; returning false turns
        /// drag-out off for a subclass.
        /// </summary>
        protected virtual bool CanDrag
        {
            get { return true; }
        }

		/// <summary>
		/// Toolbar per ManagerType: MT_Ration shows 参考新建定额 and hides 查看关联定额, MT_Device hides both
		/// viewing buttons, and every other type hides only 查看关联信息.
		/// </summary>
		protected override void InitialLoad()
		{
			if ( ManagerType == ManagerForm.ManagerTypeEnum.MT_Ration )
			{
				toolStripButton参考新建定额.Visibility = BarItemVisibility.Always;
				toolStripButton查看关联定额.Visibility = BarItemVisibility.Never;
			}
			else if(ManagerType == ManagerForm.ManagerTypeEnum.MT_Device)
			{
				toolStripButton查看关联定额.Visibility = BarItemVisibility.Never;
				toolStripButton查看关联信息.Visibility = BarItemVisibility.Never;
			}
			else
			{
				toolStripButton查看关联信息.Visibility = BarItemVisibility.Never;
			}

		}

		/// <summary>
		/// Opens AddRationForm filled from the focused row. On OK it appends a new row to the same
		/// table, built from dlg.ResultDataRow. If any attach box is checked, it hands the source
		/// and new rows to RationTopControl.AddAttach.
		/// </summary>
		private void toolStripButton参考新建定额_Click( object sender, ItemClickEventArgs e )
		{
			try
			{
				// With no data row under the focus, such as an empty grid, nothing happens.
				DataRow dr = GridView.GetDataRow( GridView.FocusedRowHandle );
				if ( dr == null )
				{
					return;
				}

				using ( AddRationForm dlg = new AddRationForm() )
				{
					// Gives the dialog grid the same column set and editors as this grid.
					InitialGridView( dlg.GridView, GetColumnInfo() );
                   
                    dlg.Initial(dr);
					if ( dlg.ShowDialog( this ) == DialogResult.OK )
					{
						try
						{
							gridView1.BeginUpdate();
                    
							// NewRow on the source table gives the copy the same schema and column
							// defaults before CopyDataRow fills it.
							DataRow drNew = dr.Table.NewRow();
							CommonTable.CopyDataRow(dlg.ResultDataRow, drNew);
                        

							dr.Table.Rows.Add( drNew );
							gridView1.ClearSelection();

							if (dlg.MachineChecked || dlg.MaterialChecked || dlg.ApparatusChecked)
							{
								// The source row is stored in AttachBaseControl.m_drRation before
								// AddAttach runs.
								AttachBaseControl.m_drRation = dr;
								((RationTopControl)this).AddAttach(dr, drNew, dlg.MaterialChecked, dlg.MachineChecked,dlg.ApparatusChecked);
							}
						}
						finally
						{
							gridView1.EndUpdate();
						}
					}
				}
			}
			catch ( Exception ee )
			{
				// Any failure, including from the dialog or AddAttach, ends in an error box and
				// adds nothing further.
				MessageBox( ee.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

         
		/// <summary>
		/// Save hook; by default it runs SaveData, and its result decides whether Save_Click
		/// reports success.
		/// </summary>
		protected virtual bool OnSaveClick()
		{
			return SaveData();
		}

		private void Save_Click( object sender, ItemClickEventArgs e )
		{
			if ( OnSaveClick() )
			{
				MessageBox( "成功保存！" );
			}
		}

		/// <summary>
		/// Returns true without asking while the split button shows the 直接删除 caption. In the
		/// confirming mode it asks Yes/No, and No returns false.
		/// </summary>
		public bool CheckNeedDelete()
		{
            if(toolStripSplitButton删除.Caption != toolStripMenuItem直接删除.Caption)  
            {
                if (MessageBox("要删除所选择项吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return false;
            }
            return true;
		}

		/// <summary>
		/// Setting Handled stops the navigator's own Remove, so a declined confirmation keeps the
		/// row.
		/// </summary>
		private void gridControl1_EmbeddedNavigator_ButtonClick( object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e )
		{
			if ( e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove )
			{
				if ( !CheckNeedDelete() ) {
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// Marks every selected row deleted in the table; the database changes only when the data
		/// is saved.
		/// </summary>
		private void Delete_Click(object sender, ItemClickEventArgs e)
		{
			GridView view = GridView;
			int[] nSelRows = view.GetSelectedRows();
			if ( null == nSelRows )
			{
				return;
			}

			if ( !CheckNeedDelete() ) return;
            try
            {
                gridControl1.BeginUpdate();
                // DataRows are collected before any Delete because each Delete drops a row from
                // the CurrentRows view. That shifts the row handles, so reading handles during
                // deletion could reach the wrong rows.
                List<DataRow> listSel = new List<DataRow>();
                foreach (int i in nSelRows)
                {
                    // Handles that carry no data row return null and are skipped.
                    DataRow drTemp = view.GetDataRow(i);
                    if (null != drTemp)
                    {
                        listSel.Add(drTemp);
                    }
                }
                foreach (DataRow dr in listSel)
                {
                    dr.Delete();
                }
            }
            catch (Exception ee)
            {
                ExceptionMessageBox(3001, ee);
            }
            finally
            {
                gridControl1.EndUpdate();
            }
		}

		/// <summary>
		/// Clicking a drop-down item only switches the delete mode by copying its glyph and caption
		/// onto the split button; nothing is deleted here.
		/// </summary>
		private void barButtonItem删除_ItemClick( object sender, ItemClickEventArgs e )
		{
            toolStripSplitButton删除.Glyph = e.Item.Glyph;
            toolStripSplitButton删除.Caption = e.Item.Caption;     
		}

		private void Exit_Click( object sender, ItemClickEventArgs e )
		{
			base.FindForm().Close();
		}

		/// <summary>
		/// True while the 查看关联信息 check button is pressed.
		/// </summary>
		protected bool Is查看关联信息
		{
			get{ return toolStripButton查看关联信息.Down; }
		}
		/// <summary>
		/// Passes the new pressed state to RationTopControl.On查看关联信息CheckedChanged.
		/// </summary>
		private void 查看关联信息_CheckedChanged( object sender, ItemClickEventArgs e )
		{
			((RationTopControl)this).On查看关联信息CheckedChanged( toolStripButton查看关联信息.Down );
		}


		/// <summary>
		/// Detaches the focus handler; any exception is swallowed. Dispose calls this.
		/// </summary>
		protected void ClearGridViewFocusedRowChanged()
		{
			try
			{
				GridView.FocusedRowChanged -= new FocusedRowChangedEventHandler( gridView1_FocusedRowChanged );
			}			
			catch
			{
			}
		}
		/// <summary>
		/// Each call adds another subscription, so calls must be paired with
		/// ClearGridViewFocusedRowChanged or the handler runs more than once per focus change.
		/// </summary>
		protected void AddGridViewFocusedRowChanged()
		{
			try
			{
				GridView.FocusedRowChanged += new FocusedRowChangedEventHandler( gridView1_FocusedRowChanged );
			}
			catch
			{
			}
		}
		/// <summary>
		/// Shows the rows linked to the focused row's 编码 in ShowAttachRationForm, looked up in
		/// RelativeTableName, and then takes focus back. A grid event (non-null sender) updates the
		/// form only while it is visible. 查看关联定额_Click passes a null sender to show it even when
		/// hidden.
		/// </summary>
		private void gridView1_FocusedRowChanged( object sender, FocusedRowChangedEventArgs e )
		{
			try
			{
                // Handle -1 means no row is focused.
                if (-1 == e.FocusedRowHandle) return;

				ShowAttachRationForm sarf = ShowAttachRationForm;
				if ( null == sarf )
				{
					return;
				}
                if (sender != null && !sarf.Visible) return;

				DataRow dr = GridView.GetDataRow( e.FocusedRowHandle );
				if ( null == dr )
				{
					return;
				}
				// A DBNull 编码 fails the string cast; the catch below then silently skips the
				// update.
				sarf.Show( RelativeTableName, (string)dr["编码"] );
				base.Focus();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Resolves only when the host form is a LibEditForm; otherwise it is null and the focus
		/// handler does nothing.
		/// </summary>
		private ShowAttachRationForm ShowAttachRationForm
		{
			get
			{
				Form f = base.FindForm();
				if ( f is LibEditForm )
				{
					return ((LibEditForm)f).m_formShowAttachRation ;
				}
				return null;
			}
		}
		private void 查看关联定额_Click( object sender, ItemClickEventArgs e )
		{
            // Previous handle -1, current handle the focused row. The null sender bypasses the
            // visibility check in gridView1_FocusedRowChanged.
            FocusedRowChangedEventArgs args = new FocusedRowChangedEventArgs( -1, GridView.FocusedRowHandle );
			gridView1_FocusedRowChanged( null, args );
		}
		#endregion
		#region 刷新
		/// <summary>
		/// Applies IsEdit to the grid and toolbar: editing, focused-cell highlight, navigator
		/// Remove, save, delete and 参考新建定额 all follow the one flag.
		/// </summary>
		public override void Perform()
		{
			bool bIsEdit = IsEdit;
			toolStripButton参考新建定额.Enabled = bIsEdit;
			GridView.OptionsBehavior.Editable = bIsEdit;

			GridView.OptionsSelection.EnableAppearanceFocusedCell = bIsEdit;

			gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = bIsEdit;
			toolStripButton保存.Enabled = toolStripSplitButton删除.Enabled = bIsEdit;
		}
		#endregion

		#region IRightControl 成员
		/// <summary>
		/// Passed to CommonTable.GetLibDataTable in BindData; subclasses override it to pick their
		/// table.
		/// </summary>
		protected virtual ViewEnum CurViewEnum
		{
			get{ return ViewEnum.V_无定义; }
		}

		/// <summary>
		/// If BindData has loaded a new table since the cached view was built, the stale view is
		/// disposed and rebuilt over m_dv.Table, sorted by 编码 and showing current rows. It needs
		/// m_dv to be bound.
		/// </summary>
		public System.Data.DataView SortedBy编码DataView
		{
			get{ 
				if ( null != m_dvSortedBy编码 && m_dvSortedBy编码.Table != m_dv.Table )
				{
					m_dvSortedBy编码.Dispose();
					m_dvSortedBy编码 = null;
				}
				if ( null == m_dvSortedBy编码 )
				{
					m_dvSortedBy编码 = new DataView( m_dv.Table, "", "编码", DataViewRowState.CurrentRows );
				}
				return m_dvSortedBy编码; 
			}
		}

        protected DataView DataSourceView
        {
            get { return m_dv;}
        }

		/// <summary>
		/// Counts rows in m_dv, which excludes deleted rows because of
		/// DataViewRowState.CurrentRows; it is 0 before the first bind.
		/// </summary>
		public int CurrentRowCount
		{
			get
			{
				if ( null != m_dv )
				{
					return m_dv.Count;
				}
				return 0;
			}
		}

		/// <summary>
		/// Deletes all current rows of the bound view; the changes reach the database only on save.
		/// </summary>
		public void ClearCur()
		{
            try
            {
                gridControl1.BeginUpdate();

                // Always takes index 0 because each Delete removes that row from the view, so
                // Count drops by one each pass until it reaches zero.
                while (m_dv.Count > 0)
                {
                    m_dv[0].Delete();
                }
            }
            finally
            {
                gridControl1.EndUpdate();
            }
		}

		/// <summary>
		/// Fills the library combo from M_&lt;TypeName&gt;库名表 and selects the remembered library or
		/// the first one. When editing is allowed it wires the double-click linking, then loads the
		/// selected library. The config key joins "定额库", the ID and the enum name; for example ID 3
		/// and MT_Device give "定额库3MT_Device". The default is 1.
		/// </summary>
		public override void InRationRelativeInitial( int nRationLibID, bool bIsRationCanEdit )
		{
			m_nRationLibID = nRationLibID;
            toolStripComboBoxLibName.Visibility = BarItemVisibility.Always;
			int nID = CommonTable.GetConfigIntValue( "定额库" + nRationLibID + ManagerType.ToString(), 1 );

			try
			{
				toolStripComboBoxLibName.BeginUpdate();

                using (DataTable dt = DBHelper.GetDataTable("Select * From M_" + TypeName + "库名表"))
                {
                    DataRowData theDataRowData = null;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        DataRowData drd = new DataRowData(dr, "名称");
                        // The first row whose IID equals the saved ID becomes the selection.
                        if (null == theDataRowData && dr["IID"].Equals(nID))
                        {
                            theDataRowData = drd;
                        }
                        repositoryItemComboBox2.Items.Add(drd);
                    }

                    // The handler is detached while the initial value is set, so the library loads
                    // once, by the explicit call at the end, and not twice.
                    toolStripComboBoxLibName.EditValueChanged -= toolStripComboBoxLibName_EditValueChanged;

                    // With no match, the first item is used; an empty table throws here and ends
                    // in the message box below.
                    if (null == theDataRowData)
                    {
                        theDataRowData = repositoryItemComboBox2.Items[0] as DataRowData;
                    }

                    toolStripComboBoxLibName.EditValue = theDataRowData;

                    toolStripComboBoxLibName.EditValueChanged += toolStripComboBoxLibName_EditValueChanged;
                }

				// Each call adds these handlers again.
				if ( bIsRationCanEdit )
				{
					gridView1.MouseDown += new MouseEventHandler( gridView1_MouseDown );
					gridView1.DoubleClick += new EventHandler( gridView1_DoubleClick );
				}

			}
			catch ( Exception ee )
			{
				MessageBox( ee.Message );
			}
			finally
			{
				// The selector is enabled only when there is more than one library to choose from.
				toolStripComboBoxLibName.Enabled = ( repositoryItemComboBox2.Items.Count > 1 );
				toolStripComboBoxLibName.EndUpdate();
			}

			// Runs whether or not filling succeeded; it returns early when no item is selected.
			toolStripComboBoxLibName_EditValueChanged( null, null );
		}

		private void gridView1_DoubleClick( object sender, EventArgs e )
		{
			if ( !m_bIsLeftButton
				|| null == DblClickGridViewEvent
				|| 1 != gridView1.SelectedRowsCount )
			{
				return;
			}

			m_bIsLeftButton = false;
			// Only a double click on a row or row cell counts; headers and empty space are
			// ignored.
			Point p = gridControl1.PointToClient( Cursor.Position );
			GridHitInfo hi = gridView1.CalcHitInfo( p );
			if ( hi.HitTest != GridHitTest.RowCell
				&& hi.HitTest != GridHitTest.Row )
			{
				return;
			}

			// Only saved, unchanged rows can be linked. A row with errors, or an added or modified
			// row, gets a message; a detached row is ignored silently.
			DataRow dr = gridView1.GetDataRow( gridView1.GetSelectedRows()[0] );
			if ( dr.HasErrors )
			{
				MessageBox( "所选择数据行正在编辑,请编辑完成后再关联!" );
				return;
			}
			if ( DataRowState.Detached == dr.RowState )
			{
				return;
			}
			if ( DataRowState.Added == dr.RowState )
			{
				MessageBox( "所选择数据行为新增加数据,请先保存后再关联!" );
				return;
			}

			if ( DataRowState.Modified == dr.RowState )
			{
				MessageBox( "所选择数据行为已修改,请先保存后再关联!" );
				return;
			}

			DblClickGridViewEvent( dr, e );
		}

		private void gridView1_MouseDown( object sender, MouseEventArgs e )
		{
			m_bIsLeftButton = ( MouseButtons.Left == e.Button );
		}

		/// <summary>
		/// Switches to the chosen library. It sets LibID from IID and sets IsEdit to the inverse of
		/// 系统标志, then rebinds and reapplies Perform and the parent toolbar. Next it hides the
		/// new-item row and Append button, which Perform does not touch, so subclasses must call
		/// SetCanAddNew again. Finally it stores the ID under the same key InRationRelativeInitial
		/// reads.
		/// </summary>
		private void toolStripComboBoxLibName_EditValueChanged( object sender, EventArgs e )
		{
            DataRowData item = toolStripComboBoxLibName.EditValue as DataRowData;
			if ( null == item )
			{
				return;
			}
			using ( new WaitCursor( FindForm() ) )
			{
				LibID = (int)item.DataRow["IID"];
                IsEdit = !Convert.ToBoolean(item.DataRow["系统标志"]);
				BindData();
				Perform();
				GetParentLibEditControl().ResetToolBar( true );
				gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
				gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			}

			CommonTable.SetConfigValue( "定额库" + m_nRationLibID + ManagerType.ToString(), LibID );
			OnLibIDChanged();
		}

		/// <summary>
		/// Called in BindData after columns and combo values are ready but before the grid gets the
		/// new view.
		/// </summary>
		protected virtual void BindOther( DataTable dt )
		{
		}
		protected void InitialGridView( GridView gv, List<ColumnInfo> cols )
		{
			InitialGridView( gv, cols, true );
		}
		/// <summary>
		/// Adds one column per ColumnInfo, named col0, col1 and so on, in list order. Read-only
		/// columns are painted grey and cannot be focused or edited, and they never get an editor.
		/// Other columns get their editor from InitialColumnEdit when bInitialColumnEdit is true.
		/// </summary>
		protected void InitialGridView( GridView gv, List<ColumnInfo> cols, bool bInitialColumnEdit )
		{
			int nCount = 0;
			foreach ( ColumnInfo col in cols )
			{
				GridColumn gc = new GridColumn();
				gc.Caption = col.Caption;
				gc.FieldName = col.m_strFieldName;
				if ( col.m_bFixed )
				{
					gc.Fixed = FixedStyle.Left;
				}
				gc.Name = "col" + nCount;

				if ( col.m_bReadOnly )
				{
					// 设置为只读模式
					gc.AppearanceCell.BackColor = Color.FromArgb( 240, 240, 240 );
					gc.AppearanceCell.Options.UseBackColor = true;
					gc.OptionsColumn.AllowEdit = false;
					gc.OptionsColumn.AllowFocus = false;
					gc.OptionsColumn.ReadOnly = true;
				}
				else if ( bInitialColumnEdit )
				{
					InitialColumnEdit( gc );
				}

				gc.VisibleIndex = nCount++;
				gc.Width = col.m_nWidth;
				gv.Columns.Add( gc );
			}
		}
		protected virtual void PreBindData( DataTable dt )
		{
		}
		/// <summary>
		/// Steps, in order: load the table, set defaults, run PreBindData, and default the
		/// library-ID column to LibID so new rows join the current library. Then drop the cached 编码
		/// view, build the sorted view, create columns once, fill the combo lists, run BindOther
		/// and bind. The old view is disposed only after the grid has switched away from it.
		/// </summary>
		public override void BindData()
		{
			try
			{
				gridControl1.BeginUpdate();
				DataTable dt = CommonTable.GetLibDataTable( CurViewEnum, LibID );
				SetLibDataTableDefaultValue( dt );
				PreBindData( dt );
				// The column is looked up as GetManagerTypeName(ManagerType) + "库ID"; a missing
				// column throws and ends in the message box.
				dt.Columns[ManagerForm.GetManagerTypeName(ManagerType) + "库ID"].DefaultValue = LibID;
				if ( null != m_dvSortedBy编码 )
				{
					m_dvSortedBy编码.Dispose();
					m_dvSortedBy编码 = null;
				}

				DataView old = m_dv;
				if ( ManagerType != ManagerForm.ManagerTypeEnum.MT_Ration )
				{
					m_dv = new DataView( dt, "", "编码", DataViewRowState.CurrentRows );
				}
				else
				{
					m_dv = new DataView( dt, "", "定额编号", DataViewRowState.CurrentRows );
				}

				// Columns persist across rebinds, so a later change to GetColumnInfo has no effect
				// after the first bind.
				if ( 0 == gridView1.Columns.Count )
				{
					InitialGridView( gridView1, GetColumnInfo() );
				}

				if ( IsEdit )
				{
					if ( dt.Columns.Contains( "规格型号" ) )
					{
						// Reads m_dv, which already holds the new library's rows, so the drop-down
						// lists match the library just loaded.
						GetAllValues( "规格型号", repositoryItemComboBox规格型号 );
					}
					if ( dt.Columns.Contains( "单位" ) )
					{
						GetAllValues( "单位", repositoryItemComboBox单位 );
					}
				}
				BindOther( dt );

				gridControl1.DataSource = m_dv;
				if ( null != old )
				{
					old.Dispose();
				}
			}
			catch ( Exception e )
			{
				MessageBox( e.Message );
			}
			finally
			{
				gridControl1.EndUpdate();
			}
		}

		/// <summary>
		/// Sets constraints and defaults by column name, and the order of the checks matters. Key
		/// columns become unique and non-null. Name columns become non-null without a default. Any
		/// other string column defaults to "", even one carrying a flag name. The listed flag
		/// columns default to true, 数据 to DBNull, and everything else to 0.
		/// </summary>
		public static void SetLibDataTableDefaultValue( DataTable dt )
		{
			foreach ( DataColumn dc in dt.Columns )
			{
				if ( "编码" == dc.ColumnName || "定额编号" == dc.ColumnName )
				{
					dc.Unique = true;
					dc.AllowDBNull = false;
				}
				else if ( "名称" == dc.ColumnName || "条目名称" == dc.ColumnName )
				{
					dc.AllowDBNull = false;
				}
				else if ( typeof( string ) == dc.DataType )
				{
					dc.DefaultValue = "";
				}
				else if ( "显示" == dc.ColumnName || "主材" == dc.ColumnName || "主设备" == dc.ColumnName || "拆除不保留关联机械" == dc.ColumnName )
				{
					dc.DefaultValue = true;
				}
				else if ( "数据" == dc.ColumnName )
				{
					dc.DefaultValue = DBNull.Value;
				}
				else
				{
					dc.DefaultValue = 0;
				}
			}
		}

		protected override GridView GridView
		{
			get { return gridView1; }
		}
		/// <summary>
		/// Needs BindData to have run, since m_dv is null before that.
		/// </summary>
		protected override DataTable DataSource
		{
			get { return m_dv.Table; }
		}
        /// <summary>
        /// Sorts null and DBNull ahead of all other values. The same reference, including two
        /// DBNull.Value, compares equal; other pairs use Comparer.Default.
        /// </summary>
        class MyComparer : System.Collections.IComparer
        {
            #region IComparer 成员

            public int Compare(object x, object y)
            {
                if (x == y) return 0;
                if (x == null || x is DBNull) return -1;
                if (y == null || y is DBNull) return 1;
                return System.Collections.Comparer.Default.Compare(x, y);
            }

            #endregion
        }

		/// <summary>
		/// Strings compare without regard to case; other values use Equals. Callers must not pass
		/// null.
		/// </summary>
		private bool IsEqualNonNullValues( object val1, object val2 )
		{
			if ( val1 is string && val2 is string )
			{
				return 0 == string.Compare( val1 as string, val2 as string, true );
			}

			return val1.Equals( val2 );
		}
		/// <summary>
		/// Null equals only null.
		/// </summary>
		private bool IsEqualValues( object val1, object val2 )
		{
			if ( null == val1 || null == val2 )
			{
				return ( val1 == val2 );
			}

			return IsEqualNonNullValues( val1, val2 );
		}

		/// <summary>
		/// Fills cmb with the distinct non-null values of strField in sorted order. Duplicates are
		/// dropped by comparing each value with the one before it, case-insensitively for strings.
		/// Example: null, "mm", "cm", "MM" sort to null, "cm", then "mm" and "MM" side by side. The
		/// list is cm followed by whichever of mm/MM came first; the null is never added.
		/// </summary>
		private void GetAllValues( string strField, RepositoryItemComboBox cmb )
		{
			int nCount = m_dv.Count;
			object[] objs = new object[nCount];
			for ( int i = 0; i < nCount; i++ )
			{
				object val = m_dv[i][strField];
                if (null != val && !(val is DBNull) && val is IComparable)
                {
                    objs[i] = val;
                }
			}

			Array.Sort(objs, new MyComparer());
			cmb.Items.BeginUpdate();
			cmb.Items.Clear();

			object objOld = null;
			for ( int i = 0; i < objs.Length; i++ )
			{
				object val = objs[i];
				if ( 0 == i || !IsEqualValues( val, objOld ) )
				{
					if ( null != val )
					{
						cmb.Items.Add( val );
					}
				}

				objOld = val;
			}

			cmb.Items.EndUpdate();
		}

		protected virtual void InitialColumnEdit( GridColumn col )
		{
			InitialColumnEdit( col, true );
		}
		/// <summary>
		/// Picks the editor by field name. With bUseComboEdit false, 规格型号 and 单位 get the plain text
		/// editor and no value list. Fields ending in 编码, and 定额编号, get the editor that upper-cases
		/// input. Any other unlisted field, such as 材料编码's neighbours that are numbers, falls to
		/// the calculator editor with G0 format.
		/// </summary>
		protected void InitialColumnEdit( GridColumn col, bool bUseComboEdit )
		{
			switch (col.FieldName)
			{
			    case "名称":
                case "条目名称":
                case "项目特征":
                    col.ColumnEdit = this.repositoryItemTextEdit名称;
                    break;
                case "备注":
                case "厂家":
                    col.ColumnEdit = this.repositoryItemTextEdit备注;
                    break;
			    case "规格型号":
                    col.ColumnEdit = bUseComboEdit ? repositoryItemComboBox规格型号 : (RepositoryItem)repositoryItemTextEdit名称;
			        break;
                case "单位":
                    col.ColumnEdit = bUseComboEdit ? repositoryItemComboBox单位:(RepositoryItem)repositoryItemTextEdit名称;
			        break;
                case "显示":
                case "主材":
                case "主设备":
                case "逐条处理":
                case "主定额":
                case "拆除不保留关联机械":
                    col.ColumnEdit = repositoryItemCheckEdit1;
					break;
				default:
					if ( col.FieldName.EndsWith( "编码" ) || col.FieldName == "定额编号" )
					{
						col.ColumnEdit = this.repositoryItemTextEdit编号;
					}
					else
					{
						col.ColumnEdit = this.repositoryItemCalcEdit数字;
					}
					break;
			}
		}

		/// <summary>
		/// 不用反送DevExpress.XtraEditors.Repository.RepositoryItem置到对应列，由基类处理
		/// </summary>
		protected virtual List<ColumnInfo> GetColumnInfo()
		{
			// Subclasses return the column list; BindData and the 参考新建定额 dialog both pass it to
			// InitialGridView.
			return null;
		}
		/// <summary>
		/// Each field gets the ColumnInfo defaults: caption equal to the field name, width 75, not
		/// fixed, not read-only.
		/// </summary>
		protected void AddColumnInfoRange( List<ColumnInfo> infos, params string[] strFields )
		{
			foreach ( string s in strFields )
			{
				infos.Add( new ColumnInfo( s ) );
			}
		}
		/// <summary>
		/// 是否可增加新行
		/// </summary>
		protected void SetCanAddNew( bool bCan )
		{
			// Does nothing when the library is read-only; otherwise the bottom new-item row and
			// the navigator's Append button are shown or hidden together.
			if ( !IsEdit )
			{
				return;
			}
			if ( bCan )
			{
				gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			}
			else
			{
				gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
			}
			gridControl1.EmbeddedNavigator.Buttons.Append.Visible = bCan;
		}

		#endregion
		#region ISavable 成员

		protected override bool StepExecuteWhenSave
		{
			get { return true; }
		}

		/// <summary>
		/// Targets TableName. The key is the library-ID column plus the code column: 定额库ID and 定额编号
		/// for rations, TypeName + "库ID" and 编码 otherwise. That same code column is passed to
		/// AddFUF.
		/// </summary>
		protected override bool SetCmdOtherParameter( OleDbCommandGenerator cmd, out bool bAutoReplaceAutoInc )
		{
			cmd.TableName = TableName;
			if ( ManagerType == ManagerForm.ManagerTypeEnum.MT_Ration )
			{
				cmd.AddRangePK( new string[] { "定额库ID", "定额编号" } );
				cmd.AddFUF( "定额编号" );
			}
			else
			{
				cmd.AddRangePK( new string[] { TypeName + "库ID", "编码" } );
				cmd.AddFUF( "编码" );
			}
			bAutoReplaceAutoInc = true;
			return false;
		}

		#endregion

		#region ITreeNodeTagChange 成员

		/// <summary>
		/// Runs CheckEdit, then collapses any expanded detail rows.
		/// </summary>
		public override void OnTreeNodeTagChanged( System.Windows.Forms.TreeNode tn )
		{
			CheckEdit();
			gridView1.CollapseAllDetails();
		}
		#endregion

		/// <summary>
		/// Example: if GetManagerTypeName returns X, this is "Z_标准X表" and RelativeTableName is
		/// "R_定额X表".
		/// </summary>
		protected string TableName
		{
			get { return "Z_标准" + TypeName + "表"; }
		}
		protected string TypeName
		{
			get { return ManagerForm.GetManagerTypeName( ManagerType ); }
		}
		protected string RelativeTableName
		{
			get { return "R_定额" + TypeName + "表"; }
		}
		private void timerDataGridDrag_Tick( object sender, EventArgs e )
		{
			// Stopped first so one right press yields one drag.
			timerDataGridDrag.Enabled = false;
			int[] nSelRows = gridView1.GetSelectedRows();
			if ( null == nSelRows ) return;
            List<DataRow> listSel = new List<DataRow>();
            foreach (int i in nSelRows)
            {
                DataRow drTemp = gridView1.GetDataRow(i);
                if (null != drTemp)
                {
                    listSel.Add(drTemp);
                }
            }
            if (listSel.Count > 0)
            {
                // The drag data is the List<DataRow> itself with the Move effect; DoDragDrop
                // returns only after the drop ends.
                gridControl1.DoDragDrop(listSel, DragDropEffects.Move);
            }
		}
        /// <summary>
        /// Starts the drag timer only on a right press over a row cell, in an editable library,
        /// when CanDrag allows it and rows are selected.
        /// </summary>
        private void gridControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsEdit) return;
			if ( MouseButtons.Right != e.Button ) 
            {
                return;
            }
            if (!CanDrag) return;
            if (gridView1.SelectedRowsCount == 0) return;
            GridHitInfo hi = gridView1.CalcHitInfo(new Point(e.X, e.Y));
            if (hi.HitTest != GridHitTest.RowCell) return;
            timerDataGridDrag.Enabled = true;
        }

        /// <summary>
        /// Leaving the grid before the 200 ms tick cancels the pending drag.
        /// </summary>
        private void gridControl1_MouseLeave(object sender, EventArgs e)
        {
            if (timerDataGridDrag.Enabled) timerDataGridDrag.Enabled = false;
        }

        /// <summary>
        /// Any movement, however small, cancels the pending drag.
        /// </summary>
        private void gridControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (timerDataGridDrag.Enabled) timerDataGridDrag.Enabled = false;
        }

        private void gridControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (timerDataGridDrag.Enabled) timerDataGridDrag.Enabled = false;
        }

        /// <summary>
        /// Per-row hook for a drop on tree node tn; the base does nothing.
        /// </summary>
        protected virtual void DoDragChange(DataRow dr, TreeNode tn)
        {
        }

		#region ITreeDrag 成员

        /// <summary>
        /// Applies DoDragChange to each dropped row inside one grid update. An exception stops the
        /// remaining rows and shows message 3002; rows already changed stay changed.
        /// </summary>
        public override void OnDrag(List<DataRow> drList, TreeNode tn)
		{
            try
            {
                gridControl1.BeginUpdate();
                foreach (DataRow dr in drList)
                {
                    DoDragChange(dr, tn);
                }
            }
            catch (Exception ee)
            {
                ExceptionMessageBox(3002, ee);
            }
            finally
            {
                gridControl1.EndUpdate();
            }
		}

		#endregion
		#region ILibDataSelected 成员

		/// <summary>
		/// Focuses, scrolls to and selects the row whose sort-field value equals strCode. Selection
		/// is cleared first, so when no row matches, nothing stays selected.
		/// </summary>
		internal void SelectAppointCode( string strCode )
		{
			if ( null == m_dv || 0 == m_dv.Count )
			{
				return;
			}
            try
            {
                gridControl1.BeginUpdate();

                gridView1.ClearSelection();
                int nRow;

                // DataView.Find returns a position in m_dv's sort order, which equals the grid row
                // handle only while the grid shows every row of m_dv in that order (no sort and no
                // filter of its own). Otherwise the grid rows are scanned on the m_dv sort field.
                if (0 == gridView1.SortedColumns.Count && gridView1.DataRowCount == m_dv.Count)
                {// 没有排序采用本方法
                    nRow = m_dv.Find(strCode);
                }
                else
                {// 需要用遍历的方法进行查找
                    nRow = -1;
                    // Scans grid rows, using m_dv.Sort as the column name. That relies on BindData
                    // having sorted the view by one field. The match uses exact Equals, so letter
                    // case counts.
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        if (gridView1.GetRowCellValue(i, m_dv.Sort).Equals(strCode))
                        {
                            nRow = i;
                            break;
                        }
                    }
                }

                if (-1 != nRow)
                {
                    gridView1.FocusedRowHandle = nRow;
                    // Scrolls only when the row is off screen, putting it at the top.
                    if (RowVisibleState.Hidden == gridView1.IsRowVisible(nRow))
                    {
                        gridView1.TopRowIndex = nRow;
                    }
                    gridView1.SelectRow(nRow);
                }
            }
            finally
            {
                gridControl1.EndUpdate();
            }
		}

		#endregion
        #region IGridSelected 成员

        /// <summary>
        /// Returns the DataRows behind the selected handles, skipping handles with no data row; the
        /// list is empty when nothing is selected.
        /// </summary>
        private List<DataRow> GetSelectedDataRow()
        {
            List<DataRow> ret = new List<DataRow>();
            int[] nSel = gridView1.GetSelectedRows();
            if (null != nSel)
            {
                foreach (int i in nSel)
                {
                    DataRow dr = gridView1.GetDataRow(i);
                    if (null != dr)
                    {
                        ret.Add(dr);
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Walks RowCount, so only rows the grid currently lists, after its filter, are included.
        /// </summary>
        private List<DataRow> GetListDataRow()
        {
            List<DataRow> ret = new List<DataRow>();
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                DataRow dr = gridView1.GetDataRow(i);
                if (null != dr)
                {
                    ret.Add(dr);
                }
            }
            return ret;
        }
        /// <summary>
        /// Tag holds the field and a choice from the header menu: 1 sets all listed rows true, 2
        /// all listed false, 3 the selected rows true, and anything else the selected rows false.
        /// </summary>
        private void OnSet选择(object sender, EventArgs e)
        {
            object[] objs = (sender as DXMenuItem).Tag as object[];
            string strField = (string)objs[0];
            List<DataRow> lsdr;
            bool bTrueFalse;
            switch ((int)objs[1])
            {
                case 1:
                    lsdr = GetListDataRow();
                    bTrueFalse = true;
                    break;
                case 2:
                    lsdr = GetListDataRow();
                    bTrueFalse = false;
                    break;
                case 3:
                    lsdr = GetSelectedDataRow();
                    bTrueFalse = true;
                    break;
                default:
                    lsdr = GetSelectedDataRow();
                    bTrueFalse = false;
                    break;
            }

            try
            {
                gridView1.BeginUpdate();
                foreach (DataRow dr in lsdr)
                {
                    // Writes only when the value differs, so rows already at the target keep their
                    // RowState; a DBNull cell never equals a bool and is set.
                    if (!dr[strField].Equals(bTrueFalse))
                    {
                        dr[strField] = bTrueFalse;
                    }
                }

            }
            catch
            {
            }
            finally
            {
                gridView1.EndUpdate();
            }
        }

        private void gridView1_ShowGridMenu(object sender, PopupMenuShowingEventArgs e)
        {
            // The menu is extended only for a right click on the header of 显示 or 逐条处理 in a grid
            // listing more than one row.
            if (e.HitInfo.HitTest != GridHitTest.Column) return;
            if (e.MenuType != GridMenuType.User) return;
            DevExpress.XtraGrid.Views.Grid.GridView gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (null != gv && gv.RowCount <= 1) return;
            string strField = e.HitInfo.Column.FieldName;
            if (strField != "显示" && strField != "逐条处理") return;

            EventHandler eh = new EventHandler(OnSet选择);
            string[] ss = new string[] { "全部选中当前所列项", "全部不选当前所列项", "选择行全部选中", "选择行全部不选" };
            // Adds four items with accelerators &1 to &4; odd items start a group, so they form
            // two pairs. Each item's Tag carries the field and i for OnSet选择.
            for (int i = 1; i <= 4; i++)
            {
                DXMenuItem mi = new DXMenuItem(ss[i - 1] + "(&" + i + ")", eh);
                if (i % 2 == 1)
                {
                    mi.BeginGroup = true;
                }
                mi.Tag = new object[] { strField, i };
                e.Menu.Items.Add(mi);
            }
        }
        #endregion

        /// <summary>
        /// Column description for InitialGridView. The constructors chain to width 75, not fixed,
        /// and a null caption, which Caption replaces with the field name. m_bReadOnly is never set
        /// by a constructor and must be assigned directly.
        /// </summary>
        protected class ColumnInfo
        {
            public string m_strFieldName;
            public int m_nWidth;
            public bool m_bFixed;
            public string m_strCaption;
            public bool m_bReadOnly;
            public ColumnInfo(string strFieldName, string strCaption, int nWidth, bool bFixed)
            {
                m_strCaption = strCaption;
                m_strFieldName = strFieldName;
                m_nWidth = nWidth;
                m_bFixed = bFixed;
            }
            public ColumnInfo(string strFieldName, int nWidth, bool bFixed)
                : this(strFieldName, null, nWidth, bFixed)
            {
            }
            public ColumnInfo(string strFieldName, int nWidth) : this(strFieldName, nWidth, false){}
            public ColumnInfo(string strFieldName) : this(strFieldName, (string)null){}
            public ColumnInfo(string strFieldName, string strCaption) : this(strFieldName, strCaption,75, false){}
            public string Caption
            {
                get
                {
                    return m_strCaption != null ? m_strCaption : m_strFieldName;
                }
            }
        }

        /// <summary>
        /// Without disposing, only the base runs. With disposing, it releases the components and
        /// detaches the focus handler. It then disposes the base and child controls, and disposes
        /// both DataViews last, after the grid that displayed them.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( !disposing )
            {
                base.Dispose( disposing );
                return;
            }
            
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            ClearGridViewFocusedRowChanged();
            base.Dispose( disposing );

            if ( null != m_dv )
            {
                m_dv.Dispose();
            }
            if ( null != m_dvSortedBy编码 )
            {
                m_dvSortedBy编码.Dispose();
            }
        }

		/// <summary>
		/// Creates the grid, the editors it assigns by field name, the drag timer and the bottom
		/// toolbar. The grid starts read-only with multi-select, and the library selector and
		/// 参考新建定额 start hidden until InitialLoad and InRationRelativeInitial. The delete split
		/// button's drop-down holds the two mode items, both routed to barButtonItem删除_ItemClick.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.repositoryItemTextEdit名称 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEdit编号 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemCalcEdit数字 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
			this.repositoryItemComboBox规格型号 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBox单位 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTextEdit备注 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.timerDataGridDrag = new System.Windows.Forms.Timer(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.toolStripSplitButton删除 = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
			this.toolStripMenuItem直接删除 = new DevExpress.XtraBars.BarButtonItem();
			this.toolStripComboBoxLibName = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.toolStripButton参考新建定额 = new DevExpress.XtraBars.BarButtonItem();
			this.toolStripButton查看关联信息 = new DevExpress.XtraBars.BarButtonItem();
			this.toolStripButton查看关联定额 = new DevExpress.XtraBars.BarButtonItem();
			this.toolStripButton保存 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
			this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit名称)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit数字)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox规格型号)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox单位)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit备注)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// repositoryItemTextEdit名称
			// 
			this.repositoryItemTextEdit名称.AutoHeight = false;
			this.repositoryItemTextEdit名称.Name = "repositoryItemTextEdit名称";
			// 
			// repositoryItemTextEdit编号
			// 
			this.repositoryItemTextEdit编号.AutoHeight = false;
			this.repositoryItemTextEdit编号.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.repositoryItemTextEdit编号.Name = "repositoryItemTextEdit编号";
			// 
			// repositoryItemCalcEdit数字
			// 
			this.repositoryItemCalcEdit数字.AutoHeight = false;
			this.repositoryItemCalcEdit数字.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemCalcEdit数字.DisplayFormat.FormatString = "G0";
			this.repositoryItemCalcEdit数字.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemCalcEdit数字.EditFormat.FormatString = "G0";
			this.repositoryItemCalcEdit数字.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemCalcEdit数字.Mask.PlaceHolder = ' ';
			this.repositoryItemCalcEdit数字.Name = "repositoryItemCalcEdit数字";
			this.repositoryItemCalcEdit数字.ShowCloseButton = true;
			// 
			// repositoryItemComboBox规格型号
			// 
			this.repositoryItemComboBox规格型号.AutoHeight = false;
			this.repositoryItemComboBox规格型号.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox规格型号.DropDownRows = 20;
			this.repositoryItemComboBox规格型号.Name = "repositoryItemComboBox规格型号";
			this.repositoryItemComboBox规格型号.PopupSizeable = true;
			// 
			// repositoryItemComboBox单位
			// 
			this.repositoryItemComboBox单位.AutoHeight = false;
			this.repositoryItemComboBox单位.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox单位.DropDownRows = 20;
			this.repositoryItemComboBox单位.Name = "repositoryItemComboBox单位";
			this.repositoryItemComboBox单位.PopupSizeable = true;
			// 
			// repositoryItemTextEdit备注
			// 
			this.repositoryItemTextEdit备注.AutoHeight = false;
			this.repositoryItemTextEdit备注.Name = "repositoryItemTextEdit备注";
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl1_EmbeddedNavigator_ButtonClick);
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemTextEdit名称,
				this.repositoryItemTextEdit编号,
				this.repositoryItemCalcEdit数字,
				this.repositoryItemComboBox规格型号,
				this.repositoryItemComboBox单位,
				this.repositoryItemTextEdit备注,
				this.repositoryItemCheckEdit1});
			this.gridControl1.Size = new System.Drawing.Size(815, 446);
			this.gridControl1.TabIndex = 1;
			this.gridControl1.UseEmbeddedNavigator = true;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDown);
			this.gridControl1.MouseLeave += new System.EventHandler(this.gridControl1_MouseLeave);
			this.gridControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseMove);
			this.gridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseUp);
			// 
			// gridView1
			// 
			this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.gridView1.OptionsDetail.AllowExpandEmptyDetails = true;
			this.gridView1.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
			this.gridView1.OptionsDetail.AllowZoomDetail = false;
			this.gridView1.OptionsDetail.EnableMasterViewMode = false;
			this.gridView1.OptionsDetail.ShowDetailTabs = false;
			this.gridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
			this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowDetailButtons = false;
			this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_ShowGridMenu);
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// timerDataGridDrag
			// 
			this.timerDataGridDrag.Interval = 200;
			this.timerDataGridDrag.Tick += new System.EventHandler(this.timerDataGridDrag_Tick);
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barButtonItem1,
				this.barButtonItem2,
				this.toolStripSplitButton删除,
				this.toolStripButton查看关联信息,
				this.toolStripButton查看关联定额,
				this.toolStripButton保存,
				this.barButtonItem7,
				this.barLinkContainerItem1,
				this.barButtonItem8,
				this.barButtonItem9,
				this.toolStripMenuItem直接删除,
				this.toolStripComboBoxLibName,
				this.toolStripButton参考新建定额});
			this.barManager1.MaxItemId = 15;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemComboBox2});
			// 
			// bar1
			// 
			this.bar1.BarName = "工具";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripSplitButton删除, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(((DevExpress.XtraBars.BarLinkUserDefines)((DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width))), this.toolStripComboBoxLibName, "", true, true, true, 171, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.Caption),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton参考新建定额, "", true, true, true, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton查看关联信息, "", true, true, true, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton查看关联定额, "", true, true, true, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton保存, "", true, true, true, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItem7, "", true, true, true, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "工具";
			// 
			// toolStripSplitButton删除
			// 
			this.toolStripSplitButton删除.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.toolStripSplitButton删除.Caption = "确认删除";
			this.toolStripSplitButton删除.DropDownControl = this.popupMenu1;
			this.toolStripSplitButton删除.Glyph = ObviLix.Properties.Resources.删除;
			this.toolStripSplitButton删除.Id = 2;
			this.toolStripSplitButton删除.Name = "toolStripSplitButton删除";
			this.toolStripSplitButton删除.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Delete_Click);
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
				new DevExpress.XtraBars.LinkPersistInfo(this.toolStripMenuItem直接删除)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// barButtonItem8
			// 
			this.barButtonItem8.Caption = "确认删除";
			this.barButtonItem8.Glyph = ObviLix.Properties.Resources.删除;
			this.barButtonItem8.Id = 8;
			this.barButtonItem8.Name = "barButtonItem8";
			this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem删除_ItemClick);
			// 
			// toolStripMenuItem直接删除
			// 
			this.toolStripMenuItem直接删除.Caption = "直接删除";
			this.toolStripMenuItem直接删除.Glyph = ObviLix.Properties.Resources.直接删除;
			this.toolStripMenuItem直接删除.Id = 10;
			this.toolStripMenuItem直接删除.Name = "toolStripMenuItem直接删除";
			this.toolStripMenuItem直接删除.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem删除_ItemClick);
			// 
			// toolStripComboBoxLibName
			// 
			this.toolStripComboBoxLibName.Caption = "当前库选择:";
			this.toolStripComboBoxLibName.Edit = this.repositoryItemComboBox2;
			this.toolStripComboBoxLibName.Id = 13;
			this.toolStripComboBoxLibName.Name = "toolStripComboBoxLibName";
			this.toolStripComboBoxLibName.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// repositoryItemComboBox2
			// 
			this.repositoryItemComboBox2.AutoHeight = false;
			this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
			this.repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// toolStripButton参考新建定额
			// 
			this.toolStripButton参考新建定额.Caption = "参考新建定额";
			this.toolStripButton参考新建定额.Glyph = ObviLix.Properties.Resources.AddToFavoritesHS;
			this.toolStripButton参考新建定额.Id = 14;
			this.toolStripButton参考新建定额.Name = "toolStripButton参考新建定额";
			this.toolStripButton参考新建定额.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.toolStripButton参考新建定额.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.toolStripButton参考新建定额_Click);
			// 
			// toolStripButton查看关联信息
			// 
			this.toolStripButton查看关联信息.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.toolStripButton查看关联信息.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.toolStripButton查看关联信息.Caption = "查看关联信息";
			this.toolStripButton查看关联信息.Glyph = ObviLix.Properties.Resources.SearchFolderHS;
			this.toolStripButton查看关联信息.Id = 3;
			this.toolStripButton查看关联信息.Name = "toolStripButton查看关联信息";
			this.toolStripButton查看关联信息.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.查看关联信息_CheckedChanged);
			// 
			// toolStripButton查看关联定额
			// 
			this.toolStripButton查看关联定额.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.toolStripButton查看关联定额.Caption = "查看关联定额";
			this.toolStripButton查看关联定额.Glyph = ObviLix.Properties.Resources.FindHS;
			this.toolStripButton查看关联定额.Id = 4;
			this.toolStripButton查看关联定额.Name = "toolStripButton查看关联定额";
			this.toolStripButton查看关联定额.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.查看关联定额_Click);
			// 
			// toolStripButton保存
			// 
			this.toolStripButton保存.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.toolStripButton保存.Caption = "保存";
			this.toolStripButton保存.Glyph = ObviLix.Properties.Resources.保存;
			this.toolStripButton保存.Id = 5;
			this.toolStripButton保存.Name = "toolStripButton保存";
			this.toolStripButton保存.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Save_Click);
			// 
			// barButtonItem7
			// 
			this.barButtonItem7.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.barButtonItem7.Caption = "退出";
			this.barButtonItem7.Glyph = ObviLix.Properties.Resources.退出;
			this.barButtonItem7.Id = 6;
			this.barButtonItem7.Name = "barButtonItem7";
			this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Exit_Click);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(815, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 446);
			this.barDockControlBottom.Size = new System.Drawing.Size(815, 24);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 446);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(815, 0);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 446);
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.barButtonItem1.Caption = "退出";
			this.barButtonItem1.Glyph = ObviLix.Properties.Resources.退出;
			this.barButtonItem1.Id = 0;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
			this.barButtonItem2.Caption = "大";
			this.barButtonItem2.Id = 1;
			this.barButtonItem2.Name = "barButtonItem2";
			// 
			// barLinkContainerItem1
			// 
			this.barLinkContainerItem1.Caption = "确认删除";
			this.barLinkContainerItem1.Glyph = ObviLix.Properties.Resources.删除;
			this.barLinkContainerItem1.Id = 7;
			this.barLinkContainerItem1.Name = "barLinkContainerItem1";
			// 
			// barButtonItem9
			// 
			this.barButtonItem9.Caption = "确认删除";
			this.barButtonItem9.Glyph = ObviLix.Properties.Resources.直接删除;
			this.barButtonItem9.Id = 9;
			this.barButtonItem9.Name = "barButtonItem9";
			// 
			// RightEditBaseControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "RightEditBaseControl";
			this.Size = new System.Drawing.Size(815, 470);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit名称)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit数字)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox规格型号)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox单位)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit备注)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
