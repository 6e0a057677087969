/*
 * Grid of ration-code ranges (起始定额编号 - 终止定额编号) for the rows of one 类别. DataSource is a
 * DataTable or a DataView of a library-database table; SaveData writes the changes through
 * FeeQuery.DBHelper (joining the caller's transaction) and lets errors reach the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LANBERIO;

namespace ObviLix.Controls
{
    /// <summary>
    /// Both range columns share one upper-casing text editor, so whatever BaseForm's shared
    /// validating handler does applies equally to start and end codes.
    /// </summary>
    public sealed class RationRangeControl : UserControl
    {
        private IContainer components = null;
        private GridControl gridControl1;
        private GridView gridView1;
        /// <summary>
        /// Kept exactly as the caller gave it, DataTable or DataView, because SaveData looks up
        /// BindingContext with this same object and Table derives the underlying DataTable from it.
        /// </summary>
        private object m_dataSource;

        public RationRangeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataTable或DataView
        /// </summary>
        [Browsable(false)]
        public object DataSource
        {
            get { return m_dataSource; }
            // The grid and the field get the same object, so the grid's binding and the
            // BindingContext entry used in SaveData refer to one source.
            set { this.gridControl1.DataSource = m_dataSource = value; }
        }

        private DataTable Table
        {
            // A DataView gives its Table; anything that is neither a DataView nor a DataTable,
            // null included, gives null, which SaveData and Cancel treat as nothing to do.
            get { return m_dataSource is DataView ? ((DataView)m_dataSource).Table : m_dataSource as DataTable; }
        }

        /// <summary>
        /// 保存修改(异常交给调用者)
        /// </summary>
        public bool SaveData()
        {
            DataTable dt = Table;
            if (dt == null)
                return false;
            // CloseEditor posts the value still in the active cell, and EndCurrentEdit then
            // commits the pending row edit; without both, the last typed value would not be among
            // the table's changes.
            this.gridView1.CloseEditor();
            this.BindingContext[m_dataSource].EndCurrentEdit();
            using (OleDbCommandGenerator cmd = new OleDbCommandGenerator(dt))
            {
                cmd.AutoIncField = "IID";
                cmd.SetAutoIncFieldAsPKField();
                using (DbHelperTransHelper h = new DbHelperTransHelper(FeeQuery.DBHelper))
                {
                    // UseCommit is set only after Execute returns, so an exception leaves it false
                    // when the transaction helper is disposed, and the exception goes on to the
                    // caller.
                    cmd.Execute(h.OleDbTransaction, true, true, false);
                    h.UseCommit = true;
                }
            }
            // False only when there is no table; failures throw rather than return false.
            return true;
        }

        /// <summary>
        /// 放弃修改
        /// </summary>
        public void Cancel()
        {
            // HideEditor drops the in-cell edit instead of posting it; RejectChanges then removes
            // added rows, restores deleted ones and reverts modified values.
            this.gridView1.HideEditor();
            if (Table != null)
                Table.RejectChanges();
        }

        private void repositoryItemTextEdit编号_Validating(object sender, CancelEventArgs e)
        {
            BaseForm.repositoryItemTextEdit_Validating(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            GridColumn col起始 = new GridColumn();
            GridColumn col终止 = new GridColumn();
            RepositoryItemTextEdit repositoryItemTextEdit编号 = new RepositoryItemTextEdit();
            ((ISupportInitialize)(repositoryItemTextEdit编号)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            this.SuspendLayout();
            repositoryItemTextEdit编号.AutoHeight = false;
            repositoryItemTextEdit编号.CharacterCasing = CharacterCasing.Upper;
            repositoryItemTextEdit编号.Name = "repositoryItemTextEdit编号";
            repositoryItemTextEdit编号.Validating += new CancelEventHandler(this.repositoryItemTextEdit编号_Validating);
            col起始.Caption = "起始定额编号";
            col起始.ColumnEdit = repositoryItemTextEdit编号;
            col起始.FieldName = "起始定额编号";
            col起始.Name = "col起始定额编号";
            col起始.Visible = true;
            col起始.VisibleIndex = 0;
            col起始.Width = 150;
            col终止.Caption = "终止定额编号";
            col终止.ColumnEdit = repositoryItemTextEdit编号;
            col终止.FieldName = "终止定额编号";
            col终止.Name = "col终止定额编号";
            col终止.Visible = true;
            col终止.VisibleIndex = 1;
            col终止.Width = 150;
            this.gridView1.Columns.AddRange(new GridColumn[] { col起始, col终止 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemTextEdit编号 });
            this.gridControl1.Size = new Size(393, 298);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.Controls.Add(this.gridControl1);
            this.Name = "RationRangeControl";
            this.Size = new Size(393, 298);
            ((ISupportInitialize)(repositoryItemTextEdit编号)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
