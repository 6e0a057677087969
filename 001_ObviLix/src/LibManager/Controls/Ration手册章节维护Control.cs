/*
 * Edits a tree of handbook, chapter, section and subsection nodes and keeps the database rows
 * behind them in step. Each node's Tag is a TreeTool.RationTypeData. The host sets DBHelper and
 * LibID and calls SetEdit. It then calls OnTreeNodeTagChanged for each selected node, which stores
 * the node in m_tn, relabels the inputs for that level and loads the node's remark and work text.
 * The button handlers read the node back through Data, build SQL text, run it inside a
 * DbHelperTransHelper, and then change the TreeView to match. Sections and subsections share
 * T_定额手册节表: a section is every row with the same 章ID and 节序号, and the section's own row also
 * serves as subsection 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Windows.Forms;


using DevExpress.XtraEditors;

using LANBERIO;
using LANBERIO.CommonTools;

namespace ObviLix.LibManager.Controls
{
    /// <summary>
    /// Delete and add-book climb the Parent chain to a RationControl, so this control must sit
    /// somewhere beneath one.
    /// </summary>
    internal sealed class Ration手册章节维护Control : UserControl
    {
        public Ration手册章节维护Control()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The node the handlers act on. It is set only by OnTreeNodeTagChanged, so that method
        /// must run before any button handler or the Data property is used.
        /// </summary>
        private TreeNode m_tn;

        /// <summary>
        /// Every query and transaction in this control goes through this helper, so it must be
        /// assigned before a node is shown or a button is clicked.
        /// </summary>
        private OleDbHelper m_dbHelper;
        [DefaultValue (null )]
        [Browsable (false )]
        public OleDbHelper DBHelper
        {
            get { return m_dbHelper; }
            set { m_dbHelper = value; }
        }

        /// <summary>
        /// Used only by the add-book handler, both to scope the duplicate-name check and as the
        /// 定额库ID of the inserted row. It stays -1 until the host assigns it.
        /// </summary>
        private int m_nLibID = -1;
        [DefaultValue(-1)]
        [Browsable(false)]
        public int LibID
        {
            get { return m_nLibID; }
            set { m_nLibID = value ; }
        }

        /// <summary>
        /// Disables every input first. Then, only when bIsEdit is true, it clears the designer's
        /// ReadOnly flags and re-enables only the new-book pair. The per-node inputs stay disabled
        /// until OnTreeNodeTagChanged enables them for the selected level.
        /// </summary>
        public void SetEdit(bool bIsEdit)
        {
            this.textEdit名称.Enabled = this.simpleButton重命名.Enabled =
                this.simpleButton删除.Enabled = this.simpleButton添加.Enabled = this.simpleButton添加新册.Enabled =
                this.simpleButton保存工作内容.Enabled = this.simpleButton保存备注.Enabled = this.textEdit新名称.Enabled =
                this.checkEdit自动加序号.Enabled = this.textEdit序号.Enabled = this.memoEdit备注.Enabled =
                this.memoEdit工作内容.Enabled = this.textEdit手册名称.Enabled = false;
            // In read-only mode everything stays disabled and the editors keep ReadOnly.
            if (!bIsEdit)
                return;

            this.textEdit名称.Properties.ReadOnly = this.textEdit新名称.Properties.ReadOnly =
                this.textEdit序号.Properties.ReadOnly = this.memoEdit备注.Properties.ReadOnly =
                this.memoEdit工作内容.Properties.ReadOnly = this.textEdit手册名称.Properties.ReadOnly = false;

            this.simpleButton添加新册.Enabled = this.textEdit手册名称.Enabled = true;
        }
        /// <summary>
        /// tn.Tag is used without a null check, so every node passed in must carry a
        /// RationTypeData. The level flags are tested in the order book, chapter, section,
        /// subsection, and the first match decides the captions and which inputs stay enabled.
        /// </summary>
        internal void OnTreeNodeTagChanged(TreeNode tn)
        {
            m_tn = tn;
            // These defaults hold for every level. Work content is turned back on only for a
            // section without subsections or for a subsection.
            this.simpleButton保存备注.Enabled =
                this.memoEdit备注.Enabled = this.textEdit名称.Enabled = this.simpleButton重命名.Enabled =
                this.simpleButton删除.Enabled = true;

            this.memoEdit工作内容.Enabled = false;
            this.simpleButton保存工作内容.Enabled = false;

            TreeTool.RationTypeData data = tn.Tag as TreeTool.RationTypeData;

            this.labelName.Enabled = this.simpleButton添加.Enabled = this.checkEdit自动加序号.Enabled =
                this.textEdit序号.Enabled = this.textEdit新名称.Enabled = true;
            // Clears the previous node's pending number and name so they are not added under the
            // new node by mistake.
            this.textEdit序号.Text = this.textEdit新名称.Text = "";

            if (data.IsBook)
            {
                this.labelBook.Text = "手册名称:";
                this.labelName.Text = "新章名称:";
                this.simpleButton添加.Text = "添加新章";
                this.simpleButton删除.Text = "删除册";
                this.checkEdit自动加序号.Text = "自动加章序号";

            }
            else if (data.IsChapter)
            {
                this.labelBook.Text = "章名称:";
                this.labelName.Text = "新节名称:";
                this.simpleButton添加.Text = "添加新节";
                this.simpleButton删除.Text = "删除章";
                this.checkEdit自动加序号.Text = "自动加节序号";
            }
            else if (data.IsSection)
            {
                this.labelBook.Text = "节名称:";
                this.labelName.Text = "新小节名称:";
                this.simpleButton添加.Text = "添加新小节";
                this.simpleButton删除.Text = "删除节";
                this.checkEdit自动加序号.Text = "自动加小节序号";
                // A section with no subsections keeps remark and work content both editable. Once
                // it has subsections, both of its editors are disabled.
                if (tn.Nodes.Count == 0)
                {
                    this.memoEdit工作内容.Enabled = true;
                    this.simpleButton保存工作内容.Enabled = true;
                }
                else
                {
                    this.memoEdit备注.Enabled = false;
                    this.simpleButton保存备注.Enabled = false;
                }
            }
            else if (data.IsSubSection)
            {
                this.labelBook.Text = "小节名称:";
                this.simpleButton删除.Text = "删除小节:";
                // A subsection is the deepest level, so the add inputs, the numbering checkbox and
                // the number box are all disabled.
                this.labelName.Enabled = this.simpleButton添加.Enabled = this.textEdit新名称.Enabled = false;
                this.labelName.Text = "新名称:";
                this.simpleButton添加.Text = "添加";
                this.checkEdit自动加序号.Text = "自动加序号";
                this.checkEdit自动加序号.Enabled = this.textEdit序号.Enabled = false;
                this.memoEdit工作内容.Enabled = true;
                this.simpleButton保存工作内容.Enabled = true;
            }
            // When numbering can be chosen, the manual number box is editable only while automatic
            // numbering is unchecked. At subsection level the checkbox is disabled, so this step
            // is skipped.
            if (this.checkEdit自动加序号.Enabled)
            {
                this.textEdit序号.Enabled = !this.checkEdit自动加序号.Checked;
            }

            // The displayed name is the node text without its number prefix; see GetName.
            this.textEdit名称.Text = GetName(tn,data);


            string strRemark, strWork;
            GetRemarkWorkInfo(out strRemark, out strWork, data);
            
            this.memoEdit备注.Text = strRemark;
            this.memoEdit工作内容.Text = strWork;

        }

        /// <summary>
        /// Reads the current node. nIndex receives the position of the space that ends the number
        /// prefix, which the rename handler uses to rebuild the node text.
        /// </summary>
        private string GetName(out int nIndex)
        {
            return GetName(m_tn, this.Data, out nIndex);
        }
        /// <summary>
        /// Non-book node text is "&lt;number&gt; &lt;name&gt;". For example, "3 土方工程" gives nIndex
        /// 1 and the name "土方工程". Book text has no prefix, so nIndex is -1 and the whole text is
        /// returned. If there is no space, IndexOf gives -1 and Substring(0) also returns the whole
        /// text.
        /// </summary>
        private string GetName(TreeNode tn,TreeTool.RationTypeData data, out int nIndex)
        {
            string name = tn.Text;
            if (!data.IsBook)
            {
                nIndex = name.IndexOf(' ');
                name = name.Substring(nIndex + 1);
            }
            else
                nIndex = -1;
            return name;
        }
        private string GetName(TreeNode tn,TreeTool.RationTypeData data)
        {
            int nIndex;
            return GetName(tn, data, out nIndex);
        }

        /// <summary>
        /// Book and chapter rows are read for 备注 and 数据2; section and subsection rows are read for
        /// 备注, 工作内容, 数据3 and 数据4. The listed columns are handed to
        /// CommonTable.RestoreOtherDataTable before any value is read. Any exception, such as no
        /// matching row or a DBNull value, is caught, and both outputs keep their empty defaults.
        /// </summary>
        private void GetRemarkWorkInfo(out string strRemark, out string strWork,TreeTool.RationTypeData data)
        {
            strRemark = "";
            strWork = "";
            try
            {
                bool bFirst = false;
                string strSQL;
                if (data.IsBook || data.IsChapter)
                {
                    bFirst = true;
                    strSQL = string.Format("Select 备注,数据2 From {0} Where IID={1}", data.TableName, data.ID);
                }
                else
                {
                    strSQL = string.Format("Select 备注,工作内容,数据3,数据4 From {0} Where IID={1}", data.TableName, data.ID);
                }
                using (DataTable dt = DBHelper.GetDataTable(strSQL))
                {
                    if (bFirst)
                    {
                        CommonTable.RestoreOtherDataTable(dt, new string[] { "备注", "数据2" });
                    }
                    else
                    {
                        CommonTable.RestoreOtherDataTable(dt, new string[] { "备注", "数据4", "工作内容", "数据3" });
                    }
                    // IID identifies a single row, so only the first row is read.
                    DataRow dr = dt.Rows[0];
                    strRemark = (string)dr["备注"];
                    if (!bFirst)
                    {
                        strWork = (string)dr["工作内容"];
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Returns null if the current node's Tag is not a RationTypeData.
        /// </summary>
        private TreeTool.RationTypeData Data
        {
            get { return m_tn.Tag as TreeTool.RationTypeData; }
        }
        /// <summary>
        /// A blank name is rejected and the box cleared. A name equal to the current one returns
        /// before any database work.
        /// </summary>
        private void simpleButton重命名_Click(object sender, EventArgs e)
        {
            string strName = this.textEdit名称.Text.Trim();
            if (strName.Length == 0)
            {
                XtraMessageBox.Show(this, "新名称为空，不能重命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textEdit名称.Text = "";
                this.textEdit名称.Select();
                return;
            }

            int nIndex;
            string strOldName = GetName(out nIndex);
            if (strOldName == strName) return;
            try
            {
                TreeTool.RationTypeData data = this.Data;
                string strColName, strSql, strWhere = " Where IID=" + data.ID;
                // The name column depends on the level: 名称 for the handbook and chapter tables,
                // 节名称 for a section row and 小节名称 for a subsection row. A section's subsection
                // rows carry a copy of its 节名称, so a section renames every row with its chapter's
                // ID and its 节序号.
                if (data.IsBook || data.IsChapter)
                {
                    strColName = "名称";
                }
                else if (data.IsSection)
                {
                    strColName = "节名称";
                    strWhere = string.Format(" Where 章ID={0} And 节序号={1}", (m_tn.Parent.Tag as TreeTool.RationTypeData).ID, data.SubNO);
                }
                else
                {
                    strColName = "小节名称";
                }
                // Single quotes are doubled so a quote in the name stays part of the SQL string
                // literal. For example, a'b is written as 'a''b'.
                strSql = string.Format("Update {0} Set {3}='{1}'{2}", data.TableName, strName.Replace("'", "''"),strWhere,strColName);

                using (DbHelperTransHelper th = new DbHelperTransHelper(this.DBHelper))
                {

                    th.DbHelper.ExecuteNonQuery(strSql);
                    // The same rows and column are passed to EncryptOtherTable through the same
                    // helper, after the update and before UseCommit is set.
                    CommonTable.EncryptOtherTable(th, data.TableName, strWhere, strColName);
                    th.UseCommit = true;

                }
                // Runs only after the transaction block exits without an exception. The prefix up
                // to and including the space is kept. For example, "3 土方" renamed to "石方" with
                // nIndex 1 becomes "3 石方". For a book, nIndex is -1, so Substring(0, 0) is empty
                // and the whole text is replaced.
                m_tn.Text = m_tn.Text.Substring(0, nIndex + 1) + strName;
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(this, "重命名出错:\n" + err.Message, "错误");
            }
        }

        /// <summary>
        /// Refuses to delete while the owning RationControl reports unsaved norm edits, because the
        /// rows being removed are the norms that control shows. After confirmation, the statements
        /// are built in a fixed order before anything runs.
        /// </summary>
        private void simpleButton删除_Click(object sender, EventArgs e)
        {
            RationControl parentRation = GetParentRationControl();
            parentRation.CheckEdit();
            if (parentRation.Modified)
            {
                XtraMessageBox.Show(this, "定额条目有修改，请先保存后再删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            TreeTool.RationTypeData data = this.Data;
            string strFormat = "    如果删除{0}，将删除其所属的所有信息，并且不可恢复。\n真的要删除吗？";
            string strType=null;
            if (data.IsBook)
            {
                strType = "一本手册";
            }
            else if (data.IsChapter)
            {
                strType = "一章";
            }
            else if (data.IsSection)
            {
                strType = "一节";
            }
            else if (data.IsSubSection)
            {
                strType = "一小节";
            }
            string strMsg = string.Format(strFormat, strType);

            if (XtraMessageBox.Show(this, strMsg, "警告", MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                using (new WaitCursor(this.FindForm()))
                {
                    TreeTool.RationTypeData pre = null;
                    if (m_tn.Parent != null)
                        pre = m_tn.Parent.Tag as TreeTool.RationTypeData;
                    // The order matters. The norm keys are gathered into A_temp by joining through
                    // the tree tables, then the dependent R_ rows and the norms are deleted, and
                    // only then the tree rows. Deleting the tree rows first would leave the join
                    // with nothing to match.
                    List<string> sqlText = new List<string>();

                    // SELECT INTO cannot create A_temp if it already exists, so a leftover table
                    // is dropped first. This existence check runs on the plain connection, before
                    // the transaction starts.
                    using (DataTable dt = DBHelper.Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, "A_temp", "TABLE" }))
                    {
                        if (dt.Rows.Count > 0)
                            sqlText.Add("Drop Table A_temp");
                        dt.Clear(); dt.Dispose();
                    }
                    if (data.IsBook)
                    {
                        sqlText.Add(string.Format("Select A.定额编号,A.小节ID Into A_Temp From Z_标准定额表 A,T_定额手册节表 B,T_定额手册章表 C Where A.小节ID=B.IID And B.章ID=C.IID And C.手册ID={0}", data.ID));
                    }
                    else if (data.IsChapter)
                    {
                        sqlText.Add(string.Format("Select A.定额编号,A.小节ID Into A_Temp From Z_标准定额表 A,T_定额手册节表 B,T_定额手册章表 C Where A.小节ID=B.IID And B.章ID=C.IID And C.IID={0}", data.ID));
                    }
                    else if (data.IsSection)
                    {
                        // Matching B to C on 章ID and 节序号 gathers every row of the section, meaning
                        // each of its subsections, rather than only the row with this IID.
                        sqlText.Add(string.Format("Select A.定额编号,A.小节ID Into A_Temp From Z_标准定额表 A,T_定额手册节表 B,T_定额手册节表 C Where A.小节ID=B.IID And B.节序号=C.节序号 And B.章ID=C.章ID And C.IID={0}", data.ID));
                    }
                    else
                    {
                        sqlText.Add(string.Format("Select A.定额编号,A.小节ID Into A_Temp From Z_标准定额表 A,T_定额手册节表 B Where A.小节ID=B.IID And B.IID={0}", data.ID));
                    }
                    // The material, machinery and instrument rows are removed before Z_标准定额表 while
                    // A_temp still lists their keys.
                    sqlText.Add("Delete From R_定额材料表 Where 定额编号 In (Select 定额编号 From A_temp) And 小节ID In (Select 小节ID From A_temp)");
                    sqlText.Add("Delete From R_定额机械表 Where 定额编号 In (Select 定额编号 From A_temp) And 小节ID In (Select 小节ID From A_temp)");
                    sqlText.Add("Delete From R_定额仪器仪表表 Where 定额编号 In (Select 定额编号 From A_temp) And 小节ID In (Select 小节ID From A_temp)");
                    sqlText.Add("Delete From Z_标准定额表 Where 定额编号 In (Select 定额编号 From A_temp) And 小节ID In (Select 小节ID From A_temp)");
                    if (data.IsBook)
                    {
                        sqlText.Add(string.Format("Delete From T_定额手册节表 Where 章ID In (Select IID From T_定额手册章表 Where 手册ID={0})", data.ID));
                        sqlText.Add(string.Format("Delete From T_定额手册章表 Where 手册ID={0}", data.ID));
                        sqlText.Add(string.Format("Delete From T_定额手册名表 Where IID={0}", data.ID));
                    }
                    else if (data.IsChapter)
                    {
                        sqlText.Add(string.Format("Delete From T_定额手册节表 Where 章ID={0}", data.ID));
                        sqlText.Add(string.Format("Delete From T_定额手册章表 Where IID={0}", data.ID));
                    }
                    else if (data.IsSection)
                    {
                        // pre is the parent chapter's data. A section's SubNO is its 节序号, so this
                        // removes every row of the section together.
                        sqlText.Add(string.Format("Delete From T_定额手册节表 Where 章ID={0} And 节序号={1}", pre.ID, data.SubNO));
                    }
                    else if (data.SubNO == 1)
                    {
                        sqlText.Add(string.Format("Update T_定额手册节表 Set 小节序号=0 Where IID={0}", data.ID));
                    }
                    else
                    {
                        sqlText.Add(string.Format("Delete From T_定额手册节表 Where IID={0}", data.ID));
                    }
                    sqlText.Add("Drop Table A_temp");

                    // Every statement runs on one command inside the transaction helper. UseCommit
                    // is set only after the whole loop has finished.
                    using (DbHelperTransHelper th = new DbHelperTransHelper(this.DBHelper))
                    {
                        using (DbCommand cmd = th.DbHelper.GetCommand(""))
                        {

                            foreach (string strsql in sqlText)
                            {
                                cmd.CommandText = strsql;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        th.UseCommit = true;


                    }
                    // The TreeView is captured first because a removed TreeNode no longer reports
                    // its TreeView. If the tree is now empty, edit mode is restored so a new
                    // handbook can be entered.
                    TreeView tv = m_tn.TreeView;
                    m_tn.Remove();
                    if (tv.Nodes.Count == 0)
                    {
                        SetEdit(true);
                        this.textEdit手册名称.Select();
                    }
                }
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(this, "删除出错:\n" + err.Message, "错误");
            }
        }
        private RationControl GetParentRationControl()
        {
            return GetParentRationControl(this.Parent);
        }
        /// <summary>
        /// Walks up Parent recursively until a RationControl is found, so one must be among the
        /// ancestors.
        /// </summary>
        private RationControl GetParentRationControl(Control ctrl)
        {
            if (ctrl is RationControl)
            {
                return (ctrl as RationControl);
            }
            return GetParentRationControl(ctrl.Parent);
        }

        /// <summary>
        /// An nIndex of -1 means the number is chosen automatically. A blank or non-positive manual
        /// number becomes automatic only if the user answers Yes; otherwise the handler returns.
        /// </summary>
        private void simpleButton添加_Click(object sender, EventArgs e)
        {
            string strName = this.textEdit新名称.Text.Trim();
            if (strName.Length == 0)
            {
                XtraMessageBox.Show(this, "新名称为空，不能新建！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textEdit新名称.Text = "";
                this.textEdit新名称.Select();
                return;
            }
            int nIndex = -1;
            if (!this.checkEdit自动加序号.Checked)
            {
                string strNo = this.textEdit序号.Text.Trim();
                if (strNo.Length == 0)
                {
                    if (XtraMessageBox.Show(this, "新序号为空，是否自动添加！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        this.textEdit序号.Select();
                        return;
                    }
                }
                else
                {
                    nIndex = int.Parse(strNo);
                    if (nIndex <= 0)
                    {
                        if (XtraMessageBox.Show(this, "新序号等于0，是否自动添加！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            this.textEdit序号.Select();
                            return;
                        }
                    }
                }
            }
            try
            {
                TreeTool.RationTypeData data = this.Data;
                TreeTool.RationTypeData preData = null;
                string strSql = null;
                bool auto = false;
                // In automatic mode, a section with no subsections gets 1 directly, because its
                // own row becomes subsection 1. Other levels take the largest sibling number plus
                // one.
                if (nIndex <= 0)
                {
                    auto = true;
                    if (data.IsSection && m_tn.Nodes.Count == 0)
                    {
                        nIndex = 1;
                    }
                    else if (data.IsBook)
                    {
                        strSql = string.Format("SELECT Max(章序号) As 序号 FROM T_定额手册章表 WHERE 手册ID={0}", data.ID);
                    }
                    else if (data.IsChapter)
                    {
                        strSql = string.Format("SELECT Max(节序号) As 序号 FROM T_定额手册节表 WHERE 章ID={0}", data.ID);
                    }
                    else if (data.IsSection)
                    {
                        // A section's children are identified through the parent chapter's ID
                        // together with the section's SubNO.
                        preData = (m_tn.Parent.Tag as TreeTool.RationTypeData);
                        strSql = string.Format("SELECT Max(小节序号) As 序号 FROM T_定额手册节表 WHERE 章ID={0} And 节序号={1}", preData.ID, data.SubNO);
                    }
                }
                else
                {
                    // In manual mode, the count of siblings that already use the number decides
                    // whether it may be used.
                    if (data.IsBook)
                    {
                        strSql = string.Format("SELECT Count(*) FROM T_定额手册章表 WHERE 手册ID={0} And 章序号={1}", data.ID, nIndex);
                    }
                    else if (data.IsChapter)
                    {
                        strSql = string.Format("SELECT Count(*) FROM T_定额手册节表 WHERE 章ID={0} And 节序号={1}", data.ID, nIndex);
                    }
                    else if (data.IsSection)
                    {
                        preData = (m_tn.Parent.Tag as TreeTool.RationTypeData);
                        strSql = string.Format("SELECT Count(*) FROM T_定额手册节表 WHERE 章ID={0} And 节序号={1} And 小节序号={2}", preData.ID, data.SubNO, nIndex);
                    }
                }
                if (strSql != null)
                {

                    object o = DBHelper.ExecuteScalar(strSql);
                    if (auto)
                    {
                        // Max returns DBNull when there are no siblings, which gives 1. For
                        // example, chapters numbered 1, 2 and 5 give Max 5, so the new chapter is
                        // 6.
                        if (o.Equals(DBNull.Value))
                        {
                            nIndex = 1;
                        }
                        else
                        {
                            nIndex = (int)o + 1;
                        }
                    }
                    else
                    {
                        // Any existing row with the chosen number stops the add before anything is
                        // written.
                        if ((int)o > 0)
                        {
                            XtraMessageBox.Show(this, "该序号已存在,请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                // bIsAutoID tells the transaction step whether to read a new identity.
                // strBeEncryptCol is the column passed to EncryptOtherTable, and it stays null
                // except in the reused-row case.
                bool bIsAutoID = true;
                string strBeEncryptCol = null;
                string strSqlName = strName.Replace("'", "''");

                TreeNode tn=null;

                if (data.IsBook)
                {
                    tn = TreeTool.CreateRation章TreeNode(strName, nIndex, 0);
                    strSql = string.Format("Insert Into T_定额手册章表 (名称,手册ID,章序号,备注) Values ('{0}',{1},{2},'')", strSqlName, data.ID, nIndex);
                }
                else if (data.IsChapter)
                {
                    tn = TreeTool.CreateRation节TreeNode(strName, nIndex, 0);
                    // A new section row starts with 小节序号 0, which marks it as a section without
                    // subsections.
                    strSql = string.Format("Insert Into T_定额手册节表 (节名称,章ID,节序号,小节序号,备注,工作内容,小节名称) Values ('{0}',{1},{2},0,'','','')", strSqlName, data.ID, nIndex);
                }
                else if (data.IsSection)
                {
                    // Subsection 1 reuses the section's own row. The row is updated instead of
                    // inserted, and the node takes data.ID, so no identity is read.
                    if (nIndex == 1)
                    {
                        strSql = string.Format("Update T_定额手册节表 Set 小节序号=1,小节名称='{0}' Where IID={1}", strSqlName, data.ID);
                        bIsAutoID = false;
                        tn = TreeTool.CreateRation小节TreeNode(strName, nIndex, data.ID);
                        strBeEncryptCol = "小节名称";
                    }
                    else
                    {
                        tn = TreeTool.CreateRation小节TreeNode(strName, nIndex, 0);
                        // Every other subsection gets a new row that copies the section's 节名称, the
                        // chapter ID and the 节序号, so it groups with its section.
                        strSql = string.Format("Insert Into T_定额手册节表 (节名称,小节名称,章ID,节序号,小节序号,备注,工作内容) Values ('{0}','{1}',{2},{3},{4},'','')", GetName(m_tn, data).Replace("'", "''"), strSqlName, preData.ID, data.SubNO, nIndex);
                    }
                }

                using (DbHelperTransHelper th = new DbHelperTransHelper(this.DBHelper))
                {
                    th.DbHelper.ExecuteNonQuery(strSql);
                    // After an insert, the new row's IID is read through the same helper and
                    // stored in the node's Tag before the encryption step uses it.
                    TreeTool.RationTypeData newData = (TreeTool.RationTypeData)tn.Tag;
                    if (bIsAutoID)
                        newData.ID = Convert.ToInt32(th.DbHelper.ExecuteScalar("Select @@IDENTITY"));
                    CommonTable.EncryptOtherTable(th, newData.TableName, " Where IID=" + newData.ID, strBeEncryptCol);
                    th.UseCommit = true;
                }
                // Keeps the children ordered by SubNO by inserting before the first sibling with a
                // larger number. tn is set to null to mark it placed; otherwise it is appended.
                // For example, siblings 1, 2 and 5 plus a new 3 puts 3 before 5.
                foreach (TreeNode item in m_tn.Nodes)
                {
                    if (((TreeTool.RationTypeData)item.Tag).SubNO > nIndex)
                    {
                        m_tn.Nodes.Insert(m_tn.Nodes.IndexOf(item), tn);
                        tn = null;
                        break;
                    }
                }
                if (tn != null)
                {
                    m_tn.Nodes.Add(tn);
                }
                m_tn.Expand();
                // When numbering is manual, focus returns to the number box for the next entry.
                if (this.textEdit序号.Enabled)
                    this.textEdit序号.Select();
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(this, "新加子项出错:\n" + err.Message, "错误");
            }
        }

        /// <summary>
        /// Writes the memo text into the current row's 备注, then passes that row and column to
        /// EncryptOtherTable in the same transaction helper.
        /// </summary>
        private void simpleButton保存备注_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = string.Format("Update {0} Set 备注='{1}' Where IID={2}", Data.TableName, this.memoEdit备注.Text.Replace("'", "''"), Data.ID);
                using (DbHelperTransHelper th = new DbHelperTransHelper(this.DBHelper))
                {
                    th.DbHelper.ExecuteNonQuery(strSql);
                    CommonTable.EncryptOtherTable(th, Data.TableName, " Where IID=" + Data.ID, "备注");
                    th.UseCommit = true;
                }
                XtraMessageBox.Show(this, "备注保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(this, "保存备注出错:\n" + err.Message, "错误");
            }
        }

        /// <summary>
        /// Same steps as saving the remark, applied to 工作内容.
        /// </summary>
        private void simpleButton保存工作内容_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = string.Format("Update {0} Set 工作内容='{1}' Where IID={2}", Data.TableName, this.memoEdit工作内容.Text.Replace("'", "''"), Data.ID);
                using (DbHelperTransHelper th = new DbHelperTransHelper(this.DBHelper))
                {
                    th.DbHelper.ExecuteNonQuery(strSql);
                    CommonTable.EncryptOtherTable(th, Data.TableName, " Where IID=" + Data.ID, "工作内容");
                    th.UseCommit = true;
                }
                XtraMessageBox.Show(this, "工作内容保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(this, "保存工作内容出错:\n" + err.Message, "错误");
            }
        }

        /// <summary>
        /// The name is checked against existing handbooks in the same library before the insert.
        /// The escaped name is used in both SQL statements, while the new node is built from the
        /// raw trimmed text.
        /// </summary>
        private void simpleButton添加新册_Click(object sender, EventArgs e)
        {
            string strName = this.textEdit手册名称.Text.Trim();
            if (strName.Length == 0)
            {
                XtraMessageBox.Show(this, "新册名为空，不能新建！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textEdit手册名称.Text = "";
                this.textEdit手册名称.Focus();
                return;
            }

            try
            {
                strName = strName.Replace("'", "''");
                string strSql = string.Format("Select Count(*) From T_定额手册名表 Where 名称='{0}' And 定额库ID={1}", strName, m_nLibID);
                if (Convert.ToInt32(DBHelper.ExecuteScalar(strSql)) > 0)
                {
                    XtraMessageBox.Show(this, "该手册名称在库中已存在，不能添加！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textEdit手册名称.Focus();
                    return;
                }
                using (DbHelperTransHelper th = new DbHelperTransHelper(this.DBHelper))
                {
                    strSql = string.Format("Insert Into T_定额手册名表 (名称,定额库ID,备注) Values ('{0}',{1},'')", strName, m_nLibID);
                    th.DbHelper.ExecuteNonQuery(strSql);
                    // The new IID is read through the transaction's helper right after the insert
                    // and becomes both the encryption key and the node ID.
                    int nID = Convert.ToInt32(th.DbHelper.ExecuteScalar("Select @@IDENTITY"));
                    CommonTable.EncryptOtherTable(th, "T_定额手册名表", " Where IID=" + nID);
                    th.UseCommit = true;
                    TreeNode tn = TreeTool.CreateRation册TreeNode(this.textEdit手册名称.Text.Trim(), nID);
                    // The node is added to the library editor's LeftTreeView, which is reached
                    // through the owning RationControl.
                    GetParentRationControl().GetParentLibEditControl().LeftTreeView.Nodes.Add(tn);
                }
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(this, "新建册出错:" + err.Message, "错误");
                this.textEdit手册名称.Focus();
            }
        }

        /// <summary>
        /// Automatic numbering and manual entry exclude each other. Focus moves to the number box
        /// when manual entry is turned on.
        /// </summary>
        private void checkEdit自动加序号_CheckedChanged(object sender, EventArgs e)
        {
            this.textEdit序号.Enabled = !this.checkEdit自动加序号.Checked;
            if (this.textEdit序号.Enabled)
                this.textEdit序号.Select();
        }

        private IContainer components = null;
        private Label labelBook;
        private TextEdit textEdit名称;
        private SimpleButton simpleButton重命名;
        private SimpleButton simpleButton删除;
        private Label labelName;
        private TextEdit textEdit新名称;
        private CheckEdit checkEdit自动加序号;
        private TextEdit textEdit序号;
        private SimpleButton simpleButton添加;
        private MemoEdit memoEdit备注;
        private MemoEdit memoEdit工作内容;
        private TextEdit textEdit手册名称;
        private SimpleButton simpleButton添加新册;
        private SimpleButton simpleButton保存工作内容;
        private SimpleButton simpleButton保存备注;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting state that SetEdit and OnTreeNodeTagChanged later change: every editor
        /// is ReadOnly, the action buttons are disabled, automatic numbering is checked, and the
        /// number box starts at 1 with a numeric "##" mask.
        /// </summary>
        private void InitializeComponent()
        {
            this.memoEdit备注 = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButton保存备注 = new DevExpress.XtraEditors.SimpleButton();
            this.memoEdit工作内容 = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButton保存工作内容 = new DevExpress.XtraEditors.SimpleButton();
            this.labelBook = new System.Windows.Forms.Label();
            this.textEdit名称 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton重命名 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton删除 = new DevExpress.XtraEditors.SimpleButton();
            this.labelName = new System.Windows.Forms.Label();
            this.textEdit新名称 = new DevExpress.XtraEditors.TextEdit();
            this.checkEdit自动加序号 = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit序号 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton添加 = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit手册名称 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton添加新册 = new DevExpress.XtraEditors.SimpleButton();
            DevExpress.XtraEditors.GroupControl groupControl1 = new DevExpress.XtraEditors.GroupControl();
            DevExpress.XtraEditors.GroupControl groupControl2 = new DevExpress.XtraEditors.GroupControl();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit备注.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit工作内容.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit名称.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit新名称.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit自动加序号.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit序号.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit手册名称.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            groupControl1.Controls.Add(this.memoEdit备注);
            groupControl1.Controls.Add(this.simpleButton保存备注);
            groupControl1.Location = new System.Drawing.Point(5, 72);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(757, 206);
            groupControl1.TabIndex = 9;
            groupControl1.Text = "备注";
            // 
            // memoEdit备注
            // 
            this.memoEdit备注.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit备注.EditValue = "";
            this.memoEdit备注.Location = new System.Drawing.Point(7, 21);
            this.memoEdit备注.Name = "memoEdit备注";
            this.memoEdit备注.Properties.ReadOnly = true;
            this.memoEdit备注.Size = new System.Drawing.Size(712, 178);
            this.memoEdit备注.TabIndex = 0;
            // 
            // simpleButton保存备注
            // 
            this.simpleButton保存备注.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton保存备注.Appearance.Options.UseTextOptions = true;
            this.simpleButton保存备注.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.simpleButton保存备注.Enabled = false;
            this.simpleButton保存备注.Location = new System.Drawing.Point(725, 86);
            this.simpleButton保存备注.Name = "simpleButton保存备注";
            this.simpleButton保存备注.Size = new System.Drawing.Size(23, 113);
            this.simpleButton保存备注.TabIndex = 1;
            this.simpleButton保存备注.Text = "保存备注";
            this.simpleButton保存备注.Click += new System.EventHandler(this.simpleButton保存备注_Click);
            // 
            // groupControl2
            // 
            groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            groupControl2.Controls.Add(this.memoEdit工作内容);
            groupControl2.Controls.Add(this.simpleButton保存工作内容);
            groupControl2.Location = new System.Drawing.Point(3, 284);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(757, 197);
            groupControl2.TabIndex = 10;
            groupControl2.Text = "工作内容";
            // 
            // memoEdit工作内容
            // 
            this.memoEdit工作内容.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit工作内容.EditValue = "";
            this.memoEdit工作内容.Location = new System.Drawing.Point(7, 21);
            this.memoEdit工作内容.Name = "memoEdit工作内容";
            this.memoEdit工作内容.Properties.ReadOnly = true;
            this.memoEdit工作内容.Size = new System.Drawing.Size(714, 169);
            this.memoEdit工作内容.TabIndex = 0;
            // 
            // simpleButton保存工作内容
            // 
            this.simpleButton保存工作内容.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton保存工作内容.Appearance.Options.UseTextOptions = true;
            this.simpleButton保存工作内容.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.simpleButton保存工作内容.Enabled = false;
            this.simpleButton保存工作内容.Location = new System.Drawing.Point(727, 77);
            this.simpleButton保存工作内容.Name = "simpleButton保存工作内容";
            this.simpleButton保存工作内容.Size = new System.Drawing.Size(23, 113);
            this.simpleButton保存工作内容.TabIndex = 1;
            this.simpleButton保存工作内容.Text = "保存工作内容";
            this.simpleButton保存工作内容.Click += new System.EventHandler(this.simpleButton保存工作内容_Click);
            // 
            // label1
            // 
            label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 491);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(71, 12);
            label1.TabIndex = 11;
            label1.Text = "新手册名称:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBook
            // 
            this.labelBook.Location = new System.Drawing.Point(3, 13);
            this.labelBook.Name = "labelBook";
            this.labelBook.Size = new System.Drawing.Size(77, 17);
            this.labelBook.TabIndex = 0;
            this.labelBook.Text = "小节名称:";
            this.labelBook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textEdit名称
            // 
            this.textEdit名称.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit名称.EditValue = "";
            this.textEdit名称.Location = new System.Drawing.Point(86, 12);
            this.textEdit名称.Name = "textEdit名称";
            this.textEdit名称.Properties.ReadOnly = true;
            this.textEdit名称.Size = new System.Drawing.Size(537, 20);
            this.textEdit名称.TabIndex = 1;
            // 
            // simpleButton重命名
            // 
            this.simpleButton重命名.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton重命名.Enabled = false;
            this.simpleButton重命名.Location = new System.Drawing.Point(629, 9);
            this.simpleButton重命名.Name = "simpleButton重命名";
            this.simpleButton重命名.Size = new System.Drawing.Size(64, 23);
            this.simpleButton重命名.TabIndex = 2;
            this.simpleButton重命名.Text = "重命名";
            this.simpleButton重命名.Click += new System.EventHandler(this.simpleButton重命名_Click);
            // 
            // simpleButton删除
            // 
            this.simpleButton删除.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton删除.Enabled = false;
            this.simpleButton删除.Location = new System.Drawing.Point(699, 9);
            this.simpleButton删除.Name = "simpleButton删除";
            this.simpleButton删除.Size = new System.Drawing.Size(64, 23);
            this.simpleButton删除.TabIndex = 3;
            this.simpleButton删除.Text = "删除小节";
            this.simpleButton删除.Click += new System.EventHandler(this.simpleButton删除_Click);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(3, 39);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(77, 17);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "新名称:";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textEdit新名称
            // 
            this.textEdit新名称.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit新名称.EditValue = "";
            this.textEdit新名称.Location = new System.Drawing.Point(86, 38);
            this.textEdit新名称.Name = "textEdit新名称";
            this.textEdit新名称.Properties.ReadOnly = true;
            this.textEdit新名称.Size = new System.Drawing.Size(428, 20);
            this.textEdit新名称.TabIndex = 5;
            // 
            // checkEdit自动加序号
            // 
            this.checkEdit自动加序号.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit自动加序号.EditValue = true;
            this.checkEdit自动加序号.Location = new System.Drawing.Point(520, 39);
            this.checkEdit自动加序号.Name = "checkEdit自动加序号";
            this.checkEdit自动加序号.Properties.Caption = "自动加序号";
            this.checkEdit自动加序号.Size = new System.Drawing.Size(112, 17);
            this.checkEdit自动加序号.TabIndex = 6;
            this.checkEdit自动加序号.CheckedChanged += new System.EventHandler(this.checkEdit自动加序号_CheckedChanged);
            // 
            // textEdit序号
            // 
            this.textEdit序号.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit序号.EditValue = 1;
            this.textEdit序号.Location = new System.Drawing.Point(638, 38);
            this.textEdit序号.Name = "textEdit序号";
            this.textEdit序号.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit序号.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit序号.Properties.Mask.EditMask = "##";
            this.textEdit序号.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit序号.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit序号.Properties.ReadOnly = true;
            this.textEdit序号.Size = new System.Drawing.Size(38, 20);
            this.textEdit序号.TabIndex = 7;
            // 
            // simpleButton添加
            // 
            this.simpleButton添加.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton添加.Enabled = false;
            this.simpleButton添加.Location = new System.Drawing.Point(682, 35);
            this.simpleButton添加.Name = "simpleButton添加";
            this.simpleButton添加.Size = new System.Drawing.Size(81, 23);
            this.simpleButton添加.TabIndex = 8;
            this.simpleButton添加.Text = "添加";
            this.simpleButton添加.Click += new System.EventHandler(this.simpleButton添加_Click);
            // 
            // textEdit手册名称
            // 
            this.textEdit手册名称.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textEdit手册名称.EditValue = "";
            this.textEdit手册名称.Location = new System.Drawing.Point(86, 487);
            this.textEdit手册名称.Name = "textEdit手册名称";
            this.textEdit手册名称.Properties.ReadOnly = true;
            this.textEdit手册名称.Size = new System.Drawing.Size(325, 20);
            this.textEdit手册名称.TabIndex = 12;
            // 
            // simpleButton添加新册
            // 
            this.simpleButton添加新册.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton添加新册.Enabled = false;
            this.simpleButton添加新册.Location = new System.Drawing.Point(417, 485);
            this.simpleButton添加新册.Name = "simpleButton添加新册";
            this.simpleButton添加新册.Size = new System.Drawing.Size(76, 23);
            this.simpleButton添加新册.TabIndex = 13;
            this.simpleButton添加新册.Text = "添加新册";
            this.simpleButton添加新册.Click += new System.EventHandler(this.simpleButton添加新册_Click);
            // 
            // Ration手册章节维护Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(groupControl2);
            this.Controls.Add(groupControl1);
            this.Controls.Add(this.textEdit序号);
            this.Controls.Add(this.checkEdit自动加序号);
            this.Controls.Add(this.simpleButton添加);
            this.Controls.Add(this.simpleButton删除);
            this.Controls.Add(this.simpleButton添加新册);
            this.Controls.Add(this.simpleButton重命名);
            this.Controls.Add(this.textEdit新名称);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textEdit手册名称);
            this.Controls.Add(label1);
            this.Controls.Add(this.textEdit名称);
            this.Controls.Add(this.labelBook);
            this.Name = "Ration手册章节维护Control";
            this.Size = new System.Drawing.Size(766, 520);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit备注.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit工作内容.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit名称.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit新名称.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit自动加序号.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit序号.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit手册名称.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
