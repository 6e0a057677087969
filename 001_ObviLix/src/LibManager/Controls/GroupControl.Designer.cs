namespace ObviLix.LibManager.Controls {
    partial class GroupControl {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonAddType;
        internal DevExpress.XtraEditors.CheckEdit checkBoxRadio;
        internal DevExpress.XtraEditors.SimpleButton buttonDelOwn;
        private DevExpress.XtraEditors.SimpleButton buttonSingleGroup;
        private DevExpress.XtraEditors.SimpleButton buttonRefresh;
        private DevExpress.XtraEditors.SimpleButton buttonDel;
        private DevExpress.XtraEditors.SimpleButton buttonCombine;
        internal GroupGridControl groupGridControl1;

        private void InitializeComponent() {
            this.groupGridControl1 = new GroupGridControl();
            this.checkBoxRadio = new DevExpress.XtraEditors.CheckEdit();
            this.buttonAddType = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDelOwn = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSingleGroup = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCombine = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxRadio.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupGridControl1
            // 
            this.groupGridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupGridControl1.Location = new System.Drawing.Point(0, 0);
            this.groupGridControl1.Name = "groupGridControl1";
            this.groupGridControl1.Size = new System.Drawing.Size(574, 50);
            this.groupGridControl1.TabIndex = 0;
            this.groupGridControl1.UseCheck = false;
            // 
            // checkBoxRadio
            // 
            this.checkBoxRadio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxRadio.Location = new System.Drawing.Point(4, 56);
            this.checkBoxRadio.Name = "checkBoxRadio";
            this.checkBoxRadio.Properties.Caption = "允许多选";
            this.checkBoxRadio.Size = new System.Drawing.Size(75, 17);
            this.checkBoxRadio.TabIndex = 1;
            // 
            // buttonAddType
            // 
            this.buttonAddType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAddType.Location = new System.Drawing.Point(86, 52);
            this.buttonAddType.Name = "buttonAddType";
            this.buttonAddType.Size = new System.Drawing.Size(75, 23);
            this.buttonAddType.TabIndex = 2;
            this.buttonAddType.Text = "新加一类";
            this.buttonAddType.Click += new System.EventHandler(this.buttonAddType_Click);
            // 
            // buttonDelOwn
            // 
            this.buttonDelOwn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDelOwn.Location = new System.Drawing.Point(167, 52);
            this.buttonDelOwn.Name = "buttonDelOwn";
            this.buttonDelOwn.Size = new System.Drawing.Size(75, 23);
            this.buttonDelOwn.TabIndex = 3;
            this.buttonDelOwn.Text = "删除本类";
            this.buttonDelOwn.Click += new System.EventHandler(this.buttonDelOwn_Click);
            // 
            // buttonSingleGroup
            // 
            this.buttonSingleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSingleGroup.Location = new System.Drawing.Point(297, 53);
            this.buttonSingleGroup.Name = "buttonSingleGroup";
            this.buttonSingleGroup.Size = new System.Drawing.Size(75, 23);
            this.buttonSingleGroup.TabIndex = 4;
            this.buttonSingleGroup.Text = "单条一组";
            this.buttonSingleGroup.Click += new System.EventHandler(this.buttonSingleGroup_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.Location = new System.Drawing.Point(378, 53);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(53, 23);
            this.buttonRefresh.TabIndex = 5;
            this.buttonRefresh.Text = "刷新";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDel.Location = new System.Drawing.Point(437, 53);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(53, 23);
            this.buttonDel.TabIndex = 6;
            this.buttonDel.Text = "删除";
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonCombine
            // 
            this.buttonCombine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCombine.Location = new System.Drawing.Point(496, 52);
            this.buttonCombine.Name = "buttonCombine";
            this.buttonCombine.Size = new System.Drawing.Size(75, 23);
            this.buttonCombine.TabIndex = 7;
            this.buttonCombine.Text = "合并为一组";
            this.buttonCombine.Click += new System.EventHandler(this.buttonCombine_Click);
            // 
            // GroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonCombine);
            this.Controls.Add(this.buttonSingleGroup);
            this.Controls.Add(this.buttonDelOwn);
            this.Controls.Add(this.buttonAddType);
            this.Controls.Add(this.checkBoxRadio);
            this.Controls.Add(this.groupGridControl1);
            this.Name = "GroupControl";
            this.Size = new System.Drawing.Size(574, 76);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxRadio.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
