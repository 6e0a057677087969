/*
 * Hosts a fee-rate library editor, with a tree of fee items on the left and one editor control on
 * the right, built by reflection from the selected node's Tag. Selecting a node disposes the
 * previous editor, creates the new one and hands it the edit flag, the DBHelper and the library
 * ID. In edit mode, leaving a node or closing the form first runs CheckSave, which can prompt to
 * save and cancel the action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObviLix.Controls;
using DevExpress.XtraEditors;

namespace ObviLix.FeeManager
{
    internal sealed class FeeManagerForm : BaseForm
    {

        /// <summary>
        /// Passed to each editor when it is created, so a later change does not reach the editor
        /// already shown.
        /// </summary>
        private int m_n费率库ID = 1;
        /// <summary>
        /// The only editor in Panel2, or null when the selected node's Tag names no FeeBaseControl
        /// type.
        /// </summary>
        private FeeBaseControl m_ctrlRightFee;
        /// <summary>
        /// Fixed by the constructor; when false, the save button, the save action and the save
        /// prompt all stay inactive.
        /// </summary>
        private bool m_bIsEdit;

        private IContainer components;
        private TreeView treeViewLeft;
        private ImageList imageList1;
        private SplitContainerControl splitContainerControl1;
        private SimpleButton simpleButtonSave;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bIsEdit">是否允许编辑</param>
        public FeeManagerForm(bool bIsEdit)
        {
            InitializeComponent();
            m_bIsEdit = bIsEdit;
            //非编辑状态
            simpleButtonSave.Enabled = m_bIsEdit;
        }

        /// <summary>
        /// 复制节点
        /// </summary>
        /// <param name="tv"></param>
        public void CopyTreeNodes(TreeView tv)
        {
            treeViewLeft.Nodes.Clear();

            // Nodes are gathered first and removed from tv before being added here, because a
            // TreeNode can belong to only one tree; tv ends up empty.
            List<TreeNode> listNodes = new List<TreeNode>();

            foreach (TreeNode node in tv.Nodes)
            {
                listNodes.Add(node);
            }
            //Remove nodes

            tv.Nodes.Clear();

            //Add the nodes back to the TreeView

            foreach (TreeNode node in listNodes)
            {
                treeViewLeft.Nodes.Add(node);
            }

        }


        /// <summary>
        /// 检查是否保存
        /// </summary>
        /// <returns>如果保存,返回true,否则返回false</returns>
        private bool CheckSave()
        {
            try
            {
                // With no editor, or with saving disabled (read-only mode or a branch node), there
                // is nothing to prompt about.
                if (null == m_ctrlRightFee || !simpleButtonSave.Enabled)
                    return true;

                m_ctrlRightFee.CheckEdit();
                if (m_ctrlRightFee.Modified)
                {
                    // Cancel blocks the switch or close, Yes saves, and No lets it proceed,
                    // discarding the edits.
                    DialogResult dr = MessageBox("当前有修改，是否保存?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Cancel)
                        return false;
                    else if (dr == DialogResult.Yes)
                    {
                        // A failed save (its error already shown) leaves the changes unsaved; the switch
                        // or close is then blocked, so the edits stay in the editor.
                        simpleButtonSave_Click(null, null);
                        return !m_ctrlRightFee.Modified;
                    }
                    else
                        return true;
                }
            }
            catch (Exception err)
            {
                // An exception counts as not saved, so the select or close is cancelled.
                MessageBox(err.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Branches can never collapse, so the tree stays fully expanded after Load.
        /// </summary>
        private void treeViewLeft_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            //阻止收缩
            e.Cancel = true;
        }

        /// <summary>
        /// 删除右边控件
        /// </summary>
        private void RemoveRightControl()
        {
            //删除上次显示控件
            if (m_ctrlRightFee != null)
            {
                // Removing and disposing the old editor first keeps at most one editor in Panel2.
                splitContainerControl1.Panel2.Controls.Remove(m_ctrlRightFee);
                m_ctrlRightFee.Dispose();
                m_ctrlRightFee = null;
            }
        }


        private void treeViewLeft_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (!m_bIsEdit)//非编辑模式直接返回true
                return;
            // Cancelling keeps the current node selected, so AfterSelect does not run.
            e.Cancel = !CheckSave();
        }

        private void treeViewLeft_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                RemoveRightControl();

                // The Tag is a type name within ObviLix.FeeManager: Tag 人工费Control gives
                // ObviLix.FeeManager.人工费Control. A missing type or a non-FeeBaseControl yields
                // null and leaves the panel empty.
                string strTypeName = "ObviLix.FeeManager." + (string)e.Node.Tag;
                FeeBaseControl ctrlFee = this.GetType().Assembly.CreateInstance(strTypeName) as FeeBaseControl;

                if (ctrlFee != null)
                {
                    m_ctrlRightFee = ctrlFee;
                    ctrlFee.IsEdit = m_bIsEdit;
                    ctrlFee.DBHelper = ObviLix.FeeQuery.DBHelper;
                    ctrlFee.N_费率库ID = N_费率库ID;
                    ctrlFee.Dock = DockStyle.Fill;
                    splitContainerControl1.Panel2.Controls.Add(ctrlFee);

                }
                // Saving is allowed only on leaf nodes; a branch can show an editor, but its save
                // button stays off.
                if (m_bIsEdit)
                    //可编辑状态
                    simpleButtonSave.Enabled = null != ctrlFee && e.Node.Nodes.Count == 0;

            }
            catch (Exception err)
            {
                // By the time an error reaches here, the previous editor is already gone.
                MessageBox(err.Message);
            }
        }


        private void FeeManagerForm_Load(object sender, EventArgs e)
        {
            try
            {
                treeViewLeft.BeginUpdate();

                // Selecting the root raises the select events, so its editor is built on load; the
                // tree must hold at least one node.
                treeViewLeft.SelectedNode = treeViewLeft.Nodes[0];
                treeViewLeft.ExpandAll();
                treeViewLeft.SelectedNode.EnsureVisible();
            }
            finally
            {
                treeViewLeft.EndUpdate();
            }
        }

        /// <summary>
        /// 费率库ID
        /// </summary>
        [DefaultValue(1)]
        [Description("当前编辑的费率库ID")]
        public int N_费率库ID
        {
            get
            {
                return m_n费率库ID;
            }
            set
            {
                m_n费率库ID = value;
            }
        }

        /// <summary>
        /// 费率库名称
        /// </summary>
        [Browsable(false)]
        [Description("当前编辑的费率库名称")]
        public string STR_费率库名称
        {
            set
            {
                // Write-only; a value of A gives the title 费率库维护:A.
                Text = "费率库维护:" + value;
            }
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            if (!m_bIsEdit)
                return;
            // CheckSave reads Modified after this call to tell whether the save took effect.
            if (m_ctrlRightFee.SaveData())
            {
                MessageBox("成功保存！");
            }
        }

        private void FeeManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_bIsEdit)//非编辑模式直接返回true
                return;
            // Cancelling keeps the form open with the unsaved edits.
            e.Cancel = !CheckSave();
        }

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

        /// <summary>
        /// Each node's Tag names its editor type; leaves use image 4 (2 when selected), and
        /// branches fall back to the tree's images 0 and 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("人工费", 4, 2);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("材料费", 4, 2);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("特殊地区施工人工机械仪器仪表调整系数", 4, 2);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("扩建工程及小工日调整系数", 4, 2);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("环境保护费", 4, 2);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("文明施工费", 4, 2);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("工地器材搬运费", 4, 2);
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("工程干扰费", 4, 2);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("工程点交、工地清理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("临时设施费", 4, 2);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("工程车辆使用费", 4, 2);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("夜间施工增加费", 4, 2);
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("冬雨季施工增加费", 4, 2);
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("生产工具用具使用费", 4, 2);
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("施工用水电蒸汽费", 4, 2);
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("特殊地区施工增加费", 4, 2);
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("已完工程及设备保护费", 4, 2);
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("运土费", 4, 2);
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("施工队伍调遣人数定额表", 4, 2);
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("施工队伍调遣费", 4, 2, new System.Windows.Forms.TreeNode[] {
            treeNode19});
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("大型施工机械调遣费", 4, 2);
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("措施费", new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode20,
            treeNode21});
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("直接费", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode22});
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("工程排污费", 4, 2);
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("社会保障费", 4, 2);
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("住房公积金", 4, 2);
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("危险作业意外伤害保险费", 4, 2);
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("企业管理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("间接费", new System.Windows.Forms.TreeNode[] {
            treeNode24,
            treeNode25,
            treeNode26,
            treeNode27,
            treeNode28});
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("利润", 4, 2);
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("税金", 4, 2);
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("建筑安装工程费", new System.Windows.Forms.TreeNode[] {
            treeNode23,
            treeNode29,
            treeNode30,
            treeNode31});
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("设备工器具购置费", 4, 2);
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("工程费", new System.Windows.Forms.TreeNode[] {
            treeNode32,
            treeNode33});
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("建设单位管理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("工程质量监督费", 4, 2);
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("工程建设监理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("招标代理费", 4, 2);
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("工程定额测定费", 4, 2);
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("安全生产费", 4, 2);
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("其他费", 4, 2);
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("工程建设其他费", new System.Windows.Forms.TreeNode[] {
            treeNode35,
            treeNode36,
            treeNode37,
            treeNode38,
            treeNode39,
            treeNode40,
            treeNode41});
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("预备费", 4, 2);
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("通信建设单项工程总费用", new System.Windows.Forms.TreeNode[] {
            treeNode34,
            treeNode42,
            treeNode43});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeeManagerForm));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeViewLeft = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.simpleButtonOK.Location = new System.Drawing.Point(428, 695);
            this.simpleButtonOK.Visible = false;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.simpleButtonCancel.Location = new System.Drawing.Point(518, 695);
            this.simpleButtonCancel.Text = "退出(&X)";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Location = new System.Drawing.Point(12, 12);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.treeViewLeft);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(992, 677);
            this.splitContainerControl1.SplitterPosition = 313;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // treeViewLeft
            // 
            this.treeViewLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLeft.FullRowSelect = true;
            this.treeViewLeft.HideSelection = false;
            this.treeViewLeft.ImageIndex = 0;
            this.treeViewLeft.ImageList = this.imageList1;
            this.treeViewLeft.ItemHeight = 19;
            this.treeViewLeft.Location = new System.Drawing.Point(0, 0);
            this.treeViewLeft.Name = "treeViewLeft";
            treeNode1.ImageIndex = 4;
            treeNode1.Name = "";
            treeNode1.SelectedImageIndex = 2;
            treeNode1.Tag = "人工费Control";
            treeNode1.Text = "人工费";
            treeNode2.ImageIndex = 4;
            treeNode2.Name = "";
            treeNode2.SelectedImageIndex = 2;
            treeNode2.Tag = "材料费Control";
            treeNode2.Text = "材料费";
            treeNode3.ImageIndex = 4;
            treeNode3.Name = "";
            treeNode3.SelectedImageIndex = 2;
            treeNode3.Tag = "特殊地区施工人工机械仪器仪表调整系数Control";
            treeNode3.Text = "特殊地区施工人工机械仪器仪表调整系数";
            treeNode4.ImageIndex = 4;
            treeNode4.Name = "";
            treeNode4.SelectedImageIndex = 2;
            treeNode4.Tag = "扩建工程及线路小工日调整系数Control";
            treeNode4.Text = "扩建工程及小工日调整系数";
            treeNode5.ImageIndex = 4;
            treeNode5.Name = "";
            treeNode5.SelectedImageIndex = 2;
            treeNode5.Tag = "环境保护费Control";
            treeNode5.Text = "环境保护费";
            treeNode6.ImageIndex = 4;
            treeNode6.Name = "";
            treeNode6.SelectedImageIndex = 2;
            treeNode6.Tag = "文明施工费Control";
            treeNode6.Text = "文明施工费";
            treeNode7.ImageIndex = 4;
            treeNode7.Name = "";
            treeNode7.SelectedImageIndex = 2;
            treeNode7.Tag = "工地器材搬运费Control";
            treeNode7.Text = "工地器材搬运费";
            treeNode8.ImageIndex = 4;
            treeNode8.Name = "";
            treeNode8.SelectedImageIndex = 2;
            treeNode8.Tag = "工程干扰费Control";
            treeNode8.Text = "工程干扰费";
            treeNode9.ImageIndex = 4;
            treeNode9.Name = "";
            treeNode9.SelectedImageIndex = 2;
            treeNode9.Tag = "工程点交及工地清理费Control";
            treeNode9.Text = "工程点交、工地清理费";
            treeNode10.ImageIndex = 4;
            treeNode10.Name = "";
            treeNode10.SelectedImageIndex = 2;
            treeNode10.Tag = "临时设施费Control";
            treeNode10.Text = "临时设施费";
            treeNode11.ImageIndex = 4;
            treeNode11.Name = "";
            treeNode11.SelectedImageIndex = 2;
            treeNode11.Tag = "工程车辆使用费Control";
            treeNode11.Text = "工程车辆使用费";
            treeNode12.ImageIndex = 4;
            treeNode12.Name = "";
            treeNode12.SelectedImageIndex = 2;
            treeNode12.Tag = "夜间施工增加费Control";
            treeNode12.Text = "夜间施工增加费";
            treeNode13.ImageIndex = 4;
            treeNode13.Name = "";
            treeNode13.SelectedImageIndex = 2;
            treeNode13.Tag = "冬雨季施工增加费Control";
            treeNode13.Text = "冬雨季施工增加费";
            treeNode14.ImageIndex = 4;
            treeNode14.Name = "";
            treeNode14.SelectedImageIndex = 2;
            treeNode14.Tag = "生产工具用具使用费Control";
            treeNode14.Text = "生产工具用具使用费";
            treeNode15.ImageIndex = 4;
            treeNode15.Name = "";
            treeNode15.SelectedImageIndex = 2;
            treeNode15.Tag = "施工用水电蒸汽费Control";
            treeNode15.Text = "施工用水电蒸汽费";
            treeNode16.ImageIndex = 4;
            treeNode16.Name = "";
            treeNode16.SelectedImageIndex = 2;
            treeNode16.Tag = "特殊地区施工增加费Control";
            treeNode16.Text = "特殊地区施工增加费";
            treeNode17.ImageIndex = 4;
            treeNode17.Name = "";
            treeNode17.SelectedImageIndex = 2;
            treeNode17.Tag = "已完工程及设备保护费Control";
            treeNode17.Text = "已完工程及设备保护费";
            treeNode18.ImageIndex = 4;
            treeNode18.Name = "";
            treeNode18.SelectedImageIndex = 2;
            treeNode18.Tag = "运土费Control";
            treeNode18.Text = "运土费";
            treeNode19.ImageIndex = 4;
            treeNode19.Name = "";
            treeNode19.SelectedImageIndex = 2;
            treeNode19.Tag = "施工队伍调遣人数定额表Control";
            treeNode19.Text = "施工队伍调遣人数定额表";
            treeNode20.ImageIndex = 4;
            treeNode20.Name = "";
            treeNode20.SelectedImageIndex = 2;
            treeNode20.Tag = "施工队伍调遣费Control";
            treeNode20.Text = "施工队伍调遣费";
            treeNode21.ImageIndex = 4;
            treeNode21.Name = "";
            treeNode21.SelectedImageIndex = 2;
            treeNode21.Tag = "大型施工机械调遣费Control";
            treeNode21.Text = "大型施工机械调遣费";
            treeNode22.Name = "";
            treeNode22.Tag = "措施费Control";
            treeNode22.Text = "措施费";
            treeNode23.Name = "";
            treeNode23.Tag = "直接费Control";
            treeNode23.Text = "直接费";
            treeNode24.ImageIndex = 4;
            treeNode24.Name = "";
            treeNode24.SelectedImageIndex = 2;
            treeNode24.Tag = "工程排污费Control";
            treeNode24.Text = "工程排污费";
            treeNode25.ImageIndex = 4;
            treeNode25.Name = "";
            treeNode25.SelectedImageIndex = 2;
            treeNode25.Tag = "社会保障费Control";
            treeNode25.Text = "社会保障费";
            treeNode26.ImageIndex = 4;
            treeNode26.Name = "";
            treeNode26.SelectedImageIndex = 2;
            treeNode26.Tag = "住房公积金Control";
            treeNode26.Text = "住房公积金";
            treeNode27.ImageIndex = 4;
            treeNode27.Name = "";
            treeNode27.SelectedImageIndex = 2;
            treeNode27.Tag = "危险作业意外伤害保险费Control";
            treeNode27.Text = "危险作业意外伤害保险费";
            treeNode28.ImageIndex = 4;
            treeNode28.Name = "";
            treeNode28.SelectedImageIndex = 2;
            treeNode28.Tag = "企业管理费Control";
            treeNode28.Text = "企业管理费";
            treeNode29.Name = "";
            treeNode29.Tag = "间接费Control";
            treeNode29.Text = "间接费";
            treeNode30.ImageIndex = 4;
            treeNode30.Name = "";
            treeNode30.SelectedImageIndex = 2;
            treeNode30.Tag = "利润Control";
            treeNode30.Text = "利润";
            treeNode31.ImageIndex = 4;
            treeNode31.Name = "";
            treeNode31.SelectedImageIndex = 2;
            treeNode31.Tag = "税金Control";
            treeNode31.Text = "税金";
            treeNode32.Name = "";
            treeNode32.Tag = "建筑安装工程费Control";
            treeNode32.Text = "建筑安装工程费";
            treeNode33.ImageIndex = 4;
            treeNode33.Name = "";
            treeNode33.SelectedImageIndex = 2;
            treeNode33.Tag = "设备工器具购置费Control";
            treeNode33.Text = "设备工器具购置费";
            treeNode34.Name = "";
            treeNode34.Tag = "工程费Control";
            treeNode34.Text = "工程费";
            treeNode35.ImageIndex = 4;
            treeNode35.Name = "";
            treeNode35.SelectedImageIndex = 2;
            treeNode35.Tag = "建设单位管理费Control";
            treeNode35.Text = "建设单位管理费";
            treeNode36.ImageIndex = 4;
            treeNode36.Name = "";
            treeNode36.SelectedImageIndex = 2;
            treeNode36.Tag = "工程质量监督费Control";
            treeNode36.Text = "工程质量监督费";
            treeNode37.ImageIndex = 4;
            treeNode37.Name = "";
            treeNode37.SelectedImageIndex = 2;
            treeNode37.Tag = "工程建设监理费Control";
            treeNode37.Text = "工程建设监理费";
            treeNode38.ImageIndex = 4;
            treeNode38.Name = "";
            treeNode38.SelectedImageIndex = 2;
            treeNode38.Tag = "招标代理费Control";
            treeNode38.Text = "招标代理费";
            treeNode39.ImageIndex = 4;
            treeNode39.Name = "";
            treeNode39.SelectedImageIndex = 2;
            treeNode39.Tag = "定额编制测定费Control";
            treeNode39.Text = "工程定额测定费";
            treeNode40.ImageIndex = 4;
            treeNode40.Name = "";
            treeNode40.SelectedImageIndex = 2;
            treeNode40.Tag = "安全生产费Control";
            treeNode40.Text = "安全生产费";
            treeNode41.ImageIndex = 4;
            treeNode41.Name = "";
            treeNode41.SelectedImageIndex = 2;
            treeNode41.Tag = "其他费Control";
            treeNode41.Text = "其他费";
            treeNode42.Name = "";
            treeNode42.Tag = "工程建设其他费Control";
            treeNode42.Text = "工程建设其他费";
            treeNode43.ImageIndex = 4;
            treeNode43.Name = "";
            treeNode43.SelectedImageIndex = 2;
            treeNode43.Tag = "预备费Control";
            treeNode43.Text = "预备费";
            treeNode44.Name = "";
            treeNode44.Tag = "通信建设单项工程总费用Control";
            treeNode44.Text = "通信建设单项工程总费用";
            this.treeViewLeft.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode44});
            this.treeViewLeft.SelectedImageIndex = 1;
            this.treeViewLeft.Size = new System.Drawing.Size(305, 669);
            this.treeViewLeft.TabIndex = 0;
            this.treeViewLeft.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewLeft_BeforeCollapse);
            this.treeViewLeft.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLeft_AfterSelect);
            this.treeViewLeft.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewLeft_BeforeSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Book_angleHS.png");
            this.imageList1.Images.SetKeyName(1, "Book_openHS.png");
            this.imageList1.Images.SetKeyName(2, "EditTableHS.png");
            this.imageList1.Images.SetKeyName(3, "saveHS.png");
            this.imageList1.Images.SetKeyName(4, "WindowsHS.png");
            // 
            // simpleButtonSave
            // 
            this.simpleButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSave.Enabled = false;
            this.simpleButtonSave.ImageIndex = 3;
            this.simpleButtonSave.ImageList = this.imageList1;
            this.simpleButtonSave.Location = new System.Drawing.Point(934, 695);
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Size = new System.Drawing.Size(70, 27);
            this.simpleButtonSave.TabIndex = 1;
            this.simpleButtonSave.Text = "保存(&S)";
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            // 
            // FeeManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.simpleButtonSave);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "FeeManagerForm";
            this.Text = "费率库维护";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FeeManagerForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FeeManagerForm_FormClosing);
            this.Controls.SetChildIndex(this.simpleButtonOK, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.splitContainerControl1, 0);
            this.Controls.SetChildIndex(this.simpleButtonSave, 0);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }

}
