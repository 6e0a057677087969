/*
 * Shows, one tab per quota library, which quota entries refer to a given code. Show builds the
 * tabs once from M_定额库名表, with one read-only grid per library and the library IID in the page Tag.
 * It then queries the relation table joined with Z_标准定额表 and splits the result across the tabs
 * with a DataView filtered on 定额库ID. Closing from the title bar or the close button only hides the
 * form, so the tabs and grids are reused by the next Show. The previous DataTable and views are
 * disposed only after the new ones are bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANBERIO;
using LANBERIO.CommonTools;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ObviLix.Controls;
using DevExpress.XtraTab;
using DevExpress.Utils;
using System.Data;

namespace ObviLix.LibManager
{
    internal sealed class ShowAttachRationForm : BaseForm
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        public ShowAttachRationForm()
        {
            InitializeComponent();
        }

        protected override void WndProc(ref Message m)
        {
            // The low four bits of WParam are masked off before comparing with SC_CLOSE. A close
            // request then hides the form instead of destroying it.
            if (m.Msg == WM_SYSCOMMAND && (m.WParam.ToInt32() & 0xFFF0) == SC_CLOSE)
            {
                Hide();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected override bool OnCancel()
        {
            // Hides the form the same way the title-bar close does, so later Show calls reuse it.
            Hide();
            return false;
        }

        //设置用于查看定额套用情况的DataGrid样式
        private GridControl CreateDataGrid()
        {
            // Builds the grid placed on every library tab. Each column's FieldName must match a
            // column name returned by the queries in Show, or that column stays empty.
            GridControl pDataGrid = new GridControl();
            GridView pGridView = new GridView();
            GridColumn colCode = new GridColumn();
            GridColumn colText = new GridColumn();
            GridColumn colSpec = new GridColumn();
            GridColumn colUnit = new GridColumn();
            GridColumn colQty_L = new GridColumn();
            GridColumn colQty_U = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(pDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pGridView)).BeginInit();
            pDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            pDataGrid.EmbeddedNavigator.Buttons.Append.Visible = false;
            pDataGrid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            pDataGrid.EmbeddedNavigator.Buttons.Edit.Visible = false;
            pDataGrid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            pDataGrid.EmbeddedNavigator.Buttons.Remove.Visible = false;
            pDataGrid.MainView = pGridView;
            pDataGrid.Name = "gridControl1";
            pDataGrid.Size = new System.Drawing.Size(350, 223);
            pDataGrid.TabIndex = 0;
            pDataGrid.Text = "gridControl1";
            pDataGrid.UseEmbeddedNavigator = true;
            // VisibleIndex, not this order, sets what is shown: code, name, unit, skilled labour
            // days, common labour days, then specification.
            pGridView.Columns.AddRange(new GridColumn[] { 
                    colCode,colText, 
                    colUnit,
                    colQty_L,colQty_U,colSpec});
            pGridView.Name = "gridView1";
            pGridView.OptionsBehavior.Editable = false;
            pGridView.OptionsCustomization.AllowGroup = false;
            pGridView.OptionsMenu.EnableFooterMenu = false;
            pGridView.OptionsMenu.EnableGroupPanelMenu = false;
            pGridView.OptionsView.ColumnAutoWidth = false;
            pGridView.OptionsView.ShowGroupPanel = false;
            pGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            pGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // col编码
            colCode.Caption = "定额编号";
            colCode.FieldName = "定额编号";
            colCode.Name = "col定额编号";
            colCode.OptionsColumn.AllowEdit = false;
            colCode.OptionsColumn.AllowFocus = false;
            colCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colCode.OptionsColumn.ReadOnly = true;
            colCode.VisibleIndex = 0;
            // col名称
            colText.Caption = "名称";
            colText.FieldName = "条目名称";
            colText.Name = "col名称";
            colText.OptionsColumn.AllowEdit = false;
            colText.OptionsColumn.AllowFocus = false;
            colText.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colText.OptionsColumn.ReadOnly = true;
            colText.VisibleIndex = 1;
            colText.Width = 130;
            //col规格
            colSpec.Caption = "规格";
            colSpec.FieldName = "规格";
            colSpec.Name = "col规格";
            colSpec.OptionsColumn.AllowEdit = false;
            colSpec.OptionsColumn.AllowFocus = false;
            colSpec.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colSpec.OptionsColumn.ReadOnly = true;
            colSpec.VisibleIndex = 5;
            // col单位
            colUnit.Caption = "单位";
            colUnit.FieldName = "单位";
            colUnit.Name = "col单位";
            colUnit.OptionsColumn.AllowEdit = false;
            colUnit.OptionsColumn.AllowFocus = false;
            colUnit.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colUnit.OptionsColumn.ReadOnly = true;
            colUnit.VisibleIndex = 2;
            // col技工工日
            colQty_L.Caption = "技工工日";
            colQty_L.FieldName = "技工工日";
            colQty_L.Name = "col技工工日";
            colQty_L.OptionsColumn.AllowEdit = false;
            colQty_L.OptionsColumn.AllowFocus = false;
            colQty_L.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colQty_L.OptionsColumn.ReadOnly = true;
            // Filtering is turned off for both labour-day columns.
            colQty_L.OptionsFilter.AllowFilter = false;
            colQty_L.VisibleIndex = 3;
            // col普工工日
            colQty_U.Caption = "普工工日";
            colQty_U.FieldName = "普工工日";
            colQty_U.Name = "col普工工日";
            colQty_U.OptionsColumn.AllowEdit = false;
            colQty_U.OptionsColumn.AllowFocus = false;
            colQty_U.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colQty_U.OptionsColumn.ReadOnly = true;
            colQty_U.OptionsFilter.AllowFilter = false;
            colQty_U.VisibleIndex = 4;
            ((System.ComponentModel.ISupportInitialize)(pDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pGridView)).EndInit();
            return pDataGrid;
        }

        internal void Show(string strTableName, string strNumber)
        {
            try
            {
                using (new WaitCursor(Owner))
                {
                    // Tabs are built on the first successful call only; later calls reuse them.
                    InitialTabControl();
                    // The old table is kept until every grid is bound to the new one, then
                    // disposed at the end.
                    DataTable pPreviousData = m_dt;
                    // Single quotes are doubled so the code can sit inside the quoted SQL literal;
                    // for example, O'1 becomes O''1, and a null number stays null.
                    string strSafeNumber = strNumber == null ? null : strNumber.Replace("'", "''");
                    // Any table name containing 材料 takes this branch. It searches both material
                    // relation tables, unions them and groups by code and library, so a quota
                    // listed in both appears once.
                    if (strTableName.IndexOf("材料") != -1)
                    {
                        m_dt = FeeQuery.DBHelper.GetDataTable(
                            string.Format("Select A.条目名称,A.规格,A.单位,A.技工工日,A.普工工日,A.数据,B.* " +
                                "From (Select 定额编号,定额库ID From (Select 定额编号,定额库ID From R_定额材料表 Where 编码='{0}' " +
                                    "Union Select 定额编号,定额库ID From R_X定额材料表 Where 编码='{0}') " +
                                    "Group By 定额编号,定额库ID) B,Z_标准定额表 A Where A.定额库ID=B.定额库ID And A.定额编号=B.定额编号",
                                strSafeNumber));
                    }
                    else
                    {
                        // Other relation tables are joined directly, and the table name is
                        // inserted as given.
                        m_dt = FeeQuery.DBHelper.GetDataTable(string.Format(
                            "Select A.定额编号,A.条目名称,A.规格,A.单位,A.技工工日,A.普工工日,A.数据,B.定额库ID " +
                            "From {0} B,Z_标准定额表 A Where A.定额库ID=B.定额库ID And A.定额编号=B.定额编号 And B.编码='{1}'",
                            strTableName, strSafeNumber));
                    }
                    CommonTable.Restore标准定额表(m_dt);
                    tabControl1.SuspendLayout();
                    foreach (XtraTabPage pPage in tabControl1.TabPages)
                    {
                        // Each tab shows only rows whose 定额库ID equals the page's Tag, the library
                        // IID, sorted by 定额编号.
                        DataView pView = new DataView(m_dt, "定额库ID=" + pPage.Tag, "定额编号", DataViewRowState.CurrentRows);
                        // Image 0 marks a library with no matching quota and image 1 one with
                        // matches. The images come from the OK button's ImageList, set in
                        // InitialTabControl.
                        if (pView.Count == 0)
                        {
                            pPage.ImageIndex = 0;
                        }
                        else
                        {
                            pPage.ImageIndex = 1;
                        }
                        // Each page holds the grid added in InitialTabControl as its first
                        // control.
                        GridControl pDataGrid = (GridControl)pPage.Controls[0];
                        try
                        {
                            pDataGrid.BeginUpdate();
                            // The old view is disposed only after the grid has switched to the new
                            // one.
                            DataView pPreviousView = pDataGrid.DataSource as DataView;
                            pDataGrid.DataSource = pView;
                            if (pPreviousView != null)
                            {
                                pPreviousView.Dispose();
                            }
                        }
                        finally
                        {
                            pDataGrid.EndUpdate();
                        }
                    }
                    tabControl1.ResumeLayout(true);
                    if (pPreviousData != null)
                    {
                        pPreviousData.Dispose();
                    }
                    Text = "查看:" + strNumber + " 关联的定额";
                    // The parameterless Form.Show is called only while hidden, so repeated lookups
                    // refresh the open window.
                    if (!Visible)
                    {
                        Show();
                    }
                }
            }
            catch (Exception e)
            {
                // Any query or binding error is shown as a message, and the form keeps its earlier
                // state.
                MessageBox(e.Message);
            }
        }
        private void InitialTabControl()
        {
            try
            {
                if (m_bInitialed)
                {
                    return;
                }
                // Makes one tab per row of M_定额库名表, titled with the trimmed 名称, with IID in Tag
                // for the filters in Show.
                using (DataTable dt = FeeQuery.DBHelper.GetDataTable("Select * From M_定额库名表"))
                {
                    tabControl1.SuspendLayout();
                    foreach (DataRow pDataRow in dt.Rows)
                    {
                        GridControl pDataGrid = CreateDataGrid();
                        XtraTabPage pPage = new XtraTabPage();
                        pPage.Text = pDataRow["名称"].ToString().Trim();
                        pPage.Controls.Add(pDataGrid);
                        pPage.Tag = pDataRow["IID"];
                        tabControl1.TabPages.Add(pPage);
                    }
                    tabControl1.ResumeLayout(true);
                }
                // Gives the tabs the image list used for the empty and has-matches icons set in
                // Show.
                tabControl1.Images = simpleButtonOK.ImageList;
            }
            catch (Exception e)
            {
                MessageBox(e.Message);
                return;
            }
            // The flag is set only after a successful load; a failed load is shown and tried
            // again on the next call.
            m_bInitialed = true;
        }
        protected override void Dispose(bool disposing)
        {
            // When not disposing, only the base class runs, and components and m_dt are left
            // untouched.
            if (disposing == false)
            {
                base.Dispose(disposing);
                return;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // m_dt is released after base disposal and only on the disposing path.
            if (m_dt != null)
            {
                m_dt.Dispose();
            }
        }

        private void InitializeComponent()
        {
            tabControl1 = new XtraTabControl();
            SuspendLayout();
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Visible = false;
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Text = "关闭(&X)";
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Location = new Point(8, 8);
            tabControl1.Name = "tabControl1";
            tabControl1.Size = new Size(506, 267);
            tabControl1.TabIndex = 5;
            // 
            // ShowAttachRationForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(526, 320);
            Controls.Add(tabControl1);
            Name = "ShowAttachRationForm";
            Controls.SetChildIndex(tabControl1, 0);
            Controls.SetChildIndex(simpleButtonOK, 0);
            Controls.SetChildIndex(simpleButtonCancel, 0);
            ResumeLayout(false);
        }

        /// <summary>
        /// Result of the latest lookup. Every tab's view filters it, so it lives until the next
        /// Show replaces it or the form is disposed.
        /// </summary>
        DataTable m_dt;
        /// <summary>
        /// True once the library tabs have been built.
        /// </summary>
        bool m_bInitialed = false;
        private System.ComponentModel.IContainer components;
        private XtraTabControl tabControl1;
    }
}
