namespace ObviLix.FeeManager.GD
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Grid of contingency fee rates per project category; only the rate column is editable.
    /// </summary>
    internal sealed class 预备费Control : FeeBaseControl
    {
        private IContainer components;
        private GridControl gridControl1;
        private GridView gridView1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;

        public 预备费Control()
        {
            this.InitializeComponent();
        }

        protected override void InitialLoad()
        {
            try
            {
                // Fills base.m_dt, which is bound right after, so the grid gets its data only when
                // this succeeds.
                base.Create工程大类DataTable("预备费费率", "预备费");
                this.gridControl1.DataSource = base.m_dt;
            }
            catch (Exception exception)
            {
                // Errors are reported through the base class; the grid then stays unbound.
                base.ExceptionMessageBox(0x1b59, exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            Label label2 = new Label();
            GridColumn column = new GridColumn();
            GridColumn column2 = new GridColumn();
            GridColumn column3 = new GridColumn();
            ((ISupportInitialize) this.repositoryItemTextEdit1).BeginInit();
            ((ISupportInitialize) this.gridControl1).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            base.SuspendLayout();
            label2.AutoSize = true;
            label2.ForeColor = Color.Blue;
            label2.Location = new Point(0x19, 50);
            label2.Name = "label2";
            label2.Size = new Size(0x1eb, 0x24);
            label2.TabIndex = 20;
            label2.Text = "按规定，通信建设工程的预备费费率可以在一定范围内浮动。　设备安装工程为1.0%~3.0%；\r\n通信线路工程为1.5%~4.0%；通信管道工程为3.0%~5.0%。下表中的费率是默认费率，编制\r\n概预算时，可以自行调整。";
            label2.Visible = false;
            column.AppearanceCell.BackColor = Color.FromArgb(240, 240, 240);
            column.AppearanceCell.Options.UseBackColor = true;
            column.Caption = "工程主类";
            column.FieldName = "条件";
            column.Fixed = FixedStyle.Left;
            column.Name = "gridColumn1";
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.AllowFocus = false;
            column.OptionsColumn.ReadOnly = true;
            column.Visible = true;
            column.VisibleIndex = 0;
            column.Width = 150;
            column2.AppearanceCell.BackColor = Color.FromArgb(240, 240, 240);
            column2.AppearanceCell.Options.UseBackColor = true;
            column2.Caption = "工程子类";
            column2.FieldName = "提示文字";
            column2.Fixed = FixedStyle.Left;
            column2.Name = "gc名称";
            column2.OptionsColumn.AllowEdit = false;
            column2.OptionsColumn.AllowFocus = false;
            column2.OptionsColumn.AllowMerge = DefaultBoolean.False;
            column2.OptionsColumn.ReadOnly = true;
            column2.Visible = true;
            column2.VisibleIndex = 1;
            column2.Width = 0xce;
            column3.Caption = "费率(%)";
            column3.ColumnEdit = this.repositoryItemTextEdit1;
            column3.FieldName = "费率值";
            column3.Name = "gc费率";
            column3.OptionsColumn.AllowMerge = DefaultBoolean.False;
            column3.Visible = true;
            column3.VisibleIndex = 2;
            column3.Width = 0x49;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.DisplayFormat.FormatString = "#0.00#####%";
            this.repositoryItemTextEdit1.DisplayFormat.FormatType = FormatType.Numeric;
            this.repositoryItemTextEdit1.Mask.EditMask = "#0.00#####%";
            this.repositoryItemTextEdit1.Mask.MaskType = MaskType.Numeric;
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.gridControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new Point(0x1b, 0x62);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextEdit1 });
            this.gridControl1.Size = new Size(0x218, 0x155);
            this.gridControl1.TabIndex = 0x18;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridView1.Columns.AddRange(new GridColumn[] { column, column2, column3 });
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.AllowCellMerge = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.Controls.Add(this.gridControl1);
            base.Controls.Add(label2);
            base.Name = "预备费Control";
            base.Size = new Size(0x2bc, 0x1d0);
            this.Title = "预备费";
            base.Controls.SetChildIndex(label2, 0);
            base.Controls.SetChildIndex(this.gridControl1, 0);
            ((ISupportInitialize) this.repositoryItemTextEdit1).EndInit();
            ((ISupportInitialize) this.gridControl1).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
