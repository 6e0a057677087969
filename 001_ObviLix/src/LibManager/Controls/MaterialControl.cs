/*
 * Edits material rows in a grid that is filtered by a category tree. A node's integer tag chooses
 * the filter: 0 shows everything, a negative tag selects a main category by its absolute value,
 * and a positive tag selects a subcategory. A subcategory is the only node type under which new
 * rows may be added. Adding, renaming and deleting subcategories follows one pattern. The cached
 * CommonTable.T_材料子类表 is changed first and written through a lazily built command generator inside
 * a transaction. The change is then accepted and the tree updated, or the table is rolled back and
 * the error message shown.
 */
using System;
using System.Data;
using LANBERIO;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObviLix.LibManager.Controls
{
    internal sealed class MaterialControl : RightEditBaseControl
	{
        /// <summary>
        /// Created on first use by TreeCommandGenerator and disposed in Dispose only if it exists.
        /// </summary>
        private OleDbCommandGenerator m_cmdTree;
        private System.ComponentModel.IContainer components;

        public MaterialControl()
		{
			//
            // Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            AddGridViewFocusedRowChanged();
        }
       
        protected override ManagerForm.ManagerTypeEnum? ManagerType
        {
            get { return ManagerForm.ManagerTypeEnum.MT_Material; }
        }

        public override string ContentTitle
        {
            get
            {
                return "材料类别树";
            }
        }

        protected override ViewEnum CurViewEnum
        {
            get { return ViewEnum.Material; }
        }

		/// <summary>
		/// Columns are listed in display order. Simple mode shows only the unit and the "本地价"
		/// column in place of the full unit and price set, and it leaves out the display,
		/// main-material and price-factor columns.
		/// </summary>
		protected override List<ColumnInfo> GetColumnInfo()
		{
			List<ColumnInfo> columnInfoList = new List<ColumnInfo>();

			columnInfoList.Add(new ColumnInfo("名称", 130));
            AddColumnInfoRange(columnInfoList, "编码");
            columnInfoList.Add(new ColumnInfo("规格型号", 100));

            if (!LibManagerTool.m_bSimpleType)
            {
                AddColumnInfoRange(columnInfoList, "单位", "本地价", "本省价", "部颁价", "预算价",
                                        "出厂价", "合同价", "自定义价", "逐条处理");
            }
            else
            {
                columnInfoList.Add(new ColumnInfo("单位"));
                columnInfoList.Add(new ColumnInfo("本地价", "单价"));
            }
            columnInfoList.Add(new ColumnInfo("备注", 170));
            AddColumnInfoRange(columnInfoList, "附加编码");

            if (!LibManagerTool.m_bSimpleType)
            {
                columnInfoList.Add(new ColumnInfo("显示", 50));
                columnInfoList.Add(new ColumnInfo("主材", 50));
                columnInfoList.Add(new ColumnInfo("调价系数"));
            }

			columnInfoList.Add(new ColumnInfo("厂家", 170));

			return columnInfoList;
		}

        public override void OnTreeNodeTagChanged(TreeNode tn)
        {
            try
            {
                //解决 Bug： 切换节点时自动最大化记录， 因为 GridView 是隐藏状态，不需要刷新也会完成绑定
                //通过 GridView.CloseEditor() 将数据同步到 GridConrol 中,数据会自动提交，然后 BindingSource 的
                //索引跳转到最后，跳转完成后跳会原记录（因为此时输入条处于GridView的流程中)                
                GridView.CloseEditor();

                //Trick: 绕过 Bug 设置记录为原来位置（CloseEditor 执行后将跳到最后一条记录，并且此
                //       时输入状态为 NgivationMode.None, 再执行 .Position = Position 时将 FieldValue 
                //       的绑定设为只读状态，无法再点击输入书状态。）                
                CurrencyManager cm = (CurrencyManager)BindingContext[GridView.DataSource];
                cm.Position = cm.Position;

                // Both the view's data source and the grid control's data source get their
                // positions reset, since each may have its own CurrencyManager.
                CurrencyManager cmGrid = (CurrencyManager)BindingContext[GridView.GridControl.DataSource];
                cmGrid.Position = cmGrid.Position;
            }
            catch
            {
                // If committing the pending edit fails, the navigator's CancelEdit action drops
                // that edit; the current row itself is kept.
                GridView.GridControl.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.CancelEdit);
            }
                      
            try
            {
                // EndUpdate is in the finally block, so the grid always leaves update mode even if
                // filtering throws.
                GridView.GridControl.BeginUpdate();

                // With tag -3 the filter becomes "材料主类ID=3". With tag 7 under a parent tagged -3,
                // the filter is "小类ID=7" and new rows default to main category 3 and subcategory
                // 7.
                int iID = (int)tn.Tag;

                if (iID == 0)
                {
                    DataSourceView.RowFilter = "";
                }
                else if (iID < 0)
                {
                    DataSourceView.RowFilter = "材料主类ID=" + Math.Abs(iID);
                }
                else
                {
                    DataSourceView.RowFilter = "小类ID=" + iID;
                    // Math.Abs turns the parent's tag into the main category ID, in the same way
                    // as the main-category filter branch.
                    DataSourceView.Table.Columns["材料主类ID"].DefaultValue = Math.Abs((int)tn.Parent.Tag);
                    DataSourceView.Table.Columns["小类ID"].DefaultValue = iID;
                }

                // Adding is allowed only for positive tags, the one case where the column defaults
                // were just set. For tags of 0 or below, the defaults from an earlier selection
                // stay in place but cannot be used.
                SetCanAddNew(iID > 0);
            }
            catch
            {
            }
            finally
            {
                //Trick<解决 Bug: 如果 CurrentRows 数量为 0 时，切换材料子类并不重新定位到第一条> 解决方法是设置为第一条完成后再设置回去
                GridView.GridControl.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.First);

                GridView.GridControl.EndUpdate();

                //解决 Bug: 切换子树后第一条都会默认为第一条记录，再使用 GridView.FixedLineWidth 时会闪烁变大
                //但如果不被定位时使用 GridConrol 时会不包含当前记录的数据，可以通过 GridView.MakeRowVisible(GridView.FocusedRowHandle, true) 代替
                if (CurrentRowCount == 1)
                {
                    GridView.ShowEditor();
                }
            }
        }

        private OleDbCommandGenerator TreeCommandGenerator
        {
            get
            {
                // The IID auto-increment field is also used as the primary key for subcategory
                // commands.
                if (m_cmdTree == null)
                {
                    m_cmdTree = new OleDbCommandGenerator(CommonTable.T_材料子类表);
                    m_cmdTree.AutoIncField = "IID";
                    m_cmdTree.SetAutoIncFieldAsPKField();
                }

                return m_cmdTree;
            }
        }

        internal void AddNewSubType(TreeNode treeNode, string strText)
        {
            try
            {
                // The row enters the cached table before the database write, so RejectChanges in
                // the catch can remove it again.
                DataRow drTree = CommonTable.T_材料子类表.NewRow();

                drTree["类别名称"] = strText;
                drTree["材料主类ID"] = Math.Abs((int)treeNode.Tag);
                CommonTable.T_材料子类表.Rows.Add(drTree);

                using (DbHelperTransHelper dth = new DbHelperTransHelper(DBHelper))
                {
                    // The Added state is passed explicitly so the generator treats the row as a
                    // new record.
                    TreeCommandGenerator.Execute(drTree, dth.OleDbTransaction.Connection, dth.OleDbTransaction, true, false, DataRowState.Added);
                    dth.UseCommit = true;
                }
                drTree.AcceptChanges();

                // The new tree node's tag is the IID read back from the row after the insert.
                treeNode.Nodes.Add(TreeTool.CreateMaterialSubTreeNode(strText, (int)drTree["IID"]));
            }
            catch (Exception ex)
            {
                // RejectChanges reverts every pending change in the cached subcategory table, not
                // only this row.
                CommonTable.T_材料子类表.RejectChanges();
                MessageBox(ex.Message);
            }
        }

        internal void RenameSubType(TreeNode treeNode, string strText)
        {
            try
            {
                DataRow drTree;
                using (DbHelperTransHelper dth = new DbHelperTransHelper(DBHelper))
                {
                    // If no row has this IID, indexing [0] throws and the catch shows the message.
                    drTree = CommonTable.T_材料子类表.Select("IID=" + treeNode.Tag)[0];

                    drTree["类别名称"] = strText;

                    TreeCommandGenerator.Execute(drTree, dth.OleDbTransaction.Connection, dth.OleDbTransaction, false, false);
                   
                    dth.UseCommit = true;
                }
                // Changes are accepted only after the transaction block has committed; a failure
                // inside it goes to the catch, which rejects the new name.
                drTree.AcceptChanges();

                // The tree text changes only after the database update and AcceptChanges have
                // succeeded.
                treeNode.Text = strText;
            }
            catch (Exception ex)
            {
                CommonTable.T_材料子类表.RejectChanges();
                MessageBox(ex.Message);
            }
        }

        internal void DeleteSubType(TreeNode tn)
        {
            try
            {
                DataRow drTree;
                using (DbHelperTransHelper dth = new DbHelperTransHelper(DBHelper))
                {
                    drTree = CommonTable.T_材料子类表.Select("IID=" + tn.Tag)[0];                    
                    // The row is marked Deleted first so that the generator issues a delete;
                    // AcceptChanges, once the transaction block has committed, then removes it
                    // from the cached table.
                    drTree.Delete();

                    TreeCommandGenerator.Execute(drTree, dth.OleDbTransaction.Connection, dth.OleDbTransaction, false, false);                 
                    
                    dth.UseCommit = true;
                }
                drTree.AcceptChanges();

                // The tree node is removed only once the delete has been committed and accepted.
                tn.Remove();
            }
            catch (Exception ex)
            {
                CommonTable.T_材料子类表.RejectChanges();
                MessageBox(ex.Message);
            }
        }
        
        /// <summary>
        /// A row dropped on a subcategory node takes that node's ID and the main category ID from
        /// its parent's tag.
        /// </summary>
        protected override void DoDragChange(DataRow dr, TreeNode tn)
        {
            dr["小类ID"] = tn.Tag;
            dr["材料主类ID"] = Math.Abs((int)tn.Parent.Tag);
        }

        protected override bool SetCmdOtherParameter(OleDbCommandGenerator cmd, out bool bAutoReplaceAutoInc)
        {
            // 材料主类ID is registered on the command first; the base class's return value and out
            // flag are then passed through unchanged.
            cmd.AddIF("材料主类ID");

            return base.SetCmdOtherParameter(cmd, out bAutoReplaceAutoInc);
        }

		#region 释放资源

        protected override void Dispose(bool disposing)
		{
            // On the finalizer path only the base disposal runs; the container and m_cmdTree are
            // left alone.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }

            if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);

            // The tree command generator is disposed after the base class only when it was
            // actually created.
            if (m_cmdTree != null) m_cmdTree.Dispose();
		}

        #endregion

        #region Component Designer generated code

        /// <summary> 
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

        #endregion
    }
}
