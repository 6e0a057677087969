/*
 * Edits the secondary horizontal haulage rate, which the label presents as a multiplier of labour
 * cost. The value is loaded from 措施费费率 data in InitialLoad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObviLix.FeeManager.GD
{
    internal sealed class 水平距离二次倒运费Control : FeeBaseControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit textEdit费率;
        private System.Windows.Forms.Label label2;

        public 水平距离二次倒运费Control()
        {
            InitializeComponent();
        }

        protected override void InitialLoad()
        {
            try
            {
                m_dt = QueryItem("措施费费率", "水平距离二次倒运费", null, null, "IID,费率值");
                AddDevDataBind(textEdit费率, m_dt);
            }
            catch (Exception e)
            {
                ExceptionMessageBox(7001, e);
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

        /// <summary>
        /// The editor starts at x=201, clear of the 167-pixel formula label that begins at x=28.
        /// Its mask "#0.00######%" shows two to eight decimals and a percent sign, right-aligned.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.textEdit费率 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit费率.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(25, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(506, 24);
            this.label5.TabIndex = 20;
            this.label5.Text = "水平距离二次倒运费是指因施工场地狭小等特殊情况而发生的水平距离二次倒运费用。当水平距离在50-300米以内，发生时计取。";
            // 
            // textEdit费率
            // 
            this.textEdit费率.EditValue = ((object)(new decimal(new int[] { 0, 0, 0, 0 })));
            this.textEdit费率.Location = new System.Drawing.Point(201, 101);
            this.textEdit费率.Name = "textEdit费率";
            this.textEdit费率.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit费率.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit费率.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit费率.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit费率.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit费率.Size = new System.Drawing.Size(75, 20);
            this.textEdit费率.TabIndex = 30;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(28, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(167, 12);
            this.label2.TabIndex = 29;
            this.label2.Text = "水平距离二次倒运费=人工费×";
            // 
            // 水平距离二次倒运费Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.textEdit费率);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Name = "水平距离二次倒运费Control";
            this.Size = new System.Drawing.Size(556, 461);
            this.Title = "水平距离二次倒运费";
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.textEdit费率, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit费率.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
