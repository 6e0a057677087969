/*
 * Shows grouped rows in a grid and keeps their int group field consistent, reading every value
 * from the DataView bound as the grid's data source. The two view handlers blank the group cell of
 * ungrouped rows, which carry the int.MaxValue marker, and give alternate groups alternating
 * background colours. ResetRowColumn renumbers groups to consecutive values, and
 * CheckCellValueChanged makes a 选择 check apply to a whole group. Both rely on the view being
 * sorted by the group field, with ungrouped rows last.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace ObviLix.LibManager.Controls {
    /// <summary>
    /// 用于定额里Group容器图形界面
    /// </summary>
    [DefaultPropertyAttribute("IsRadioCheck")]
    internal sealed partial class GroupGridControl : AttachGridControl {

        /// <summary>
        /// 互斥行颜色
        /// </summary>
        private static Color[] colors = new Color[] {
            Color.SkyBlue ,
            Color.LightSteelBlue };

        /// <summary>
        /// As int.MaxValue this marker sorts after every real group index, which lets the
        /// renumbering stop at the first ungrouped row.
        /// </summary>
        private static int m_nNoInGroupIndex = int.MaxValue;

        /// <summary>
        /// 获得副组号
        /// </summary>
        public static int NoInGroupIndex {
            get {
                return GroupGridControl.m_nNoInGroupIndex;
            }
        }

        /// <summary>
        /// 是否组间组间互斥
        /// </summary>
        private bool m_bIsRadioCheck = true;

        /// <summary>
        /// 设置或获取是否是组间互斥
        /// </summary>
        [CategoryAttribute("GroupGridControl"),
        DescriptionAttribute("设置或获取是否是组间互斥"),
        DefaultValue(true)]
        public bool IsRadioCheck {
            get { return m_bIsRadioCheck; }
            set {
                m_bIsRadioCheck = value;
            }
        }

        /// <summary>
        /// 是否使用选择
        /// </summary>
        private bool m_bUseCheck = true;

        /// <summary>
        /// 组列字段名
        /// </summary>
        private string m_strGroupField = "组索引";

        /// <summary>
        /// 设置或获取组别字段名
        /// </summary>
        [CategoryAttribute("GroupGridControl"),
        DescriptionAttribute("设置或获取组别字段名"),
        DefaultValue("组索引")]
        public string GroupField {
            get { return m_strGroupField; }
            set {
                m_strGroupField = value;
            }
        }

        /// <summary>
        /// 获得或设置是否使用选择项
        /// </summary>
        [CategoryAttribute("GroupGridControl"),
        DescriptionAttribute("设置或获取使用选择"),
        DefaultValue(true)]
        public bool UseCheck {
            get { return m_bUseCheck; }
            set {
                // Only switching off has an effect: a true value is ignored, and switching off
                // removes the check column.
                if (m_bUseCheck == value) {
                    return;
                }
                if (value) {
                    return; //暂不不能开启
                }
                m_bUseCheck = value;
                if (!m_bUseCheck) {
                    RemoveCheckColumn();
                }
            }
        }

        /// <summary>
        /// 返回内置的DevExpress.XtraGrid.GridControl控件
        /// </summary>
        [BrowsableAttribute(false)]
        public DevExpress.XtraGrid.GridControl GridControl {
            get {
                // Gives callers the grid for BeginUpdate/EndUpdate and for reading or setting
                // DataSource.
                return this.GridView.GridControl;
            }
        }

        /// <summary>
        /// Group界面的组间列表
        /// </summary>
        public GroupGridControl() {
            InitializeComponent();
            Remove单价备注Columns();
            InitialMaterialCallbackTable();

            // These handlers give ungrouped rows a blank group cell and grouped rows their
            // alternating colour.
            this.MainGridView.RowCellStyle += new RowCellStyleEventHandler(GridView_RowCellStyle);
            this.MainGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(GridView_CustomColumnDisplayText);
            Set回收类别响应();
            SetGroupGridControlColumnType();
        }

        /// <summary>
        /// 当类显示文本时执行，用于当组别为内置组别时，不显示
        /// </summary>
        private void GridView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e) {
            // The cell value has to be a boxed int equal to the marker; values of any other type
            // never match.
            if (e.Column.FieldName == m_strGroupField && e.Value.Equals(m_nNoInGroupIndex)) {
                e.DisplayText = "";
            }
        }

        /// <summary>
        /// 当显示文本时执行，用于设置背景色
        /// </summary>
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            // Only read-only, non-group cells of grouped rows are coloured.
            if (e.Column.OptionsColumn.AllowFocus || e.Column.FieldName == m_strGroupField) {
                return;//可编辑列和组列不渲染
            }
            DataRow dr = this.MainGridView.GetDataRow(e.RowHandle);
            if (dr == null) {
                return;
            }
            if (dr[m_strGroupField].Equals(m_nNoInGroupIndex)) {
                return;
            }
            e.Appearance.BackColor = GetColors(dr);
        }

        /// <summary>
        /// Hides the base method with new, so code in the assembly can call it through this type.
        /// </summary>
        internal new void SetGroupGridControlSelectColumnType() {
            base.SetGroupGridControlSelectColumnType();
        }

        /// <summary>
        /// Returns true only for an edit of the 选择 column; other columns, UseCheck off or a missing
        /// row return false. Checking a row in group 2 checks every group-2 row and, when
        /// IsRadioCheck is true, unchecks any checked row of another group; unchecking clears only
        /// group 2.
        /// </summary>
        protected override bool CheckCellValueChanged(DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            if (!this.UseCheck) {
                return false;
            }
            if (e.Column.FieldName != "选择") {
                return false;
            }
            DataRow dr = MainGridView.GetDataRow(e.RowHandle);
            if (dr == null) {
                return false;
            }
            int nIndex = (int)dr[m_strGroupField];
            bool bCheck = Convert.ToBoolean(e.Value);

            // Only rows that pass the bound view's filter are changed.
            DataView dv = this.GridControl.DataSource as DataView;
            try {
                this.GridControl.BeginUpdate();
                foreach (DataRowView drv in dv) {
                    if (drv[m_strGroupField].Equals(nIndex)) {
                        drv["选择"] = bCheck;
                    }
                    else {
                        if (bCheck && this.IsRadioCheck && Convert.ToBoolean(drv["选择"])) {
                            drv["选择"] = false;
                        }
                    }
                }
            }
            finally {
                this.GridControl.EndUpdate();
            }
            return true;
        }

        /// <summary>
        /// 重置行列
        /// </summary>
        public void ResetRowColumn() {
            // Walks the sorted view and gives each run of equal group values the next number:
            // 2,2,5,7 then the marker becomes 1,1,2,3 and stops at the marker.
            DataView dv = this.GridControl.DataSource as DataView;
            if (dv == null) {
                return;
            }
            try {
                this.GridControl.BeginUpdate();
                int nIndex = 0;
                // Starting from the marker makes the first real row always open group 1.
                int nlastGroupIndex = m_nNoInGroupIndex;
                foreach (DataRowView drv in dv) {
                    int nTemp = (int)drv[m_strGroupField];
                    if (nTemp == m_nNoInGroupIndex) {
                        // Ungrouped rows sort last, so the first one ends the walk; the finally
                        // still calls EndUpdate.
                        return;
                    }
                    if (nTemp != nlastGroupIndex) {
                        nlastGroupIndex = nTemp;
                        nIndex++;
                    }
                    // Only values that change are written back, so rows already numbered correctly
                    // are not edited.
                    if (nIndex != nTemp) {
                        drv[m_strGroupField] = nIndex;
                    }
                }
            }
            finally {
                this.GridControl.EndUpdate();
            }
        }

        /// <summary>
        /// 获得背景色
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private Color GetColors(DataRow dr) {
            // Counts the distinct groups that come before the row's group in view order; for
            // groups 1,1,3,4 a row in group 3 gets count 1.
            DataView dv = this.GridControl.DataSource as DataView;
            int nIndex = 0;
            int nRowGroupIndex = (int)dr[m_strGroupField];
            int nlastGroupIndex = m_nNoInGroupIndex;
            foreach (DataRowView drv in dv) {
                int nTemp = (int)drv[m_strGroupField];
                if (nTemp != nlastGroupIndex) {
                    if (nTemp == nRowGroupIndex) {
                        break;
                    }
                    nlastGroupIndex = nTemp;
                    nIndex++;
                }
            }
            // The count's parity picks the colour, so neighbouring groups differ: count 1 gives
            // LightSteelBlue, count 0 SkyBlue.
            return GroupGridControl.colors[nIndex % 2];
        }

        #region ----------------销毁函数-------------
        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is disposed only on explicit disposal; the base class is disposed in both
            // cases.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion ----------------销毁函数-------------
    }
}
