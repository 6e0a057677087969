/*
 * A DevExpress grid control that edits the F_引进费率库 rows for one 表格ID. LoadData offers to save
 * pending edits, queries the rows, binds them to gridView1 and sets column defaults so that rows
 * added from the bottom new-item row come out filled. The base class reaches the grid and table
 * through the GridView and DataSource overrides, and SetCmdOtherParameter marks IID as the
 * auto-increment key when commands are built. The 费率 editor's mask and display follow the focused
 * row's 立即数标志, and 取费标志 cells are tinted by their value. The control owns m_dt and disposes each
 * table it replaces.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObviLix.Controls;
using LANBERIO;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace ObviLix.Maintenance
{
    public sealed class ImportGridControl : BaseControl
    {
        public ImportGridControl()
        {
            InitializeComponent();
        }

        protected override DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return gridView1; }
        }

        protected override DataTable DataSource
        {
            get { return m_dt; }
        }

        /// <summary>
        /// Reports no changes until a table is loaded, so the save prompt in LoadData is skipped on
        /// the first load.
        /// </summary>
        public override bool Modified
        {
            get
            {
                if (m_dt == null)
                {
                    return false;
                }
                return base.Modified;
            }
        }

        /// <summary>
        /// IID is set as both the auto-increment field and the key before the base fills in the
        /// remaining settings and the out flag.
        /// </summary>
        protected override bool SetCmdOtherParameter(OleDbCommandGenerator cmd, out bool bAutoReplaceAutoInc)
        {
            cmd.AutoIncField = "IID";
            cmd.SetAutoIncFieldAsPKField();
            return base.SetCmdOtherParameter(cmd, out bAutoReplaceAutoInc);
        }

        /// <summary>
        /// "CIF人民币" here matches the column default set in LoadData and the tint test in
        /// gridView1_CustomDrawCell.
        /// </summary>
        protected override void InitialLoad()
        {
            repositoryItemComboBox1.Items.BeginUpdate();
            repositoryItemComboBox1.Items.Add("CIF人民币");
            repositoryItemComboBox1.Items.Add("CIF外币");
            repositoryItemComboBox1.Items.Add("FOB");
            repositoryItemComboBox1.Items.EndUpdate();

            base.InitialLoad();
        }

        /// <summary>
        /// The grid is rebound before the old table is disposed, and the control then holds dt and
        /// disposes it when it is replaced or when the control is disposed.
        /// </summary>
        public void SetDataSource(DataTable dt)
        {
            gridControl1.DataSource = dt;
            if (m_dt != null)
            {
                m_dt.Dispose();
            }
            m_dt = dt;
        }

        internal void LoadData(object obj表格ID)
        {
            // If the user answers No, pending edits are lost when the old table is disposed below.
            if (Modified && DialogResult.Yes == MessageBox("当前数据有修改,保存吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                SaveData();
            }
            try
            {
                gridControl1.BeginUpdate();
                // Rows come back sorted by 取费标志. Convert.ToInt64 throws for a non-numeric id,
                // which the catch below reports.
                DataTable dt = DBHelper.GetDataTable("Select * From F_引进费率库 Where 表格ID=" + Convert.ToInt64(obj表格ID) + " Order By 取费标志");
                dt.TableName = "F_引进费率库";

                // Rebinding inside BeginUpdate means the view repaints only once, at EndUpdate in
                // the finally block.
                gridControl1.DataSource = dt;
                if (m_dt != null)
                {
                    m_dt.Dispose();
                }
                m_dt = dt;
                DataColumn dc = m_dt.Columns["IID"];
                // New rows get IID values that step down by one. SetCmdOtherParameter marks this
                // column as the key for saving.
                dc.AutoIncrement = true;
                dc.AutoIncrementStep = -1;
                m_dt.Columns["费用名称"].DefaultValue = "";
                m_dt.Columns["备注"].DefaultValue = "";
                m_dt.Columns["取费标志"].DefaultValue = "CIF人民币";
                // These defaults fill each row added from the new-item row. 表格ID ties the row to
                // the loaded table, and 立即数标志 = 0 starts it in percent form.
                m_dt.Columns["费率库ID"].DefaultValue = 1;
                m_dt.Columns["费率"].DefaultValue = 0;
                m_dt.Columns["立即数标志"].DefaultValue = 0;
                m_dt.Columns["表格ID"].DefaultValue = obj表格ID;
            }
            catch (Exception e)
            {
                // A missing column name here also ends up in this handler, which can leave some
                // defaults unset.
                ExceptionMessageBox(1127, e);
            }
            finally
            {
                gridControl1.EndUpdate();
            }
        }

        private void ChangeEditMask(bool b立即数标志)
        {
            // The designer starts with the percent pattern. The plain pattern is the same without
            // the trailing %.
            repositoryItemTextEdit2.Mask.EditMask = b立即数标志 ? @"\d*\.\d*" : @"\d*\.\d*%";
        }

        /// <summary>
        /// A null row or a DBNull flag leaves the current mask in place. b取反 inverts the flag, and
        /// both callers here pass false.
        /// </summary>
        private void ChangeEditMask(DataRow dr, bool b取反)
        {
            if (dr == null)
            {
                return;
            }
            object obj = dr["立即数标志"];
            if (obj is DBNull)
            {
                return;
            }
            bool b立即数标志 = Convert.ToBoolean(obj);
            if (b取反)
            {
                b立即数标志 = !b立即数标志;
            }
            ChangeEditMask(b立即数标志);
        }

        private void gridView1_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            // Setting the mask on focus changes puts the matching pattern in place before the
            // editor opens on that row.
            ChangeEditMask(dr, false);
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DataRow dr = gridView1.GetDataRow(e.FocusedRowHandle);
            ChangeEditMask(dr, false);
        }

        /// <summary>
        /// Only decimal values are formatted, with six decimals and a % sign, so 0.5M shows as
        /// "0.500000%". Other values use the default formatting.
        /// </summary>
        private void repositoryItemTextEdit2_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            if (e.Value is decimal)
            {
                e.Handled = true;
                e.Value = string.Format("{0:F06}%", e.Value);
            }
        }

        /// <summary>
        /// Decimals pass through unchanged, and non-strings become 0. The % sign is only stripped
        /// and the value is not divided by 100, so "12.5%" stores 12.5M. A failed TryParse leaves
        /// dec at 0.
        /// </summary>
        private void repositoryItemTextEdit2_ParseEditValue(object sender,ConvertEditValueEventArgs e)
        {
            e.Handled = true;
            if (e.Value is decimal)
            {
                return;
            }
            if (e.Value == null || !(e.Value is string))
            {
                e.Value = 0.0M;
                return;
            }
            string str = (string)e.Value;
            // An empty cell or a bare decimal point parses as 0, like a missing value.
            decimal dec;
            if (!str.EndsWith("%"))
            {
                decimal.TryParse(str, out dec);
                e.Value = dec;
                return;
            }
            // TrimEnd removes every trailing %, so "3%%" parses as 3.
            decimal.TryParse(str.TrimEnd(new char[] { '%' }), out dec);
            e.Value = dec;
        }

        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue == null)
            {
                return;
            }
            if (e.Column == col费率)
            {
                DataRow dr = gridView1.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                object obj = dr["立即数标志"];
                if (obj is DBNull)
                {
                    return;
                }
                // Immediate-value rows drop the % from the text only, so "3.000000%" shows as
                // "3.000000" while the stored value stays the same.
                if (Convert.ToBoolean(obj))
                {
                    e.DisplayText = e.DisplayText.TrimEnd(new char[] { '%' });
                }
                return;
            }
            if (e.Column == col取费标志)
            {
                // Selected rows keep the default drawing so that the selection highlight stays
                // visible.
                if (gridView1.IsRowSelected(e.RowHandle))
                {
                    return;
                }
                DataRow dr = gridView1.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                object obj = dr["取费标志"];
                Color backColor;
                // Values are compared as strings. DBNull or any other value gets the grey tint.
                if (obj.Equals("FOB"))
                {
                    backColor = Color.FromArgb(219, 249, 191);
                }
                else if (obj.Equals("CIF人民币"))
                {
                    backColor = Color.FromArgb(213, 223, 249);
                }
                else
                {
                    backColor = Color.FromArgb(245, 245, 245);
                }
                using (SolidBrush brush = new SolidBrush(backColor))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
                e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
                // Handled stops the default painting from drawing over the tint and the text drawn
                // above.
                e.Handled = true;
                return;
            }
        }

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
                    components.Dispose();
            }
            base.Dispose(disposing);
            // m_dt is disposed only on the disposing path, after the base teardown.
            if (this.m_dt != null)
            {
                m_dt.Dispose();
            }
        }

        #region Component Designer generated code
        /// <summary>从这里开始<p>
        /// Required method for Designer support - do not modify<p>
        /// the contents of this method with the code editor.<p>
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col费用名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col费率 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col取费标志 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col立即数标志 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl1.EmbeddedNavigator
            // 
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemComboBox1});
            this.gridControl1.Size = new System.Drawing.Size(432, 241);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col费用名称,
            this.col费率,
            this.col取费标志,
            this.col立即数标志,
            this.col备注});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView1_FocusedColumnChanged);
            // 
            // col费用名称
            // 
            this.col费用名称.Caption = "费用名称";
            this.col费用名称.ColumnEdit = this.repositoryItemTextEdit1;
            this.col费用名称.FieldName = "费用名称";
            this.col费用名称.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col费用名称.Name = "col费用名称";
            this.col费用名称.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.col费用名称.Visible = true;
            this.col费用名称.VisibleIndex = 0;
            this.col费用名称.Width = 150;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // col费率
            // 
            this.col费率.Caption = "费率";
            this.col费率.ColumnEdit = this.repositoryItemTextEdit2;
            this.col费率.FieldName = "费率";
            this.col费率.Name = "col费率";
            this.col费率.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.col费率.Visible = true;
            this.col费率.VisibleIndex = 2;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Mask.EditMask = @"\d*\.\d*%";
            this.repositoryItemTextEdit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.repositoryItemTextEdit2.Mask.PlaceHolder = ' ';
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit2_FormatEditValue);
            this.repositoryItemTextEdit2.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit2_ParseEditValue);
            // 
            // col取费标志
            // 
            this.col取费标志.Caption = "取费标志";
            this.col取费标志.ColumnEdit = this.repositoryItemComboBox1;
            this.col取费标志.FieldName = "取费标志";
            this.col取费标志.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col取费标志.Name = "col取费标志";
            this.col取费标志.Visible = true;
            this.col取费标志.VisibleIndex = 4;
            this.col取费标志.Width = 100;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // col立即数标志
            // 
            this.col立即数标志.Caption = "立即数";
            this.col立即数标志.FieldName = "立即数标志";
            this.col立即数标志.Name = "col立即数标志";
            this.col立即数标志.Visible = true;
            this.col立即数标志.VisibleIndex = 1;
            // 
            // col备注
            // 
            this.col备注.Caption = "备注";
            this.col备注.ColumnEdit = this.repositoryItemTextEdit1;
            this.col备注.FieldName = "备注";
            this.col备注.Name = "col备注";
            this.col备注.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.col备注.Visible = true;
            this.col备注.VisibleIndex = 3;
            this.col备注.Width = 220;
            // 
            // ImportGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.gridControl1);
            this.Name = "ImportGridControl";
            this.Size = new System.Drawing.Size(432, 241);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The table bound to gridControl1, which this control owns.
        /// </summary>
        private DataTable m_dt;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col费用名称;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col费率;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn col取费标志;
        private DevExpress.XtraGrid.Columns.GridColumn col立即数标志;
        private DevExpress.XtraGrid.Columns.GridColumn col备注;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
    }
}
