/*
 * Shows, in a banded grid, the rows of a shared coefficient table whose 标志 equals this control's
 * Tag, sorted by 起始编号. New rows get default coefficients chosen by that Tag, and EndEdit pushes
 * pending grid edits into the table.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ObviLix.Controls
{
    internal sealed partial class 新拆更扩系数Control : UserControl
    {
        /// <summary>
        /// This is the filtered view bound to the grid. It is created on Load only at run time and
        /// is disposed with the control.
        /// </summary>
        DataView m_dv = null;

        #region 构造&事件
        public 新拆更扩系数Control()
        {
            InitializeComponent();
        }

        private void 新拆更扩系数Control_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // The Tag is put into the row filter, so only non-deleted rows with a matching 标志
                // appear.
                this.gridControl1.DataSource = this.m_dv =
                    new DataView(CommonTable.T_拆扩更系数表,
                    "标志='" + this.Tag + "'", "起始编号",
                    DataViewRowState.CurrentRows);
            }
        }
        #endregion

        #region 界面相关
        private void repositoryItemTextEdit编号_Validating(object sender, CancelEventArgs e)
        {
            BaseForm.repositoryItemTextEdit_Validating(sender, e);
        }

        public void EndEdit()
        {
            // CloseEditor runs first so the value in the active cell reaches the row before that
            // row's edit is ended.
            this.bandedGridView1.CloseEditor();
            CurrencyManager currency =
                (CurrencyManager)BindingContext[this.gridControl1.DataSource];
            // Setting Position to itself makes the CurrencyManager end the current row edit.
            currency.Position = currency.Position;
        }

        private void bandedGridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            DataRow row = bandedGridView1.GetDataRow(e.RowHandle);
            if (row == null)
            {
                return;
            }
            row.BeginEdit();

            String label = (String)this.Tag;
            decimal fRate_Labor = 1.0M, fRate_Material = 1.0M, fRate_Machine = 1.0M, fRate_Instrument = 1.0M;
            // For example, "CL" gives a material coefficient of 0 and 0.5 for the rest. "KJ" gives
            // 1.1 for all but material, which stays 1.0. "NN" and any other tag keep 1.0 for all
            // four.
            switch (label)
            {
                case "KJ":
                case "GH":
                    fRate_Machine = fRate_Instrument = fRate_Labor = 1.1M;
                    break;
                case "CL":
                case "CB":
                    fRate_Material = 0;
                    fRate_Machine = fRate_Instrument = fRate_Labor = 0.5M;
                    break;
                case "NN":
                    break;
            }
            row["人工系数"] = fRate_Labor;
            row["机械系数"] = fRate_Machine;
            row["材料系数"] = fRate_Material;
            row["仪器仪表系数"] = fRate_Instrument;
            // Setting 标志 to the Tag keeps the new row inside this view's filter.
            row["标志"] = label;
            row.EndEdit();
        }
        #endregion

        #region IDispose
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(disposing);
                return;
            }
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
            // This is reached only when disposing is true, because the other branch returns early.
            if (this.m_dv != null)
                this.m_dv.Dispose();
        }
        #endregion
    }
}
