/*
 * Hosts the ration editor: a top grid of rations (rationTopControl1) over a bottom tab panel,
 * where the materials, machines and apparatus attached to each ration are edited next to library
 * pickers, plus a separate chapter-maintenance tab. The top control's DataTable is added to m_ds
 * and linked by (定额编号, 小节ID) relations to every other table there. BindData must run first; it
 * builds those relations and shares one DBHelper with the child controls. The bottom panel is set
 * up once, lazily, by InitialBottom. The disposal of the placeholder tab page marks that setup as
 * done. CheckEdit, Modified and SaveData then fan out to all child controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using LANBERIO;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace ObviLix.LibManager.Controls
{
    sealed partial class RationControl : RightBaseControl
    {
        /// <summary>
        /// Holds the ration table once AddTable关系 appends it, alongside the attachment tables it is
        /// related to; disposed last in Dispose.
        /// </summary>
        LibDataSet m_ds = new LibDataSet();
        public RationControl(): base()
        {
            InitializeComponent();
            // Starts with the bottom attachment panel hidden; the 查看关联信息 toggle reveals it.
            splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
            // The X material grid asks this handler before deleting, so whether a delete goes
            // ahead depends on the top control's CheckNeedDelete.
            customSelControlX材料.AllowDeleteEvent += new EventHandler(customSelControlX材料_AllowDeleteEvent);
        }

        void customSelControlX材料_AllowDeleteEvent(object sender, EventArgs e)
        {
            // The event args must be AllowDeleteEventArgs; any other type makes this cast throw.
            var args = (AttachGridControl.AllowDeleteEventArgs)e;
            args.AllowDelete = rationTopControl1.CheckNeedDelete();
        }

        protected override ManagerForm.ManagerTypeEnum? ManagerType
        {
            get { return ManagerForm.ManagerTypeEnum.MT_Ration; }
        }
        public override string ContentTitle
        {
            get { return "定额手册章节树"; }
        }
        public override bool CheckCanDrag(TreeNode tn)
        {
            if(!base.CheckCanDrag(tn))
                return false;
            // Only nodes whose tag is RationTypeData for a section or subsection may be dragged;
            // untagged or other nodes are refused.
            TreeTool.RationTypeData rTdata = tn.Tag as TreeTool.RationTypeData;
            return (rTdata != null) && (rTdata.IsSection || rTdata.IsSubSection);
        }
        private void AddTable关系()
        {
            // Links the top ration table to each other table in m_ds. It defaults 显示 to true and
            // each child's 定额库ID to the current LibID. Adding a relation makes each child's (定额编号,
            // 小节ID) pair refer to a parent row with the same pair.
            DataTable dt = this.rationTopControl1.GetDataTable();
            m_ds.Tables.Add(dt);
            dt.Columns["显示"].DefaultValue = true;
            DataColumn dc父 = dt.Columns["定额编号"];
            DataColumn dc父Section = dt.Columns["小节ID"];
            DataColumn[] dcArray = new DataColumn[]{dc父,dc父Section};
            foreach (DataTable dt关联 in this.m_ds.Tables)
            {
                // Skips the ration table itself so it is not related to itself.
                if (dt关联 != dt)
                {
                    dt关联.Columns["定额库ID"].DefaultValue = this.LibID;
                    m_ds.Relations.Add(dcArray,
                        new DataColumn[]{dt关联.Columns["定额编号"],
                        dt关联.Columns["小节ID"]});
                }
            }
        }
        private void RemoveTable关系()
        {
            // Undoes AddTable关系. Child constraints are cleared before the relations, and only then
            // is the ration table removed; the Contains check makes a second call do nothing.
            // Errors are shown instead of thrown, so Dispose and RejectAllChanges carry on.
            try
            {
                DataTable dt = this.rationTopControl1.GetDataTable();
                if (m_ds.Tables.Contains(dt.TableName))
                {
                    foreach (DataTable dt关联 in this.m_ds.Tables)
                    {

                        if (dt关联 != dt)
                        {
                            dt关联.Constraints.Clear();
                        }
                    }
                    m_ds.Relations.Clear();
                    m_ds.Tables.Remove(dt);
                }
            }
            catch (Exception E)
            {
                this.MessageBox(E.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            

        }

        /// <summary>
        /// Passes LibID and IsEdit to the top control before its BindData, so the top control binds
        /// with them set. The relations can only be built after that, because they need the bound
        /// table.
        /// </summary>
        public override void BindData()
        {
            this.rationTopControl1.LibID = LibID;
            this.rationTopControl1.IsEdit = IsEdit;
            this.rationTopControl1.BindData();
            AddTable关系();
            this.ration手册章节维护Control1.Enabled = IsEdit;
            this.ration手册章节维护Control1.LibID = LibID;
            this.ration手册章节维护Control1.SetEdit( IsEdit);
            // One chained assignment gives the chapter control, all three attach controls and the
            // X material control the same DBHelper, so SaveData's single transaction covers them.
            this.ration手册章节维护Control1.DBHelper
                = attachControl材料.DBHelper
                = attachControl机械.DBHelper
                = attachControl仪器仪表.DBHelper
                = this.customSelControlX材料.DBHelper 
                = this.DBHelper;
            // In edit mode the attachment tables are loaded and the bottom panel set up at once.
            // The false argument skips the per-ration refresh, and the panel stays hidden.
            if (IsEdit)
            {
                LoadAllRelativeDataTable();
                InitialBottom(false);
            }
        }
        private void LoadAllRelativeDataTable()
        {
            try
            {
                // n reaches 5 on the fifth table and breaks, so only the first four tables in m_ds
                // are queried. The ration table added by AddTable关系 comes after any tables the
                // dataset already held. Each query selects the rows whose 定额库ID equals LibID from
                // the table named by TableName.
                int n = 0;
                foreach (DataTable dt in this.m_ds.Tables)
                {
                    n++;
                    if (n >= 5)
                        break;
                    DBHelper.GetDataTable(dt, string.Format("Select * From {1} Where 定额库ID={0}", LibID , dt.TableName));
                }
            }
            catch (Exception E)
            {
                // On a load failure the relations are torn down before the exception is rethrown
                // to the caller.
                RemoveTable关系();
                throw E;
            }
        }
        private bool Is查看关联信息Showed
        {
            get
            {
                // tabPageTemp is nulled only at the end of InitialBottom's one-time setup, so null
                // means the bottom controls are initialized.
                return this.tabPageTemp == null;
            }
        }

        void rationTopControl1_查看关联信息CheckedChanged(object sender, EventArgs e)
        {
            // The top control raises this event with the boxed checked state as sender, not a
            // control.
            bool bCheck = (bool)sender;
            this.InitialBottom(bCheck);
            this.splitContainerControl1.PanelVisibility = bCheck ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
        }
        private void InitialBottom(bool bCheck)
        {
            // Runs the setup only once. Outside edit mode the attachment tables are loaded here,
            // on first use, rather than in BindData.
            if (!this.Is查看关联信息Showed)
            {
                if (!IsEdit)
                    LoadAllRelativeDataTable();
                attachControl材料.Initial( ManagerForm.ManagerTypeEnum.MT_Material, m_ds.R_定额材料表, LibID, IsEdit);
                attachControl机械.Initial( ManagerForm.ManagerTypeEnum.MT_Machine, m_ds.R_定额机械表, LibID, IsEdit);
                attachControl仪器仪表.Initial( ManagerForm.ManagerTypeEnum.MT_Apparatus, m_ds.R_定额仪器仪表表, LibID, IsEdit);
                this.customSelControlX材料.Initial(ManagerForm.ManagerTypeEnum.MT_Material, m_ds.R_X定额材料表, LibID, IsEdit);

                // The X material page shares the material library editor, so both material attach
                // views drive the same picker.
                attachControl材料.m_ctrlLinkedLibEdit = this.libEditControl材料;
                attachControl机械.m_ctrlLinkedLibEdit = this.libEditControl机械;
                attachControl仪器仪表.m_ctrlLinkedLibEdit = this.libEditControl仪器仪表;
                this.customSelControlX材料.m_ctrlLinkedLibEdit = this.libEditControl材料;

                this.libEditControl材料.InitialInRation( ManagerForm.ManagerTypeEnum.MT_Material, LibID, IsEdit);
                this.libEditControl机械.InitialInRation( ManagerForm.ManagerTypeEnum.MT_Machine, LibID, IsEdit);
                this.libEditControl仪器仪表.InitialInRation( ManagerForm.ManagerTypeEnum.MT_Apparatus, LibID, IsEdit);

                // Double-click-to-attach is wired only in edit mode, so read-only views cannot add
                // rows.
                if (IsEdit)
                {
                    this.libEditControl材料.DblClickGridViewEvent += new EventHandler(libEditControl材料_DblClickGridViewEvent);
                    this.libEditControl机械.DblClickGridViewEvent += new EventHandler(libEditControl机械_DblClickGridViewEvent);
                    this.libEditControl仪器仪表.DblClickGridViewEvent += new EventHandler(libEditControl仪器仪表_DblClickGridViewEvent);
                }
                // Removing the empty placeholder reveals the real tabs. In simple mode the
                // apparatus tab is also dropped.
                this.tabControlBottom.TabPages.Remove(this.tabPageTemp);
                if (LibManagerTool.m_bSimpleType)
                {
                    this.tabControlBottom.TabPages.Remove(this.tabPageBottom_仪器仪表);
                }
                this.tabPageTemp.Dispose();
                this.tabPageTemp = null;
            }
            // When the panel is being shown, the attach views are refreshed for the current
            // ration.
            if (bCheck)
                rationTopControl1_当前定额Changed(this, null);
        }

        void libEditControl仪器仪表_DblClickGridViewEvent(object sender, EventArgs e)
        {
            try
            {
                // The top control's edit check runs before the picked library row is added; a
                // thrown check is shown as a message and nothing is added.
                this.rationTopControl1.CheckEdit();
                attachControl仪器仪表.Add(sender as DataRow);
            }
            catch (Exception ex)
            {
                this.MessageBox(ex.Message);
            }
        }

        void libEditControl机械_DblClickGridViewEvent(object sender, EventArgs e)
        {
            try
            {
                this.rationTopControl1.CheckEdit();
                attachControl机械.Add(sender as DataRow);
            }
            catch (Exception ex)
            {
                this.MessageBox(ex.Message);
            }
        }

        void libEditControl材料_DblClickGridViewEvent(object sender, EventArgs e)
        {
            try
            {
                rationTopControl1.CheckEdit();
                // The material library picker serves two pages, so the row goes to whichever
                // material page is selected.
                if (xtraTabControl材料.SelectedTabPage == xtraTabPageX材料)
                {
                    customSelControlX材料.Add(sender as DataRow);
                }
                else
                {
                    attachControl材料.Add(sender as DataRow);
                }
            }
            catch (Exception ex)
            {
                this.MessageBox(ex.Message);
            }
       }

        void rationTopControl1_当前定额Changed(object sender, EventArgs e)
        {
            // Refreshes all four attach views when the selected ration changes.
            attachControl材料.PerformData();
            attachControl机械.PerformData();
            attachControl仪器仪表.PerformData();
            this.customSelControlX材料.PerformData();

        }
        public override void Perform()
        {
            rationTopControl1.Perform();
        }
        public override void OnDrag(List<DataRow> drList, TreeNode tn)
        {
            rationTopControl1.OnDrag(drList, tn);
        }

        public override void OnTreeNodeTagChanged(TreeNode tn)
        {
            rationTopControl1.OnTreeNodeTagChanged(tn);
            ration手册章节维护Control1.OnTreeNodeTagChanged(tn);
        }

        public override void AcceptAllChanges()
        {
            rationTopControl1.AcceptChanges();
            attachControl材料.AcceptChanges();
            attachControl机械.AcceptChanges();
            attachControl仪器仪表.AcceptChanges();
            customSelControlX材料.AcceptChanges();
            libEditControl材料.AcceptChanges();
            libEditControl机械.AcceptChanges();
            libEditControl仪器仪表.AcceptChanges();

        }
        public override void RejectAllChanges()
        {
            // Drops the relations before rejecting the top table, so the top control's
            // RejectChanges runs with no child constraints on its table.
            RemoveTable关系();
            rationTopControl1.RejectChanges();
        }
        public override void CheckEdit()
        {
            rationTopControl1.CheckEdit();
            // The bottom controls are checked only after InitialBottom has initialized them.
            if (Is查看关联信息Showed)
            {
                attachControl材料.CheckEdit();
                attachControl机械.CheckEdit();
                attachControl仪器仪表.CheckEdit();
                customSelControlX材料.CheckEdit();
                libEditControl材料.CheckEdit();
                libEditControl机械.CheckEdit();
                libEditControl仪器仪表.CheckEdit();
            }
        }
        public override bool Modified
        {
            get
            {
                if (rationTopControl1.Modified)
                {
                    return true;
                }
                // Before the bottom setup, only the top control can report changes.
                if (Is查看关联信息Showed)
                {
                    return attachControl材料.Modified
                        || attachControl机械.Modified
                        || attachControl仪器仪表.Modified
                        || customSelControlX材料.Modified
                        || libEditControl材料.Modified
                        || libEditControl机械.Modified
                        || libEditControl仪器仪表.Modified;
                }
                return false;
            }
        }
        public override bool SaveData()
        {
            try
            {
                // The top control saves first, then the attachments and the library editors.
                // UseCommit is set only after all eight saves return. An exception skips it and
                // RaiseOnSaved, shows message 3004 and returns false.
                using (DbHelperTransHelper tran = new DbHelperTransHelper(DBHelper))
                {
                    rationTopControl1.SaveData();
                    attachControl材料.SaveData();
                    attachControl机械.SaveData();
                    attachControl仪器仪表.SaveData();
                    customSelControlX材料.SaveData();
                    libEditControl材料.SaveData();
                    libEditControl机械.SaveData();
                    libEditControl仪器仪表.SaveData();
                    tran.UseCommit = true;
                }
                RaiseOnSaved();
                return true;
            }
            catch (Exception ex)
            {
                this.ExceptionMessageBox(3004, ex);
            }
            return false;
        }
        private void attachControl材料_AttachChangeEvent(object sender, EventArgs e)
        {
            // The attach views raise this event with the selected code string as sender, and the
            // library picker selects that code. The X material grid also uses this handler.
            this.libEditControl材料.SelectAppointCode(sender as string);
        }

        private void attachControl机械_AttachChangeEvent(object sender, EventArgs e)
        {
            this.libEditControl机械.SelectAppointCode(sender as string);
        }

        private void attachControl仪器仪表_AttachChangeEvent(object sender, EventArgs e)
        {
            this.libEditControl仪器仪表.SelectAppointCode(sender as string);
        }

        internal void AddAttach(DataRow drOld, DataRow drNew,bool bAddMaterial,bool bAddMachine,bool bAddApparatus)
        {
            // Forces the one-time bottom setup and a refresh, so the attach views exist before
            // copying. Then, for each flagged category, attachments go from drOld to drNew; the
            // material flag covers both material pages.
            this.InitialBottom(true);
            if (bAddMaterial)
            {
                attachControl材料.AddAttach(drOld, drNew);
                this.customSelControlX材料.AddAttach(drOld, drNew);
            }
            if (bAddMachine)
            {
                attachControl机械.AddAttach(drOld, drNew);
            }
            if (bAddApparatus)
            {
                attachControl仪器仪表.AddAttach(drOld, drNew);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Relations are removed while the ration table still exists, and m_ds is disposed
                // only after the children and the base control.
                RemoveTable关系();
                this.rationTopControl1.Dispose();
                attachControl材料.Dispose();
                attachControl机械.Dispose();
                attachControl仪器仪表.Dispose();
                this.customSelControlX材料.Dispose();
                this.libEditControl材料.Dispose();
                this.libEditControl机械.Dispose();
                this.libEditControl仪器仪表.Dispose();

                base.Dispose(disposing);
                m_ds.Dispose();
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
