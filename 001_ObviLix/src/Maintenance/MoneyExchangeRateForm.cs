/*
 * Lets the user edit the shared currency table in a grid, saving all changes to the database in
 * one transaction on OK and discarding them on Cancel. Load takes the table from CommonTable,
 * clears its default sort, sets up IID numbering and column defaults, and binds it to the grid.
 * OnOK moves pending grid edits into the table, writes them with OleDbCommandGenerator, then
 * accepts them locally. Dispose puts the table's default sort back to "IID", because the same
 * DataTable object outlives this form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using LANBERIO;
using ObviLix.Controls;

namespace ObviLix.Maintenance
{
	/// <summary>
	/// 货币维护
	/// </summary>
	public sealed class MoneyExchangeRateForm : BaseForm
	{
        /// <summary>
        /// The shared currency table, not a copy, so edits made here are visible in
        /// CommonTable.T_货币名称表 until saved or rejected.
        /// </summary>
        private DataTable m_dt;

		#region 对话框生成的代码
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 货币维护
		/// </summary>
		public MoneyExchangeRateForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 验证 货币表 外币名称
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void repositoryItemTextEdit1_Validating(object sender, CancelEventArgs e)
		{
            BaseForm.repositoryItemTextEdit_Validating(sender, e);
        }

		/// <summary>
		/// 窗口载入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MoneyExchangeRateForm_Load(object sender, EventArgs e)
		{
			try
			{
                m_dt = CommonTable.T_货币名称表;
				m_dt.DefaultView.Sort = "";
				// New rows get IID values from the column itself, each one step lower than the
				// last, before the database sees them.
				m_dt.Columns["IID"].AutoIncrement = true;
				m_dt.Columns["IID"].AutoIncrementStep = -1;
				// Rows added in the grid start with both rates at 1 and an empty remark instead of
				// DBNull.
				m_dt.Columns["美元兑换费率"].DefaultValue = 1;
				m_dt.Columns["人民币兑换费率"].DefaultValue = 1;
				m_dt.Columns["备注"].DefaultValue = "";

				gridControl1.DataSource = m_dt;
			}
			catch(Exception ex)
			{
				// Any failure leaves the grid unbound, and the error is reported with code 1089.
				ExceptionMessageBox(1089, ex);
			}
		}
		
		/// <summary>
		/// 用户按"取消"进行的操作
		/// </summary>
		/// <returns></returns>
		protected override bool OnCancel()
		{
            // Reverts every unsaved add, edit and delete on the shared table before closing.
            m_dt.RejectChanges();
			return base.OnCancel ();
		}

        protected override bool OnOK()
        {
            try
            {
                // Commits the cell editor's value first, so a change still being typed is included
                // in the save.
                this.gridView1.CloseEditor();
                CurrencyManager cm = (CurrencyManager)this.BindingContext[this.gridControl1.DataSource];
                cm.Position = cm.Position;	// 激活编辑状态，确保更新 Datatable 中的值
                using (DbHelperTransHelper transHelper = new DbHelperTransHelper(FeeQuery.DBHelper))
                {
                    using (OleDbCommandGenerator cmdGenerator = new OleDbCommandGenerator(m_dt))
                    {
                        cmdGenerator.AutoIncField = "IID";
                        cmdGenerator.SetAutoIncFieldAsPKField();
                        // Writes the table's changed rows inside the helper's transaction.
                        cmdGenerator.Execute(transHelper.OleDbTransaction,
                            true, false, false);
                    }
                    // Reached only if Execute did not throw, so a failed write never sets
                    // UseCommit.
                    transHelper.UseCommit = true;
                }
                // Marks the rows Unchanged only after the transaction block has ended, so a later
                // save does not write them again.
                m_dt.AcceptChanges();
                return true;
            }
            catch (Exception ex)
            {
                ExceptionMessageBox(1090, ex);
            }
            // Returning false keeps the dialog open with the unsaved edits still in the table.
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // On the finalizer path, only the base class is cleaned up.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (m_dt != null)
            {
                m_dt.DefaultView.Sort = "IID"; // 恢复原有排序顺序
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		///  设计器支持所需的方法 - 不要使用代码编辑器修改
		///  此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col外币名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col美元兑换费率 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.col人民币兑换费率 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraEditors.GroupControl groupControl1;
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(335, 285);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(425, 285);
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(7, 21);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemCalcEdit1});
            this.gridControl1.Size = new System.Drawing.Size(488, 236);
            this.gridControl1.TabIndex = 8;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col外币名称,
            this.col美元兑换费率,
            this.col人民币兑换费率,
            this.col备注});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // col外币名称
            // 
            this.col外币名称.Caption = "外币名称";
            this.col外币名称.ColumnEdit = this.repositoryItemTextEdit1;
            this.col外币名称.FieldName = "外币名称";
            this.col外币名称.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col外币名称.Name = "col外币名称";
            this.col外币名称.Visible = true;
            this.col外币名称.VisibleIndex = 0;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEdit1_Validating);
            // 
            // col美元兑换费率
            // 
            this.col美元兑换费率.Caption = "1美元兑换率";
            this.col美元兑换费率.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col美元兑换费率.DisplayFormat.FormatString = "F06";
            this.col美元兑换费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col美元兑换费率.FieldName = "美元兑换费率";
            this.col美元兑换费率.Name = "col美元兑换费率";
            this.col美元兑换费率.Visible = true;
            this.col美元兑换费率.VisibleIndex = 1;
            // 
            // repositoryItemCalcEdit1
            // 
            this.repositoryItemCalcEdit1.AutoHeight = false;
            this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit1.DisplayFormat.FormatString = "F06";
            this.repositoryItemCalcEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemCalcEdit1.EditFormat.FormatString = "F06";
            this.repositoryItemCalcEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
            // 
            // col人民币兑换费率
            // 
            this.col人民币兑换费率.Caption = "1外币兑换人民币";
            this.col人民币兑换费率.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col人民币兑换费率.DisplayFormat.FormatString = "F06";
            this.col人民币兑换费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col人民币兑换费率.FieldName = "人民币兑换费率";
            this.col人民币兑换费率.Name = "col人民币兑换费率";
            this.col人民币兑换费率.Visible = true;
            this.col人民币兑换费率.VisibleIndex = 2;
            // 
            // col备注
            // 
            this.col备注.Caption = "备注";
            this.col备注.ColumnEdit = this.repositoryItemTextEdit1;
            this.col备注.FieldName = "备注";
            this.col备注.Name = "col备注";
            this.col备注.Visible = true;
            this.col备注.VisibleIndex = 3;
            // 
            // groupControl1
            // 
            groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            groupControl1.Controls.Add(this.gridControl1);
            groupControl1.Location = new System.Drawing.Point(12, 15);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(502, 264);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "货币管理";
            // 
            // MoneyExchangeRateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CanSizable = false;
            this.ClientSize = new System.Drawing.Size(526, 324);
            this.Controls.Add(groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MoneyExchangeRateForm";
            this.Text = "货币管理";
            this.Load += new System.EventHandler(this.MoneyExchangeRateForm_Load);
            this.Controls.SetChildIndex(groupControl1, 0);
            this.Controls.SetChildIndex(this.simpleButtonOK, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col外币名称;
        private DevExpress.XtraGrid.Columns.GridColumn col美元兑换费率;
        private DevExpress.XtraGrid.Columns.GridColumn col人民币兑换费率;
        private DevExpress.XtraGrid.Columns.GridColumn col备注;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        #endregion
    }
}
