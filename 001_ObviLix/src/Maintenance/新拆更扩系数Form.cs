/*
 * A dialog with five tabs for editing the coefficients for demolition, demolition with reuse,
 * replacement, extension and new work. Each tab holds a coefficient control whose Tag marks its
 * kind. All of them work on the shared table CommonTable.T_拆扩更系数表. OK writes that table's changes
 * inside one database transaction, and Cancel rejects the changes in memory.
 */
using System.Windows.Forms;
using ObviLix.Controls;
using LANBERIO;
using DevExpress.XtraTab;

namespace ObviLix.Maintenance
{
    /// <summary>
    /// 新拆更扩系数窗体
    /// </summary>
    public sealed class 新拆更扩系数Form : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private 新拆更扩系数Control 新拆更扩系数Control1;
        private XtraTabPage xtraTabPage2;
        private 新拆更扩系数Control 新拆更扩系数Control2;
        private XtraTabPage xtraTabPage3;
        private 新拆更扩系数Control 新拆更扩系数Control3;
        private XtraTabPage xtraTabPage4;
        private 新拆更扩系数Control 新拆更扩系数Control4;
        private XtraTabPage xtraTabPage5;
        private 新拆更扩系数Control 新拆更扩系数Control5;

        /// <summary>
        /// 构造函数
        /// </summary>
        public 新拆更扩系数Form()
        {
            InitializeComponent();
        }

        //确认
        protected override bool OnOK()
        {
            try
            {
                // UseCommit is set only after Execute returns, so an exception leaves it unset
                // when the helper is disposed.
                using (DbHelperTransHelper helper = new DbHelperTransHelper(FeeQuery.DBHelper))
                {
                    using (OleDbCommandGenerator generator = new OleDbCommandGenerator(CommonTable.T_拆扩更系数表))
                    {
                        // IID is named as the auto-increment field and then used as the key that
                        // the generated commands match rows by.
                        generator.AutoIncField = "IID";
                        generator.SetAutoIncFieldAsPKField();
                        generator.Execute(helper.OleDbTransaction, true);
                    }
                    helper.UseCommit = true;
                }
            }
            catch (System.Exception e)
            {
                // Returning false after showing the error keeps the dialog open with the edits
                // still pending.
                ExceptionMessageBox(1202, e);
                return false;
            }

            return base.OnOK();
        }

        //取消
        protected override bool OnCancel()
        {
            // RejectChanges reverts every pending change in the shared table since its last
            // AcceptChanges, so edits made on any tab are dropped.
            CommonTable.T_拆扩更系数表.RejectChanges();
            return base.OnCancel();
        }

        //释放所用的资源
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            新拆更扩系数Control1.Dispose();
            新拆更扩系数Control2.Dispose();
            新拆更扩系数Control3.Dispose();
            新拆更扩系数Control4.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each of the five coefficient controls gets a Tag code (CB, CL, GH, KJ, NN) that goes
        /// with its tab's caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.新拆更扩系数Control1 = new 新拆更扩系数Control();
            this.xtraTabPage2 = new XtraTabPage();
            this.新拆更扩系数Control2 = new 新拆更扩系数Control();
            this.xtraTabPage3 = new XtraTabPage();
            this.新拆更扩系数Control3 = new 新拆更扩系数Control();
            this.xtraTabPage4 = new XtraTabPage();
            this.新拆更扩系数Control4 = new 新拆更扩系数Control();
            this.xtraTabPage5 = new XtraTabPage();
            this.新拆更扩系数Control5 = new 新拆更扩系数Control();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(446, 410);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(536, 410);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.xtraTabControl1.Controls.Add(this.xtraTabPage1);
            this.xtraTabControl1.Controls.Add(this.xtraTabPage2);
            this.xtraTabControl1.Controls.Add(this.xtraTabPage3);
            this.xtraTabControl1.Controls.Add(this.xtraTabPage4);
            this.xtraTabControl1.Controls.Add(this.xtraTabPage5);
            this.xtraTabControl1.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl1.Location = new System.Drawing.Point(13, 13);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(612, 391);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
                this.xtraTabPage1,
                this.xtraTabPage2,
                this.xtraTabPage3,
                this.xtraTabPage4,
                this.xtraTabPage5});
            this.xtraTabControl1.Text = "xtraTabControl1";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.新拆更扩系数Control1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(606, 366);
            this.xtraTabPage1.Text = "拆除";
            // 
            // 新拆更扩系数Control1
            // 
            this.新拆更扩系数Control1.Dock = DockStyle.Fill;
            this.新拆更扩系数Control1.Location = new System.Drawing.Point(0, 0);
            this.新拆更扩系数Control1.Name = "新拆更扩系数Control1";
            this.新拆更扩系数Control1.Size = new System.Drawing.Size(606, 366);
            this.新拆更扩系数Control1.TabIndex = 0;
            this.新拆更扩系数Control1.Tag = "CB";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.新拆更扩系数Control2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(606, 366);
            this.xtraTabPage2.Text = "拆除再利用";
            // 
            // 新拆更扩系数Control2
            // 
            this.新拆更扩系数Control2.Dock = DockStyle.Fill;
            this.新拆更扩系数Control2.Location = new System.Drawing.Point(0, 0);
            this.新拆更扩系数Control2.Name = "新拆更扩系数Control2";
            this.新拆更扩系数Control2.Size = new System.Drawing.Size(606, 366);
            this.新拆更扩系数Control2.TabIndex = 0;
            this.新拆更扩系数Control2.Tag = "CL";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.新拆更扩系数Control3);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(606, 366);
            this.xtraTabPage3.Text = "更换";
            // 
            // 新拆更扩系数Control3
            // 
            this.新拆更扩系数Control3.Dock = DockStyle.Fill;
            this.新拆更扩系数Control3.Location = new System.Drawing.Point(0, 0);
            this.新拆更扩系数Control3.Name = "新拆更扩系数Control3";
            this.新拆更扩系数Control3.Size = new System.Drawing.Size(606, 366);
            this.新拆更扩系数Control3.TabIndex = 0;
            this.新拆更扩系数Control3.Tag = "GH";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.新拆更扩系数Control4);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(606, 366);
            this.xtraTabPage4.Text = "扩建";
            // 
            // 新拆更扩系数Control4
            // 
            this.新拆更扩系数Control4.Dock = DockStyle.Fill;
            this.新拆更扩系数Control4.Location = new System.Drawing.Point(0, 0);
            this.新拆更扩系数Control4.Name = "新拆更扩系数Control4";
            this.新拆更扩系数Control4.Size = new System.Drawing.Size(606, 366);
            this.新拆更扩系数Control4.TabIndex = 0;
            this.新拆更扩系数Control4.Tag = "KJ";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.新拆更扩系数Control5);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(606, 366);
            this.xtraTabPage5.Text = "新建";
            // 
            // 新拆更扩系数Control5
            // 
            this.新拆更扩系数Control5.Dock = DockStyle.Fill;
            this.新拆更扩系数Control5.Location = new System.Drawing.Point(0, 0);
            this.新拆更扩系数Control5.Name = "新拆更扩系数Control5";
            this.新拆更扩系数Control5.Size = new System.Drawing.Size(606, 366);
            this.新拆更扩系数Control5.TabIndex = 0;
            this.新拆更扩系数Control5.Tag = "NN";
            // 
            // 新拆更扩系数Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(637, 449);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "新拆更扩系数Form";
            this.Text = "新拆更扩系数维护";
            this.Controls.SetChildIndex(this.xtraTabControl1, 0);
            this.Controls.SetChildIndex(this.simpleButtonOK, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
