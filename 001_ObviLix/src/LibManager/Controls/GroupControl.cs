/*
 * Edits the rows of one class within a group table. Tag holds an int class index whose sign shows
 * whether several groups may be checked at once. Initial builds m_dv from the given table,
 * filtered by the base filter and 类索引 = Tag and sorted by 组索引, and binds it to the embedded
 * GroupGridControl. Each button handler then deletes rows or rewrites 组索引 values inside
 * BeginUpdate/EndUpdate and calls ResetRowColumn to renumber the groups. Handlers that use m_dv do
 * nothing until Initial has run. Adding or deleting a class, and the permission to delete rows,
 * are handed to subscribers through events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObviLix.LibManager.Controls {
    /// <summary>
    /// Group界面 
    /// </summary>
    internal sealed partial class GroupControl : UserControl {
        /// <summary>
        /// 组索引和类索引的基本过滤{组索引=一定值&类索引=一定值}
        /// </summary>
        private string m_strBaseFilter;

        /// <summary>
        /// 视图
        /// </summary>
        private DataView m_dv;

        #region -------------------------事件--------------------------
        /// <summary>
        /// 当需要删除类时产生的事件
        /// </summary>
        [Category("GroupControlTabPage")]
        [Description("删除类事件")]
        public event EventHandler DeleteEvent;

        /// <summary>
        /// 当需要新添加一类时产生的事件
        /// </summary>
        [Category("GroupControlTabPage")]
        [Description("新加类事件")]
        public event EventHandler AddEvent;

        /// <summary>
        /// 当需要获得删除条件是产生的事件
        /// </summary>
        [Category("GroupControlTabPage")]
        [Description("获得是否允许删除")]
        public event EventHandler AllowDeleteEvent;
        #endregion

        /// <summary>
        /// Group界面 
        /// </summary>
        public GroupControl() {
            // InitializeComponent must run first because it creates groupGridControl1; the two
            // subscriptions let the grid obtain its data view and its delete permission from this
            // control.
            InitializeComponent();

            groupGridControl1.CallbackDataViewEvent += this.groupGridControl1_CallbackDataViewEvent;
            groupGridControl1.AllowDeleteEvent += this.groupGridControl1_AllowDeleteEvent;
        }

        /// <summary>
        /// 当需要审查是否允许删除该行时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupGridControl1_AllowDeleteEvent(object sender, EventArgs e) {

            // The grid's args object is passed on as is, so a value a subscriber sets on it is
            // seen by the grid; with no subscriber it stays unchanged.
            if (AllowDeleteEvent != null) {
                this.AllowDeleteEvent(this, e);
            }
        }

        /// <summary>
        /// 删除一些行
        /// </summary>
        private void Delete() {
            // Handles are turned into DataRow references before any row is deleted, because a
            // deleted row leaves the CurrentRows view and shifts the handles of the rows after it.
            int[] rowhandles = groupGridControl1.MainGridView.GetSelectedRows();
            if (rowhandles == null || rowhandles.Length == 0) {
                return;
            }
            // The try/finally ensures EndUpdate always runs, so the grid repaints once after all
            // deletions even if one of them throws.
            try {
                groupGridControl1.MainGridView.GridControl.BeginUpdate();

                List<DataRow> list = new List<DataRow>(rowhandles.Length);
                foreach (int handle in rowhandles) {
                    DataRow dr = groupGridControl1.MainGridView.GetDataRow(handle);
                    if (dr != null) {
                        list.Add(dr);
                    }
                }

                foreach (DataRow dr in list) {
                    dr.Delete();
                }
            }
            finally {
                groupGridControl1.MainGridView.GridControl.EndUpdate();
            }
        }

        #region -------------------重载GroupGridControl回调函数-------------
        /// <summary>
        /// 当Grid需要重载数据时由Grid调用的函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupGridControl1_CallbackDataViewEvent(object sender, AttachGridControl.CallbackDataViewArgs e) {
            // Built anew on each call over the whole table with only the base filter, so unlike
            // m_dv it spans every class index and is unsorted; m_dv must already exist, so Initial
            // has to run first.
            e.DataView = new DataView(m_dv.Table, m_strBaseFilter, null, m_dv.RowStateFilter);
        }
        #endregion -------------------重载GroupGridControl回调函数-------------

        /// <summary>
        /// 用列表项进行初始化
        /// </summary>
        /// <param name="bEdit">是否可以编辑</param>
        /// <param name="dtTable">用于构建数据视图的数据表</param>
        /// <param name="strBaseFilter">基本过滤条件</param>
        public void Initial(bool bEdit, DataTable dtTable, string strBaseFilter) {
            // Every editing control follows bEdit; when it is false the grid is also made
            // read-only below.
            buttonSingleGroup.Enabled 
            = buttonRefresh.Enabled 
            = buttonDelOwn.Enabled 
            = buttonDel.Enabled
            = buttonAddType.Enabled
            = checkBoxRadio.Enabled 
            = buttonCombine.Enabled
            = bEdit;            //设置各按钮的状态

            // Initial may be called again; the previous view is disposed before a new one replaces
            // it.
            if (m_dv != null) {
                m_dv.Dispose();
            }
            m_strBaseFilter = strBaseFilter;
            // Tag must hold a boxed int, since it is cast to int below; for Tag -3 the filter ends
            // in 类索引=-3.
            m_dv = new DataView(dtTable,
                string.Format("{0} And 类索引={1}", m_strBaseFilter, this.Tag),
                "组索引",
                DataViewRowState.CurrentRows);

            // A handler attached by an earlier Initial is detached before Checked is set, so this
            // assignment does not flip the class sign and the handler is attached at most once.
            checkBoxRadio.CheckedChanged -= new EventHandler(checkBoxRadio_CheckedChanged);
            // With no rows the box is unchecked whatever the sign; otherwise a negative class
            // index means checked.
            if (m_dv.Count == 0) {
                checkBoxRadio.Checked = false;
            }
            else {
                checkBoxRadio.Checked = (int)this.Tag < 0;
            }

            // The view sort must equal the grid's group field, because ResetRowColumn and
            // GetColors walk the view in order and expect rows of one group to be adjacent.
            m_dv.Sort = groupGridControl1.GroupField;
            // Stops rows from being appended through this view.
            m_dv.AllowNew = false;
            if (!bEdit) {
                //如果不是当前类，则只读
                groupGridControl1.SetReadOnly();
            }
            else {
                // The handler is attached only in edit mode, after Checked has been set above, so
                // the initial assignment does not flip the class sign.
                checkBoxRadio.CheckedChanged += new EventHandler(checkBoxRadio_CheckedChanged);
            }
            groupGridControl1.SetNoMoveDownUp();

            //设置数据视图
            this.groupGridControl1.GridControl.DataSource = m_dv;
            // Groups are renumbered to 1,2,3... as soon as the view is bound.
            groupGridControl1.ResetRowColumn();
        }

        /// <summary>
        /// 删除当前组
        /// </summary>
        private void buttonDelOwn_Click(object sender, EventArgs e) {
            // Subscribers are told before the rows are removed, and only after the user answers
            // Yes.
            if (XtraMessageBox.Show(this, "真的要删除本类吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                != DialogResult.Yes) {
                return;
            }
            if (DeleteEvent != null) {
                this.DeleteEvent(this, e);
            }

            try {
                groupGridControl1.GridControl.BeginUpdate();
                if (m_dv != null) {
                    // Deleting index 0 repeatedly works because each deleted row leaves the
                    // CurrentRows view and Count drops by one; three rows take three passes.
                    while (m_dv.Count > 0) {
                        m_dv.Delete(0);
                    }
                }
            }
            finally {
                groupGridControl1.GridControl.EndUpdate();
            }
        }

        /// <summary>
        /// 删除选中行
        /// </summary>
        private void buttonDel_Click(object sender, EventArgs e) {
            // With no AllowDeleteEvent subscriber nothing is deleted. AllowDelete starts as true,
            // so a subscriber stops the deletion by setting it to false.
            if (AllowDeleteEvent != null) {
                AttachGridControl.AllowDeleteEventArgs args = new AttachGridControl.AllowDeleteEventArgs();
                this.AllowDeleteEvent(this, args);
                if (!args.AllowDelete) {
                    return;
                }
                // Only the grid's selected rows are deleted, not the whole class.
                Delete();
            }
        }

        /// <summary>
        /// 将选中的合并为同一个组别
        /// </summary>
        private void buttonCombine_Click(object sender, EventArgs e) {
            try {
                groupGridControl1.GridControl.BeginUpdate();

                // CloseEditor commits a cell still being edited before group indexes are
                // rewritten; the early returns below still reach EndUpdate through the finally.
                groupGridControl1.MainGridView.CloseEditor();
                if (m_dv == null) {
                    return;
                }

                List<DataRow> list = new List<DataRow>();
                //获得选中的行
                int[] rowhandles = groupGridControl1.MainGridView.GetSelectedRows();
                if (rowhandles != null) {
                    foreach (int handle in rowhandles) {
                        DataRow dr = groupGridControl1.MainGridView.GetDataRow(handle);
                        if (dr != null) {
                            list.Add(dr);
                        }
                    }   //如果选中了至少一行则执行下面的
                }
                if (list.Count < 1) {
                    XtraMessageBox.Show(this, "请先选择合并项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // For rows A(1), B(2), C(3), D(3) with A and C selected, both get 4; after
                // renumbering in sort order B, D, A, C hold 1, 2, 3, 3.
                int nIndex = GetNewGroupIndex();

                foreach (DataRow dr in list) {
                    dr["组索引"] = nIndex;
                }

                groupGridControl1.ResetRowColumn();
            }
            finally {
                groupGridControl1.GridControl.EndUpdate();
            }
        }

        /// <summary>
        /// 获得新分组索引
        /// </summary>
        /// <returns>新分组索引</returns>
        private int GetNewGroupIndex() {
            // Returns one more than the highest real group index in this view, or 1 when there is
            // none; for groups 1, 2, 5 plus ungrouped rows it returns 6.
            int nIndex = 1;
            if (m_dv.Count > 0) {
                //不包含内部元组
                using (DataView dvOwnNoInGroupIndex = new DataView(
                    m_dv.Table,
                    string.Format("{0} And 组索引<>{1}", m_dv.RowFilter, GroupGridControl.NoInGroupIndex),
                    "组索引",
                    m_dv.RowStateFilter)) {
                    if (dvOwnNoInGroupIndex.Count > 0) {
                        // Ungrouped rows are filtered out above, since int.MaxValue plus one would
                        // wrap to a negative number; the temporary view is sorted ascending, so
                        // its last row holds the maximum.
                        nIndex = (int)dvOwnNoInGroupIndex[dvOwnNoInGroupIndex.Count - 1]["组索引"] + 1;
                    }
                }
            }
            return nIndex;
        }

        /// <summary>
        /// 当需要新添加一类时执行的外部事件
        /// </summary>
        private void buttonAddType_Click(object sender, EventArgs e) {
            //触发事件
            if (AddEvent != null) {
                this.AddEvent(this, e);
            }
        }

        /// <summary>
        /// 用于初始化新行
        /// </summary>
        /// <param name="drNew">新行</param>
        public void SetOtherValue(DataRow drNew) {
            // A new row joins the current class with the ungrouped marker, so it sorts last, shows
            // a blank group cell and ResetRowColumn stops before it.
            drNew["类索引"] = this.Tag;
            drNew["组索引"] = GroupGridControl.NoInGroupIndex;
        }

        /// <summary>
        /// 当选中当前元件时执行的函数
        /// </summary>
        private void checkBoxRadio_CheckedChanged(object sender, EventArgs e) {
            if (m_dv == null) {
                return;
            }
            try {
                groupGridControl1.GridControl.BeginUpdate();

                // Negates the class index, e.g. 4 becomes -4, and writes it to every row of the
                // class so the multi-select setting is kept in the data.
                int nType = (int)this.Tag * -1;
                this.Tag = nType;

                // Rows are copied out first because changing 类索引 takes each row out of m_dv's
                // filter while it is being enumerated.
                List<DataRow> list = new List<DataRow>();
                foreach (DataRowView drv in m_dv) {
                    list.Add(drv.Row);
                }
                foreach (DataRow dr in list) {
                    dr["类索引"] = nType;
                }

                ((DataView)this.groupGridControl1.GridControl.DataSource).RowFilter
                    = string.Format("{0} And 类索引={1}", m_strBaseFilter, nType);
            }
            finally {
                groupGridControl1.GridControl.EndUpdate();
            }
        }

        /// <summary>
        /// 是否存在材料(人、机,费用)
        /// </summary>
        /// <returns></returns>
        public bool HasItems() {
            // False before Initial; otherwise whether the current class has any rows in the view.
            if (m_dv == null) {
                return false;
            }
            return m_dv.Count > 0;
        }

        /// <summary>
        /// 依次设定组别为1、2、3...
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e) {
            // Renumbers groups in view order to consecutive values from 1, stopping at the first
            // ungrouped row.
            groupGridControl1.ResetRowColumn();
        }

        private void buttonSingleGroup_Click(object sender, EventArgs e) {
            if (m_dv == null) {
                return;
            }
            try {
                groupGridControl1.GridControl.BeginUpdate();
                // Numbers each row as its own group in current view order, e.g. three rows become
                // 1,2,3. Rows are copied out first because m_dv is sorted by the group field, so
                // each new group index moves its row within m_dv.
                List<DataRow> list = new List<DataRow>();
                foreach (DataRowView drv in m_dv) {
                    list.Add(drv.Row);
                }
                for (int i = 0; i < list.Count; i++) {
                    list[i]["组索引"] = i + 1;
                }
                groupGridControl1.ResetRowColumn();
            }
            finally {
                groupGridControl1.GridControl.EndUpdate();
            }
        }

        #region ----------------销毁函数-------------
        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            // When disposing is false only the base class is cleaned up and the managed members
            // are left alone.
            if (!disposing) {
                base.Dispose(false);
                return;
            }

            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
            // m_dv is disposed after the base class; it is null if Initial was never called.
            if (m_dv != null) {
                m_dv.Dispose();
            }
        }
        #endregion ----------------销毁函数-------------
    }
}
