/*
 * Changes the single stored password in row IID=1 of B_密码表, in the column named by STR_密码Field.
 * The caller passes in the current stored value. That value is either the literal "888888" or the
 * Base64 text of the password's bytes in the system default encoding. When the checkbox is
 * checked, the fields are ignored and the value is reset to "888888". Otherwise the old password
 * must match and the new one must be typed the same way twice. After OK, Password returns the new
 * stored value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANBERIO;
using ObviLix.Controls;

namespace ObviLix.Maintenance
{
	/// <summary>
	/// 修改密码界面
	/// </summary>
	public sealed class PasswordForm : BaseForm
    {
        private DbHelper m_dbHelper;
        /// <summary>
        /// Holds the stored form of the password, not the typed text, and OnOK replaces it before
        /// writing.
        /// </summary>
        private string m_strPWD  =  string.Empty;
        /// <summary>
        /// Inserted directly into the UPDATE statement as the column name.
        /// </summary>
        private string m_str密码Field = "密码";
        
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.TextEdit textEdit旧密码;
        private DevExpress.XtraEditors.TextEdit textEdit新密码;
        private DevExpress.XtraEditors.TextEdit textEdit确认新密码;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        
        /// <summary>
        /// 修改密码窗口
        /// </summary>
        public PasswordForm(string strPWD, DbHelper dbHelper)
		{
			InitializeComponent();
            this.m_strPWD = strPWD;
            m_dbHelper = dbHelper;
        }

        /// <summary>
        /// 获取密码
        /// </summary>
        [Browsable(false)]
        public string Password
        {
            get { return this.m_strPWD; }
        }

        /// <summary>
        /// 设置或获取是否允许设置为初始密码
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool CanSetInitialPWD
        {
            get
            {
                // Maps straight to the checkbox's Enabled state, and disabling it does not uncheck
                // it.
                return this.checkEdit1.Enabled;
            }
            set
            {
                this.checkEdit1.Enabled = value;
            }
        }

        /// <summary>
        /// 设置或获取密码字段，默认为"密码"
        /// </summary>
        [Browsable(false)]
        [DefaultValue("密码")]
        public string STR_密码Field
        {
            get { return this.m_str密码Field; }
            set { this.m_str密码Field = value; }
        }

        /// <summary>
        /// 确认并保存新密码
        /// </summary>
        protected override bool OnOK()
        {
            if (!this.checkEdit1.Checked)
            {
                // Runs textEdit_Validating on all three boxes, and any empty box stops the save.
                if (!this.ValidateChildren())
                {
                    return false; //不予验证
                }
                // The initial password is compared as plain text, and any other password is
                // compared in encoded form. For example, typing "abc" gives "YWJj" under an
                // ASCII-compatible default encoding, and that must equal the stored value.
                if (((this.m_strPWD == "888888")
                    && (this.textEdit旧密码.Text != this.m_strPWD))
                    ||
                    ((this.m_strPWD != "888888")
                    && (Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(this.textEdit旧密码.Text)) != this.m_strPWD)))
                {
                    this.textEdit旧密码.ErrorText = "原有密码输入不正确";
                    return false;
                }
                if (this.textEdit新密码.Text != this.textEdit确认新密码.Text)
                {
                    this.textEdit新密码.ErrorText = "两次密码输入不一致";
                    return false;
                }
                // A new password of "888888" is stored unencoded, so the plain-text check above
                // still recognises it as the initial password next time.
                if (this.textEdit新密码.Text == "888888")
                {
                    m_strPWD = this.textEdit新密码.Text;
                }
                else
                {
                    m_strPWD = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(this.textEdit新密码.Text));
                }
            }
            else
            {
                m_strPWD = "888888";
            }
            // Quotes in the value are doubled for the SQL literal. No exception is caught here, so
            // a failed update skips base.OnOK and propagates.
            m_dbHelper.ExecuteNonQuery(
                string.Format("Update B_密码表 Set {1}='{0}' Where IID=1",
                m_strPWD.Replace("'", "''"),
                m_str密码Field));
            return base.OnOK();
        }
    
        /// <summary>
        /// 输入密码的验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEdit_Validating(object sender, CancelEventArgs e)
        {
            // When resetting, the fields are disabled and empty input is accepted.
            if (this.checkEdit1.Checked)
            {
                return;
            }
            DevExpress.XtraEditors.TextEdit textEdit = (DevExpress.XtraEditors.TextEdit)sender;
            if (textEdit.Text.Length == 0)
            {
                e.Cancel = true;
                // Builds the message from the control's name. For example, "textEdit新密码" loses its
                // "textEdit" prefix, which gives "新密码不能为空".
                textEdit.ErrorText = textEdit.Name.Substring("textEdit".Length) + "不能为空";
            }
        }

        /// <summary>
        /// 指定是否需要恢复密码的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // checkEdit1 has CausesValidation off, so toggling it does not trigger the empty-field
            // check on the focused box.
            this.groupControl1.Enabled = !this.checkEdit1.Checked;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
		///  设计器支持所需的方法 - 不要使用代码编辑器修改
		///  此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.textEdit旧密码 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit确认新密码 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit新密码 = new DevExpress.XtraEditors.TextEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit旧密码.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit确认新密码.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit新密码.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton确定
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(201, 153);
            // 
            // simpleButton取消
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(291, 153);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(30, 24);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(47, 12);
            label1.TabIndex = 0;
            label1.Text = "旧密码:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(30, 50);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(47, 12);
            label2.TabIndex = 2;
            label2.Text = "新密码:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 76);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(71, 12);
            label3.TabIndex = 4;
            label3.Text = "确认新密码:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.Color.Blue;
            label4.Location = new System.Drawing.Point(135, 15);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(221, 12);
            label4.TabIndex = 2;
            label4.Text = "(初始默认密码为：“888888”，即6个8)";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.textEdit旧密码);
            this.groupControl1.Controls.Add(label2);
            this.groupControl1.Controls.Add(label3);
            this.groupControl1.Controls.Add(this.textEdit确认新密码);
            this.groupControl1.Controls.Add(this.textEdit新密码);
            this.groupControl1.Controls.Add(label1);
            this.groupControl1.Location = new System.Drawing.Point(20, 36);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(360, 107);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "密码";
            // 
            // textEdit旧密码
            // 
            this.textEdit旧密码.EditValue = "";
            this.textEdit旧密码.Location = new System.Drawing.Point(90, 21);
            this.textEdit旧密码.Name = "textEdit旧密码";
            this.textEdit旧密码.Properties.PasswordChar = '＊';
            this.textEdit旧密码.Size = new System.Drawing.Size(259, 20);
            this.textEdit旧密码.TabIndex = 1;
            this.textEdit旧密码.Validating += new System.ComponentModel.CancelEventHandler(this.textEdit_Validating);
            // 
            // textEdit确认新密码
            // 
            this.textEdit确认新密码.EditValue = "";
            this.textEdit确认新密码.Location = new System.Drawing.Point(90, 73);
            this.textEdit确认新密码.Name = "textEdit确认新密码";
            this.textEdit确认新密码.Properties.PasswordChar = '＊';
            this.textEdit确认新密码.Size = new System.Drawing.Size(259, 20);
            this.textEdit确认新密码.TabIndex = 5;
            this.textEdit确认新密码.Validating += new System.ComponentModel.CancelEventHandler(this.textEdit_Validating);
            // 
            // textEdit新密码
            // 
            this.textEdit新密码.EditValue = "";
            this.textEdit新密码.Location = new System.Drawing.Point(90, 47);
            this.textEdit新密码.Name = "textEdit新密码";
            this.textEdit新密码.Properties.PasswordChar = '＊';
            this.textEdit新密码.Size = new System.Drawing.Size(259, 20);
            this.textEdit新密码.TabIndex = 3;
            this.textEdit新密码.Validating += new System.ComponentModel.CancelEventHandler(this.textEdit_Validating);
            // 
            // checkEdit1
            // 
            this.checkEdit1.CausesValidation = false;
            this.checkEdit1.Location = new System.Drawing.Point(20, 13);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "设置为初始密码";
            this.checkEdit1.Size = new System.Drawing.Size(109, 17);
            this.checkEdit1.TabIndex = 1;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // label5
            // 
            label5.ForeColor = System.Drawing.Color.SlateBlue;
            label5.Location = new System.Drawing.Point(1, 163);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(161, 30);
            label5.TabIndex = 402;
            label5.Text = "提示：请注意保管好密码，以免因忘记密码而影响使用。";
            // 
            // PasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CanSizable = false;
            this.ClientSize = new System.Drawing.Size(392, 192);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(label4);
            this.Controls.Add(label5);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PasswordForm";
            this.Text = "重新设置密码";
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(label5, 0);
            this.Controls.SetChildIndex(label4, 0);
            this.Controls.SetChildIndex(this.checkEdit1, 0);
            this.Controls.SetChildIndex(this.simpleButtonOK, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit旧密码.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit确认新密码.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit新密码.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
