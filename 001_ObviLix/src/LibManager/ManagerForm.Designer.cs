namespace ObviLix.LibManager
{
    sealed partial class ManagerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
            if ( disposing )
            {
                if ( m_dtName != null )
                    m_dtName.Dispose();
                if ( m_cmd != null )
                    m_cmd.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelTip = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.toolStripButton改库名 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton加空库 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton参考增加 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton删除 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton清除关联 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton导入 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton导出 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton附加复制 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton编辑浏览 = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButton浏览 = new DevExpress.XtraBars.BarButtonItem();
            this.simpleButton库修复 = new DevExpress.XtraEditors.SimpleButton();
            DevExpress.XtraGrid.Columns.GridColumn gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl1 ) ).BeginInit();
            this.groupControl1.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.gridControl1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gridView1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.progressBarControl1.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.barManager1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point( 483, 329 );
            this.simpleButtonOK.Visible = false;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point( 573, 329 );
            this.simpleButtonCancel.Text = "退出(&X)";
            // 
            // gridColumn1
            // 
            gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn1.Caption = "序号";
            gridColumn1.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowFocus = false;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "名称";
            gridColumn2.FieldName = "名称";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.OptionsColumn.AllowFocus = false;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupControl1.Controls.Add( this.gridControl1 );
            this.groupControl1.Controls.Add( this.barDockControlLeft );
            this.groupControl1.Controls.Add( this.barDockControlRight );
            this.groupControl1.Controls.Add( this.barDockControlBottom );
            this.groupControl1.Controls.Add( this.barDockControlTop );
            this.groupControl1.Location = new System.Drawing.Point( 13, 14 );
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size( 648, 309 );
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "库列表";
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.gridControl1.Location = new System.Drawing.Point( 7, 25 );
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size( 634, 252 );
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1} );
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumn1,
            gridColumn2} );
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler( this.gridView1_FocusedRowChanged );
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler( this.gridView1_CustomColumnDisplayText );
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler( this.gridView1_MouseDown );
            this.gridView1.DoubleClick += new System.EventHandler( this.gridView1_DoubleClick );
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point( 2, 22 );
            this.barDockControlLeft.Size = new System.Drawing.Size( 0, 254 );
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point( 646, 22 );
            this.barDockControlRight.Size = new System.Drawing.Size( 0, 254 );
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point( 2, 276 );
            this.barDockControlBottom.Size = new System.Drawing.Size( 644, 31 );
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point( 2, 22 );
            this.barDockControlTop.Size = new System.Drawing.Size( 644, 0 );
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.progressBarControl1.Location = new System.Drawing.Point( 104, 329 );
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.AllowFocused = false;
            this.progressBarControl1.Properties.DisplayFormat.FormatString = "{0:F0}%";
            this.progressBarControl1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Properties.Step = 1;
            this.progressBarControl1.Size = new System.Drawing.Size( 459, 37 );
            this.progressBarControl1.TabIndex = 1;
            this.progressBarControl1.Visible = false;
            // 
            // labelTip
            // 
            this.labelTip.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.labelTip.ForeColor = System.Drawing.Color.Red;
            this.labelTip.Location = new System.Drawing.Point( 104, 338 );
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size( 459, 20 );
            this.labelTip.TabIndex = 2;
            this.labelTip.Text = "label1";
            this.labelTip.Visible = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange( new DevExpress.XtraBars.Bar[] {
            this.bar1} );
            this.barManager1.DockControls.Add( this.barDockControlTop );
            this.barManager1.DockControls.Add( this.barDockControlBottom );
            this.barManager1.DockControls.Add( this.barDockControlLeft );
            this.barManager1.DockControls.Add( this.barDockControlRight );
            this.barManager1.Form = this.groupControl1;
            this.barManager1.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
            this.toolStripButton改库名,
            this.toolStripButton加空库,
            this.toolStripButton参考增加,
            this.toolStripButton删除,
            this.toolStripButton清除关联,
            this.toolStripButton导入,
            this.toolStripButton导出,
            this.toolStripButton附加复制,
            this.toolStripButton编辑浏览,
            this.toolStripButton浏览} );
            this.barManager1.MaxItemId = 10;
            this.barManager1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barManager1_ItemClick );
            // 
            // bar1
            // 
            this.bar1.BarName = "工具";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton改库名, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton加空库, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton参考增加, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton删除, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton清除关联, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton导入, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton导出, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton附加复制, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton编辑浏览, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButton浏览, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)} );
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "工具";
            // 
            // toolStripButton改库名
            // 
            this.toolStripButton改库名.Caption = "改库名";
            this.toolStripButton改库名.Glyph = global::ObviLix.Properties.Resources.RenameFolderHS;
            this.toolStripButton改库名.Id = 0;
            this.toolStripButton改库名.Name = "toolStripButton改库名";
            // 
            // toolStripButton加空库
            // 
            this.toolStripButton加空库.Caption = "加空库";
            this.toolStripButton加空库.Glyph = global::ObviLix.Properties.Resources.AddTableHS;
            this.toolStripButton加空库.Id = 1;
            this.toolStripButton加空库.Name = "toolStripButton加空库";
            // 
            // toolStripButton参考增加
            // 
            this.toolStripButton参考增加.Caption = "参考增加新库";
            this.toolStripButton参考增加.Glyph = global::ObviLix.Properties.Resources.AddToFavoritesHS;
            this.toolStripButton参考增加.Id = 2;
            this.toolStripButton参考增加.Name = "toolStripButton参考增加";
            // 
            // toolStripButton删除
            // 
            this.toolStripButton删除.Caption = "删除";
            this.toolStripButton删除.Glyph = global::ObviLix.Properties.Resources.删除;
            this.toolStripButton删除.Id = 3;
            this.toolStripButton删除.Name = "toolStripButton删除";
            // 
            // toolStripButton清除关联
            // 
            this.toolStripButton清除关联.Caption = "清除关联";
            this.toolStripButton清除关联.Glyph = global::ObviLix.Properties.Resources.@remove;
            this.toolStripButton清除关联.Id = 4;
            this.toolStripButton清除关联.Name = "toolStripButton清除关联";
            // 
            // toolStripButton导入
            // 
            this.toolStripButton导入.Caption = "导入";
            this.toolStripButton导入.Glyph = global::ObviLix.Properties.Resources.ExcelIn;
            this.toolStripButton导入.Id = 5;
            this.toolStripButton导入.Name = "toolStripButton导入";
            // 
            // toolStripButton导出
            // 
            this.toolStripButton导出.Caption = "导出";
            this.toolStripButton导出.Glyph = global::ObviLix.Properties.Resources.ExcelOut;
            this.toolStripButton导出.Id = 6;
            this.toolStripButton导出.Name = "toolStripButton导出";
            // 
            // toolStripButton附加复制
            // 
            this.toolStripButton附加复制.Caption = "附加复制";
            this.toolStripButton附加复制.Glyph = global::ObviLix.Properties.Resources.CopyHS;
            this.toolStripButton附加复制.Id = 7;
            this.toolStripButton附加复制.Name = "toolStripButton附加复制";
            // 
            // toolStripButton编辑浏览
            // 
            this.toolStripButton编辑浏览.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButton编辑浏览.Caption = "编辑浏览";
            this.toolStripButton编辑浏览.Glyph = global::ObviLix.Properties.Resources.OpenSelectedItemHS;
            this.toolStripButton编辑浏览.Id = 8;
            this.toolStripButton编辑浏览.Name = "toolStripButton编辑浏览";
            // 
            // toolStripButton浏览
            // 
            this.toolStripButton浏览.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButton浏览.Caption = "浏览";
            this.toolStripButton浏览.Glyph = global::ObviLix.Properties.Resources.ShowAllCommentsHS;
            this.toolStripButton浏览.Id = 9;
            this.toolStripButton浏览.Name = "toolStripButton浏览";
            // 
            // simpleButton库修复
            // 
            this.simpleButton库修复.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.simpleButton库修复.Image = global::ObviLix.Properties.Resources.tools;
            this.simpleButton库修复.Location = new System.Drawing.Point( 13, 329 );
            this.simpleButton库修复.Name = "simpleButton库修复";
            this.simpleButton库修复.Size = new System.Drawing.Size( 85, 27 );
            this.simpleButton库修复.TabIndex = 3;
            this.simpleButton库修复.Text = "库修复(&R)";
            this.simpleButton库修复.Click += new System.EventHandler( this.simpleButton库修复_Click );
            // 
            // ManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.CanSizable = false;
            this.ClientSize = new System.Drawing.Size( 674, 372 );
            this.Controls.Add( this.groupControl1 );
            this.Controls.Add( this.progressBarControl1 );
            this.Controls.Add( this.simpleButton库修复 );
            this.Controls.Add( this.labelTip );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 578, 384 );
            this.Name = "ManagerForm";
            this.Load += new System.EventHandler( this.ManagerForm_Load );
            this.Controls.SetChildIndex( this.labelTip, 0 );
            this.Controls.SetChildIndex( this.simpleButton库修复, 0 );
            this.Controls.SetChildIndex( this.progressBarControl1, 0 );
            this.Controls.SetChildIndex( this.groupControl1, 0 );
            this.Controls.SetChildIndex( this.simpleButtonOK, 0 );
            this.Controls.SetChildIndex( this.simpleButtonCancel, 0 );
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl1 ) ).EndInit();
            this.groupControl1.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.gridControl1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gridView1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.progressBarControl1.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.barManager1 ) ).EndInit();
            this.ResumeLayout( false );
        }

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private System.Windows.Forms.Label labelTip;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem toolStripButton改库名;
        private DevExpress.XtraBars.BarButtonItem toolStripButton加空库;
        private DevExpress.XtraBars.BarButtonItem toolStripButton参考增加;
        private DevExpress.XtraBars.BarButtonItem toolStripButton删除;
        private DevExpress.XtraBars.BarButtonItem toolStripButton清除关联;
        private DevExpress.XtraBars.BarButtonItem toolStripButton导入;
        private DevExpress.XtraBars.BarButtonItem toolStripButton导出;
        private DevExpress.XtraBars.BarButtonItem toolStripButton附加复制;
        private DevExpress.XtraBars.BarButtonItem toolStripButton编辑浏览;
        private DevExpress.XtraBars.BarButtonItem toolStripButton浏览;
        private DevExpress.XtraEditors.SimpleButton simpleButton库修复;
    }
}
