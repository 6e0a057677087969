/*
 * A modal dialog that accepts a password only when it matches the value passed to the constructor.
 * OnOK encodes the typed text's bytes in the system default encoding as Base64 and compares the
 * result with m_strPWD. On a mismatch it keeps the dialog open and reselects the text. Validating
 * rejects empty input, and SetRationNotice shows the hint label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using ObviLix.Controls;

namespace ObviLix.Maintenance
{
    public sealed class InputPasswordForm : BaseForm
    {
        public InputPasswordForm(string strPwd)
        {
            InitializeComponent();
            m_strPWD = strPwd;
        }

        public void SetRationNotice()
        {
            label2.Visible = true;
        }

        /// <summary>
        /// Cancelling keeps focus in the box and shows the error text next to it.
        /// </summary>
        private void textEdit密码_Validating(object sender, CancelEventArgs e)
        {
            if (textEdit密码.Text.Length == 0)
            {
                e.Cancel = true;
                textEdit密码.ErrorText = "密码不能为空";
            }
        }

        /// <summary>
        /// Returning false keeps the dialog open so that the user can type the password again.
        /// </summary>
        protected override bool OnOK()
        {
            if (m_strPWD != Convert.ToBase64String(Encoding.Default.GetBytes(textEdit密码.Text)))
            {
                MessageBox("密码输入不正确，无法继续！");
                textEdit密码.Focus();
                textEdit密码.SelectAll();
                return false;
            }
            return base.OnOK();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>从这里开始<p>
        /// Required method for Designer support -<p>
        /// do not modify the contents of this method<p>
        /// with the code editor.<p>
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit密码 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit密码.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            //simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(167, 45);
            // 
            //simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(257, 45);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(36, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 12);
            label1.TabIndex = 0;
            label1.Text = "密码:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textEdit密码
            // 
            this.textEdit密码.EditValue = "";
            this.textEdit密码.Location = new System.Drawing.Point(77, 12);
            this.textEdit密码.Name = "textEdit密码";
            this.textEdit密码.Properties.PasswordChar = '＊';
            this.textEdit密码.Size = new System.Drawing.Size(259, 20);
            this.textEdit密码.TabIndex = 1;
            this.textEdit密码.Validating += new System.ComponentModel.CancelEventHandler(this.textEdit密码_Validating);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(4, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 35);
            this.label2.TabIndex = 2;
            this.label2.Text = "系统库密码只要不修改，正确输入一次后下次不再提示";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label2.Visible = false;
            // 
            // InputPasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CanSizable = false;
            this.ClientSize = new System.Drawing.Size(358, 84);
            this.Controls.Add(this.textEdit密码);
            this.Controls.Add(this.label2);
            this.Controls.Add(label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "InputPasswordForm";
            this.Text = "输入密码";
            this.Controls.SetChildIndex(this.simpleButtonOK, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.textEdit密码, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit密码.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Compared as Base64 text, so it must be stored in the same encoded form.
        /// </summary>
        private string m_strPWD;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit textEdit密码;
        private System.Windows.Forms.Label label2;
    }
}
