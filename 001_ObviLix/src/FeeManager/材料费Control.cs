/*
 * Shows and edits material-fee rates that InitialLoad reads from the 材料费费率 item into m_dt. Two
 * text boxes and two grids bind directly to filtered views of m_dt. The 材料运杂费 rows are pivoted
 * into m_dt运杂费, with one row per 条件 value and one decimal column per 基数. CheckEdit copies edited
 * pivot cells back into the matching m_dt rows before the base check runs, and the OnSaved handler
 * accepts the pivot's changes so that only later edits count as modified. Pivot cells with no
 * source row stay DBNull, and the two gridView1 handlers show them with the 运距 background and
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ObviLix.FeeManager
{
    internal sealed class 材料费Control : FeeBaseControl
    {
        #region 私有变量
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl运杂费;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl gridControl材料采保费;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.GridControl gridControl辅助材料费;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraEditors.TextEdit textEdit材料运输保险费;
        private DevExpress.XtraEditors.TextEdit textEdit材料采购代理服务费;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn gc运距;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;

        /// <summary>
        /// Pivot of the 材料运杂费 rows: a string 运距 column plus six decimal columns. A cell stays
        /// DBNull when no source row has that 条件 and 基数. Its rows are accepted after load and after
        /// each save, so a Modified RowState marks rows edited since then.
        /// </summary>
        private DataTable m_dt运杂费 = new DataTable();

        /// <summary>
        /// 字段名称和临时数据表中运杂费基数的对应关系
        /// </summary>
        private SortedList<string, string> m_map字段名2运杂费基数 = new SortedList<string, string>();
        #endregion

        #region 构造函数
        public 材料费Control()
        {
            InitializeComponent();
        }
        #endregion

        #region overrider
        /// <summary>
        /// Loads the rates and binds every editor. Any failure, such as a 基数 value with no matching
        /// column Tag, is caught and reported through ExceptionMessageBox with code 7001, and the
        /// control is left partly bound.
        /// </summary>
        protected override void InitialLoad()
        {
            try
            {
                m_dt = QueryItem("材料费费率", "IID,费率值,名称,条件,基数,提示文字");

                //绑定textEdit
                DataView dv = CreateDataView(m_dt, "名称='材料采购代理服务费'");
                AddDevDataBind(textEdit材料采购代理服务费, dv);
                dv = CreateDataView(m_dt, "名称='材料运输保险费'");
                AddDevDataBind(textEdit材料运输保险费, dv);

                dv = CreateDataView(m_dt, "名称='辅助材料费'");
                gridControl辅助材料费.DataSource = dv;
                dv = CreateDataView(m_dt, "名称='材料采购保管费'");
                gridControl材料采保费.DataSource = dv;


                //==========运杂费========================
                m_dt运杂费.Columns.Add("运距");
                m_dt运杂费.Columns.Add("光缆类", typeof(Decimal));
                m_dt运杂费.Columns.Add("电缆类", typeof(Decimal));
                m_dt运杂费.Columns.Add("钢材类", typeof(Decimal));
                m_dt运杂费.Columns.Add("塑料类", typeof(Decimal));
                m_dt运杂费.Columns.Add("木材类", typeof(Decimal));
                m_dt运杂费.Columns.Add("水泥类", typeof(Decimal));

                //构建对应关系
                SortedList<string, string> map列标签2运杂费基数 = new SortedList<string, string>();
                // Column Tags hold the 基数 labels used in the data. For example, gc钢材 has FieldName
                // 钢材类 and Tag 钢材及其他, so the two maps link those strings in both directions. gc运距
                // has no Tag and is skipped.
                foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
                {
                    if (col.FieldName == "运距") { continue; }
                    map列标签2运杂费基数[(string)col.Tag] = col.FieldName;
                    m_map字段名2运杂费基数[col.FieldName] = (string)col.Tag;
                }

                using (DataView dataView = new DataView(m_dt, "名称='材料运杂费'", "", DataViewRowState.CurrentRows))
                {
                    foreach (DataRowView drv in dataView)
                    {
                        string 运距 = (string)drv["条件"];
                        // Source rows sharing one 条件 value fold into one pivot row: the first
                        // creates it and later ones reuse drs[0].
                        DataRow[] drs = m_dt运杂费.Select("运距='" + 运距 + "'");

                        //如果未找到
                        DataRow dr运杂费;
                        if (drs.Length == 0)
                        {
                            dr运杂费 = m_dt运杂费.NewRow();
                            dr运杂费["运距"] = 运距;
                            m_dt运杂费.Rows.Add(dr运杂费);
                        }
                        else
                        {
                            dr运杂费 = drs[0];
                        }
                        // Example: a source row with 条件 X, 基数 钢材及其他 and 费率值 r puts r into the 钢材类
                        // cell of row X. A later row with the same pair would overwrite it.
                        dr运杂费[map列标签2运杂费基数[(string)drv["基数"]]]
                            = drv["费率值"];
                    }
                    // Accepting here marks every pivot row Unchanged before binding, so CheckEdit
                    // ignores values written by the load itself.
                    m_dt运杂费.AcceptChanges();

                    gridControl运杂费.DataSource = m_dt运杂费;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessageBox(7001, ex);
                return;
            }
        }

        /// <summary>
        /// 验证输入是否合法
        /// </summary>
        public override void CheckEdit()
        {
            // Open cell editors in all three grids are closed first, so values still being typed
            // reach the bound rows before they are read.
            try
            {
                //验证弹出的编辑框
                gridView1.CloseEditor();
                gridView2.CloseEditor();
                gridView3.CloseEditor();

                //验证运杂费
                CurrencyManager cm = (CurrencyManager)(this.BindingContext[gridControl运杂费.DataSource]);
                cm.Position = cm.Position;

                // Sorting by 条件 then 基数 lets Find take a two-value key in that same order.
                using (DataView dv材料运杂费 = new DataView(m_dt, "名称='材料运杂费'", "条件,基数", DataViewRowState.CurrentRows))
                {
                    foreach (DataRow dr临时 in m_dt运杂费.Rows)
                    {
                        // Only rows edited since the last load or save are copied back; Unchanged
                        // rows are skipped.
                        if (dr临时.RowState != DataRowState.Modified)
                        {
                            continue;
                        }
                        string str运距 = (string)dr临时["运距"];
                        foreach (DataColumn dc in m_dt运杂费.Columns)
                        {
                            if (dc.ColumnName == "运距") { continue; }
                            //找到基数
                            int i = dv材料运杂费.Find(new object[] { str运距, m_map字段名2运杂费基数[dc.ColumnName] });
                            // A negative index means no source row exists for that pair, which is
                            // the case for DBNull cells. Equal values are not rewritten, so
                            // untouched cells leave their m_dt rows unmodified.
                            if (i >= 0 && !dv材料运杂费[i]["费率值"].Equals(dr临时[dc]))
                            {
                                dv材料运杂费[i]["费率值"] = dr临时[dc];
                            }
                        }
                    }
                }

                // Runs after the copy, so m_dt already holds the pivot edits when the base check
                // sees it.
                base.CheckEdit();
            }
            catch
            {
                // The failure goes to the caller, whose save or switch then stops and shows it.
                throw;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Cells other than 运距 whose pivot value is DBNull get the 运距 column's background, marking
        /// rate slots that have no source row.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column == gc运距)
            {
                return;
            }
            DataRow dr = gridView1.GetDataRow(e.RowHandle);
            if (dr == null) { return; }
            if (dr[e.Column.FieldName] is DBNull)
            {
                e.Appearance.BackColor = this.gc运距.AppearanceCell.BackColor;
            }
        }

        /// <summary>
        /// The same DBNull cells get repositoryItemTextEdit4, which is disabled and read-only, so
        /// they cannot be edited. Such cells have no m_dt row for CheckEdit to write into.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column == gc运距)
            {
                return;
            }
            DataRow dr = gridView1.GetDataRow(e.RowHandle);
            if (dr == null) { return; }
            if (dr[e.Column.FieldName] is DBNull)
            {
                e.RepositoryItem = this.repositoryItemTextEdit4;
            }
        }

        /// <summary>
        /// Marks the pivot rows Unchanged after a save, so the next CheckEdit copies only newer
        /// edits.
        /// </summary>
        private void 材料费Control_OnSaved(object sender, EventArgs e)
        {
            m_dt运杂费.AcceptChanges();
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// When disposing is false, only the base runs. Otherwise the designer components are
        /// disposed, then the base, then the pivot table.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing) { base.Dispose(false); return; }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);

            m_dt运杂费.Dispose();
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gc运距 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl运杂费 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridControl材料采保费 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl辅助材料费 = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.textEdit材料运输保险费 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit材料采购代理服务费 = new DevExpress.XtraEditors.TextEdit();
            DevExpress.XtraGrid.Columns.GridColumn gc光缆 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn gc电缆 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn gc钢材 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn gc塑料 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn gc木材 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn gc水泥 = new DevExpress.XtraGrid.Columns.GridColumn();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            DevExpress.XtraGrid.Columns.GridColumn gc材保费费率 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn gc采保费名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            DevExpress.XtraGrid.Columns.GridColumn gc辅材费名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn gc辅材费费率 = new DevExpress.XtraGrid.Columns.GridColumn();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl运杂费)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl材料采保费)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl辅助材料费)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit材料运输保险费.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit材料采购代理服务费.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gc光缆
            // 
            gc光缆.Caption = "光缆类";
            gc光缆.ColumnEdit = this.repositoryItemTextEdit1;
            gc光缆.FieldName = "光缆类";
            gc光缆.Name = "gc光缆";
            gc光缆.Tag = "光缆";
            gc光缆.Visible = true;
            gc光缆.VisibleIndex = 1;
            gc光缆.Width = 80;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.DisplayFormat.FormatString = "#0.00#####%";
            this.repositoryItemTextEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit1.Mask.EditMask = "#0.00#####%";
            this.repositoryItemTextEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // gc电缆
            // 
            gc电缆.Caption = "电缆类";
            gc电缆.ColumnEdit = this.repositoryItemTextEdit1;
            gc电缆.FieldName = "电缆类";
            gc电缆.Name = "gc电缆";
            gc电缆.Tag = "电缆";
            gc电缆.Visible = true;
            gc电缆.VisibleIndex = 2;
            gc电缆.Width = 80;
            // 
            // gc钢材
            // 
            gc钢材.Caption = "钢材类";
            gc钢材.ColumnEdit = this.repositoryItemTextEdit1;
            gc钢材.FieldName = "钢材类";
            gc钢材.Name = "gc钢材";
            gc钢材.Tag = "钢材及其他";
            gc钢材.Visible = true;
            gc钢材.VisibleIndex = 3;
            gc钢材.Width = 80;
            // 
            // gc塑料
            // 
            gc塑料.Caption = "塑料类";
            gc塑料.ColumnEdit = this.repositoryItemTextEdit1;
            gc塑料.FieldName = "塑料类";
            gc塑料.Name = "gc塑料";
            gc塑料.Tag = "塑料及塑料制品";
            gc塑料.Visible = true;
            gc塑料.VisibleIndex = 4;
            gc塑料.Width = 80;
            // 
            // gc木材
            // 
            gc木材.Caption = "木材类";
            gc木材.ColumnEdit = this.repositoryItemTextEdit1;
            gc木材.FieldName = "木材类";
            gc木材.Name = "gc木材";
            gc木材.Tag = "木材及木制品";
            gc木材.Visible = true;
            gc木材.VisibleIndex = 5;
            gc木材.Width = 80;
            // 
            // gc水泥
            // 
            gc水泥.Caption = "水泥类";
            gc水泥.ColumnEdit = this.repositoryItemTextEdit1;
            gc水泥.FieldName = "水泥类";
            gc水泥.Name = "gc水泥";
            gc水泥.Tag = "水泥及水泥制品";
            gc水泥.Visible = true;
            gc水泥.VisibleIndex = 6;
            gc水泥.Width = 80;
            // 
            // label5
            // 
            label5.ForeColor = System.Drawing.Color.Blue;
            label5.Location = new System.Drawing.Point(13, 46);
            label5.Name = "lable1";
            label5.Size = new System.Drawing.Size(597, 25);
            label5.TabIndex = 5;
            label5.Text = "材料费是指施工工程中耗用的构成工程实体的原材料、辅助材料、构配件、零件、半成品的费用和周转使用材料的摊销费用。内容包括：材料原价、材料运杂费、采购及保管费、运输保险费、采购代理服务费和辅助材料费。";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Blue;
            label2.Location = new System.Drawing.Point(12, 83);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(107, 12);
            label2.TabIndex = 11;
            label2.Text = "1、材料运杂费费率";
            // 
            // gc材保费费率
            // 
            gc材保费费率.Caption = "费率(%)";
            gc材保费费率.ColumnEdit = this.repositoryItemTextEdit2;
            gc材保费费率.FieldName = "费率值";
            gc材保费费率.Name = "gc材保费费率";
            gc材保费费率.Visible = true;
            gc材保费费率.VisibleIndex = 1;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.DisplayFormat.FormatString = "#0.00#####%";
            this.repositoryItemTextEdit2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit2.Mask.EditMask = "#0.00#####%";
            this.repositoryItemTextEdit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // gc采保费名称
            // 
            gc采保费名称.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            gc采保费名称.AppearanceCell.Options.UseBackColor = true;
            gc采保费名称.Caption = "名称";
            gc采保费名称.FieldName = "提示文字";
            gc采保费名称.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            gc采保费名称.Name = "gc采保费名称";
            gc采保费名称.OptionsColumn.AllowEdit = false;
            gc采保费名称.OptionsColumn.AllowFocus = false;
            gc采保费名称.OptionsColumn.ReadOnly = true;
            gc采保费名称.Visible = true;
            gc采保费名称.VisibleIndex = 0;
            gc采保费名称.Width = 184;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.Color.Blue;
            label3.Location = new System.Drawing.Point(12, 363);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(143, 12);
            label3.TabIndex = 13;
            label3.Text = "2、材料采购及保管费费率";
            // 
            // gc辅材费名称
            // 
            gc辅材费名称.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            gc辅材费名称.AppearanceCell.Options.UseBackColor = true;
            gc辅材费名称.Caption = "名称";
            gc辅材费名称.FieldName = "提示文字";
            gc辅材费名称.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            gc辅材费名称.Name = "gc辅材费名称";
            gc辅材费名称.OptionsColumn.AllowEdit = false;
            gc辅材费名称.OptionsColumn.AllowFocus = false;
            gc辅材费名称.OptionsColumn.ReadOnly = true;
            gc辅材费名称.Visible = true;
            gc辅材费名称.VisibleIndex = 0;
            gc辅材费名称.Width = 175;
            // 
            // gc辅材费费率
            // 
            gc辅材费费率.Caption = "费率(%)";
            gc辅材费费率.ColumnEdit = this.repositoryItemTextEdit3;
            gc辅材费费率.FieldName = "费率值";
            gc辅材费费率.Name = "gc辅材费费率";
            gc辅材费费率.Visible = true;
            gc辅材费费率.VisibleIndex = 1;
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.DisplayFormat.FormatString = "#0.00#####%";
            this.repositoryItemTextEdit3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit3.Mask.EditMask = "#0.00#####%";
            this.repositoryItemTextEdit3.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit3.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.Color.Blue;
            label4.Location = new System.Drawing.Point(327, 364);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(107, 12);
            label4.TabIndex = 15;
            label4.Text = "3、辅助材料费费率";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = System.Drawing.Color.Blue;
            label6.Location = new System.Drawing.Point(12, 565);
            label6.Name = "label5";
            label6.Size = new System.Drawing.Size(131, 12);
            label6.TabIndex = 16;
            label6.Text = "4、材料运输保险费费率";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ForeColor = System.Drawing.Color.Blue;
            label7.Location = new System.Drawing.Point(327, 565);
            label7.Name = "label6";
            label7.Size = new System.Drawing.Size(131, 12);
            label7.TabIndex = 17;
            label7.Text = "5、采购代理服务费费率";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ForeColor = System.Drawing.Color.Blue;
            label8.Location = new System.Drawing.Point(350, 594);
            label8.Name = "label7";
            label8.Size = new System.Drawing.Size(269, 12);
            label8.TabIndex = 17;
            label8.Text = "(采购代理服务费如果不按实计列时才使用此费率)";
            // 
            // gc运距
            // 
            this.gc运距.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.gc运距.AppearanceCell.Options.UseBackColor = true;
            this.gc运距.Caption = "运距";
            this.gc运距.FieldName = "运距";
            this.gc运距.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gc运距.Name = "gc运距";
            this.gc运距.OptionsColumn.AllowEdit = false;
            this.gc运距.OptionsColumn.AllowFocus = false;
            this.gc运距.OptionsColumn.ReadOnly = true;
            this.gc运距.Visible = true;
            this.gc运距.VisibleIndex = 0;
            this.gc运距.Width = 150;
            // 
            // gridControl运杂费
            // 
            this.gridControl运杂费.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl运杂费.EmbeddedNavigator.Name = "";
            this.gridControl运杂费.Location = new System.Drawing.Point(3, 98);
            this.gridControl运杂费.MainView = this.gridView1;
            this.gridControl运杂费.Name = "gridControl运杂费";
            this.gridControl运杂费.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit4});
            this.gridControl运杂费.Size = new System.Drawing.Size(616, 251);
            this.gridControl运杂费.TabIndex = 0;
            this.gridControl运杂费.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gc运距,
            gc光缆,
            gc电缆,
            gc钢材,
            gc塑料,
            gc木材,
            gc水泥});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.GridControl = this.gridControl运杂费;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.repositoryItemTextEdit4.Appearance.Options.UseBackColor = true;
            this.repositoryItemTextEdit4.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.repositoryItemTextEdit4.AppearanceDisabled.Options.UseBackColor = true;
            this.repositoryItemTextEdit4.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.repositoryItemTextEdit4.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Enabled = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.repositoryItemTextEdit4.ReadOnly = true;
            // 
            // gridControl材料采保费
            // 
            this.gridControl材料采保费.EmbeddedNavigator.Name = "";
            this.gridControl材料采保费.Location = new System.Drawing.Point(3, 383);
            this.gridControl材料采保费.MainView = this.gridView2;
            this.gridControl材料采保费.Name = "gridControl材料采保费";
            this.gridControl材料采保费.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit2});
            this.gridControl材料采保费.Size = new System.Drawing.Size(300, 169);
            this.gridControl材料采保费.TabIndex = 1;
            this.gridControl材料采保费.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView2.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gc采保费名称,
            gc材保费费率});
            this.gridView2.FixedLineWidth = 1;
            this.gridView2.GridControl = this.gridControl材料采保费;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsCustomization.AllowSort = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridControl辅助材料费
            // 
            this.gridControl辅助材料费.EmbeddedNavigator.Name = "";
            this.gridControl辅助材料费.Location = new System.Drawing.Point(319, 383);
            this.gridControl辅助材料费.MainView = this.gridView3;
            this.gridControl辅助材料费.Name = "gridControl辅助材料费";
            this.gridControl辅助材料费.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit3});
            this.gridControl辅助材料费.Size = new System.Drawing.Size(300, 169);
            this.gridControl辅助材料费.TabIndex = 2;
            this.gridControl辅助材料费.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView3.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gc辅材费名称,
            gc辅材费费率});
            this.gridView3.FixedLineWidth = 1;
            this.gridView3.GridControl = this.gridControl辅助材料费;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsCustomization.AllowFilter = false;
            this.gridView3.OptionsCustomization.AllowGroup = false;
            this.gridView3.OptionsCustomization.AllowSort = false;
            this.gridView3.OptionsMenu.EnableFooterMenu = false;
            this.gridView3.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView3.OptionsView.ColumnAutoWidth = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            // 
            // textEdit材料运输保险费
            // 
            this.textEdit材料运输保险费.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textEdit材料运输保险费.Location = new System.Drawing.Point(149, 560);
            this.textEdit材料运输保险费.Name = "textEdit材料运输保险费";
            this.textEdit材料运输保险费.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit材料运输保险费.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit材料运输保险费.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit材料运输保险费.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit材料运输保险费.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit材料运输保险费.Size = new System.Drawing.Size(75, 20);
            this.textEdit材料运输保险费.TabIndex = 3;
            // 
            // textEdit材料采购代理服务费
            // 
            this.textEdit材料采购代理服务费.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textEdit材料采购代理服务费.Location = new System.Drawing.Point(467, 560);
            this.textEdit材料采购代理服务费.Name = "textEdit材料采购代理服务费";
            this.textEdit材料采购代理服务费.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit材料采购代理服务费.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit材料采购代理服务费.Properties.Mask.EditMask = "#0.00######%";
            this.textEdit材料采购代理服务费.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit材料采购代理服务费.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit材料采购代理服务费.Size = new System.Drawing.Size(75, 20);
            this.textEdit材料采购代理服务费.TabIndex = 4;
            // 
            // 材料费Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.textEdit材料采购代理服务费);
            this.Controls.Add(this.textEdit材料运输保险费);
            this.Controls.Add(label8);
            this.Controls.Add(label7);
            this.Controls.Add(label6);
            this.Controls.Add(label4);
            this.Controls.Add(this.gridControl辅助材料费);
            this.Controls.Add(label3);
            this.Controls.Add(this.gridControl材料采保费);
            this.Controls.Add(label2);
            this.Controls.Add(label5);
            this.Controls.Add(this.gridControl运杂费);
            this.Name = "材料费Control";
            this.Size = new System.Drawing.Size(623, 624);
            this.Title = "通信建设工程材料费";
            this.OnSaved += new System.EventHandler(this.材料费Control_OnSaved);
            this.Controls.SetChildIndex(this.gridControl运杂费, 0);
            this.Controls.SetChildIndex(label5, 0);
            this.Controls.SetChildIndex(label2, 0);
            this.Controls.SetChildIndex(this.gridControl材料采保费, 0);
            this.Controls.SetChildIndex(label3, 0);
            this.Controls.SetChildIndex(this.gridControl辅助材料费, 0);
            this.Controls.SetChildIndex(label4, 0);
            this.Controls.SetChildIndex(label6, 0);
            this.Controls.SetChildIndex(label7, 0);
            this.Controls.SetChildIndex(label8, 0);
            this.Controls.SetChildIndex(this.textEdit材料运输保险费, 0);
            this.Controls.SetChildIndex(this.textEdit材料采购代理服务费, 0);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl运杂费)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl材料采保费)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl辅助材料费)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit材料运输保险费.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit材料采购代理服务费.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
