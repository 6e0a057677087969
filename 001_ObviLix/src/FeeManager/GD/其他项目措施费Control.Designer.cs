namespace ObviLix.FeeManager.GD
{
    sealed partial class 其他项目措施费Control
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
            System.Windows.Forms.Label label5;
            label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.ForeColor = System.Drawing.Color.Blue;
            label5.Location = new System.Drawing.Point(25, 50);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(473, 33);
            label5.TabIndex = 18;
            label5.Text = "其它项目措施费指依据施工地点或施工过程中现场实际情况所发生的费用。";
            // 
            // 其他项目措施费Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(label5);
            this.Name = "其他项目措施费Control";
            this.Title = "其他项目措施费";
            this.Controls.SetChildIndex(label5, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
