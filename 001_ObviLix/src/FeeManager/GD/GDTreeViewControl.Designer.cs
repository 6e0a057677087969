namespace ObviLix.FeeManager.GD
{
    sealed partial class GDTreeViewControl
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("人工费", 4, 2);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("材料费", 4, 2);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("特殊地区施工人工机械仪器仪表调整系数", 4, 2);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("扩建工程及小工日调整系数", 4, 2);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("安全生产文明施工费", 4, 2);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("临时设施费", 4, 2);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("生产工具用具使用费", 4, 2);
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("施工队伍车辆使用费", 4, 2);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("直接措施费", new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8});
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("水平距离二次倒运费", 4, 2);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("冬雨季施工增加费", 4, 2);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("施工现场检验试验费", 4, 2);
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("施工队伍调遣人数定额表", 4, 2);
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("施工队伍调遣费", 4, 2, new System.Windows.Forms.TreeNode[] {
            treeNode13});
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("停工窝工费", 4, 2);
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("夜间施工增加费", 4, 2);
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("施工用水、电、气等费", 4, 2);
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("其他项目措施费", new System.Windows.Forms.TreeNode[] {
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17});
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("措施费", new System.Windows.Forms.TreeNode[] {
            treeNode9,
            treeNode18});
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("直接费", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode19});
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("规费", 4, 2);
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("企业管理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("间接费", new System.Windows.Forms.TreeNode[] {
            treeNode21,
            treeNode22});
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("利润", 4, 2);
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("税金", 4, 2);
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("建筑安装工程费", new System.Windows.Forms.TreeNode[] {
            treeNode20,
            treeNode23,
            treeNode24,
            treeNode25});
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("设备工器具购置费", 4, 2);
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("工程费", new System.Windows.Forms.TreeNode[] {
            treeNode26,
            treeNode27});
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("建设单位管理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("工程质量监督费", 4, 2);
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("工程建设监理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("招标代理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("工程定额测定费", 4, 2);
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("安全生产费", 4, 2);
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("其他费", 4, 2);
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("工程建设其他费", new System.Windows.Forms.TreeNode[] {
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode32,
            treeNode33,
            treeNode34,
            treeNode35});
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("预备费", 4, 2);
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("广播电视传输网络系统安装工程总费用", new System.Windows.Forms.TreeNode[] {
            treeNode28,
            treeNode36,
            treeNode37});
            this.treeViewLeft = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeViewLeft
            // 
            this.treeViewLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLeft.FullRowSelect = true;
            this.treeViewLeft.HideSelection = false;
            this.treeViewLeft.ItemHeight = 19;
            this.treeViewLeft.Location = new System.Drawing.Point(0, 0);
            this.treeViewLeft.Name = "treeViewLeft";
            treeNode1.ImageIndex = 4;
            treeNode1.Name = "";
            treeNode1.SelectedImageIndex = 2;
            treeNode1.Tag = "GD.人工费Control";
            treeNode1.Text = "人工费";
            treeNode2.ImageIndex = 4;
            treeNode2.Name = "";
            treeNode2.SelectedImageIndex = 2;
            treeNode2.Tag = "材料费Control";
            treeNode2.Text = "材料费";
            treeNode3.ImageIndex = 4;
            treeNode3.Name = "";
            treeNode3.SelectedImageIndex = 2;
            treeNode3.Tag = "GD.特殊地区施工人工机械仪器仪表调整系数Control";
            treeNode3.Text = "特殊地区施工人工机械仪器仪表调整系数";
            treeNode4.ImageIndex = 4;
            treeNode4.Name = "";
            treeNode4.SelectedImageIndex = 2;
            treeNode4.Tag = "GD.扩建工程及线路小工日调整系数Control";
            treeNode4.Text = "扩建工程及小工日调整系数";
            treeNode5.ImageIndex = 4;
            treeNode5.Name = "";
            treeNode5.SelectedImageIndex = 2;
            treeNode5.Tag = "GD.安全生产文明施工费Control";
            treeNode5.Text = "安全生产文明施工费";
            treeNode6.ImageIndex = 4;
            treeNode6.Name = "";
            treeNode6.SelectedImageIndex = 2;
            treeNode6.Tag = "GD.临时设施费Control";
            treeNode6.Text = "临时设施费";
            treeNode7.ImageIndex = 4;
            treeNode7.Name = "";
            treeNode7.SelectedImageIndex = 2;
            treeNode7.Tag = "GD.生产工具用具使用费Control";
            treeNode7.Text = "生产工具用具使用费";
            treeNode8.ImageIndex = 4;
            treeNode8.Name = "";
            treeNode8.SelectedImageIndex = 2;
            treeNode8.Tag = "GD.施工队伍车辆使用费Control";
            treeNode8.Text = "施工队伍车辆使用费";
            treeNode9.Name = "节点0";
            treeNode9.Tag = "GD.直接措施费Control";
            treeNode9.Text = "直接措施费";
            treeNode10.ImageIndex = 4;
            treeNode10.Name = "节点2";
            treeNode10.SelectedImageIndex = 2;
            treeNode10.Tag = "GD.水平距离二次倒运费Control";
            treeNode10.Text = "水平距离二次倒运费";
            treeNode11.ImageIndex = 4;
            treeNode11.Name = "";
            treeNode11.SelectedImageIndex = 2;
            treeNode11.Tag = "GD.冬雨季施工增加费Control";
            treeNode11.Text = "冬雨季施工增加费";
            treeNode12.ImageIndex = 4;
            treeNode12.Name = "节点3";
            treeNode12.SelectedImageIndex = 2;
            treeNode12.Tag = "GD.施工现场检验试验费Control";
            treeNode12.Text = "施工现场检验试验费";
            treeNode13.ImageIndex = 4;
            treeNode13.Name = "";
            treeNode13.SelectedImageIndex = 2;
            treeNode13.Tag = "施工队伍调遣人数定额表Control";
            treeNode13.Text = "施工队伍调遣人数定额表";
            treeNode14.ImageIndex = 4;
            treeNode14.Name = "";
            treeNode14.SelectedImageIndex = 2;
            treeNode14.Tag = "施工队伍调遣费Control";
            treeNode14.Text = "施工队伍调遣费";
            treeNode15.ImageIndex = 4;
            treeNode15.Name = "节点4";
            treeNode15.SelectedImageIndex = 2;
            treeNode15.Tag = "GD.停工窝工费Control";
            treeNode15.Text = "停工窝工费";
            treeNode16.ImageIndex = 4;
            treeNode16.Name = "";
            treeNode16.SelectedImageIndex = 2;
            treeNode16.Tag = "GD.夜间施工增加费Control";
            treeNode16.Text = "夜间施工增加费";
            treeNode17.ImageIndex = 4;
            treeNode17.Name = "";
            treeNode17.SelectedImageIndex = 2;
            treeNode17.Tag = "GD.施工用水电气等费Control";
            treeNode17.Text = "施工用水、电、气等费";
            treeNode18.Name = "节点1";
            treeNode18.Tag = "GD.其他项目措施费Control";
            treeNode18.Text = "其他项目措施费";
            treeNode19.Name = "";
            treeNode19.Tag = "GD.措施费Control";
            treeNode19.Text = "措施费";
            treeNode20.Name = "";
            treeNode20.Tag = "直接费Control";
            treeNode20.Text = "直接费";
            treeNode21.ImageIndex = 4;
            treeNode21.Name = "节点5";
            treeNode21.SelectedImageIndex = 2;
            treeNode21.Tag = "GD.规费Control";
            treeNode21.Text = "规费";
            treeNode22.ImageIndex = 4;
            treeNode22.Name = "";
            treeNode22.SelectedImageIndex = 2;
            treeNode22.Tag = "GD.企业管理费Control";
            treeNode22.Text = "企业管理费";
            treeNode23.Name = "";
            treeNode23.Tag = "GD.间接费Control";
            treeNode23.Text = "间接费";
            treeNode24.ImageIndex = 4;
            treeNode24.Name = "";
            treeNode24.SelectedImageIndex = 2;
            treeNode24.Tag = "GD.利润Control";
            treeNode24.Text = "利润";
            treeNode25.ImageIndex = 4;
            treeNode25.Name = "";
            treeNode25.SelectedImageIndex = 2;
            treeNode25.Tag = "GD.税金Control";
            treeNode25.Text = "税金";
            treeNode26.Name = "";
            treeNode26.Tag = "建筑安装工程费Control";
            treeNode26.Text = "建筑安装工程费";
            treeNode27.ImageIndex = 4;
            treeNode27.Name = "";
            treeNode27.SelectedImageIndex = 2;
            treeNode27.Tag = "设备工器具购置费Control";
            treeNode27.Text = "设备工器具购置费";
            treeNode28.Name = "";
            treeNode28.Tag = "工程费Control";
            treeNode28.Text = "工程费";
            treeNode29.ImageIndex = 4;
            treeNode29.Name = "";
            treeNode29.SelectedImageIndex = 2;
            treeNode29.Tag = "建设单位管理费Control";
            treeNode29.Text = "建设单位管理费";
            treeNode30.ImageIndex = 4;
            treeNode30.Name = "";
            treeNode30.SelectedImageIndex = 2;
            treeNode30.Tag = "工程质量监督费Control";
            treeNode30.Text = "工程质量监督费";
            treeNode31.ImageIndex = 4;
            treeNode31.Name = "";
            treeNode31.SelectedImageIndex = 2;
            treeNode31.Tag = "工程建设监理费Control";
            treeNode31.Text = "工程建设监理费";
            treeNode32.ImageIndex = 4;
            treeNode32.Name = "";
            treeNode32.SelectedImageIndex = 2;
            treeNode32.Tag = "招标代理费Control";
            treeNode32.Text = "招标代理费";
            treeNode33.ImageIndex = 4;
            treeNode33.Name = "";
            treeNode33.SelectedImageIndex = 2;
            treeNode33.Tag = "定额编制测定费Control";
            treeNode33.Text = "工程定额测定费";
            treeNode34.ImageIndex = 4;
            treeNode34.Name = "";
            treeNode34.SelectedImageIndex = 2;
            treeNode34.Tag = "安全生产费Control";
            treeNode34.Text = "安全生产费";
            treeNode35.ImageIndex = 4;
            treeNode35.Name = "";
            treeNode35.SelectedImageIndex = 2;
            treeNode35.Tag = "其他费Control";
            treeNode35.Text = "其他费";
            treeNode36.Name = "";
            treeNode36.Tag = "工程建设其他费Control";
            treeNode36.Text = "工程建设其他费";
            treeNode37.ImageIndex = 4;
            treeNode37.Name = "";
            treeNode37.SelectedImageIndex = 2;
            treeNode37.Tag = "GD.预备费Control";
            treeNode37.Text = "预备费";
            treeNode38.Name = "";
            treeNode38.Tag = "GD.广播电视传输网络系统安装工程总费用Control";
            treeNode38.Text = "广播电视传输网络系统安装工程总费用";
            this.treeViewLeft.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode38});
            this.treeViewLeft.Size = new System.Drawing.Size(604, 608);
            this.treeViewLeft.TabIndex = 1;
            // 
            // GDTreeViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewLeft);
            this.Name = "GDTreeViewControl";
            this.Size = new System.Drawing.Size(604, 608);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeViewLeft;
    }
}
