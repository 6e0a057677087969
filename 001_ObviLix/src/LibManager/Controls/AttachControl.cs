/*
 * Concrete attach grid that binds the attach table through a DataView to an inner
 * AttachGridControl and narrows that view to the selected norm item. Initial must run first, since
 * it creates the view and hooks focus tracking. PerformData then refilters for the current item
 * and passes the view to the grid. Deletions in the grid go through a Yes/No confirmation.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ObviLix.LibManager.Controls
{
    internal sealed class AttachControl : AttachBaseControl
    {
        /// <summary>
        /// Starts with the filter "小节ID=-1" and a sort by 索引; ReloadAttachInfoEx replaces the
        /// filter with the selected item's.
        /// </summary>
        private DataView m_dv;
        private IContainer components = null;
        private AttachGridControl attachGridControl1;

        public AttachControl()
        {
            this.InitializeComponent();
        }

        public override void Initial(ManagerForm.ManagerTypeEnum eType, DataTable dtAttach, int nRationLibID, bool bEnable)
        {
            base.Initial(eType, dtAttach, nRationLibID, bEnable);
            GridView gridView = this.GridView;
            gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            // Each entry type clears its own set of columns in the inner grid; any other type
            // leaves all columns in place.
            switch (eType)
            {
                case ManagerForm.ManagerTypeEnum.MT_Machine:
                    this.attachGridControl1.Clear机械Columns();
                    break;
                case ManagerForm.ManagerTypeEnum.MT_Apparatus:
                    this.attachGridControl1.Clear仪器仪表Columns();
                    break;
                case ManagerForm.ManagerTypeEnum.MT_Material:
                    this.attachGridControl1.Clear材料Columns();
                    break;
            }
            if (!bEnable)
            {
                this.attachGridControl1.SetReadOnly();
            }
            // AllowNew is off so the grid cannot create rows itself; rows are added to the table
            // through Add instead.
            this.m_dv = new DataView(this.m_dtAttach, "小节ID=-1", "索引", DataViewRowState.CurrentRows);
            this.m_dv.AllowNew = false;
            gridView.GridControl.DataSource = this.m_dv;
        }

        public override void PerformData()
        {
            this.ReloadAttachInfoEx(true);
            this.attachGridControl1.RowFilterChanged(this.m_dv);
        }

        protected override void ReloadAttachInfoEx(bool bSendCellChange)
        {
            GridView gridView = this.GridView;
            try
            {
                gridView.BeginUpdate();
                gridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
                this.CheckEdit();
                string baseFilter = this.GetBaseFilter();
                // The filter is assigned only when it has changed, since assigning it rebuilds the
                // view.
                if (this.m_dv.RowFilter != baseFilter)
                {
                    this.m_dv.RowFilter = baseFilter;
                }
                // Clearing the remembered code and calling the handler directly with null args
                // makes AttachChangeEvent fire for the focused row even if its code is unchanged.
                // The direct call works even though the handler is detached.
                if (AttachBaseControl.m_drRation != null & bSendCellChange)
                {
                    this.m_strOld编码 = null;
                    this.gridView_FocusedRowChanged(null, null);
                }
            }
            catch (Exception exception)
            {
                // Errors are shown to the user instead of propagated, and the finally block still
                // reattaches the handler and ends the update.
                base.MessageBox(exception.Message);
            }
            finally
            {
                gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
                gridView.EndUpdate();
            }
        }

        internal void TreatAllowDeleteEvent(object sender, EventArgs e)
        {
            AttachGridControl.AllowDeleteEventArgs args = e as AttachGridControl.AllowDeleteEventArgs;
            // Any answer other than Yes cancels the deletion.
            if (base.MessageBox("要删除吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                args.AllowDelete = false;
            }
        }

        private void attachGridControl1_AllowDeleteEvent(object sender, EventArgs e)
        {
            this.TreatAllowDeleteEvent(sender, e);
        }

        protected override GridView GridView
        {
            get
            {
                return this.attachGridControl1.MainGridView;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
            // The view is disposed after the base disposal.
            if (this.m_dv != null)
            {
                this.m_dv.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.attachGridControl1 = new AttachGridControl();
            base.SuspendLayout();
            this.attachGridControl1.Dock = DockStyle.Fill;
            this.attachGridControl1.Location = new System.Drawing.Point(0, 0);
            this.attachGridControl1.Name = "attachGridControl1";
            this.attachGridControl1.Size = new System.Drawing.Size(695, 296);
            this.attachGridControl1.TabIndex = 0;
            this.attachGridControl1.AllowDeleteEvent += new EventHandler(this.attachGridControl1_AllowDeleteEvent);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.Controls.Add(this.attachGridControl1);
            base.Name = "AttachControl";
            base.Size = new System.Drawing.Size(695, 296);
            base.ResumeLayout(false);
        }
    }
}
