/*
 * Browses or edits the contents of one library through LibEditControl; owns the window that lists
 * the rations using a resource (查看关联定额).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObviLix.Controls;
using ObviLix.LibManager.Controls;

namespace ObviLix.LibManager
{
    internal sealed class LibEditForm : BaseForm
    {
        private LibEditControl libEditControl1;
        /// <summary>
        /// Because Owner is set, WinForms closes this window together with the form; Dispose
        /// releases it, and it is internal so code outside this class can reach it.
        /// </summary>
        internal ShowAttachRationForm m_formShowAttachRation;

        public LibEditForm(ManagerForm.ManagerTypeEnum eType, bool bCanEdit, int nLibID, string strLibName)
        {
            InitializeComponent();
            Text = strLibName + (bCanEdit ? " - 编辑" : " - 浏览");
            m_formShowAttachRation = new ShowAttachRationForm();
            m_formShowAttachRation.Owner = this;
            libEditControl1.Initial(eType, bCanEdit, nLibID);
        }

        private void LibEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The control receives the event args, so it can cancel the close.
            libEditControl1.ClosingCheck(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Set to null after disposal, so a second Dispose call does not dispose it again.
            if (disposing && m_formShowAttachRation != null)
            {
                m_formShowAttachRation.Dispose();
                m_formShowAttachRation = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            libEditControl1 = new LibEditControl();
            SuspendLayout();
            simpleButtonOK.Visible = simpleButtonCancel.Visible = false;
            AcceptButton = CancelButton = null;
            libEditControl1.Dock = DockStyle.Fill;
            libEditControl1.Name = "libEditControl1";
            Controls.Add(libEditControl1);
            ClientSize = new Size(900, 600);
            MinimizeBox = true;
            ShowInTaskbar = true;
            WindowState = FormWindowState.Maximized;
            Name = "LibEditForm";
            FormClosing += new FormClosingEventHandler(LibEditForm_FormClosing);
            ResumeLayout(false);
        }
    }
}
