/*
 * Base for the grids that list the entries attached to one norm item. All instances share the
 * selected norm row in a static field, and its 小节ID and 定额编号 form the filter that picks that
 * item's rows from the attach table. Add copies a library entry into a new attach row for the
 * selected item, refuses duplicate codes and refocuses the new row. Focus changes raise
 * AttachChangeEvent with the focused code. Subclasses supply the grid view and the reload logic
 * through the virtual hooks.
 */
using ObviLix.Controls;
using LANBERIO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Data;

namespace ObviLix.LibManager.Controls
{
    internal class AttachBaseControl : BaseControl
    {
        /// <summary>
        /// Static, so setting it affects every attach control at once; null means no norm item is
        /// selected, and Add then refuses.
        /// </summary>
        public static DataRow m_drRation;
        public LibEditControl m_ctrlLinkedLibEdit;
        protected DataTable m_dtAttach;
        protected bool m_bEnable;
        /// <summary>
        /// Last code reported through AttachChangeEvent; setting it to null makes the next focus
        /// check raise the event again, even for the same row.
        /// </summary>
        protected string m_strOld编码;
        protected ManagerForm.ManagerTypeEnum m_eType;
        private IContainer components = null;
        protected int m_nOldLibSelIndex = -1;
        protected int m_nRationLibID = -1;

        [Description("关联切换")]
        public event EventHandler AttachChangeEvent;

        public AttachBaseControl()
        {
            this.InitializeComponent();
        }

        public virtual void Initial(ManagerForm.ManagerTypeEnum eType, DataTable dtAttach, int nRationLibID, bool bEnable)
        {
            this.m_bEnable = bEnable;
            this.m_dtAttach = dtAttach;
            this.m_eType = eType;
            this.m_nRationLibID = nRationLibID;
        }

        public virtual void PerformData()
        {
        }

        /// <summary>
        /// Builds the row filter for the selected item; for example, 小节ID 12 and 定额编号 A-1 give
        /// "小节ID=12 And 定额编号='A-1'". The -1 form is the same filter AttachControl starts its view
        /// with.
        /// </summary>
        public string GetBaseFilter()
        {
            if (m_drRation == null)
            {
                return "小节ID=-1";
            }
            return "小节ID=" + m_drRation["小节ID"] + " And 定额编号='" + m_drRation["定额编号"].ToString().Replace("'", "''") + "'";
        }

        protected override DataTable DataSource
        {
            get
            {
                return this.m_dtAttach;
            }
        }

        internal DataTable Table
        {
            get
            {
                return this.m_dtAttach;
            }
        }

        /// <summary>
        /// Copies every attach row of drOld's item into new rows that keep 小节ID and all other
        /// values but take drNew's 定额编号; auto-increment columns are left for the table to fill.
        /// </summary>
        public void AddAttach(DataRow drOld, DataRow drNew)
        {
            try
            {
                if (base.GridView != null)
                {
                    // Updates are suspended for the batch, and the finally block resumes them even
                    // when Select or Rows.Add throws.
                    base.GridView.BeginUpdate();
                }
                DataRow[] rowArray = this.m_dtAttach.Select("小节ID=" + drOld["小节ID"] + " And 定额编号='" + drOld["定额编号"].ToString().Replace("'", "''") + "'");
                for (int i = 0; i < rowArray.Length; i++)
                {
                    DataRow newRow = this.m_dtAttach.NewRow();
                    foreach (DataColumn column in this.m_dtAttach.Columns)
                    {
                        if (!column.AutoIncrement)
                        {
                            newRow[column] = rowArray[i][column.ColumnName];
                        }
                    }
                    newRow["定额编号"] = drNew["定额编号"];
                    this.m_dtAttach.Rows.Add(newRow);
                }
            }
            finally
            {
                if (base.GridView != null)
                {
                    base.GridView.EndUpdate();
                }
            }
        }

        protected void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView gridView = this.GridView;
            // A null e means a direct call rather than a grid event, so the currently focused row
            // is used.
            int focusedRowHandle = (e == null) ? gridView.FocusedRowHandle : e.FocusedRowHandle;
            DataRow dataRow = gridView.GetDataRow(focusedRowHandle);
            if (dataRow != null)
            {
                // The event fires only when the focused code differs from the last one reported,
                // so moving between rows with the same code stays silent. The code string is
                // passed as sender and the args are null.
                if (!dataRow["编码"].Equals(this.m_strOld编码))
                {
                    this.m_strOld编码 = dataRow["编码"].ToString();
                    if (this.AttachChangeEvent != null)
                    {
                        this.AttachChangeEvent(this.m_strOld编码, null);
                    }
                }
            }
        }

        protected virtual void SetOtherAddData(DataRow drNew)
        {
        }

        /// <summary>
        /// Returns false without changes when no norm item is selected. With duplicate checking on,
        /// it also returns false when dr's 编码 already appears in the grid's current view.
        /// </summary>
        public bool Add(DataRow dr)
        {
            if (m_drRation == null)
            {
                return false;
            }
            GridView gridView = this.GridView;
            DataView dataSource = gridView.GridControl.DataSource as DataView;
            if (this.GetNeedCheckMultiple())
            {
                for (int i = 0; i < dataSource.Count; i++)
                {
                    if (dataSource[i]["编码"].Equals(dr["编码"]))
                    {
                        base.MessageBox("该编码已加入关联!");
                        return false;
                    }
                }
            }
            try
            {
                gridView.GridControl.BeginUpdate();
                DataRow row = this.m_dtAttach.NewRow();
                // These keys tie the row to the selected item; columns copied from dr below
                // overwrite any value set here or in SetOtherAddData when the names match.
                row["定额编号"] = m_drRation["定额编号"];
                row["小节ID"] = m_drRation["小节ID"];
                this.SetOtherAddData(row);
                // Only fields shown as grid columns and present in both tables are copied.
                foreach (GridColumn column in gridView.Columns)
                {
                    if (row.Table.Columns.Contains(column.FieldName) && dr.Table.Columns.Contains(column.FieldName))
                    {
                        row[column.FieldName] = dr[column.FieldName];
                    }
                }
                // Appends after the current rows: with 3 rows in the grid, the new row gets 索引 4.
                row["索引"] = gridView.RowCount + 1;
                try
                {
                    gridView.BeginSelection();
                    // The handler is detached while the row is added and the view reloaded, so
                    // these steps raise no AttachChangeEvent; the finally block reattaches it.
                    gridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
                    gridView.ClearSelection();
                    this.SetOtherValue(row);
                    this.m_dtAttach.Rows.Add(row);
                    int index;
                    // With duplicate checking on, the view is refiltered and the row is located by
                    // its sort field value; otherwise it is taken to be the last row of the view.
                    if (this.GetNeedCheckMultiple())
                    {
                        this.ReloadAttachInfoEx(false);
                        index = BaseControl.FindIndex(dataSource, row[this.GetSortField()], this.GetSortField());
                    }
                    else
                    {
                        index = dataSource.Count - 1;
                    }
                    // A result of -1 leaves focus and selection as cleared above.
                    if (index != -1)
                    {
                        gridView.FocusedRowHandle = index;
                        gridView.SelectRow(index);
                        gridView.TopRowIndex = index;
                    }
                }
                finally
                {
                    gridView.EndSelection();
                    gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
                }
            }
            finally
            {
                gridView.GridControl.EndUpdate();
                gridView.GridControl.Select();
            }
            return true;
        }

        protected virtual string GetSortField()
        {
            return "编码";
        }

        protected virtual void SetOtherValue(DataRow drNew)
        {
        }

        protected virtual bool GetNeedCheckMultiple()
        {
            return true;
        }

        /// <summary>
        /// The base version only runs CheckEdit; AttachControl also refilters the view and can
        /// re-raise AttachChangeEvent.
        /// </summary>
        protected virtual void ReloadAttachInfoEx(bool bSendCellChange)
        {
            this.CheckEdit();
        }

        /// <summary>
        /// Replaces a cell's displayed text with the value of the same column in the linked
        /// library's row that has the same 编码. That row is found through the library's view sorted
        /// by 编码, and the text is left as it is when no such row exists.
        /// </summary>
        internal void DisplayAttachInfo(GridView gridView, CustomColumnDisplayTextEventArgs e)
        {
            DataRow dataRow = gridView.GetDataRow(e.RowHandle);
            if (dataRow != null)
            {
                DataView rightDataViewSortedBy编码 = this.m_ctrlLinkedLibEdit.GetRightDataViewSortedBy编码();
                int index = rightDataViewSortedBy编码.Find(dataRow["编码"]);
                if (index != -1)
                {
                    e.DisplayText = Convert.ToString(rightDataViewSortedBy编码[index][e.Column.FieldName]);
                }
            }
        }

        protected override bool StepExecuteWhenSave
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Passes 名称, 规格型号 and 单位 to AddRangeIF, makes IID both the auto-increment field and the
        /// key field, sets bAutoReplaceAutoInc to true and returns false.
        /// </summary>
        protected override bool SetCmdOtherParameter(OleDbCommandGenerator cmd, out bool bAutoReplaceAutoInc)
        {
            cmd.AddRangeIF(new string[] { "名称", "规格型号", "单位" });
            cmd.AutoIncField = "IID";
            cmd.SetAutoIncFieldAsPKField();
            bAutoReplaceAutoInc = true;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponents

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
