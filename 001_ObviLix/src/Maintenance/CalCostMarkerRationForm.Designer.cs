namespace ObviLix.Maintenance
{
    partial class CalCostMarkerRationForm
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                this.rationRangeControl1.Dispose();
                this.rationRangeControl2.Dispose();
                this.rationRangeControl3.Dispose();
            } 
			else
			{
				base.Dispose(false);
				return;
			}
			base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.rationRangeControl1 = new ObviLix.Controls.RationRangeControl();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.rationRangeControl2 = new ObviLix.Controls.RationRangeControl();
			this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
			this.rationRangeControl3 = new ObviLix.Controls.RationRangeControl();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			this.xtraTabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// simpleButtonOK
			// 
			this.simpleButtonOK.Location = new System.Drawing.Point(233, 341);
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Location = new System.Drawing.Point(323, 341);
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.Controls.Add(this.xtraTabPage1);
			this.xtraTabControl1.Controls.Add(this.xtraTabPage2);
			this.xtraTabControl1.Controls.Add(this.xtraTabPage3);
			this.xtraTabControl1.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
			this.xtraTabControl1.Location = new System.Drawing.Point(13, 13);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(399, 323);
			this.xtraTabControl1.TabIndex = 0;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
			this.xtraTabControl1.Text = "xtraTabControl1";
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.rationRangeControl1);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(393, 298);
			this.xtraTabPage1.Text = "管道";
			// 
			// rationRangeControl1
			// 
			this.rationRangeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rationRangeControl1.Location = new System.Drawing.Point(0, 0);
			this.rationRangeControl1.Name = "rationRangeControl1";
			this.rationRangeControl1.Size = new System.Drawing.Size(393, 298);
			this.rationRangeControl1.TabIndex = 0;
			this.rationRangeControl1.Tag = "管道";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.rationRangeControl2);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(393, 298);
			this.xtraTabPage2.Text = "电缆";
			// 
			// rationRangeControl2
			// 
			this.rationRangeControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rationRangeControl2.Location = new System.Drawing.Point(0, 0);
			this.rationRangeControl2.Name = "rationRangeControl2";
			this.rationRangeControl2.Size = new System.Drawing.Size(393, 298);
			this.rationRangeControl2.TabIndex = 0;
			this.rationRangeControl2.Tag = "电缆";
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Controls.Add(this.rationRangeControl3);
			this.xtraTabPage3.Name = "xtraTabPage3";
			this.xtraTabPage3.Size = new System.Drawing.Size(393, 298);
			this.xtraTabPage3.Text = "光缆";
			// 
			// rationRangeControl3
			// 
			this.rationRangeControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rationRangeControl3.Location = new System.Drawing.Point(0, 0);
			this.rationRangeControl3.Name = "rationRangeControl3";
			this.rationRangeControl3.Size = new System.Drawing.Size(393, 298);
			this.rationRangeControl3.TabIndex = 0;
			this.rationRangeControl3.Tag = "光缆";
			// 
			// CalCostMarkerRationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.CanSizable = false;
			this.ClientSize = new System.Drawing.Size(424, 380);
			this.Controls.Add(this.xtraTabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "CalCostMarkerRationForm";
			this.Text = "造价指标定额范围维护";
			this.Load += new System.EventHandler(this.CalCostMarkerRationForm_Load);
			this.Controls.SetChildIndex(this.xtraTabControl1, 0);
			this.Controls.SetChildIndex(this.simpleButtonOK, 0);
			this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			this.xtraTabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Controls.RationRangeControl rationRangeControl1;
        private Controls.RationRangeControl rationRangeControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private Controls.RationRangeControl rationRangeControl3;

    }
}
