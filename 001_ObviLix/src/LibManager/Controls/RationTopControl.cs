/*
 * Grid editor for ration rows, shown under a tree of books, chapters, sections and subsections.
 * OnTreeNodeTagChanged uses SetRationFilter to filter DataSourceView to the selected node and to
 * set column defaults, so that new rows land under that node. While the 查看关联信息 button is down,
 * focus changes write the focused row into AttachBaseControl.m_drRation and raise 当前定额Changed; the
 * handler is detached during a refilter and reattached afterwards. Users can also paste
 * comma-separated rows from the clipboard, and saving is handed to the parent's RationControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LANBERIO;


namespace ObviLix.LibManager.Controls
{
    /// <summary>
    /// 定额
    /// </summary>
    sealed internal class RationTopControl : RightEditBaseControl
    {
        /// <summary>
        /// Created in InitializeComponent and disposed only on the disposing path of Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 查看关联信息Check状态发生了改变
        /// </summary>
        public event EventHandler 查看关联信息CheckedChanged;
        /// <summary>
        /// 当前定额发生了改变
        /// </summary>
        public event EventHandler 当前定额Changed;

        public RationTopControl()
        {
            InitializeComponent();

            GridView.PopupMenuShowing += GridView_ShowGridMenu;
            GridView.GridControl.Tag = 1;
        }

        #region 右键菜单

        /// <summary>
        /// 菜单即将显示
        /// </summary>
        void GridView_ShowGridMenu(object sender, PopupMenuShowingEventArgs e)
        {
            // The paste item is added only when the right-click hits a data row and the grid shows
            // a new-item row.
            if (e.HitInfo.HitTest != GridHitTest.Row)
                return;
            if (GridView.OptionsView.NewItemRowPosition == NewItemRowPosition.None)
                return;

            //从剪贴板粘贴
            DXMenuItem dxMenuItem = new DXMenuItem("从剪贴板粘贴", On从剪贴板粘贴);
            dxMenuItem.BeginGroup = true;
            e.Menu.Items.Add(dxMenuItem);
        }


        /// <summary>
        /// 从剪贴板粘贴
        /// </summary>
        void On从剪贴板粘贴(object sender, EventArgs e)
        {
            try
            {
                // Paired with EndUpdate in finally, so an empty clipboard's early return still
                // ends the update.
                this.gridControl1.BeginUpdate();
                object oData = Clipboard.GetData(DataFormats.UnicodeText);
                if (oData == null)
                    return;
                string s = ((string)oData).Trim();

                DataTable dt = DataSourceView.Table;

                // A CRLF line break splits into an empty entry between the two characters, and
                // such entries are skipped below.
                foreach (string sPart in s.Split('\r', '\n'))
                {
                    if (sPart.Length == 0)
                        continue;
                    string sItem = sPart.Trim();
                    if (sItem.Length == 0)
                        continue;

                    // A line must have exactly five fields, for example "A-1,Pipe,m,1.5,2" gives
                    // 定额编号 A-1, 条目名称 Pipe, 单位 m, 技工工日 1.5 and 普工工日 2; lines with any other count
                    // are dropped without notice.
                    string[] arr = sItem.Split(',');
                    if (arr.Length != 5)
                        continue;

                    // A bad number or a rejected row is swallowed for that line only, so the
                    // remaining lines still import.
                    try
                    {
                        DataRow dr = dt.NewRow();
                        dr["定额编号"] = arr[0];
                        dr["条目名称"] = arr[1];
                        dr["单位"] = arr[2];
                        dr["技工工日"] = Convert.ToDecimal(arr[3]);
                        dr["普工工日"] = Convert.ToDecimal(arr[4]);
                        dt.Rows.Add(dr);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox(ex.Message);
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
        }


        #endregion

        #region GridView获取数据行  GetDataRow

        DataRow GetDataRow(int nRowHandle)
        {
            DataRow dr = null;
            // A handle of -1 returns null without querying the view.
            if (nRowHandle != -1)
                dr = GridView.GetDataRow(nRowHandle);
            return dr;
        }
        
        #endregion

        #region 焦点行发生了改变   GridViewFocusedRowChanged

        void GridViewFocusedRowChanged(int nFocusedRowHandle)
        {
            DataRow dr = GetDataRow(nFocusedRowHandle);
            // The change event fires only when the focused row is a different row object, so
            // refocusing the same row raises nothing.
            if (!ReferenceEquals(AttachBaseControl.m_drRation, dr))
            {
                AttachBaseControl.m_drRation = dr;
                if (当前定额Changed != null)
                    当前定额Changed(this, null);
            }
        }
        #endregion

        void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GridViewFocusedRowChanged(e.FocusedRowHandle);
        }
        

        #region 重写
        protected override ManagerForm.ManagerTypeEnum? ManagerType
        {
            get
            {
                return ManagerForm.ManagerTypeEnum.MT_Ration;
            }
        }
        /// <summary>
        /// 返回GridView绑定的数据源（可以直接修改）
        /// </summary>
        [Browsable(false)]
        internal DataTable GetDataTable()
        {
            return DataSource;
        }

        protected override ViewEnum CurViewEnum
        {
            get { return ViewEnum.EnumRation; }
        }

        protected override List<ColumnInfo> GetColumnInfo()
        {
            List<ColumnInfo> vc = new List<ColumnInfo>();
            vc.Add(new ColumnInfo("定额编号", 90));
            vc.Add(new ColumnInfo("条目名称", 200));
            AddColumnInfoRange(vc, "单位", "技术参数", "技工工日", "普工工日");
            vc.Add(new ColumnInfo("显示", 50));
            vc.Add(new ColumnInfo("拆除不保留关联机械", 150));
            return vc;
        }

        protected override void DoDragChange(DataRow dr, TreeNode tn)
        {
            DoRationDragChange(dr, tn);
        }
        /// <summary>
        /// Copies the drop target's hierarchy IDs into the row. When the parent is a section, tn is
        /// a subsection: 小节ID is tn, 节ID its parent, 章ID the grandparent and 手册ID the
        /// great-grandparent. Otherwise tn is a section: 节ID and 小节ID both take its ID, 章ID takes
        /// the parent and 手册ID the grandparent. A Tag that is not RationTypeData makes the casts
        /// throw.
        /// </summary>
        public static void DoRationDragChange(DataRow dr, TreeNode tn)
        {
            dr.BeginEdit();
            TreeTool.RationTypeData parentData = tn.Parent.Tag as TreeTool.RationTypeData;
            if (parentData.IsSection)
            {
                dr["小节ID"] = ((TreeTool.RationTypeData)tn.Tag).ID;
                dr["节ID"] = parentData.ID;
                dr["章ID"] = ((TreeTool.RationTypeData)tn.Parent.Parent.Tag).ID;
                dr["手册ID"] = ((TreeTool.RationTypeData)tn.Parent.Parent.Parent.Tag).ID;
            }
            else
            {
                dr["节ID"] = dr["小节ID"] = ((TreeTool.RationTypeData)tn.Tag).ID;
                dr["章ID"] = parentData.ID;
                dr["手册ID"] = ((TreeTool.RationTypeData)tn.Parent.Parent.Tag).ID;
            }
            dr.EndEdit();
        }

        public override void OnTreeNodeTagChanged(TreeNode tn)
        {
            try
            {
                // Detaching the focus handler before refiltering keeps m_drRation from following
                // the focus changes that happen while the filter is applied.
                GridView.BeginUpdate();
                GridView.BeginSelection();
                GridView.ClearSelection();
                if (toolStripButton查看关联信息.Down)
                {
                    GridView.FocusedRowChanged -= GridView_FocusedRowChanged;
                }
                base.OnTreeNodeTagChanged(tn);
                TreeTool.RationTypeData node = SetRationFilter(DataSourceView, tn);
                // New rows are allowed only on leaf nodes that are sections or subsections.
                SetCanAddNew(tn.Nodes.Count == 0 && (node.IsSection || node.IsSubSection));
            }
            catch
            {
                
            }
            finally
            {
                // Moves focus to the first row before updates end, so the rehooked handler below
                // reports that row.
                GridView.GridControl.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.First);

                GridView.EndSelection();
                GridView.EndUpdate();

                if (toolStripButton查看关联信息.Down)
                {
                    GridView.FocusedRowChanged += GridView_FocusedRowChanged;
                    // Called once directly because the focus move happened while the handler was
                    // detached.
                    GridViewFocusedRowChanged(GridView.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// Sets the RowFilter from the node's level and returns the node. Book and chapter nodes
        /// only filter and leave column defaults as the previous selection set them.
        /// </summary>
        public static TreeTool.RationTypeData SetRationFilter(DataView dv, TreeNode tn)
        {
            TreeTool.RationTypeData node = tn.Tag as TreeTool.RationTypeData;
            if (node.IsBook)
            {
                dv.RowFilter = "手册ID=" + node.ID;
            }
            else if (node.IsChapter)
            {
                dv.RowFilter = "章ID=" + node.ID;
            }
            else if (node.IsSection)
            {
                // A leaf section sets defaults matching the non-section branch of
                // DoRationDragChange, with 小节ID equal to 节ID.
                if (tn.Nodes.Count == 0)
                {
                    dv.RowFilter = "节ID=" + node.ID;
                    dv.Table.Columns["手册ID"].DefaultValue = ((TreeTool.RationTypeData)tn.Parent.Parent.Tag).ID;
                    dv.Table.Columns["章ID"].DefaultValue = ((TreeTool.RationTypeData)tn.Parent.Tag).ID;
                    dv.Table.Columns["小节ID"].DefaultValue = dv.Table.Columns["节ID"].DefaultValue = node.ID;
                }
                else
                {
                    // A section with children filters on its children's IDs joined by Or, for
                    // example children 7 and 9 give "节ID=7 Or 节ID=9".
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    foreach (TreeNode tnChild in tn.Nodes)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(" Or ");
                        }
                        TreeTool.RationTypeData childNode = tnChild.Tag as TreeTool.RationTypeData;
                        sb.Append("节ID=" + childNode.ID);
                    }
                    dv.RowFilter = sb.ToString();
                }
            }
            else
            {
                // Any node that is not a book, chapter or section is treated as a subsection, with
                // defaults taken from its three ancestors.
                dv.RowFilter = "小节ID=" + node.ID;
                dv.Table.Columns["手册ID"].DefaultValue = ((TreeTool.RationTypeData)tn.Parent.Parent.Parent.Tag).ID;
                dv.Table.Columns["章ID"].DefaultValue = ((TreeTool.RationTypeData)tn.Parent.Parent.Tag).ID;
                dv.Table.Columns["节ID"].DefaultValue = ((TreeTool.RationTypeData)tn.Parent.Tag).ID;
                dv.Table.Columns["小节ID"].DefaultValue = node.ID;
            }
            return node;
        }




        /// <summary>
        /// 查看关联信息Check状态发生了改变
        /// </summary>
        internal void On查看关联信息CheckedChanged(bool bChecked)
        {
            // Seeding m_drRation with the focused row lets the attached views start from the
            // current row without waiting for a focus change.
            if (bChecked)
            {
                AttachBaseControl.m_drRation = GetDataRow(GridView.FocusedRowHandle);
                GridView.FocusedRowChanged += GridView_FocusedRowChanged;
            }
            else
            {
                GridView.FocusedRowChanged -= GridView_FocusedRowChanged;
            }
            // The sender passed to handlers is the boxed bChecked value, not this control.
            if (查看关联信息CheckedChanged != null)
                查看关联信息CheckedChanged(bChecked, null);
        }

        protected override bool StepExecuteWhenSave
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Checks the table with Check标准定额表 first, then calls AddIF for each listed column, and
        /// leaves the remaining parameters and bAutoReplaceAutoInc to the base class.
        /// </summary>
        protected override bool SetCmdOtherParameter(OleDbCommandGenerator cmd, out bool bAutoReplaceAutoInc)
        {
            CommonTable.Check标准定额表(cmd.Table);//检查数据表
            cmd.AddIF("手册ID");
            cmd.AddIF("节ID");
            cmd.AddIF("章ID");
            cmd.AddIF("条目名称");
            cmd.AddIF("技工工日");
            cmd.AddIF("普工工日");

            cmd.AddIF("夜间增加费");
            return base.SetCmdOtherParameter(cmd, out bAutoReplaceAutoInc);
        }

        protected override bool OnSaveClick()
        {
            // The as-cast yields null, and the call throws, if the parent's RightControl is not a
            // RationControl.
            return (GetParentLibEditControl().RightControl as RationControl).SaveData();
        }

        //------------附属子项

        /// <summary>
        /// 增加附属行
        /// </summary>
        internal void AddAttach(DataRow drOld, DataRow drNew, bool bAddMaterial, bool bAddMachine, bool bAddApparatus)
        {
            (GetParentLibEditControl().RightControl as RationControl).AddAttach(drOld, drNew, bAddMaterial, bAddMachine, bAddApparatus);
        }

        /// <summary>
        /// New rows get 夜间增加费 15 through the default. Loaded rows whose value does not equal boxed
        /// int 0 are set to 0, and AcceptChanges keeps them unmarked, so that reset is not saved as
        /// an edit.
        /// </summary>
        protected override void PreBindData(DataTable dt)
        {
            dt.Columns["夜间增加费"].DefaultValue = 15;
            foreach (DataRow dr in dt.Rows)
            {
                if (!dr["夜间增加费"].Equals(0))
                {
                    dr["夜间增加费"] = 0;
                    dr.AcceptChanges();
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The finalizer path skips the managed cleanup and only calls the base.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // Detached here as well, because the handler may still be attached while the toggle is
            // down.
            GridView.FocusedRowChanged -= GridView_FocusedRowChanged;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
