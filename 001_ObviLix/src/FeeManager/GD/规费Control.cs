/*
 * Edits the five statutory charge rates, each shown as a multiplier of labour cost, on one panel.
 * InitialLoad reads all 间接费费率 rows once. It then gives every TextEdit among the direct child
 * controls its own view filtered by 名称, so each editor's Tag must equal a 名称 value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObviLix.FeeManager.GD
{
    internal sealed class 规费Control : FeeBaseControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit textEdit养老保险统筹基金;
        private DevExpress.XtraEditors.TextEdit textEdit职工失业保险费;
        private DevExpress.XtraEditors.TextEdit textEdit职工医疗保险费;
        private DevExpress.XtraEditors.TextEdit textEdit职工工伤保险费;
        private DevExpress.XtraEditors.TextEdit textEdit住房公积金;

        public 规费Control()
        {
            InitializeComponent();
        }

        protected override void InitialLoad()
        {
            try
            {
                m_dt = QueryItem("间接费费率", "IID,费率值,名称");
                foreach (Control ctr in Controls)
                    if (ctr is TextEdit)
                    {
                        TextEdit edit = (ctr as TextEdit);
                        // For example, the editor tagged 住房公积金 is bound to the view "名称='住房公积金'".
                        // The Tag is inserted as-is between single quotes, so it must not contain
                        // one.
                        AddDevDataBind(edit, CreateDataView(m_dt, "名称='" + edit.Tag + "'"));
                    }
            }
            catch (Exception e)
            {
                ExceptionMessageBox(7101, e);
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.textEdit养老保险统筹基金 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit职工失业保险费 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit职工医疗保险费 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit职工工伤保险费 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit住房公积金 = new DevExpress.XtraEditors.TextEdit();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit养老保险统筹基金.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit职工失业保险费.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit职工医疗保险费.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit职工工伤保险费.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit住房公积金.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(25, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(538, 28);
            this.label5.TabIndex = 20;
            this.label5.Text = "规费指政府和有关部门规定必须缴纳的费用（简称规费）。内容包括：养老保险统筹基金、职工失业保险费、职工医疗保险费、职工工伤保险费、住房公积金。";
            // 
            // textEdit养老保险统筹基金
            // 
            this.textEdit养老保险统筹基金.EditValue = ((object)(new decimal(new int[] { 0, 0, 0, 0 })));
            this.textEdit养老保险统筹基金.Location = new System.Drawing.Point(209, 109);
            this.textEdit养老保险统筹基金.Name = "textEdit养老保险统筹基金";
            this.textEdit养老保险统筹基金.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit养老保险统筹基金.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit养老保险统筹基金.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit养老保险统筹基金.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit养老保险统筹基金.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit养老保险统筹基金.Size = new System.Drawing.Size(75, 20);
            this.textEdit养老保险统筹基金.TabIndex = 32;
            this.textEdit养老保险统筹基金.Tag = "养老保险统筹基金";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Blue;
            label2.Location = new System.Drawing.Point(36, 112);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(155, 12);
            label2.TabIndex = 31;
            label2.Text = "养老保险统筹基金=人工费×";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.Color.Blue;
            label3.Location = new System.Drawing.Point(36, 138);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(143, 12);
            label3.TabIndex = 31;
            label3.Text = "职工失业保险费=人工费×";
            // 
            // textEdit职工失业保险费
            // 
            this.textEdit职工失业保险费.EditValue = ((object)(new decimal(new int[] { 0, 0, 0, 0 })));
            this.textEdit职工失业保险费.Location = new System.Drawing.Point(209, 135);
            this.textEdit职工失业保险费.Name = "textEdit职工失业保险费";
            this.textEdit职工失业保险费.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit职工失业保险费.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit职工失业保险费.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit职工失业保险费.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit职工失业保险费.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit职工失业保险费.Size = new System.Drawing.Size(75, 20);
            this.textEdit职工失业保险费.TabIndex = 32;
            this.textEdit职工失业保险费.Tag = "职工失业保险费";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.Color.Blue;
            label4.Location = new System.Drawing.Point(36, 164);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(143, 12);
            label4.TabIndex = 31;
            label4.Text = "职工医疗保险费=人工费×";
            // 
            // textEdit职工医疗保险费
            // 
            this.textEdit职工医疗保险费.EditValue = ((object)(new decimal(new int[] { 0, 0, 0, 0 })));
            this.textEdit职工医疗保险费.Location = new System.Drawing.Point(209, 161);
            this.textEdit职工医疗保险费.Name = "textEdit职工医疗保险费";
            this.textEdit职工医疗保险费.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit职工医疗保险费.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit职工医疗保险费.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit职工医疗保险费.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit职工医疗保险费.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit职工医疗保险费.Size = new System.Drawing.Size(75, 20);
            this.textEdit职工医疗保险费.TabIndex = 32;
            this.textEdit职工医疗保险费.Tag = "职工医疗保险费";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = System.Drawing.Color.Blue;
            label6.Location = new System.Drawing.Point(36, 190);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(143, 12);
            label6.TabIndex = 31;
            label6.Text = "职工工伤保险费=人工费×";
            // 
            // textEdit职工工伤保险费
            // 
            this.textEdit职工工伤保险费.EditValue = ((object)(new decimal(new int[] { 0, 0, 0, 0 })));
            this.textEdit职工工伤保险费.Location = new System.Drawing.Point(209, 187);
            this.textEdit职工工伤保险费.Name = "textEdit职工工伤保险费";
            this.textEdit职工工伤保险费.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit职工工伤保险费.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit职工工伤保险费.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit职工工伤保险费.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit职工工伤保险费.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit职工工伤保险费.Size = new System.Drawing.Size(75, 20);
            this.textEdit职工工伤保险费.TabIndex = 32;
            this.textEdit职工工伤保险费.Tag = "职工工伤保险费";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ForeColor = System.Drawing.Color.Blue;
            label7.Location = new System.Drawing.Point(36, 216);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(119, 12);
            label7.TabIndex = 31;
            label7.Text = "住房公积金=人工费×";
            // 
            // textEdit住房公积金
            // 
            this.textEdit住房公积金.EditValue = ((object)(new decimal(new int[] { 0, 0, 0, 0 })));
            this.textEdit住房公积金.Location = new System.Drawing.Point(209, 213);
            this.textEdit住房公积金.Name = "textEdit住房公积金";
            this.textEdit住房公积金.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit住房公积金.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit住房公积金.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit住房公积金.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit住房公积金.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit住房公积金.Size = new System.Drawing.Size(75, 20);
            this.textEdit住房公积金.TabIndex = 32;
            this.textEdit住房公积金.Tag = "住房公积金";
            // 
            // 规费Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.textEdit住房公积金);
            this.Controls.Add(label7);
            this.Controls.Add(this.textEdit职工工伤保险费);
            this.Controls.Add(label6);
            this.Controls.Add(this.textEdit职工医疗保险费);
            this.Controls.Add(label4);
            this.Controls.Add(this.textEdit职工失业保险费);
            this.Controls.Add(label3);
            this.Controls.Add(this.textEdit养老保险统筹基金);
            this.Controls.Add(label2);
            this.Controls.Add(this.label5);
            this.Name = "规费Control";
            this.Size = new System.Drawing.Size(665, 511);
            this.Title = "规费";
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(label2, 0);
            this.Controls.SetChildIndex(this.textEdit养老保险统筹基金, 0);
            this.Controls.SetChildIndex(label3, 0);
            this.Controls.SetChildIndex(this.textEdit职工失业保险费, 0);
            this.Controls.SetChildIndex(label4, 0);
            this.Controls.SetChildIndex(this.textEdit职工医疗保险费, 0);
            this.Controls.SetChildIndex(label6, 0);
            this.Controls.SetChildIndex(this.textEdit职工工伤保险费, 0);
            this.Controls.SetChildIndex(label7, 0);
            this.Controls.SetChildIndex(this.textEdit住房公积金, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit养老保险统筹基金.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit职工失业保险费.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit职工医疗保险费.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit职工工伤保险费.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit住房公积金.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
