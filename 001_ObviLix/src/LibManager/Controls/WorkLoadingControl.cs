/*
 * Grid editor for a work-load list library whose master rows come from the base class. Each master
 * row has detail rows loaded by sp_Get清单定额 and linked 编码 to 清单编码 through the 关联定额 relation shown
 * in gridView2. A category tree filters the master rows, and AddNewType, DeleteType and RenameType
 * write category changes to T_工程量清单类别表 in a transaction before updating the tree. In the detail
 * grid, entering a 定额编号 fills its name and unit, checking 主定额 clears the other checked rows, and a
 * duplicate 定额编号 is rejected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LANBERIO;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
namespace ObviLix.LibManager.Controls
{
    internal sealed class WorkLoadingControl : RightEditBaseControl
    {
        /// <summary>
        /// Built lazily by TreeCommandGenerator and disposed in Dispose.
        /// </summary>
        private OleDbCommandGenerator m_cmdTree ;
        private System.ComponentModel.IContainer components;
        private GridView gridView2;
        /// <summary>
        /// After BindOther, Tables[0] is the master and Tables[1] is the detail table; DataSources,
        /// SetCmdOtherParameter and Dispose all rely on that order.
        /// </summary>
        private DataSet m_ds = new DataSet();

        public WorkLoadingControl()
        {
            InitializeComponent();          
        }

        /// <summary>
        /// Detail editing follows IsEdit and is set after base.Perform; the master view is switched
        /// to show expandable detail rows.
        /// </summary>
        public override void Perform()
        {
            base.Perform();

            gridView2.OptionsBehavior.Editable = IsEdit;
            GridView gv = base.GridView;
            gv.OptionsView.ShowDetailButtons = true;
            gv.OptionsDetail.EnableMasterViewMode = true;
        }
        
        protected override bool CanDrag
        {
            get
            {
                return false;
            }
        }

        protected override ManagerForm.ManagerTypeEnum? ManagerType
        {
            get
            {
                return ManagerForm.ManagerTypeEnum.MT_WorkLoading;
            }
        }

        protected override ViewEnum CurViewEnum
        {
            get
            {
                return ViewEnum.工程量清单;
            }
        }
        
        protected override List<ColumnInfo> GetColumnInfo()
        {
            List<ColumnInfo> listColumn = new List<ColumnInfo>();

            listColumn.Add(new ColumnInfo("编码",120));
            listColumn.Add(new ColumnInfo("名称", 350));
            listColumn.Add(new ColumnInfo("项目特征", 250));
            AddColumnInfoRange(listColumn, "单位");
            
           return listColumn;
        }

        /// <summary>
        /// Tag 0 shows every row. A positive tag, e.g. 5, filters on "类别ID=5" and makes 5 the
        /// default 类别ID, so new rows land in that category, and adding is allowed only then.
        /// Exceptions are swallowed, and finally still moves to the first row and closes the
        /// batched update and selection.
        /// </summary>
        public override void OnTreeNodeTagChanged(TreeNode tn)
        {
            try
            {
                this.GridView.BeginUpdate();
                this.GridView.BeginSelection();
                this.GridView.ClearSelection();
                base.OnTreeNodeTagChanged(tn);
                int tag = (int)tn.Tag;
                if (tag == 0)
                {
                    this.DataSourceView.RowFilter = "";
                }
                else
                {
                    this.DataSourceView.RowFilter = "类别ID=" + tag;
                    this.DataSourceView.Table.Columns["类别ID"].DefaultValue = tag;
                }
                this.SetCanAddNew(tag > 0);
            }
            catch
            {               
            }
            finally
            {
                this.GridView.GridControl.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.First);
                this.GridView.EndSelection();
                this.GridView.EndUpdate();              
            }
        }

        private OleDbCommandGenerator TreeCommandGenerator
        {
            get
            {
                // Created once, with IID as both the auto-increment field and the key.
                if (m_cmdTree == null)
                {
                    m_cmdTree = new OleDbCommandGenerator(CommonTable.T_工程量清单类别表);
                    m_cmdTree.AutoIncField = "IID";
                    m_cmdTree.SetAutoIncFieldAsPKField();
                }
                return m_cmdTree;
            }
        }

        /// <summary>
        /// The row is added to the cached table first, then inserted inside a transaction that
        /// commits only when UseCommit is set. The node's tag is read from dr["IID"] after Execute.
        /// On failure, RejectChanges drops the pending row, along with any other uncommitted change
        /// in that table.
        /// </summary>
        internal void AddNewType(TreeNode treeNode, string strText)
        {
            try
            {
                DataRow dr = CommonTable.T_工程量清单类别表.NewRow();
                dr["类别名称"] = strText;
                CommonTable.T_工程量清单类别表.Rows.Add(dr);
                using (DbHelperTransHelper helper = new DbHelperTransHelper(DBHelper))
                {
                    this.TreeCommandGenerator.Execute(dr, helper.OleDbTransaction.Connection,
                            helper.OleDbTransaction, true);
                    helper.UseCommit = true;
                }
                dr.AcceptChanges();
                // The new node goes under the tree's first root node.
                treeNode.TreeView.Nodes[0].Nodes.Add(TreeTool.CreateDeviceTreeNode(strText, (int)dr["IID"]));
            }
            catch (Exception ex)
            {
                CommonTable.T_工程量清单类别表.RejectChanges();
                MessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Finds the row by the node's tag; if none matches, indexing [0] throws, and the catch
        /// shows the message.
        /// </summary>
        internal void DeleteType(TreeNode tn)
        {
            try
            {
                DataRow dr = null;
                using (DbHelperTransHelper helper = new DbHelperTransHelper(DBHelper))
                {
                    dr = CommonTable.T_工程量清单类别表.Select("IID=" + tn.Tag)[0];
                    dr.Delete();
                    this.TreeCommandGenerator.Execute(dr, helper.OleDbTransaction.Connection,
                                helper.OleDbTransaction);
                    helper.UseCommit = true;
                }
                // The row leaves the cached table and the tree node is removed only after the
                // delete is committed, so tree and table stay in step on failure.
                dr.AcceptChanges();
                tn.Remove();
            }
            catch (Exception ex)
            {
                CommonTable.T_工程量清单类别表.RejectChanges();
                MessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same transaction and rollback pattern as DeleteType.
        /// </summary>
        internal void RenameType(TreeNode treeNode, string strText)
        {
            try
            {
                DataRow dr = null;
                using (DbHelperTransHelper helper = new DbHelperTransHelper(DBHelper))
                {
                    dr = CommonTable.T_工程量清单类别表.Select("IID=" + treeNode.Tag)[0];
                    dr["类别名称"] = strText;
                    this.TreeCommandGenerator.Execute(dr, helper.OleDbTransaction.Connection,
                                helper.OleDbTransaction);
                    helper.UseCommit = true;
                }
                // The row's change is accepted and the caption changes only after a successful
                // commit; on error the row's old name is restored.
                dr.AcceptChanges();
                treeNode.Text = strText;
            }
            catch (Exception ex)
            {
                CommonTable.T_工程量清单类别表.RejectChanges();
                MessageBox(ex.Message);
            }        
        }

        protected override void DoDragChange(DataRow dr, TreeNode tn)
        {
            // Moves the row to the node's category.
            dr["类别ID"] = tn.Tag;
        }

        protected override void BindOther(DataTable dt)
        {
            // Added first so that it becomes Tables[0].
            m_ds.Tables.Add(dt);

            DataTable dtOther = DBHelper.GetDataTable("Exec sp_Get清单定额 " + this.LibID);
            m_ds.Tables.Add(dtOther);
            dtOther.TableName = "Z_标准工程量清单定额表";
            // Step -1 below makes new detail rows count downward from the seed.
            dtOther.Columns["IID"].AutoIncrement = true;
            // Order of the checks matters: auto-increment first, then named columns, then strings
            // get "" and any other column gets 0.
            foreach (DataColumn dc in dtOther.Columns)
            {
                if (dc.AutoIncrement)
                {
                    dc.AutoIncrementStep = -1;
                    continue;
                }
                if (dc.ColumnName == "工程量清单库ID")
                {
                    dc.DefaultValue = LibID;
                    continue;
                }
                if (dc.ColumnName == "定额编号")
                {
                    dc.DefaultValue = System.DBNull.Value;
                    // No default and no nulls, so a new detail row cannot be committed without a
                    // 定额编号.
                    dc.AllowDBNull = false;
                    continue;
                }
                if (dc.ColumnName == "转换系数")
                {
                    dc.DefaultValue = 1;
                    continue;
                }
                if (dc.DataType == typeof(string))
                {
                    dc.DefaultValue = "";
                    continue;
                }
                dc.DefaultValue = 0;
            }
            // Adding the relation also creates constraints between 编码 and 清单编码, which Dispose
            // clears before removing tables.
            m_ds.Relations.Add(new DataRelation("关联定额", dt.Columns["编码"], dtOther.Columns["清单编码"]));

            //初始化库数据
            List<ColumnInfo> listColumn = new List<ColumnInfo>();
            AddColumnInfoRange(listColumn, "定额编号", "主定额", "转换系数");
            ColumnInfo ci = new ColumnInfo("定额名称", 120);
            // Read-only because gridView2_CellValueChanged fills them from the lookup.
            ci.m_bReadOnly = true;
            listColumn.Add(ci);
            ci = new ColumnInfo("单位");
            ci.m_bReadOnly = true;
            listColumn.Add(ci);
            InitialGridView( gridView2, listColumn);
        }

        protected override DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get
            {
                // Returns the focused level, so base operations act on the detail view when the
                // user works there.
                return this.gridControl1.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
            }
        }

        protected override DataTable[] DataSources
        {
            get
            {
                return new DataTable[] { m_ds.Tables[0], m_ds.Tables[1] };
            }
        }

        protected override bool SetCmdOtherParameter(OleDbCommandGenerator cmd, out bool bAutoReplaceAutoInc)
        {
            // Only the detail table gets IID as auto-increment key, with 定额名称 and 单位 passed to
            // AddRangeIF and auto-increment replacement on; other tables use the base settings.
            if (cmd.TableName == m_ds.Tables[1].TableName)
            {
                cmd.AutoIncField = "IID";
                cmd.SetAutoIncFieldAsPKField();
                cmd.AddRangeIF("定额名称", "单位");
                bAutoReplaceAutoInc = true;
                return false;
            }
            return base.SetCmdOtherParameter(cmd, out bAutoReplaceAutoInc);
        }

        /// <summary>
        /// For 定额编号, the value is trimmed and written back only when it differs, then looked up
        /// with single quotes doubled for the filter. A match copies 条目名称 into 定额名称 and 单位 into 单位.
        /// A row that is the view's only row becomes 主定额.
        /// </summary>
        private void gridView2_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "定额编号")
            {
                DataRow dr = e.Column.View.GetDataRow(e.RowHandle);
                if (dr == null) return;
                string strText = dr[e.Column.FieldName].ToString().Trim();
                if (!dr[e.Column.FieldName].Equals(strText))
                {
                    dr[e.Column.FieldName] = strText;
                }
                DataRow[] drs = CommonTable.GetLibDataTable(ViewEnum.建筑, 1).
                        Select("定额编号='" + strText.Replace("'", "''") + "'");
                if (drs != null && drs.Length > 0)
                {
                    dr["定额名称"] = drs[0]["条目名称"];
                    dr["单位"] = drs[0]["单位"];
                }
                if (e.Column.View.RowCount == 1)
                    dr["主定额"] = true;
            }
            else if (e.Column.FieldName == "主定额")
            {
                // For 主定额, checking a row clears every other checked row. Unchecking leaves the
                // others, and if none is checked, row 0 is checked. E.g. rows 0 and 1 checked,
                // user checks 2: rows 0 and 1 are cleared.
                DataRow dr = e.Column.View.GetDataRow(e.RowHandle);
                if (dr == null) return;
                bool bValue = dr["主定额"].Equals(true);
                for (int i = 0; i < e.Column.View.RowCount; i++)
                {
                    if (i != e.RowHandle)
                    {
                        dr = e.Column.View.GetDataRow(i);
                        if (dr != null && dr["主定额"].Equals(true))
                        {
                            if (bValue)
                            {
                                dr["主定额"] = false;
                            }
                            else
                            {
                                bValue = true;
                            }
                        }
                    }
                }
                // No row ended up checked, so row 0 becomes the main row.
                if (!bValue)
                {
                    dr = e.Column.View.GetDataRow(0);
                    if (dr == null) return;
                    dr["主定额"] = true;
                }
            }
        }

        /// <summary>
        /// Compares the row's 定额编号 with every other row in the same detail view; two DBNull values
        /// also count as equal.
        /// </summary>
        private void gridView2_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;
            DataRow dr = view.GetDataRow(e.RowHandle);
            if (dr == null) return;
            object objDingEBianHao = dr["定额编号"];
            for (int i = 0; i < view.RowCount; i++)
            {
                DataRow drTemp = view.GetDataRow(i);
                if (drTemp != null && drTemp != dr && drTemp["定额编号"].Equals(objDingEBianHao))
                {
                    e.Valid = false;
                    e.ErrorText = "一个工程量编码下不能有相同的定额编号，";
                    break;
                }
            }      
        }

        protected override void Dispose(bool disposing)
        {
            // A finalizer-path call only reaches the base.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            if (this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
            try
            {
                // The relation and child constraints are cleared so the master table can leave the
                // set. The master is removed without being disposed, then the detail table, now
                // index 0, and the set are disposed. The whole step runs only when both tables are
                // present, and any error is shown in a message box.
                if (m_ds.Tables.Count == 2)
                {
                    m_ds.Tables[1].Constraints.Clear();
                    m_ds.Relations.Clear();
                    m_ds.Tables.RemoveAt(0);
                    m_ds.Tables[0].Dispose();
                    m_ds.Dispose();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
            if (m_cmdTree != null)
                m_cmdTree.Dispose();
        }

        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Name = "";
            gridLevelNode1.LevelTemplate = this.gridView2;
            gridLevelNode1.RelationName = "关联定额";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView2.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView2.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView2_ValidateRow);
            this.gridView2.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView2_CellValueChanged);
            // 
            // WorkLoadingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "WorkLoadingControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
