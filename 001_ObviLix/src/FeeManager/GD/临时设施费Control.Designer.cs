namespace ObviLix.FeeManager.GD
{
    sealed partial class 临时设施费Control
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.textEdit费率 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit费率.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(25, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(506, 24);
            this.label5.TabIndex = 20;
            this.label5.Text = "临时设施费是指施工企业为进行工程施工所必须设置的生活和生产用的临时建筑物、构筑物和其他临时设施费用等。";
            // 
            // textEdit费率
            // 
            this.textEdit费率.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textEdit费率.Location = new System.Drawing.Point(153, 101);
            this.textEdit费率.Name = "textEdit费率";
            this.textEdit费率.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit费率.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit费率.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit费率.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit费率.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit费率.Size = new System.Drawing.Size(75, 20);
            this.textEdit费率.TabIndex = 30;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(28, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 29;
            this.label2.Text = "临时设施费=人工费×";
            // 
            // 临时设施费Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.textEdit费率);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Name = "临时设施费Control";
            this.Size = new System.Drawing.Size(556, 461);
            this.Title = "临时设施费";
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.textEdit费率, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit费率.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit textEdit费率;
        private System.Windows.Forms.Label label2;
    }
}
