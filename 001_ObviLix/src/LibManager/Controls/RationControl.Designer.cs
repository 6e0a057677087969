namespace ObviLix.LibManager.Controls
{
    partial class RationControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RationControl));
            this.xtraTabControl材料 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage材料 = new DevExpress.XtraTab.XtraTabPage();
            this.attachControl材料 = new ObviLix.LibManager.Controls.AttachControl();
            this.xtraTabPageX材料 = new DevExpress.XtraTab.XtraTabPage();
            this.customSelControlX材料 = new ObviLix.LibManager.Controls.CustomSelControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.libEditControl材料 = new ObviLix.LibManager.Controls.LibEditControl();
            this.attachControl机械 = new ObviLix.LibManager.Controls.AttachControl();
            this.libEditControl机械 = new ObviLix.LibManager.Controls.LibEditControl();
            this.splitContainerControl3 = new DevExpress.XtraEditors.SplitContainerControl();
            this.attachControl仪器仪表 = new ObviLix.LibManager.Controls.AttachControl();
            this.libEditControl仪器仪表 = new ObviLix.LibManager.Controls.LibEditControl();
            this.splitContainerControl4 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tabPageBottom_材料 = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageBottom_机械 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageTop_定额条目维护 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.rationTopControl1 = new ObviLix.LibManager.Controls.RationTopControl();
            this.tabControlBottom = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageTemp = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageBottom_仪器仪表 = new DevExpress.XtraTab.XtraTabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabPageTop_定额手册章节维护 = new DevExpress.XtraTab.XtraTabPage();
            this.ration手册章节维护Control1 = new ObviLix.LibManager.Controls.Ration手册章节维护Control();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl材料)).BeginInit();
            this.xtraTabControl材料.SuspendLayout();
            this.xtraTabPage材料.SuspendLayout();
            this.xtraTabPageX材料.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).BeginInit();
            this.splitContainerControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl4)).BeginInit();
            this.splitContainerControl4.SuspendLayout();
            this.tabPageBottom_材料.SuspendLayout();
            this.tabPageBottom_机械.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPageTop_定额条目维护.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlBottom)).BeginInit();
            this.tabControlBottom.SuspendLayout();
            this.tabPageBottom_仪器仪表.SuspendLayout();
            this.tabPageTop_定额手册章节维护.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl材料
            // 
            this.xtraTabControl材料.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl材料.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabControl材料.Images = this.imageList1;
            this.xtraTabControl材料.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl材料.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl材料.Name = "xtraTabControl材料";
            this.xtraTabControl材料.SelectedTabPage = this.xtraTabPage材料;
            this.xtraTabControl材料.Size = new System.Drawing.Size(738, 180);
            this.xtraTabControl材料.TabIndex = 0;
            this.xtraTabControl材料.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage材料,
            this.xtraTabPageX材料});
            // 
            // xtraTabPage材料
            // 
            this.xtraTabPage材料.Controls.Add(this.attachControl材料);
            this.xtraTabPage材料.ImageIndex = 6;
            this.xtraTabPage材料.Name = "xtraTabPage材料";
            this.xtraTabPage材料.Size = new System.Drawing.Size(686, 174);
            this.xtraTabPage材料.Text = "确定关联材料";
            // 
            // attachControl材料
            // 
            this.attachControl材料.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachControl材料.Location = new System.Drawing.Point(0, 0);
            this.attachControl材料.Name = "attachControl材料";
            this.attachControl材料.Size = new System.Drawing.Size(686, 174);
            this.attachControl材料.TabIndex = 1;
            this.attachControl材料.AttachChangeEvent += new System.EventHandler(this.attachControl材料_AttachChangeEvent);
            // 
            // xtraTabPageX材料
            // 
            this.xtraTabPageX材料.Controls.Add(this.customSelControlX材料);
            this.xtraTabPageX材料.ImageIndex = 5;
            this.xtraTabPageX材料.Name = "xtraTabPageX材料";
            this.xtraTabPageX材料.Size = new System.Drawing.Size(683, 174);
            this.xtraTabPageX材料.Text = "设计定材料";
            // 
            // customSelControlX材料
            // 
            this.customSelControlX材料.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customSelControlX材料.Location = new System.Drawing.Point(0, 0);
            this.customSelControlX材料.Name = "customSelControlX材料";
            this.customSelControlX材料.Size = new System.Drawing.Size(683, 174);
            this.customSelControlX材料.TabIndex = 3;
            this.customSelControlX材料.AttachChangeEvent += new System.EventHandler(this.attachControl材料_AttachChangeEvent);
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.xtraTabControl材料);
            this.splitContainerControl2.Panel1.Text = "splitContainerControl2_Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.libEditControl材料);
            this.splitContainerControl2.Panel2.Text = "splitContainerControl2_Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(738, 371);
            this.splitContainerControl2.SplitterPosition = 180;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // libEditControl材料
            // 
            this.libEditControl材料.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libEditControl材料.Location = new System.Drawing.Point(0, 0);
            this.libEditControl材料.Name = "libEditControl材料";
            this.libEditControl材料.Size = new System.Drawing.Size(738, 186);
            this.libEditControl材料.TabIndex = 0;
            // 
            // attachControl机械
            // 
            this.attachControl机械.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachControl机械.Location = new System.Drawing.Point(0, 0);
            this.attachControl机械.Name = "attachControl机械";
            this.attachControl机械.Size = new System.Drawing.Size(738, 180);
            this.attachControl机械.TabIndex = 0;
            this.attachControl机械.AttachChangeEvent += new System.EventHandler(this.attachControl机械_AttachChangeEvent);
            // 
            // libEditControl机械
            // 
            this.libEditControl机械.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libEditControl机械.Location = new System.Drawing.Point(0, 0);
            this.libEditControl机械.Name = "libEditControl机械";
            this.libEditControl机械.Size = new System.Drawing.Size(738, 186);
            this.libEditControl机械.TabIndex = 1;
            // 
            // splitContainerControl3
            // 
            this.splitContainerControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl3.Horizontal = false;
            this.splitContainerControl3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl3.Name = "splitContainerControl3";
            this.splitContainerControl3.Panel1.Controls.Add(this.attachControl机械);
            this.splitContainerControl3.Panel1.Text = "splitContainerControl2_Panel1";
            this.splitContainerControl3.Panel2.Controls.Add(this.libEditControl机械);
            this.splitContainerControl3.Panel2.Text = "splitContainerControl2_Panel2";
            this.splitContainerControl3.Size = new System.Drawing.Size(738, 371);
            this.splitContainerControl3.SplitterPosition = 180;
            this.splitContainerControl3.TabIndex = 1;
            this.splitContainerControl3.Text = "splitContainerControl3";
            // 
            // attachControl仪器仪表
            // 
            this.attachControl仪器仪表.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachControl仪器仪表.Location = new System.Drawing.Point(0, 0);
            this.attachControl仪器仪表.Name = "attachControl仪器仪表";
            this.attachControl仪器仪表.Size = new System.Drawing.Size(738, 180);
            this.attachControl仪器仪表.TabIndex = 1;
            this.attachControl仪器仪表.AttachChangeEvent += new System.EventHandler(this.attachControl仪器仪表_AttachChangeEvent);
            // 
            // libEditControl仪器仪表
            // 
            this.libEditControl仪器仪表.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libEditControl仪器仪表.Location = new System.Drawing.Point(0, 0);
            this.libEditControl仪器仪表.Name = "libEditControl仪器仪表";
            this.libEditControl仪器仪表.Size = new System.Drawing.Size(738, 186);
            this.libEditControl仪器仪表.TabIndex = 1;
            // 
            // splitContainerControl4
            // 
            this.splitContainerControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl4.Horizontal = false;
            this.splitContainerControl4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl4.Name = "splitContainerControl4";
            this.splitContainerControl4.Panel1.Controls.Add(this.attachControl仪器仪表);
            this.splitContainerControl4.Panel1.Text = "splitContainerControl2_Panel1";
            this.splitContainerControl4.Panel2.Controls.Add(this.libEditControl仪器仪表);
            this.splitContainerControl4.Panel2.Text = "splitContainerControl2_Panel2";
            this.splitContainerControl4.Size = new System.Drawing.Size(738, 371);
            this.splitContainerControl4.SplitterPosition = 180;
            this.splitContainerControl4.TabIndex = 1;
            this.splitContainerControl4.Text = "splitContainerControl4";
            // 
            // tabPageBottom_材料
            // 
            this.tabPageBottom_材料.Controls.Add(this.splitContainerControl2);
            this.tabPageBottom_材料.ImageIndex = 2;
            this.tabPageBottom_材料.Name = "tabPageBottom_材料";
            this.tabPageBottom_材料.Size = new System.Drawing.Size(738, 371);
            this.tabPageBottom_材料.Text = "关联材料";
            // 
            // tabPageBottom_机械
            // 
            this.tabPageBottom_机械.Controls.Add(this.splitContainerControl3);
            this.tabPageBottom_机械.ImageIndex = 3;
            this.tabPageBottom_机械.Name = "tabPageBottom_机械";
            this.tabPageBottom_机械.Size = new System.Drawing.Size(738, 371);
            this.tabPageBottom_机械.Text = "关联机械";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Images = this.imageList1;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "tabControlTop";
            this.xtraTabControl1.SelectedTabPage = this.tabPageTop_定额条目维护;
            this.xtraTabControl1.Size = new System.Drawing.Size(750, 550);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageTop_定额条目维护,
            this.tabPageTop_定额手册章节维护});
            // 
            // tabPageTop_定额条目维护
            // 
            this.tabPageTop_定额条目维护.Controls.Add(this.splitContainerControl1);
            this.tabPageTop_定额条目维护.ImageIndex = 0;
            this.tabPageTop_定额条目维护.Name = "tabPageTop_定额条目维护";
            this.tabPageTop_定额条目维护.Size = new System.Drawing.Size(744, 521);
            this.tabPageTop_定额条目维护.Text = "定额条目维护";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.rationTopControl1);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.tabControlBottom);
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(744, 521);
            this.splitContainerControl1.SplitterPosition = 400;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // rationTopControl1
            // 
            this.rationTopControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rationTopControl1.Location = new System.Drawing.Point(0, 0);
            this.rationTopControl1.Name = "rationTopControl1";
            this.rationTopControl1.Size = new System.Drawing.Size(744, 116);
            this.rationTopControl1.TabIndex = 0;
            this.rationTopControl1.查看关联信息CheckedChanged += new System.EventHandler(this.rationTopControl1_查看关联信息CheckedChanged);
            this.rationTopControl1.当前定额Changed += new System.EventHandler(this.rationTopControl1_当前定额Changed);
            // 
            // tabControlBottom
            // 
            this.tabControlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBottom.Images = this.imageList1;
            this.tabControlBottom.Location = new System.Drawing.Point(0, 0);
            this.tabControlBottom.Name = "tabControlBottom";
            this.tabControlBottom.SelectedTabPage = this.tabPageTemp;
            this.tabControlBottom.Size = new System.Drawing.Size(744, 400);
            this.tabControlBottom.TabIndex = 0;
            this.tabControlBottom.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageTemp,
            this.tabPageBottom_材料,
            this.tabPageBottom_机械,
            this.tabPageBottom_仪器仪表});
            // 
            // tabPageTemp
            // 
            this.tabPageTemp.Name = "tabPageTemp";
            this.tabPageTemp.Size = new System.Drawing.Size(738, 371);
            // 
            // tabPageBottom_仪器仪表
            // 
            this.tabPageBottom_仪器仪表.Controls.Add(this.splitContainerControl4);
            this.tabPageBottom_仪器仪表.ImageIndex = 4;
            this.tabPageBottom_仪器仪表.Name = "tabPageBottom_仪器仪表";
            this.tabPageBottom_仪器仪表.Size = new System.Drawing.Size(738, 371);
            this.tabPageBottom_仪器仪表.Text = "关联仪器仪表";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "484115_bplot301.gif");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "winxfile.ico");
            this.imageList1.Images.SetKeyName(6, "Opera.ico");
            // 
            // tabPageTop_定额手册章节维护
            // 
            this.tabPageTop_定额手册章节维护.Controls.Add(this.ration手册章节维护Control1);
            this.tabPageTop_定额手册章节维护.ImageIndex = 1;
            this.tabPageTop_定额手册章节维护.Name = "tabPageTop_定额手册章节维护";
            this.tabPageTop_定额手册章节维护.Size = new System.Drawing.Size(744, 521);
            this.tabPageTop_定额手册章节维护.Text = "定额手册章节维护";
            // 
            // ration手册章节维护Control1
            // 
            this.ration手册章节维护Control1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ration手册章节维护Control1.Location = new System.Drawing.Point(0, 0);
            this.ration手册章节维护Control1.Name = "ration手册章节维护Control1";
            this.ration手册章节维护Control1.Size = new System.Drawing.Size(744, 521);
            this.ration手册章节维护Control1.TabIndex = 0;
            // 
            // RationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "RationControl";
            this.Size = new System.Drawing.Size(750, 550);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl材料)).EndInit();
            this.xtraTabControl材料.ResumeLayout(false);
            this.xtraTabPage材料.ResumeLayout(false);
            this.xtraTabPageX材料.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).EndInit();
            this.splitContainerControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl4)).EndInit();
            this.splitContainerControl4.ResumeLayout(false);
            this.tabPageBottom_材料.ResumeLayout(false);
            this.tabPageBottom_机械.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPageTop_定额条目维护.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlBottom)).EndInit();
            this.tabControlBottom.ResumeLayout(false);
            this.tabPageBottom_仪器仪表.ResumeLayout(false);
            this.tabPageTop_定额手册章节维护.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabControl tabControlBottom;
        private DevExpress.XtraTab.XtraTabPage tabPageTemp;
        private RationTopControl rationTopControl1;
        private Ration手册章节维护Control ration手册章节维护Control1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl材料;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage材料;
        private AttachControl attachControl材料;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageX材料;
        private AttachControl attachControl机械;
        private AttachControl attachControl仪器仪表;
        private LibEditControl libEditControl材料;
        private LibEditControl libEditControl机械;
        private LibEditControl libEditControl仪器仪表;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl3;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl4;
        private DevExpress.XtraTab.XtraTabPage tabPageBottom_材料;
        private DevExpress.XtraTab.XtraTabPage tabPageBottom_机械;
        private CustomSelControl customSelControlX材料;
        private DevExpress.XtraTab.XtraTabPage tabPageBottom_仪器仪表;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageTop_定额条目维护;
        private DevExpress.XtraTab.XtraTabPage tabPageTop_定额手册章节维护;
        private System.Windows.Forms.ImageList imageList1;
    }
}
