/*
 * Edits the device library as a master-detail grid and manages the category tree that filters it.
 * Master rows come from the table passed to BindOther; their sub-devices come from Z_标准设备下级表 for
 * the current LibID, linked through the 下级设备 relation that the designer's level node also names. A
 * tree node's Tag holds a category ID, with 0 meaning every category, and selecting a node filters
 * the master rows. Adding, renaming and deleting categories write a 设备类别表 row through one shared
 * command generator inside a transaction, then accept the cached row and update the tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LANBERIO;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace ObviLix.LibManager.Controls
{
    internal sealed class DeviceControl : RightEditBaseControl
    {
        private OleDbCommandGenerator m_cmdTree;
        private System.ComponentModel.IContainer components;
        private GridView gridView2;

        public DeviceControl()
        {
            InitializeComponent();
        }

        protected override ManagerForm.ManagerTypeEnum? ManagerType
        {
            get
            {
                return ManagerForm.ManagerTypeEnum.MT_Device;
            }
        }

        public override void Perform()
        {
            base.Perform();
            // The sub-device view follows the same edit switch as the master, and detail buttons
            // with master view mode let each master row expand to show its sub-devices.
            this.gridView2.OptionsBehavior.Editable = IsEdit;
            GridView gv = base.GridView;
            gv.OptionsView.ShowDetailButtons = true;
            gv.OptionsDetail.EnableMasterViewMode = true;

        }

        public override string ContentTitle
        {
            get
            {
                return "设备类别树";                
            }
        }

        protected override ViewEnum CurViewEnum
        {
            get
            {
                return ViewEnum.Device;
            }
        }

        protected override List<ColumnInfo> GetColumnInfo()
        {
            return GetColumnInfo(true);
        }

        /// <summary>
        /// The sub-device grid is built with false, so it shows neither 编码 nor 主设备, while the
        /// master grid gets both.
        /// </summary>
        private List<ColumnInfo> GetColumnInfo(bool bAdd编码)
        {
            List<ColumnInfo> result = new List<ColumnInfo>();

            result.Add(new ColumnInfo("名称", 160));
            if (bAdd编码)
                AddColumnInfoRange(result, "编码");
            result.Add(new ColumnInfo("规格型号", 100));
            AddColumnInfoRange(result, "单位", "本地价", "本省价", "部颁价", "预算价", "出厂价", "合同价", "自定义价");
            result.Add(new ColumnInfo("备注", 170));
            AddColumnInfoRange(result, "附加编码");
            result.Add(new ColumnInfo("厂家", 170));
            if (bAdd编码)
                result.Add(new ColumnInfo("主设备", 50));            
            result.Add( new ColumnInfo("调价系数"));
            
            return result;
        }

        public override void OnTreeNodeTagChanged(TreeNode tn)
        {            
            try
            {
                // Updates and selection are suspended while the filter changes; the finally block
                // still moves focus to the first row and resumes them even when a failure makes
                // the catch return quietly.
                GridView.BeginUpdate();
                GridView.BeginSelection();
                GridView.ClearSelection();
                base.OnTreeNodeTagChanged(tn);
                int nIndex = (int)tn.Tag;
                // Tag 0 shows all rows and disables adding; a tag of 5 filters to 类别ID=5 and makes
                // 5 the column default, so rows added while that node is selected land in category
                // 5.
                if (nIndex == 0)
                    this.DataSourceView.RowFilter = "";
                else
                {
                    this.DataSourceView.RowFilter = "类别ID=" + nIndex;
                    DataSourceView.Table.Columns["类别ID"].DefaultValue = nIndex;
                }
                SetCanAddNew(nIndex > 0);
            }
            catch
            {
                return;
            }
            finally
            {
                GridView.GridControl.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.First);
                GridView.EndSelection();
                GridView.EndUpdate();
            }
        }

        private OleDbCommandGenerator TreeCommandGenerator
        {
            get
            {
                // Built on first use for 设备类别表 with IID as the auto-increment primary key, then
                // reused by the add, rename and delete methods and disposed with the control.
                if (m_cmdTree == null)
                {
                    m_cmdTree = new OleDbCommandGenerator(CommonTable.T_设备类别表);
                    m_cmdTree.AutoIncField = "IID";
                    m_cmdTree.SetAutoIncFieldAsPKField();
                }
                return m_cmdTree;
            }
        }

        internal void AddNewType(TreeNode treeNode, string strText)
        {
            try
            {
                // The row enters the cached table before the insert so the generator can write it;
                // UseCommit is set only after Execute returns, and the new node under the root
                // takes the IID the row holds afterwards. On error RejectChanges drops the added
                // row along with any other pending changes in that table.
                DataRow dr = CommonTable.T_设备类别表.NewRow();
                dr["类别名称"] = strText;
                CommonTable.T_设备类别表.Rows.Add(dr);
                using (DbHelperTransHelper helper = new DbHelperTransHelper(DBHelper))
                {
                    TreeCommandGenerator.Execute(dr, helper.OleDbTransaction.Connection,
                        helper.OleDbTransaction, true, false, DataRowState.Added);
                    helper.UseCommit = true;
                }
                dr.AcceptChanges();
                treeNode.TreeView.Nodes[0].Nodes.Add(TreeTool.CreateDeviceTreeNode(strText, (int)dr["IID"]));
            }
            catch (Exception ex)
            {
                CommonTable.T_设备类别表.RejectChanges();
                MessageBox(ex.Message);
            }
        }

        internal void DeleteType(TreeNode tn)
        {
            try
            {
                DataRow dr;
                using (DbHelperTransHelper helper = new DbHelperTransHelper(DBHelper))
                {
                    // Select throws when no row has this IID, which lands in the catch and shows
                    // the message.
                    dr = CommonTable.T_设备类别表.Select("IID=" + tn.Tag)[0];
                    dr.Delete();
                    TreeCommandGenerator.Execute(dr, helper.OleDbTransaction.Connection,
                        helper.OleDbTransaction, false, false);
                    helper.UseCommit = true;
                }
                // The row leaves the cached table and the tree node is removed only after the
                // delete is committed, so tree and table stay in step on failure.
                dr.AcceptChanges();
                tn.Remove();
            }
            catch (Exception ex)
            {
                CommonTable.T_设备类别表.RejectChanges();
                MessageBox(ex.Message);
            }
        }

        internal void RenameType(TreeNode treeNode, string strText)
        {
            try
            {
                DataRow dr;
                using (DbHelperTransHelper helper = new DbHelperTransHelper(DBHelper))
                {
                    dr = CommonTable.T_设备类别表.Select("IID=" + treeNode.Tag)[0];
                    dr["类别名称"] = strText;
                    TreeCommandGenerator.Execute(dr, helper.OleDbTransaction.Connection,
                        helper.OleDbTransaction, false, false);
                    helper.UseCommit = true;
                }
                // The row's change is accepted and the caption changes only after a successful
                // commit; on error the row's old name is restored.
                dr.AcceptChanges();
                treeNode.Text = strText;
            }
            catch (Exception ex)
            {
                CommonTable.T_设备类别表.RejectChanges();
                MessageBox(ex.Message);
            }
        }

        protected override void DoDragChange(DataRow dr, TreeNode tn)
        {
            // Dropping a grid row on a tree node moves the row into that node's category.
            dr["类别ID"] = tn.Tag;
        }

        private DataSet m_ds = new DataSet();

        protected override void BindOther(DataTable dt)
        {
            // Both tables share m_ds so the relation below can join them; in Dispose dt is removed
            // again rather than disposed with the dataset.
            m_ds.Tables.Add(dt);
            DataTable dtOwn = DBHelper.GetDataTable("Select * From Z_标准设备下级表 Where 设备库ID=" + LibID);
            m_ds.Tables.Add(dtOwn);
            dtOwn.TableName = "Z_标准设备下级表";
            // New local rows get IIDs counting down (step -1), and the other defaults make a new
            // sub-device belong to this library, start with 数量 and 调价系数 of 1, and get "" for
            // strings and 0 for other columns.
            dtOwn.Columns["IID"].AutoIncrement = true;
            foreach(DataColumn item in dtOwn.Columns)
            {
                if(item.AutoIncrement)
                    item.AutoIncrementStep = -1;
                else if (item.ColumnName == "设备库ID")
                    item.DefaultValue = LibID;
                else if (item.ColumnName == "数量"||item.ColumnName=="调价系数")
                    item.DefaultValue = 1;
                else if (item.DataType == typeof(string))
                    item.DefaultValue = "";
                else
                    item.DefaultValue = 0;
            }
            // With its default constraints the relation needs 编码 unique among master rows and ties
            // each sub-device's 主设备编码 to a master 编码; its name must match the level node's
            // RelationName in InitializeComponent.
            m_ds.Relations.Add(new DataRelation("下级设备", dt.Columns["编码"],
                dtOwn.Columns["主设备编码"]));
            InitialGridView(this.gridView2, GetColumnInfo(false));
        }

        protected override GridView GridView
        {
            get
            {
                // FocusedView can be the master view or an expanded sub-device view, so base
                // operations act on whichever grid the user is working in.
                return this.gridControl1.FocusedView as GridView;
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
            // For the sub-device table the generator is told that IID is an auto-increment primary
            // key and asked to replace auto-increment values; every other table keeps the base
            // settings.
            if (cmd.TableName == m_ds.Tables[1].TableName)
            {
                cmd.AutoIncField = "IID";
                cmd.SetAutoIncFieldAsPKField();
                bAutoReplaceAutoInc = true;
                return false;
            }
            else
                return base.SetCmdOtherParameter(cmd, out bAutoReplaceAutoInc);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            else
            {
                base.Dispose(false);
                return;
            }
            base.Dispose(disposing);
            try
            {
                // Two tables means BindOther ran; constraints and the relation are cleared first
                // because a table still in a relation cannot be removed from its DataSet, then dt
                // is detached and only the sub-device table and the dataset are disposed. Errors
                // are shown, not rethrown.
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
            if (this.m_cmdTree != null)
                m_cmdTree.Dispose();
        }

        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridView2 = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.EmbeddedNavigator.Name = "";
            gridLevelNode1.LevelTemplate = this.gridView2;
            gridLevelNode1.RelationName = "下级设备";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode1 });
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView2 });
            // 
            // gridView2
            // 
            this.gridView2.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView2.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView2.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // DeviceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "DeviceControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
