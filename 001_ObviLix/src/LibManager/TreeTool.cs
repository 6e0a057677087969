/*
 * Builds the category trees of the library editor. Ration: books, chapters, sections and
 * subsections, each tagged with a RationTypeData. Material: a root (Tag 0), main classes (Tag minus
 * the main class IID) and sub-classes (Tag plus the IID). Device and work-list: a root (Tag 0) with
 * the categories below it (Tag IID).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ObviLix.LibManager
{
    /// <summary>
    /// Nodes carry what the editor needs in Tag: a RationTypeData for ration nodes and an int for
    /// the other trees.
    /// </summary>
    internal static class TreeTool
    {
        /// <summary>
        /// 定额树节点数据
        /// </summary>
        public sealed class RationTypeData
        {
            /// <summary>
            /// 0 book, 1 chapter, 2 section, 3 subsection, as passed by the CreateRation… methods.
            /// </summary>
            private readonly int m_nLevel;
            private readonly int m_nSubNO;

            internal RationTypeData(int nLevel, int nSubNO, int nID)
            {
                m_nLevel = nLevel;
                m_nSubNO = nSubNO;
                ID = nID;
            }

            public bool IsBook { get { return m_nLevel == 0; } }
            public bool IsChapter { get { return m_nLevel == 1; } }
            public bool IsSection { get { return m_nLevel == 2; } }
            public bool IsSubSection { get { return m_nLevel == 3; } }
            /// <summary>
            /// 所在表中的IID
            /// </summary>
            public int ID { get; set; }
            /// <summary>
            /// 章序号、节序号或小节序号
            /// </summary>
            public int SubNO { get { return m_nSubNO; } }
            /// <summary>
            /// Books and chapters have their own tables; sections and subsections both map to
            /// T_定额手册节表, because both are rows of that table.
            /// </summary>
            public string TableName
            {
                get { return IsBook ? "T_定额手册名表" : (IsChapter ? "T_定额手册章表" : "T_定额手册节表"); }
            }
        }

        private static TreeNode CreateRationNode(int nLevel, string strName, int nNO, int nID)
        {
            // Books show only their name; other levels put the number first, so chapter 3 named X
            // shows "3 X".
            TreeNode tn = new TreeNode(nLevel == 0 ? strName : nNO + " " + strName);
            tn.Tag = new RationTypeData(nLevel, nNO, nID);
            return tn;
        }

        public static TreeNode CreateRation册TreeNode(string strName, int nID)
        {
            return CreateRationNode(0, strName, 0, nID);
        }

        public static TreeNode CreateRation章TreeNode(string strName, int nNO, int nID)
        {
            return CreateRationNode(1, strName, nNO, nID);
        }

        public static TreeNode CreateRation节TreeNode(string strName, int nNO, int nID)
        {
            return CreateRationNode(2, strName, nNO, nID);
        }

        public static TreeNode CreateRation小节TreeNode(string strName, int nNO, int nID)
        {
            return CreateRationNode(3, strName, nNO, nID);
        }

        public static TreeNode CreateMaterialSubTreeNode(string strName, int nSubTypeID)
        {
            TreeNode tn = new TreeNode(strName);
            tn.Tag = nSubTypeID;
            return tn;
        }

        public static TreeNode CreateDeviceTreeNode(string strName, int nID)
        {
            TreeNode tn = new TreeNode(strName);
            tn.Tag = nID;
            return tn;
        }

        private static int ToInt(object o)
        {
            // DBNull becomes 0, so a missing number or ID maps to 0; other values go through
            // Convert.ToInt32.
            return o is DBNull ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// 定额库的册、章、节、小节树。节是章ID和节序号相同的T_定额手册节表行，节本身的行也是第1小节。
        /// </summary>
        public static void InitialRationTreeView(TreeView tv, int nRationLibID, bool bKeepNodes)
        {
            // The finally block pairs EndUpdate with BeginUpdate even if a query or a dictionary
            // lookup throws.
            tv.BeginUpdate();
            try
            {
                // With bKeepNodes, existing top nodes stay and this library's books are appended
                // after them.
                if (!bKeepNodes)
                    tv.Nodes.Clear();
                Dictionary<int, TreeNode> books = new Dictionary<int, TreeNode>();
                Dictionary<int, TreeNode> chapters = new Dictionary<int, TreeNode>();
                // Sections are keyed by chapter IID and section number, because several rows of
                // T_定额手册节表 make up one section.
                Dictionary<string, TreeNode> sections = new Dictionary<string, TreeNode>();
                foreach (DataRow dr in FeeQuery.Query(FeeQuery.DBHelper, "Select IID,名称 From T_定额手册名表 Where 定额库ID=? Order By 手册序号,IID", nRationLibID).Rows)
                {
                    TreeNode tn = CreateRation册TreeNode(Convert.ToString(dr[1]), ToInt(dr[0]));
                    books[ToInt(dr[0])] = tn;
                    tv.Nodes.Add(tn);
                }
                // Chapters come ordered by chapter number, then IID, across all books. The join
                // limits them to this library's books, so each 手册ID is found in books.
                foreach (DataRow dr in FeeQuery.Query(FeeQuery.DBHelper, "Select A.IID,A.手册ID,A.章序号,A.名称 From T_定额手册章表 A,T_定额手册名表 B Where A.手册ID=B.IID And B.定额库ID=? Order By A.章序号,A.IID", nRationLibID).Rows)
                {
                    TreeNode tn = CreateRation章TreeNode(Convert.ToString(dr[3]), ToInt(dr[2]), ToInt(dr[0]));
                    chapters[ToInt(dr[0])] = tn;
                    books[ToInt(dr[1])].Nodes.Add(tn);
                }
                foreach (DataRow dr in FeeQuery.Query(FeeQuery.DBHelper, "Select A.IID,A.章ID,A.节序号,A.小节序号,A.节名称,A.小节名称 From T_定额手册节表 A,T_定额手册章表 B,T_定额手册名表 C Where A.章ID=B.IID And B.手册ID=C.IID And C.定额库ID=? Order By A.节序号,A.小节序号,A.IID", nRationLibID).Rows)
                {
                    // The key joins chapter IID and section number, e.g. chapter 12, section 3
                    // gives "12,3". The first row for a key, by the ordering on 小节序号 then IID,
                    // becomes the section node with its IID and 节名称.
                    string strKey = ToInt(dr[1]) + "," + ToInt(dr[2]);
                    TreeNode tnSection;
                    if (!sections.TryGetValue(strKey, out tnSection))
                    {
                        tnSection = CreateRation节TreeNode(Convert.ToString(dr[4]), ToInt(dr[2]), ToInt(dr[0]));
                        sections[strKey] = tnSection;
                        chapters[ToInt(dr[1])].Nodes.Add(tnSection);
                    }
                    // A row with 小节序号 above 0 also adds a subsection, so the row that made the
                    // section also becomes subsection 1 when its number is 1; a row with 0 or null
                    // adds nothing.
                    if (ToInt(dr[3]) > 0)
                        tnSection.Nodes.Add(CreateRation小节TreeNode(Convert.ToString(dr[5]), ToInt(dr[3]), ToInt(dr[0])));
                }
            }
            finally
            {
                tv.EndUpdate();
            }
        }

        /// <summary>
        /// 根节点(Tag=0)下列出类别
        /// </summary>
        private static void InitialCategoryTreeView(TreeView tv, string strRoot, DataRow[] rows)
        {
            // Unlike the ration tree this always clears; root Tag 0 stands for all categories and
            // each child carries its category IID.
            tv.BeginUpdate();
            tv.Nodes.Clear();
            TreeNode root = CreateDeviceTreeNode(strRoot, 0);
            foreach (DataRow dr in rows)
                root.Nodes.Add(CreateDeviceTreeNode(Convert.ToString(dr["类别名称"]), (int)dr["IID"]));
            tv.Nodes.Add(root);
            tv.EndUpdate();
        }

        public static void InitialDeviceTreeView(TreeView tv, int nLibID)
        {
            // Only categories of this device library, in IID order; nLibID is concatenated into
            // the DataTable.Select filter.
            InitialCategoryTreeView(tv, "全部设备", CommonTable.T_设备类别表.Select("设备库ID=" + nLibID, "IID"));
        }

        public static void InitialWorkloadingTreeView(TreeView tv)
        {
            // An empty filter selects every row, so the work-list tree has no library filter.
            InitialCategoryTreeView(tv, "全部清单", CommonTable.T_工程量清单类别表.Select("", "IID"));
        }

        public static void InitialMaterialTreeView(TreeView tv, int nLibID)
        {
            tv.BeginUpdate();
            tv.Nodes.Clear();
            TreeNode root = CreateDeviceTreeNode("全部材料", 0);
            foreach (DataRow drMain in CommonTable.T_材料主类表.Select("", "排序,IID"))
            {
                // Main classes get the negated IID. With IIDs above 0 they never clash with
                // sub-classes or the root: main class 4 becomes -4, while its sub-class 17 keeps
                // 17.
                TreeNode tnMain = CreateDeviceTreeNode(Convert.ToString(drMain["类别名称"]), -(int)drMain["IID"]);
                // Sub-classes are filtered by library and main class, but main classes are not
                // filtered by library, so a main class without sub-classes in this library still
                // appears, empty.
                foreach (DataRow dr in CommonTable.T_材料子类表.Select("材料库ID=" + nLibID + " And 材料主类ID=" + drMain["IID"], "IID"))
                    tnMain.Nodes.Add(CreateMaterialSubTreeNode(Convert.ToString(dr["类别名称"]), (int)dr["IID"]));
                root.Nodes.Add(tnMain);
            }
            tv.Nodes.Add(root);
            tv.EndUpdate();
        }
    }
}
