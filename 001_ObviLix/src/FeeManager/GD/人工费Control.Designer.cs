namespace ObviLix.FeeManager.GD
{
    sealed partial class 人工费Control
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
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label9;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(人工费Control));
            this.textEdit技工费费率 = new DevExpress.XtraEditors.TextEdit();
            label3 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit技工费费率.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.Color.Blue;
            label3.Location = new System.Drawing.Point(22, 222);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(83, 12);
            label3.TabIndex = 13;
            label3.Text = "综合工日单价:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = System.Drawing.Color.Blue;
            label6.Location = new System.Drawing.Point(151, 225);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(59, 12);
            label6.TabIndex = 17;
            label6.Text = "元/工日。";
            // 
            // label9
            // 
            label9.ForeColor = System.Drawing.Color.Blue;
            label9.Location = new System.Drawing.Point(16, 55);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(581, 115);
            label9.TabIndex = 12;
            label9.Text = resources.GetString("label9.Text");
            // 
            // textEdit技工费费率
            // 
            this.textEdit技工费费率.Location = new System.Drawing.Point(105, 219);
            this.textEdit技工费费率.Name = "textEdit技工费费率";
            this.textEdit技工费费率.Properties.Mask.EditMask = "f";
            this.textEdit技工费费率.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit技工费费率.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit技工费费率.Size = new System.Drawing.Size(40, 20);
            this.textEdit技工费费率.TabIndex = 18;
            // 
            // 人工费Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.textEdit技工费费率);
            this.Controls.Add(label6);
            this.Controls.Add(label3);
            this.Controls.Add(label9);
            this.Name = "人工费Control";
            this.Size = new System.Drawing.Size(617, 549);
            this.Title = "通信建设工程人工费";
            this.Controls.SetChildIndex(label9, 0);
            this.Controls.SetChildIndex(label3, 0);
            this.Controls.SetChildIndex(label6, 0);
            this.Controls.SetChildIndex(this.textEdit技工费费率, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit技工费费率.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit textEdit技工费费率;



    }
}
