/*
 * Maps each column title of an imported table to a project field in a two-column grid.
 * Re构建Excel关系表 builds one row per source column. A title that exactly matches one of the allowed
 * descriptions maps to itself; otherwise a saved setting keyed by ConfigHeader plus "_" plus the
 * title is used. SetDesDescriptions and ConfigHeader must be set before rebuilding, and
 * ChangeExcelRelationInfo re-evaluates existing rows after either one changes. The project
 * column's combo box disallows typing, so choices come only from the description list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ObviLix.Controls
{
    public sealed class ExcelRelationControl : UserControl
    {
        /// <summary>
        /// Column names must equal the grid columns' FieldName values for the grid to bind them.
        /// </summary>
        DataTable m_dtExcelRelation = new DataTable();
        string m_strConfigHeader = "";
        /// <summary>
        /// Allowed project field names, used for exact title matching.
        /// </summary>
        List<string> m_listDesDescriptions = new List<string>();

        public ExcelRelationControl()
        {
            InitializeComponent();
            m_dtExcelRelation.Columns.Add( "Excel字段" ).DefaultValue = "";
            m_dtExcelRelation.Columns.Add( "工程字段" ).DefaultValue = "";
            this.gridControl_Relation.DataSource = m_dtExcelRelation;
        }
        [Browsable( false )]
        public DataTable ExcelRelationDataTable
        {
            get { return m_dtExcelRelation; }
        }
        [DefaultValue( "" )]
        public string ConfigHeader
        {
            get { return m_strConfigHeader; }
            set { m_strConfigHeader = value; }
        }
        public void SetDesDescriptions( params string[] strDess )
        {
            // Closes any open combo editor before its item list changes.
            gridView_Relation.CloseEditor();
            gridView_Relation.HideEditor();
            repositoryItemComboBox1.Items.BeginUpdate();
            repositoryItemComboBox1.Items.Clear();
            m_listDesDescriptions.Clear();
            m_listDesDescriptions.AddRange( strDess );
            repositoryItemComboBox1.Items.AddRange( strDess );
            repositoryItemComboBox1.Items.EndUpdate();
        }
        public void Re构建Excel关系表( DataTable dtExcel )
        {
            try
            {
                gridView_Relation.BeginUpdate();
                // Existing rows are dropped; new rows start with an empty project field because of
                // the column default.
                m_dtExcelRelation.Clear();
                foreach ( DataColumn c in dtExcel.Columns )
                {
                    DataRow dr = m_dtExcelRelation.NewRow();
                    dr["Excel字段"] = c.ColumnName;
                    this.Set工程字段数据( dr, false );
                    m_dtExcelRelation.Rows.Add( dr );
                }
                // The grid starts disabled and takes edits once it holds the rebuilt rows.
                gridControl_Relation.Enabled = true;
            }
            catch ( System.Exception e )
            {
                // Rows added before a failure stay in the table, and EndUpdate still runs in
                // finally.
                XtraMessageBox.Show( this,  e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            finally
            {
                gridView_Relation.EndUpdate();
            }
        }
        /// <summary>
        /// bReset controls whether a title with no match and no saved setting is cleared. The
        /// rebuild passes false because new rows are already empty, and a refresh passes true so
        /// stale choices are removed. Example: header "Budget" and title "Qty" look up
        /// "Budget_Qty".
        /// </summary>
        private void Set工程字段数据( DataRow dr, bool bReset )
        {
            string title = (string)dr["Excel字段"];
            // An exact description match takes priority over any saved setting.
            if ( m_listDesDescriptions.Contains( title ) )
            {
                dr["工程字段"] = title;
            }
            else
            {
                object obj = CommonTable.GetConfigValue( m_strConfigHeader + "_" + title );
                if ( obj != null )
                    dr["工程字段"] = obj.ToString();
                else
                {
                    if ( bReset )
                        dr["工程字段"] = "";
                }
            }
        }
        public void ChangeExcelRelationInfo()
        {
            try
            {
                gridView_Relation.BeginUpdate();
                foreach ( DataRow dr in m_dtExcelRelation.Rows )
                {
                    Set工程字段数据( dr, true );
                }
            }
            catch ( System.Exception e )
            {
                XtraMessageBox.Show( this,  e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            finally
            {
                gridView_Relation.EndUpdate();
            }
        }
        protected override void Dispose( bool disposing )
        {
            if ( !disposing )
            {
                base.Dispose( false );
                return;
            }
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
            // The relation table is disposed after the base disposal has released the grid that
            // was bound to it.
            m_dtExcelRelation.Dispose();
        }

        #region Windows Form Designer generated code
        private IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl_Relation;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Relation;
        private DevExpress.XtraGrid.Columns.GridColumn colExcel字段;
        private DevExpress.XtraGrid.Columns.GridColumn col工程字段;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;

        private void InitializeComponent()
        {
            this.gridControl_Relation = new DevExpress.XtraGrid.GridControl();
            this.gridView_Relation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colExcel字段 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col工程字段 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            DevExpress.XtraEditors.GroupControl groupControl1;
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ( (System.ComponentModel.ISupportInitialize)( groupControl1 ) ).BeginInit();
            groupControl1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gridControl_Relation ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.gridView_Relation ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemComboBox1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add( this.gridControl_Relation );
            groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point( 0, 0 );
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size( 453, 416 );
            groupControl1.TabIndex = 0;
            groupControl1.Text = "对照关系";
            // 
            // gridControl_Relation
            // 
            this.gridControl_Relation.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            // 
            // gridControl_Relation.EmbeddedNavigator
            // 
            this.gridControl_Relation.EmbeddedNavigator.Name = "";
            this.gridControl_Relation.Enabled = false;
            this.gridControl_Relation.Location = new System.Drawing.Point( 8, 20 );
            this.gridControl_Relation.MainView = this.gridView_Relation;
            this.gridControl_Relation.Name = "gridControl_Relation";
            this.gridControl_Relation.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1} );
            this.gridControl_Relation.Size = new System.Drawing.Size( 438, 389 );
            this.gridControl_Relation.TabIndex = 0;
            this.gridControl_Relation.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Relation} );
            // 
            // gridView_Relation
            // 
            this.gridView_Relation.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView_Relation.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_Relation.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colExcel字段,
            this.col工程字段} );
            this.gridView_Relation.GridControl = this.gridControl_Relation;
            this.gridView_Relation.Name = "gridView_Relation";
            this.gridView_Relation.OptionsCustomization.AllowFilter = false;
            this.gridView_Relation.OptionsCustomization.AllowGroup = false;
            this.gridView_Relation.OptionsMenu.EnableFooterMenu = false;
            this.gridView_Relation.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView_Relation.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView_Relation.OptionsView.ShowDetailButtons = false;
            this.gridView_Relation.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView_Relation.OptionsView.ShowGroupPanel = false;
            // 
            // colExcel字段
            // 
            this.colExcel字段.AppearanceCell.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 240 ) ) ) ), ( (int)( ( (byte)( 240 ) ) ) ), ( (int)( ( (byte)( 240 ) ) ) ) );
            this.colExcel字段.AppearanceCell.Options.UseBackColor = true;
            this.colExcel字段.Caption = "Excel中的标题";
            this.colExcel字段.FieldName = "Excel字段";
            this.colExcel字段.Name = "colExcel字段";
            this.colExcel字段.OptionsColumn.AllowEdit = false;
            this.colExcel字段.OptionsColumn.AllowFocus = false;
            this.colExcel字段.OptionsColumn.AllowMove = false;
            this.colExcel字段.OptionsColumn.ReadOnly = true;
            this.colExcel字段.Visible = true;
            this.colExcel字段.VisibleIndex = 0;
            // 
            // col工程字段
            // 
            this.col工程字段.Caption = "工程标题";
            this.col工程字段.ColumnEdit = this.repositoryItemComboBox1;
            this.col工程字段.FieldName = "工程字段";
            this.col工程字段.Name = "col工程字段";
            this.col工程字段.OptionsColumn.AllowMove = false;
            this.col工程字段.Visible = true;
            this.col工程字段.VisibleIndex = 1;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.repositoryItemComboBox1.DropDownRows = 20;
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ExcelRelationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( groupControl1 );
            this.Name = "ExcelRelationControl";
            this.Size = new System.Drawing.Size( 453, 416 );
            ( (System.ComponentModel.ISupportInitialize)( groupControl1 ) ).EndInit();
            groupControl1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.gridControl_Relation ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.gridView_Relation ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemComboBox1 ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

    }
}
