/*
 * Asks for a library name: an empty name or one another library already has is refused. For a
 * copy the source library is shown, and for a ration copy the books (册) to copy are checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObviLix.Controls;

namespace ObviLix.LibManager
{
    internal sealed class LibNameForm : BaseForm
    {
        private readonly DataTable m_dtNames;
        /// <summary>
        /// IID of the library being renamed, or -1 for a new one; OnOK skips this row in the
        /// duplicate check.
        /// </summary>
        private readonly int m_nIID;
        /// <summary>
        /// Null until Bind册选择 runs; until OK it holds every book IID, indexed like the checked
        /// list's items.
        /// </summary>
        private List<int> m_list册IDs;
        private Label label源库;
        private Label label源库名称;
        private Label label名称;
        private TextEdit textEdit名称;
        private Label label册;
        private CheckedListBox checkedListBox册;

        /// <param name="dtNames">库名表</param>
        /// <param name="nIID">改名的库IID，新库为-1</param>
        public LibNameForm(DataTable dtNames, int nIID)
        {
            InitializeComponent();
            m_dtNames = dtNames;
            m_nIID = nIID;
            // Prefills the current name for a rename; with nIID -1 no row matches and the box
            // stays empty. Deleted rows are tested first because their fields cannot be read.
            foreach (DataRow dr in dtNames.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && (int)dr["IID"] == nIID)
                    textEdit名称.Text = Convert.ToString(dr["名称"]);
            }
        }

        public string STR_SrcLibName
        {
            set { label源库名称.Text = value; }
        }

        public string STR_LibName
        {
            // Trimmed, so "  A " is checked and returned as "A".
            get { return textEdit名称.Text.Trim(); }
        }

        /// <summary>
        /// 选中的册IID，未调用Bind册选择时为null
        /// </summary>
        public List<int> LIST_册IDs
        {
            get { return m_list册IDs; }
        }

        /// <summary>
        /// 显示或隐藏源库行和册选择，并重新排列
        /// </summary>
        public void MoveControl(bool bShowSource, bool bShow册)
        {
            label源库.Visible = label源库名称.Visible = bShowSource;
            label册.Visible = checkedListBox册.Visible = bShow册;
            // With the source row and books shown, y starts at 40: name label at 43, box at 40,
            // books label at 72, list at 90, then y = 72 + 160 + 26 = 258 and the height is 298.
            // With neither shown, the height is 84.
            int y = bShowSource ? 40 : 12;
            label名称.Top = y + 3;
            textEdit名称.Top = y;
            y += 32;
            label册.Top = y;
            checkedListBox册.Top = y + 18;
            if (bShow册)
                y += checkedListBox册.Height + 26;
            ClientSize = new Size(ClientSize.Width, y + 40);
        }

        /// <summary>
        /// 列出源定额库的册，全部选中
        /// </summary>
        public void Bind册选择(int nSrcRationLibID)
        {
            // Replaces any earlier list; each IID is added at the same index as its item in
            // checkedListBox册, which OnOK relies on.
            m_list册IDs = new List<int>();
            checkedListBox册.Items.Clear();
            foreach (DataRow dr in FeeQuery.Query(FeeQuery.DBHelper, "Select IID,名称 From T_定额手册名表 Where 定额库ID=? Order By 手册序号,IID", nSrcRationLibID).Rows)
            {
                m_list册IDs.Add(Convert.ToInt32(dr[0]));
                checkedListBox册.Items.Add(Convert.ToString(dr[1]), true);
            }
        }

        protected override bool OnOK()
        {
            string strName = STR_LibName;
            if (strName.Length == 0)
            {
                MessageBox("库名称不能为空！");
                textEdit名称.Focus();
                return false;
            }
            foreach (DataRow dr in m_dtNames.Rows)
            {
                // Exact, case-sensitive comparison with the trimmed name; the library's own row is
                // skipped, so keeping its current name passes.
                if (dr.RowState != DataRowState.Deleted && (int)dr["IID"] != m_nIID && strName.Equals(dr["名称"]))
                {
                    MessageBox("该库名称已存在，请重新输入！");
                    textEdit名称.Focus();
                    return false;
                }
            }
            // Runs only after Bind册选择; it maps checked indices back to IIDs, so with IIDs [5, 7,
            // 9] and items 0 and 2 checked the result is [5, 9].
            if (m_list册IDs != null)
            {
                List<int> list = new List<int>();
                foreach (int i in checkedListBox册.CheckedIndices)
                    list.Add(m_list册IDs[i]);
                if (list.Count == 0)
                {
                    MessageBox("请至少选择一册！");
                    return false;
                }
                // From here LIST_册IDs returns only the checked IIDs, in list order.
                m_list册IDs = list;
            }
            return base.OnOK();
        }

        private void InitializeComponent()
        {
            label源库 = new Label();
            label源库名称 = new Label();
            label名称 = new Label();
            textEdit名称 = new TextEdit();
            label册 = new Label();
            checkedListBox册 = new CheckedListBox();
            SuspendLayout();
            label源库.AutoSize = true;
            label源库.Location = new Point(12, 15);
            label源库.Text = "源库:";
            label源库名称.AutoSize = true;
            label源库名称.ForeColor = Color.Blue;
            label源库名称.Location = new Point(60, 15);
            label名称.AutoSize = true;
            label名称.Location = new Point(12, 43);
            label名称.Text = "名称:";
            textEdit名称.Location = new Point(60, 40);
            textEdit名称.Name = "textEdit名称";
            textEdit名称.Size = new Size(280, 20);
            textEdit名称.TabIndex = 0;
            label册.AutoSize = true;
            label册.Location = new Point(12, 72);
            label册.Text = "选择要复制的册:";
            checkedListBox册.CheckOnClick = true;
            checkedListBox册.Location = new Point(12, 90);
            checkedListBox册.Name = "checkedListBox册";
            checkedListBox册.Size = new Size(328, 160);
            checkedListBox册.TabIndex = 1;
            ClientSize = new Size(352, 300);
            simpleButtonOK.Location = new Point(180, 265);
            simpleButtonCancel.Location = new Point(270, 265);
            Controls.AddRange(new Control[] { label源库, label源库名称, label名称, textEdit名称, label册, checkedListBox册 });
            CanSizable = false;
            Name = "LibNameForm";
            Text = "库名称";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
