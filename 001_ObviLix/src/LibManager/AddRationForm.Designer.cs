namespace ObviLix.LibManager
{
    partial class AddRationForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.checkEdit关联仪器仪表 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit关联机械 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit关联材料 = new DevExpress.XtraEditors.CheckEdit();
            this.repositoryItemTextEdit名称 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit编号 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCalcEdit数字 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.repositoryItemTextEdit备注 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit显示 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            DevExpress.XtraEditors.GroupControl groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit关联仪器仪表.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit关联机械.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit关联材料.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit名称)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit数字)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit备注)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit显示)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(468, 127);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(558, 127);
            // 
            // groupControl1
            // 
            groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            groupControl1.Controls.Add(this.checkEdit关联仪器仪表);
            groupControl1.Controls.Add(this.checkEdit关联机械);
            groupControl1.Controls.Add(this.checkEdit关联材料);
            groupControl1.Location = new System.Drawing.Point(14, 103);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(301, 51);
            groupControl1.TabIndex = 1;
            groupControl1.Text = "参考关联属性";
            // 
            // checkEdit关联仪器仪表
            // 
            this.checkEdit关联仪器仪表.EditValue = true;
            this.checkEdit关联仪器仪表.Location = new System.Drawing.Point(188, 24);
            this.checkEdit关联仪器仪表.Name = "checkEdit关联仪器仪表";
            this.checkEdit关联仪器仪表.Properties.Caption = "关联仪器仪表";
            this.checkEdit关联仪器仪表.Size = new System.Drawing.Size(106, 19);
            this.checkEdit关联仪器仪表.TabIndex = 2;
            // 
            // checkEdit关联机械
            // 
            this.checkEdit关联机械.EditValue = true;
            this.checkEdit关联机械.Location = new System.Drawing.Point(97, 24);
            this.checkEdit关联机械.Name = "checkEdit关联机械";
            this.checkEdit关联机械.Properties.Caption = "关联机械";
            this.checkEdit关联机械.Size = new System.Drawing.Size(75, 19);
            this.checkEdit关联机械.TabIndex = 1;
            // 
            // checkEdit关联材料
            // 
            this.checkEdit关联材料.EditValue = true;
            this.checkEdit关联材料.Location = new System.Drawing.Point(7, 24);
            this.checkEdit关联材料.Name = "checkEdit关联材料";
            this.checkEdit关联材料.Properties.Caption = "关联材料";
            this.checkEdit关联材料.Size = new System.Drawing.Size(75, 19);
            this.checkEdit关联材料.TabIndex = 0;
            // 
            // repositoryItemTextEdit名称
            // 
            this.repositoryItemTextEdit名称.AutoHeight = false;
            this.repositoryItemTextEdit名称.Name = "repositoryItemTextEdit名称";
            // 
            // repositoryItemTextEdit编号
            // 
            this.repositoryItemTextEdit编号.AutoHeight = false;
            this.repositoryItemTextEdit编号.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.repositoryItemTextEdit编号.Name = "repositoryItemTextEdit编号";
            // 
            // repositoryItemCalcEdit数字
            // 
            this.repositoryItemCalcEdit数字.AutoHeight = false;
            this.repositoryItemCalcEdit数字.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit数字.DisplayFormat.FormatString = "G0";
            this.repositoryItemCalcEdit数字.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemCalcEdit数字.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemCalcEdit数字.Mask.PlaceHolder = ' ';
            this.repositoryItemCalcEdit数字.Name = "repositoryItemCalcEdit数字";
            this.repositoryItemCalcEdit数字.ShowCloseButton = true;
            // 
            // repositoryItemTextEdit备注
            // 
            this.repositoryItemTextEdit备注.AutoHeight = false;
            this.repositoryItemTextEdit备注.Name = "repositoryItemTextEdit备注";
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(14, 14);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit名称,
            this.repositoryItemTextEdit编号,
            this.repositoryItemCalcEdit数字,
            this.repositoryItemTextEdit备注,
            this.repositoryItemCheckEdit显示});
            this.gridControl1.Size = new System.Drawing.Size(634, 83);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemCheckEdit显示
            // 
            this.repositoryItemCheckEdit显示.AutoHeight = false;
            this.repositoryItemCheckEdit显示.Name = "repositoryItemCheckEdit显示";
            // 
            // AddRationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(659, 166);
            this.Controls.Add(groupControl1);
            this.Controls.Add(this.gridControl1);
            this.MaximumSize = new System.Drawing.Size(1024, 200);
            this.MinimumSize = new System.Drawing.Size(667, 200);
            this.Name = "AddRationForm";
            this.Text = "参考新建定额";
            this.Load += new System.EventHandler(this.AddRationForm_Load);
            this.Controls.SetChildIndex(this.gridControl1, 0);
            this.Controls.SetChildIndex(groupControl1, 0);
            this.Controls.SetChildIndex(this.simpleButtonOK, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit关联仪器仪表.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit关联机械.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit关联材料.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit名称)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit数字)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit备注)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit显示)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.CheckEdit checkEdit关联仪器仪表;
        private DevExpress.XtraEditors.CheckEdit checkEdit关联机械;
        private DevExpress.XtraEditors.CheckEdit checkEdit关联材料;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit名称;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit编号;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit数字;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit备注;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit显示;
    }
}
