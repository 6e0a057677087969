/*
 * Up/down buttons for a grid whose rows are ordered by 索引: the selected rows move by swapping
 * their 索引 with the neighbouring row among the rows that pass RowFilter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace ObviLix.Controls
{
    /// <summary>
    /// The two buttons forward to MoveUpBottomHelper.Move and do nothing until GridView is set.
    /// </summary>
    public sealed class MoveUpBottomControl : UserControl
    {
        private GridView m_gridView;
        private MoveUpBottomHelper m_helper;
        private SimpleButton simpleButton上移;
        private SimpleButton simpleButton下移;

        public MoveUpBottomControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要移动行的GridView，设置后创建MoveUpBottomHelper
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public GridView GridView
        {
            get { return m_gridView; }
            set
            {
                m_gridView = value;
                // Setting GridView replaces the helper, so a RowFilter set on the earlier helper
                // is dropped; setting null removes it.
                m_helper = value == null ? null : new MoveUpBottomHelper(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public MoveUpBottomHelper MoveUpBottomHelper
        {
            get { return m_helper; }
        }

        private void simpleButton上移_Click(object sender, EventArgs e)
        {
            if (m_helper != null)
                m_helper.Move(true);
        }

        private void simpleButton下移_Click(object sender, EventArgs e)
        {
            if (m_helper != null)
                m_helper.Move(false);
        }

        private void InitializeComponent()
        {
            this.simpleButton上移 = new SimpleButton();
            this.simpleButton下移 = new SimpleButton();
            this.SuspendLayout();
            this.simpleButton上移.Location = new Point(4, 12);
            this.simpleButton上移.Name = "simpleButton上移";
            this.simpleButton上移.Size = new Size(50, 27);
            this.simpleButton上移.TabIndex = 0;
            this.simpleButton上移.Text = "上移";
            this.simpleButton上移.Click += new EventHandler(this.simpleButton上移_Click);
            this.simpleButton下移.Location = new Point(4, 56);
            this.simpleButton下移.Name = "simpleButton下移";
            this.simpleButton下移.Size = new Size(50, 27);
            this.simpleButton下移.TabIndex = 1;
            this.simpleButton下移.Text = "下移";
            this.simpleButton下移.Click += new EventHandler(this.simpleButton下移_Click);
            this.Controls.Add(this.simpleButton上移);
            this.Controls.Add(this.simpleButton下移);
            this.Name = "MoveUpBottomControl";
            this.Size = new Size(58, 98);
            this.ResumeLayout(false);
        }
    }

    public sealed class MoveUpBottomHelper
    {
        private readonly GridView m_gridView;
        /// <summary>
        /// An empty filter lets every current row take part in the swaps.
        /// </summary>
        private string m_strRowFilter = "";

        public MoveUpBottomHelper(GridView gridView)
        {
            m_gridView = gridView;
        }

        /// <summary>
        /// 参与交换索引的行的过滤条件
        /// </summary>
        public string RowFilter
        {
            get { return m_strRowFilter; }
            set { m_strRowFilter = value ?? ""; }
        }

        /// <summary>
        /// 把选中的行上移(bUp)或下移一位
        /// </summary>
        public void Move(bool bUp)
        {
            // Closing the editor first posts a pending edit, so the 索引 values read below are
            // current.
            m_gridView.CloseEditor();
            List<DataRow> selected = new List<DataRow>();
            int[] handles = m_gridView.GetSelectedRows();
            if (handles == null || handles.Length == 0)
                handles = new int[] { m_gridView.FocusedRowHandle };
            foreach (int h in handles)
            {
                DataRow dr = m_gridView.GetDataRow(h);
                if (dr != null)
                    selected.Add(dr);
            }
            if (selected.Count == 0)
                return;
            List<DataRow> rows = new List<DataRow>();
            // Rows come from the first selected row's table, filtered by RowFilter and sorted by
            // 索引, with deleted rows left out. Selected rows outside this list never move.
            using (DataView dv = new DataView(selected[0].Table, m_strRowFilter, "索引", DataViewRowState.CurrentRows))
            {
                foreach (DataRowView drv in dv)
                    rows.Add(drv.Row);
            }
            // 从移动方向的一端开始，相邻的已选行一起移动；到头的行不动
            int nStep = bUp ? 1 : -1;
            // Example of moving up: rows A, B, C and D have 索引 1 to 4, and B and C are selected.
            // At i=1, B swaps with A, giving B1, A2. At i=2, C swaps with A, which now sits before
            // it, giving C2, A3. The result is B, C, A, D. A selected row whose neighbour is also
            // selected stays put, so a block that has reached the end stays together.
            for (int k = 0, i = bUp ? 0 : rows.Count - 1; k < rows.Count; k++, i += nStep)
            {
                int j = i - nStep;
                if (j < 0 || j >= rows.Count || !selected.Contains(rows[i]) || selected.Contains(rows[j]))
                    continue;
                object o = rows[i]["索引"];
                rows[i]["索引"] = rows[j]["索引"];
                rows[j]["索引"] = o;
                // Swapping the list entries keeps the list in the new order, so the next selected
                // row is compared with the neighbour that now sits beside it.
                DataRow t = rows[i];
                rows[i] = rows[j];
                rows[j] = t;
            }
            // BeginSelection and EndSelection bundle the clear and the reselect into one selection
            // change.
            m_gridView.BeginSelection();
            m_gridView.ClearSelection();
            bool bFocused = false;
            // Row handles change once the grid reorders, so the selection is rebuilt by finding
            // the moved rows again; the first one found gets focus.
            for (int h = 0; h < m_gridView.RowCount; h++)
            {
                if (!selected.Contains(m_gridView.GetDataRow(h)))
                    continue;
                if (!bFocused)
                    m_gridView.FocusedRowHandle = h;
                bFocused = true;
                m_gridView.SelectRow(h);
            }
            m_gridView.EndSelection();
        }
    }
}
