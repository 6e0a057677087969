/*
 * Shows an editable one-row copy of a ration DataRow in a grid and lets the caller read back the
 * edited row and three checkbox states. Initial must run before the form loads, because the Load
 * handler picks editors for the grid columns that binding m_dt creates. OnOK commits any pending
 * grid edit and then checks the copy's 定额编号. The value must be non-empty and must not already
 * exist in the source table. Only then does the base OK path run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

using LANBERIO;


namespace ObviLix.LibManager
{
    internal sealed partial class AddRationForm : ObviLix.Controls.BaseForm
    {
        /// <summary>
        /// m_dtRation is the caller's table and is only read for the duplicate check. m_dt is a
        /// schema clone holding the single row being edited.
        /// </summary>
        DataTable m_dt, m_dtRation;

        public AddRationForm()
        {
            InitializeComponent();
        }

        [System.ComponentModel.Browsable(false)]
        public GridView GridView
        {
            get { return this.gridView1; }
        }

        private void AddRationForm_Load(object sender, EventArgs e)
        {
            // Only 条目名称, 单位, 备注, 定额编号 and 显示 get named editors. Every other column falls to the
            // numeric calc editor.
            foreach (GridColumn c in this.gridView1.Columns)
            {
                switch (c.FieldName)
                {
                    case "条目名称":
                    case "单位":
                        c.ColumnEdit = this.repositoryItemTextEdit名称;
                        break;
                    case "备注":
                        c.ColumnEdit = this.repositoryItemTextEdit备注;
                        break;
                    case "定额编号":
                        c.ColumnEdit = this.repositoryItemTextEdit编号;
                        break;
                    case "显示":
                        c.ColumnEdit = this.repositoryItemCheckEdit显示;
                        break;
                    default:
                        c.ColumnEdit = this.repositoryItemCalcEdit数字;
                        break;
                }
            }            
        }

        internal void Initial(DataRow dr)
        {
            this.m_dtRation = dr.Table;
            // Clone copies columns but no rows, and ImportRow adds a copy of dr. Edits in the grid
            // therefore never touch the caller's row.
            this.m_dt = this.m_dtRation.Clone();
            this.m_dt.ImportRow(dr);

            this.gridControl1.DataSource = this.m_dt;
        }

        protected override bool OnOK()
        {
            try
            {
                // CloseEditor writes the active cell's text into the row. Re-setting Position ends
                // the bound row's edit, so Rows[0] holds the committed values read below.
                this.gridView1.CloseEditor();

                CurrencyManager cm = (CurrencyManager)this.BindingContext[this.gridView1.DataSource];
                cm.Position = cm.Position;//结束编辑状态
                //检查数据
                string str定额编号 = ((string)m_dt.Rows[0]["定额编号"]).Trim();
                if (str定额编号.Length == 0)
                {
                    this.MessageBox("定额编号不能为空，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Single quotes are doubled for the filter syntax, so A'1 becomes '定额编号='A''1''.
                // Deleted rows are skipped. The source row is in m_dtRation too, so keeping its
                // original number is reported as a duplicate.
                DataRow[] drs = this.m_dtRation.Select("定额编号='" + str定额编号.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
                if (drs != null && drs.Length > 0)
                {
                    this.MessageBox("定额编号:"+str定额编号+"已存在，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                
            }
            finally
            {
                // This runs on success, failure and exceptions alike, putting focus back on the
                // 定额编号 column.
                this.gridControl1.Select();
                this.gridView1.FocusedColumn = this.gridView1.Columns.ColumnByFieldName("定额编号");
            }
            // Marks the copied row unchanged before the dialog closes with OK.
            this.m_dt.AcceptChanges();
            return base.OnOK();
        }

        [System.ComponentModel.Browsable(false)]
        public DataRow ResultDataRow { get { return this.m_dt.Rows[0]; } }
        [System.ComponentModel.Browsable(false)]
        public bool MaterialChecked { get { return this.checkEdit关联材料.Checked; } }
        [System.ComponentModel.Browsable(false)]
        public bool MachineChecked { get { return this.checkEdit关联机械.Checked; } }
        [System.ComponentModel.Browsable(false)]
        public bool ApparatusChecked { get { return this.checkEdit关联仪器仪表.Checked; } }


        /// <summary>
        /// On the finalizer path only base cleanup runs. On explicit disposal the designer
        /// components go first, then the base form, then m_dt.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);

            if (this.m_dt != null) this.m_dt.Dispose();
        }
    }
}
