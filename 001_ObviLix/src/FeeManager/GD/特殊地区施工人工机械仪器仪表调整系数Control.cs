/*
 * Shows the special-region adjustment rows in a grid on a FeeBaseControl page. InitialLoad queries
 * the rows into the inherited m_dt and binds that table to the grid. InitializeComponent lays out
 * three read-only, left-fixed descriptive columns and one editable coefficient column shown with
 * three decimals.
 */
namespace ObviLix.FeeManager.GD
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed class 特殊地区施工人工机械仪器仪表调整系数Control : FeeBaseControl
    {
        private IContainer components;
        private GridControl gridControl特殊地区调增;
        private GridView gridView2;
        private GridColumn gc调整系数;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private GridColumn gc工程类别;
        public 特殊地区施工人工机械仪器仪表调整系数Control()
        {
            this.InitializeComponent();
        }

        protected override void InitialLoad()
        {
            try
            {
                // Loads the rows of one item with only the listed columns. The grid columns bind
                // to 名称, 提示文字, 条件 and 费率值, so each of those must stay in this list.
                this.m_dt = this.QueryItem("人工机械调增量系数", "IID,名称,条件,提示文字,费率值");
                this.gridControl特殊地区调增.DataSource = this.m_dt;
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
            this.gridControl特殊地区调增 = new GridControl();
            this.gridView2 = new GridView();
            this.gc工程类别 = new GridColumn();
            this.gc调整系数 = new GridColumn();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            GridColumn gc名称 = new GridColumn();
            Label label5 = new Label();
            GridColumn gc特殊地区种类 = new GridColumn();
            ((ISupportInitialize) this.gridControl特殊地区调增).BeginInit();
            ((ISupportInitialize) this.gridView2).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit1).BeginInit();
            this.SuspendLayout();
            gc名称.AppearanceCell.BackColor = Color.FromArgb(240, 240, 240);
            gc名称.AppearanceCell.Options.UseBackColor = true;
            gc名称.Caption = "名称";
            gc名称.FieldName = "名称";
            gc名称.Fixed = FixedStyle.Left;
            gc名称.Name = "gc名称";
            gc名称.OptionsColumn.AllowEdit = false;
            gc名称.OptionsColumn.AllowFocus = false;
            gc名称.OptionsColumn.ReadOnly = true;
            gc名称.Visible = true;
            gc名称.VisibleIndex = 0;
            gc名称.Width = 143;
            label5.AutoSize = true;
            label5.ForeColor = Color.Blue;
            label5.Location = new Point(15, 52);
            label5.Name = "label5";
            label5.Size = new Size(593, 12);
            label5.TabIndex = 17;
            label5.Text = "在高原、高寒、沙漠、沼泽、原始森林等特殊地区施工时，应对人工工日、机械台班和仪器仪表台班进行调整。";
            gc特殊地区种类.AppearanceCell.BackColor = Color.FromArgb(240, 240, 240);
            gc特殊地区种类.AppearanceCell.Options.UseBackColor = true;
            gc特殊地区种类.Caption = "特殊地区种类";
            gc特殊地区种类.FieldName = "条件";
            gc特殊地区种类.Fixed = FixedStyle.Left;
            gc特殊地区种类.Name = "gc特殊地区种类";
            gc特殊地区种类.OptionsColumn.AllowEdit = false;
            gc特殊地区种类.OptionsColumn.AllowFocus = false;
            gc特殊地区种类.Visible = true;
            gc特殊地区种类.VisibleIndex = 2;
            gc特殊地区种类.Width = 222;
            this.gridControl特殊地区调增.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.gridControl特殊地区调增.EmbeddedNavigator.Name = "";
            this.gridControl特殊地区调增.Location = new Point(17, 73);
            this.gridControl特殊地区调增.MainView = this.gridView2;
            this.gridControl特殊地区调增.Name = "gridControl特殊地区调增";
            this.gridControl特殊地区调增.RepositoryItems.AddRange(new 
                RepositoryItem[] { this.repositoryItemTextEdit1 });
            this.gridControl特殊地区调增.Size = new Size(575, 409);
            this.gridControl特殊地区调增.TabIndex = 13;
            this.gridControl特殊地区调增.ViewCollection.AddRange(new BaseView[] { this.gridView2 });
            this.gridView2.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView2.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridView2.Columns.AddRange(new GridColumn[] { gc名称, this.gc工程类别, gc特殊地区种类, this.gc调整系数 });
            this.gridView2.FixedLineWidth = 1;
            this.gridView2.GridControl = this.gridControl特殊地区调增;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsCustomization.AllowSort = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsView.AllowCellMerge = true;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gc调整系数.Caption = "调整系数";
            this.gc调整系数.ColumnEdit = this.repositoryItemTextEdit1;
            this.gc调整系数.FieldName = "费率值";
            this.gc调整系数.Name = "gc调整系数";
            this.gc调整系数.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.gc调整系数.Visible = true;
            this.gc调整系数.VisibleIndex = 3;
            this.gc调整系数.Width = 76;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.DisplayFormat.FormatString = "F3";
            this.repositoryItemTextEdit1.DisplayFormat.FormatType = FormatType.Numeric;
            this.repositoryItemTextEdit1.Mask.EditMask = "F3";
            this.repositoryItemTextEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.gc工程类别.AppearanceCell.BackColor = Color.FromArgb(240, 240, 240);
            this.gc工程类别.AppearanceCell.Options.UseBackColor = true;
            this.gc工程类别.Caption = "工程类别";
            this.gc工程类别.FieldName = "提示文字";
            this.gc工程类别.Fixed = FixedStyle.Left;
            this.gc工程类别.Name = "gc工程类别";
            this.gc工程类别.OptionsColumn.AllowEdit = false;
            this.gc工程类别.OptionsColumn.AllowFocus = false;
            this.gc工程类别.OptionsColumn.ReadOnly = true;
            this.gc工程类别.Visible = true;
            this.gc工程类别.VisibleIndex = 1;
            this.gc工程类别.Width = 150;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.Controls.Add(label5);
            this.Controls.Add(this.gridControl特殊地区调增);
            this.Name = "特殊地区施工人工机械仪器仪表调整系数Control";
            this.Size = new Size(605, 496);
            this.Title = "人工机械仪器仪表调整系数";
            this.Controls.SetChildIndex(this.gridControl特殊地区调增, 0);
            this.Controls.SetChildIndex(label5, 0);
            ((ISupportInitialize) this.gridControl特殊地区调增).EndInit();
            ((ISupportInitialize) this.gridView2).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
