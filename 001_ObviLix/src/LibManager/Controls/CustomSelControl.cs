/*
 * Shows attachment rows as a set of numbered classes, one tab per distinct 类索引 value, and each tab
 * hosts a GroupControl bound to the shared attachment table through the same base filter.
 * ReloadAttachInfo rebuilds the tabs from the data. The add and delete events raised by a group
 * add or remove a tab here, and both paths end by renumbering captions and recomputing which
 * delete buttons are enabled. Grid access and new-row defaults go to the group on the selected
 * tab. Groups are disposed with their tabs when the set is rebuilt and when the control is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObviLix.LibManager.Controls
{
     internal sealed class CustomSelControl : AttachBaseControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;

        /// <summary>
        /// Raised with this control as sender when any hosted group raises its own
        /// AllowDeleteEvent, so callers subscribe once here instead of once per tab.
        /// </summary>
        [Description("获得是否允许删除")]
        public event EventHandler AllowDeleteEvent;

        public CustomSelControl()
        {
            InitializeComponent();
        }

        public override void Initial(ManagerForm.ManagerTypeEnum eType, DataTable dtAttach,
            int nLibID, bool bEnable)
        {
            base.Initial(eType, dtAttach, nLibID, bEnable);
        }

        /// <summary>
        /// Captions follow tab position, not the class ID in the group's Tag, so after deleting the
        /// second of three tabs the remaining two read 第1类 and 第2类.
        /// </summary>
        private void ResetPageText()
        {
            for (int i = 0; i < this.xtraTabControl1.TabPages.Count; i++)
            {
                this.xtraTabControl1.TabPages[i].Text = "第" + (i + 1) + "类";
            }
        }

        public override void PerformData()
        {
            ReloadAttachInfo();
        }

        public void ReloadAttachInfo()
        {
            // Existing tabs, including the designer's placeholder page, are torn down first; when
            // m_drRation is null the method returns here and leaves no tabs at all.
            DisposeGroupControl();
            if (AttachBaseControl.m_drRation == null)
                return;

            string strBaseFilter = GetBaseFilter();
            // Sorting on 类索引 puts equal IDs next to each other, so a tab is made only when the ID
            // changes; rows with IDs 1, 1, 3 give two tabs tagged 1 and 3.
            using (DataView dv = new DataView(m_dtAttach, strBaseFilter, "类索引", DataViewRowState.CurrentRows))
            {
                int nLastID = 0;
                for (int i = 0; i < dv.Count; i++)
                {
                    int nTempID = (int)dv[i]["类索引"];
                    if (i == 0 || nLastID != nTempID)
                    {
                        nLastID = nTempID;
                        AddNewType(nLastID, strBaseFilter);
                    }
                }
            }
            // With no matching rows one empty class tagged 1 is created, so a reload that passes
            // the null check leaves at least one tab.
            if (this.xtraTabControl1.TabPages.Count == 0)
            {
                AddNewType(1, strBaseFilter);
            }

            ResetPageText();
            ResetDeleteOwnButton();
        }

        /// <summary>
        /// 销毁所有Xtra页面
        /// </summary>
        private void DisposeGroupControl()
        {
            // Pages are copied out before both collections are cleared so they can still be
            // reached and disposed afterwards; each hosted group is disposed before its page.
            if (this.xtraTabControl1.TabPages.Count > 0)
            {
                List<DevExpress.XtraTab.XtraTabPage> listPreTemp = new List<DevExpress.XtraTab.XtraTabPage>();
                foreach (DevExpress.XtraTab.XtraTabPage page in this.xtraTabControl1.TabPages)
                {
                    listPreTemp.Add(page);
                }

                this.xtraTabControl1.TabPages.Clear();
                this.xtraTabControl1.Controls.Clear();

                foreach (DevExpress.XtraTab.XtraTabPage page in listPreTemp)
                {
                    GroupControl group = GetGroupControl(page);
                    if (group != null)
                    {
                        group.Dispose();
                    }
                    page.Dispose();
                }
                listPreTemp.Clear();
            }
        }

        /// <summary>
        /// Tag holds the class ID and is set before Initial runs; the group is wired to this
        /// control's handlers, shares its DBHelper, and is docked into a new page added to both
        /// Controls and TabPages.
        /// </summary>
        private void AddNewType(int nTypeID, string strBaseFilter)
        {
            GroupControl group = new GroupControl();
            group.AllowDeleteEvent += new EventHandler(GroupControl_AllowDeleteEvent);
            group.Tag = nTypeID;
            group.Initial(m_bEnable, m_dtAttach, strBaseFilter);
            group.AddEvent += new EventHandler(tabPage_AddEvent);
            group.DeleteEvent += new EventHandler(tabPage_DeleteEvent);
            group.groupGridControl1.MainGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView_FocusedRowChanged);
            group.groupGridControl1.DBHelper = this.DBHelper;
            group.Dock = DockStyle.Fill;

            DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabControl1.Controls.Add(page);
            this.xtraTabControl1.TabPages.Add(page);
            page.Controls.Add(group);
        }

        private void tabPage_AddEvent(object sender, EventArgs e)
        {
            // A new class is refused while any class has no items; otherwise its ID is one more
            // than the largest absolute Tag, so tags 1 and 3 give a new class 4.
            int nTempMax = 0;
            foreach (DevExpress.XtraTab.XtraTabPage xtpTemp in this.xtraTabControl1.TabPages)
            {
                GroupControl gcTemp = GetGroupControl(xtpTemp);
                if (!gcTemp.HasItems())
                {
                    MessageBox("当前有空类，不能加入新类!");
                    return;
                }
                nTempMax = Math.Max(nTempMax, Math.Abs((int)gcTemp.Tag));
            }
            AddNewType(nTempMax + 1, GetBaseFilter());
            ResetDeleteOwnButton(); 
            ResetPageText();
        }

        private void tabPage_DeleteEvent(object sender, EventArgs e)
        {
            // Only a GroupControl sender is handled; its parent page is removed from both
            // collections, mirroring how AddNewType added it.
            GroupControl gc = sender as GroupControl;
            if (gc != null)
            {
                DevExpress.XtraTab.XtraTabPage page = gc.Parent as DevExpress.XtraTab.XtraTabPage;
                this.xtraTabControl1.TabPages.Remove(page);
                this.xtraTabControl1.Controls.Remove(page);

                ResetDeleteOwnButton();
                ResetPageText();
            }
        }
        private void GroupControl_AllowDeleteEvent(object sender, EventArgs e)
        {
            if (this.AllowDeleteEvent != null)
            {
                AllowDeleteEvent(this, e);
            }
        }

        private GroupControl GetGroupControl(int nIndex)
        {
            return GetGroupControl(this.xtraTabControl1.TabPages[nIndex]);
        }

        private GroupControl GetGroupControl(DevExpress.XtraTab.XtraTabPage page)
        {
            if (page.Controls.Count == 0)
                return null;
            return page.Controls[0] as GroupControl;
        }

        private void ResetDeleteOwnButton()
        {
            // Delete buttons stay disabled when editing is off or only one class remains, so the
            // last class cannot be removed.
            bool bEnable = this.m_bEnable && this.xtraTabControl1.TabPages.Count > 1;

            foreach (DevExpress.XtraTab.XtraTabPage page in this.xtraTabControl1.TabPages)
            {
                GroupControl gc = GetGroupControl(page);
                gc.buttonDelOwn.Enabled = bEnable;
            }
        }

        protected override string GetSortField()
        {
            return "组索引";
        }

        protected override bool GetNeedCheckMultiple()
        {
            return false;
        }

        public override void CheckEdit()
        {
            foreach (DevExpress.XtraTab.XtraTabPage page in this.xtraTabControl1.TabPages)
            {
                GroupControl gc = GetGroupControl(page);
                if (gc != null)
                {
                    gc.groupGridControl1.CheckEdit();
                }
            }
        }

        protected override DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get
            {
                // Resolved on each access from the selected tab, so base-class grid operations act
                // on the class currently shown; the selected page must host a group.
                return GetGroupControl(xtraTabControl1.SelectedTabPage).groupGridControl1.MainGridView;
            }
        }

        protected override void SetOtherAddData(DataRow drNew)
        {
            GetGroupControl(xtraTabControl1.SelectedTabPage).SetOtherValue(drNew);
        }

        /// <summary>
        /// On the finalizer path only the base is called; on an explicit dispose the designer
        /// components and the base go first, then the remaining groups and pages.
        /// </summary>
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
            this.DisposeGroupControl();
        }

        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            DevExpress.XtraTab.XtraTabPage xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Controls.Add(xtraTabPage1);
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.Location = new Point(0, 0);
            this.xtraTabControl1.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = xtraTabPage1;
            this.xtraTabControl1.Size = new Size(695, 244);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1 });
            this.xtraTabControl1.Text = "xtraTabControl1";
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new Size(670, 238);
            xtraTabPage1.Text = "xtraTabPage1";
            // 
            // CustomSelControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "CustomSelControl";
            this.Size = new Size(695, 244);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }


}
