/*
 * Lets the user choose which relation tables to clear for one quota library, then deletes that
 * library's rows from them. OK collects table names from the Tags of the checked boxes. It then
 * runs one delete per table inside a single transaction helper. The form's own Tag is used as the
 * library ID in every delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObviLix.Controls;
using LANBERIO;

namespace ObviLix.LibManager
{
    internal sealed class RemoveRelationForm : BaseForm
    {
        public RemoveRelationForm()
        {
            InitializeComponent();
        }

        protected override bool OnOK()
        {
            // A box's Tag may name several tables separated by '|', and empty pieces are skipped,
            // so the materials box yields two names, R_定额材料表 and R_X定额材料表.
            List<string> sTables = new List<string>();
            foreach (CheckEdit checkEdit in groupControl1.Controls)
            {
                if (checkEdit.Checked)
                {
                    foreach (string strName in ((string)checkEdit.Tag).Split('|'))
                    {
                        if (strName.Length > 0)
                        {
                            sTables.Add(strName);
                        }
                    }
                }
            }
            // With no box checked, the user is told to pick one and false is returned before any
            // database work.
            if (sTables.Count == 0)
            {
                MessageBox("请选择一个要删除关联的选项！");
                return false;
            }
            try
            {
                using (DbHelperTransHelper pHelper = new DbHelperTransHelper(FeeQuery.DBHelper))
                {
                    foreach (string strName in sTables)
                    {
                        // The form's Tag is written straight into the WHERE clause as the library
                        // ID.
                        pHelper.DbHelper.ExecuteNonQuery(string.Format("Delete From {0} Where 定额库ID={1}", strName, Tag));
                    }
                    // Commit is requested only after every delete has run; an exception before
                    // this line goes to the catch.
                    pHelper.UseCommit = true;
                }
                MessageBox("删除关联成功!");
                return base.OnOK();
            }
            catch (Exception e)
            {
                // On failure the exception message is shown and false is returned.
                MessageBox(e.Message);
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupControl1 = new GroupControl();
            checkEdit关联仪器仪表 = new CheckEdit();
            checkEdit关联机械 = new CheckEdit();
            checkEdit关联材料 = new CheckEdit();
            LabelControl labelControl1 = new LabelControl();
            ((ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)(checkEdit关联仪器仪表.Properties)).BeginInit();
            ((ISupportInitialize)(checkEdit关联机械.Properties)).BeginInit();
            ((ISupportInitialize)(checkEdit关联材料.Properties)).BeginInit();
            SuspendLayout();
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Location = new Point(138, 76);
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new Point(228, 76);
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(checkEdit关联仪器仪表);
            groupControl1.Controls.Add(checkEdit关联机械);
            groupControl1.Controls.Add(checkEdit关联材料);
            groupControl1.Location = new Point(12, 12);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(301, 51);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "选择要删除的关联";
            // 
            // checkEdit关联仪器仪表
            // 
            checkEdit关联仪器仪表.EditValue = true;
            checkEdit关联仪器仪表.Location = new Point(188, 24);
            checkEdit关联仪器仪表.Name = "checkEdit关联仪器仪表";
            checkEdit关联仪器仪表.Properties.Caption = "关联仪器仪表";
            checkEdit关联仪器仪表.Size = new Size(106, 19);
            checkEdit关联仪器仪表.TabIndex = 2;
            checkEdit关联仪器仪表.Tag = "R_定额仪器仪表表";
            // 
            // checkEdit关联机械
            // 
            checkEdit关联机械.EditValue = true;
            checkEdit关联机械.Location = new Point(97, 24);
            checkEdit关联机械.Name = "checkEdit关联机械";
            checkEdit关联机械.Properties.Caption = "关联机械";
            checkEdit关联机械.Size = new Size(75, 19);
            checkEdit关联机械.TabIndex = 1;
            checkEdit关联机械.Tag = "R_定额机械表";
            // 
            // checkEdit关联材料
            // 
            checkEdit关联材料.EditValue = true;
            checkEdit关联材料.Location = new Point(7, 24);
            checkEdit关联材料.Name = "checkEdit关联材料";
            checkEdit关联材料.Properties.Caption = "关联材料";
            checkEdit关联材料.Size = new Size(75, 19);
            checkEdit关联材料.TabIndex = 0;
            checkEdit关联材料.Tag = "R_定额材料表|R_X定额材料表";
            // 
            // labelControl1
            // 
            labelControl1.Appearance.BackColor = Color.Transparent;
            labelControl1.Appearance.ForeColor = Color.Blue;
            labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControl1.Location = new Point(12, 79);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(120, 24);
            labelControl1.TabIndex = 402;
            labelControl1.Text = "注意:关联删除后只能逐条手动添加";
            // 
            // RemoveRelationForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            CanSizable = false;
            ClientSize = new Size(329, 115);
            Controls.Add(labelControl1);
            Controls.Add(groupControl1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "RemoveRelationForm";
            Text = "删除关联";
            Controls.SetChildIndex(simpleButtonOK, 0);
            Controls.SetChildIndex(simpleButtonCancel, 0);
            Controls.SetChildIndex(groupControl1, 0);
            Controls.SetChildIndex(labelControl1, 0);
            ((ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)(checkEdit关联仪器仪表.Properties)).EndInit();
            ((ISupportInitialize)(checkEdit关联机械.Properties)).EndInit();
            ((ISupportInitialize)(checkEdit关联材料.Properties)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components;
        private CheckEdit checkEdit关联仪器仪表;
        private CheckEdit checkEdit关联机械;
        private CheckEdit checkEdit关联材料;
        private GroupControl groupControl1;
    }
}
