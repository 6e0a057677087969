/*
 * Shows contingency fee rates per project main type and subtype in an editable grid. InitialLoad
 * fills the inherited m_dt through Create工程大类DataTable and binds it. InitializeComponent defines
 * two read-only, left-fixed type columns and an editable rate column.
 */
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

    internal sealed class 预备费Control : FeeBaseControl
    {
        private IContainer components;
        private GridControl gridControl1;
        private GridView gridView1;
        /// <summary>
        /// Editor for the rate column. Its numeric mask and display format both use a percent
        /// pattern, so a stored 0.02 appears as 2.00%, shown with two to seven decimals.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit1;

        public 预备费Control()
        {
            this.InitializeComponent();
        }

        protected override void InitialLoad()
        {
            try
            {
                // Fills m_dt, which is bound right after, so the grid gets its data only when
                // this succeeds.
                this.Create工程大类DataTable("预备费费率", "预备费");
                this.gridControl1.DataSource = this.m_dt;
            }
            catch (Exception exception)
            {
                this.ExceptionMessageBox(7001, exception);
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
            GridColumn gridColumn1 = new GridColumn();
            GridColumn gc名称 = new GridColumn();
            GridColumn gc费率 = new GridColumn();
            ((ISupportInitialize) this.repositoryItemTextEdit1).BeginInit();
            ((ISupportInitialize) this.gridControl1).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            this.SuspendLayout();
            label2.AutoSize = true;
            label2.ForeColor = Color.Blue;
            label2.Location = new Point(25, 50);
            label2.Name = "label2";
            label2.Size = new Size(491, 36);
            label2.TabIndex = 20;
            label2.Text = "按规定，通信建设工程的预备费费率可以在一定范围内浮动。　设备安装工程为1.0%~3.0%；\r\n通信线路工程为1.5%~4.0%；通信管道工程为3.0%~5.0%。下表中的费率是默认费率，编制\r\n概预算时，可以自行调整。";
            label2.Visible = false;
            gridColumn1.AppearanceCell.BackColor = Color.FromArgb(240, 240, 240);
            gridColumn1.AppearanceCell.Options.UseBackColor = true;
            gridColumn1.Caption = "工程主类";
            gridColumn1.FieldName = "条件";
            gridColumn1.Fixed = FixedStyle.Left;
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.AllowFocus = false;
            gridColumn1.OptionsColumn.ReadOnly = true;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 150;
            gc名称.AppearanceCell.BackColor = Color.FromArgb(240, 240, 240);
            gc名称.AppearanceCell.Options.UseBackColor = true;
            gc名称.Caption = "工程子类";
            gc名称.FieldName = "提示文字";
            gc名称.Fixed = FixedStyle.Left;
            gc名称.Name = "gc名称";
            gc名称.OptionsColumn.AllowEdit = false;
            gc名称.OptionsColumn.AllowFocus = false;
            gc名称.OptionsColumn.AllowMerge = DefaultBoolean.False;
            gc名称.OptionsColumn.ReadOnly = true;
            gc名称.Visible = true;
            gc名称.VisibleIndex = 1;
            gc名称.Width = 206;
            gc费率.Caption = "费率(%)";
            gc费率.ColumnEdit = this.repositoryItemTextEdit1;
            gc费率.FieldName = "费率值";
            gc费率.Name = "gc费率";
            gc费率.OptionsColumn.AllowMerge = DefaultBoolean.False;
            gc费率.Visible = true;
            gc费率.VisibleIndex = 2;
            gc费率.Width = 73;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.DisplayFormat.FormatString = "#0.00#####%";
            this.repositoryItemTextEdit1.DisplayFormat.FormatType = FormatType.Numeric;
            this.repositoryItemTextEdit1.Mask.EditMask = "#0.00#####%";
            this.repositoryItemTextEdit1.Mask.MaskType = MaskType.Numeric;
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.gridControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new Point(27, 98);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextEdit1 });
            this.gridControl1.Size = new Size(536, 341);
            this.gridControl1.TabIndex = 24;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridView1.Columns.AddRange(new GridColumn[] { gridColumn1, gc名称, gc费率 });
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
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(label2);
            this.Name = "预备费Control";
            this.Size = new Size(700, 464);
            this.Title = "预备费";
            this.Controls.SetChildIndex(label2, 0);
            this.Controls.SetChildIndex(this.gridControl1, 0);
            ((ISupportInitialize) this.repositoryItemTextEdit1).EndInit();
            ((ISupportInitialize) this.gridControl1).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
