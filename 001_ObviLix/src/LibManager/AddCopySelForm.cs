/*
 * Chooses the library whose entries are merged into the current one (附加复制), and whether the
 * current library's entries win when codes are equal.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObviLix.Controls;

namespace ObviLix.LibManager
{
    internal sealed class AddCopySelForm : BaseForm
    {
        private Label label1;
        private ListBox listBox库;
        private CheckEdit checkEdit原库为准;

        public AddCopySelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 列出除当前库外的所有库
        /// </summary>
        public void Initial(DataTable dtNames, int nCurrentIID)
        {
            listBox库.Items.Clear();
            foreach (DataRow dr in dtNames.Rows)
            {
                // Deleted rows are checked first because reading a field of a deleted DataRow
                // throws; the current library never appears as a choice.
                if (dr.RowState != DataRowState.Deleted && (int)dr["IID"] != nCurrentIID)
                    listBox库.Items.Add(new LANBERIO.DataRowData(dr, "名称"));
            }
            // With no other library the list stays empty, and OnOK then refuses to close.
            if (listBox库.Items.Count > 0)
                listBox库.SelectedIndex = 0;
        }

        /// <summary>
        /// 选择的库IID
        /// </summary>
        public int N_ID
        {
            // Read it only after OnOK has passed: with nothing selected, SelectedItem is null and
            // reading DataRow throws.
            get { return (int)((LANBERIO.DataRowData)listBox库.SelectedItem).DataRow["IID"]; }
        }

        /// <summary>
        /// 编码相同时保留当前库的数据
        /// </summary>
        public bool B_相同编码时以原库中数据为准
        {
            // Starts checked, as set in InitializeComponent.
            get { return checkEdit原库为准.Checked; }
        }

        protected override bool OnOK()
        {
            if (listBox库.SelectedItem == null)
            {
                MessageBox("请选择一个库！");
                return false;
            }
            return base.OnOK();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            listBox库 = new ListBox();
            checkEdit原库为准 = new CheckEdit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 12);
            label1.Text = "选择要附加复制的库:";
            listBox库.Location = new Point(12, 30);
            listBox库.Name = "listBox库";
            listBox库.Size = new Size(328, 184);
            listBox库.TabIndex = 0;
            listBox库.DoubleClick += delegate { simpleButtonOK.PerformClick(); };
            checkEdit原库为准.EditValue = true;
            checkEdit原库为准.Location = new Point(12, 222);
            checkEdit原库为准.Name = "checkEdit原库为准";
            checkEdit原库为准.Properties.Caption = "编码相同时以原库中数据为准";
            checkEdit原库为准.Size = new Size(328, 19);
            checkEdit原库为准.TabIndex = 1;
            ClientSize = new Size(352, 285);
            simpleButtonOK.Location = new Point(180, 250);
            simpleButtonCancel.Location = new Point(270, 250);
            Controls.AddRange(new Control[] { label1, listBox库, checkEdit原库为准 });
            CanSizable = false;
            Name = "AddCopySelForm";
            Text = "附加复制";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
