/*
 * Defines the program's in-memory data sets, each built from compact column lists that
 * TypedTable.AddColumns turns into typed columns. TypedTable<TRow> makes a table create and
 * enumerate rows of its own row class, so the typed row properties read the same cells by name.
 * ConfigDataSet holds grid layouts and a Config table keyed on Name. RationDataSet links its
 * tables parent to child by IID, LibDataSet gives its link tables negative temporary keys, and
 * PrintTableDataSet holds text-only printed tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace ObviLix
{
    /// <summary>
    /// Builds typed tables from a column list "name:type,..." (i int, s string, d decimal,
    /// b bool, x bytes); base of the typed tables whose rows have typed members.
    /// </summary>
    public class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        public TypedTable() { }

        /// <summary>
        /// The column list is split on commas and then on colons; for example "IID:i,名称:s" gives an
        /// int IID and a string 名称.
        /// </summary>
        public TypedTable(string name, string columns) : base(name)
        {
            AddColumns(this, columns);
        }

        internal static DataTable AddColumns(DataTable dt, string columns)
        {
            foreach (string col in columns.Split(','))
            {
                string[] s = col.Split(':');
                // Any code other than i, d, b or x, including a misspelt one, gives a string
                // column. An entry without a colon makes s[1] throw.
                dt.Columns.Add(s[0], s[1] == "i" ? typeof(int) : s[1] == "d" ? typeof(decimal) : s[1] == "b" ? typeof(bool) : s[1] == "x" ? typeof(byte[]) : typeof(string));
            }
            return dt;
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        /// <summary>
        /// Together with NewRowFromBuilder this makes NewRow and row loading create TRow objects,
        /// so the casts in the indexer and the enumerator hold.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // The constructor search includes non-public ones, since the row classes here take
            // their DataRowBuilder through an internal constructor.
            return (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { builder }, null);
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (DataRow dr in Rows)
                yield return (TRow)dr;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The user's settings: grid layouts and named values.
    /// </summary>
    public class ConfigDataSet : DataSet
    {
        public ConfigDataSet()
        {
            DataSetName = "ConfigDataSet";
            Tables.Add(new GridColumnWidthDataTable());
            DataTable dt = TypedTable<DataRow>.AddColumns(new DataTable("Config"), "Name:s,Value:s");
            // Name is the primary key, so CommonTable can look values up with Rows.Find and add a
            // row from the key alone; without a key Find would throw.
            dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
            Tables.Add(dt);
        }

        public GridColumnWidthDataTable GridColumnWidth
        {
            get { return (GridColumnWidthDataTable)Tables["GridColumnWidth"]; }
        }

        public DataTable Config
        {
            get { return Tables["Config"]; }
        }

        public class GridColumnWidthDataTable : TypedTable<GridColumnWidthRow>
        {
            public GridColumnWidthDataTable()
                : base("GridColumnWidth", "TableName:s,GridName:s,ColumnName:s,Width:i,GroupIndex:i,VisibleIndex:i") { }

            public GridColumnWidthRow NewGridColumnWidthRow()
            {
                // NewRow goes through NewRowFromBuilder, so the cast to GridColumnWidthRow holds.
                return (GridColumnWidthRow)NewRow();
            }

            public void AddGridColumnWidthRow(GridColumnWidthRow row)
            {
                Rows.Add(row);
            }
        }

        public class GridColumnWidthRow : DataRow
        {
            internal GridColumnWidthRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Each getter casts the cell directly, so reading a cell that holds DBNull throws
            /// InvalidCastException.
            /// </summary>
            public string TableName { get { return (string)this["TableName"]; } set { this["TableName"] = value; } }
            public string GridName { get { return (string)this["GridName"]; } set { this["GridName"] = value; } }
            public string ColumnName { get { return (string)this["ColumnName"]; } set { this["ColumnName"] = value; } }
            public int Width { get { return (int)this["Width"]; } set { this["Width"] = value; } }
            public int GroupIndex { get { return (int)this["GroupIndex"]; } set { this["GroupIndex"] = value; } }
            public int VisibleIndex { get { return (int)this["VisibleIndex"]; } set { this["VisibleIndex"] = value; } }
        }
    }
}

namespace ObviLix.LibManager.ImportExport
{
    /// <summary>
    /// A ration library as written to and read from a .RAT/.UAT file (XML). Tables come parents
    /// first; a changed IID cascades to the key columns of the child tables.
    /// </summary>
    public class RationDataSet : DataSet
    {
        /// <summary>
        /// These are the columns shared by the four link tables; the material tables append their
        /// own.
        /// </summary>
        private const string R = "IID:i,定额编号:s,编码:s,数量:d,小节ID:i,定额库ID:i,索引:i";

        public RationDataSet()
        {
            DataSetName = "RationDataSet";
            // Tables are added parents first. Relate only looks at tables after the parent, so
            // this order decides which relations exist.
            Tables.Add(new M_定额库名表DataTable());
            Add("T_定额手册名表", "IID:i,名称:s,手册序号:i,创建人ID:i,备注:s,定额库ID:i,数据1:x,数据2:x");
            Add("T_定额手册章表", "IID:i,手册ID:i,章序号:i,名称:s,备注:s,数据1:x,数据2:x");
            Add("T_定额手册节表", "IID:i,章ID:i,节序号:i,小节序号:i,节名称:s,小节名称:s,起始编号:s,终止编号:s,工作内容:s,备注:s,数据1:x,数据2:x,数据3:x,数据4:x");
            Add("Z_标准定额表", "定额编号:s,小节ID:i,条目名称:s,规格:s,单位:s,技工工日:d,普工工日:d,夜间增加费:i,标志:i,定额库ID:i,显示:b,技术参数:d,计量单位:s,数据:x,拆除不保留关联机械:b");
            Add("R_定额材料表", R + ",关联主材:i,回收主材:i,回收数量:d");
            Add("R_定额机械表", R);
            Add("R_定额仪器仪表表", R);
            Add("R_X定额材料表", R + ",关联主材:i,回收主材:i,回收数量:d,类索引:i,组索引:i,选择:b");
            // 定额库ID links M_定额库名表 to T_定额手册名表, Z_标准定额表 and the four R_ tables. The chapter and
            // section tables lack the column and are skipped.
            Relate("M_定额库名表", "定额库ID");
            Relate("T_定额手册名表", "手册ID");
            // 手册ID reaches only the chapter table and 章ID only the section table. 小节ID links the
            // section table to Z_标准定额表 and the four R_ tables.
            Relate("T_定额手册章表", "章ID");
            Relate("T_定额手册节表", "小节ID");
        }

        private void Add(string name, string columns)
        {
            // These tables are plain DataTables, read by column name.
            Tables.Add(TypedTable<DataRow>.AddColumns(new DataTable(name), columns));
        }

        // The parent's IID keys every later table that has the column.
        private void Relate(string parent, string column)
        {
            for (int i = Tables.IndexOf(parent) + 1; i < Tables.Count; i++)
            {
                if (!Tables[i].Columns.Contains(column))
                    continue;
                // Relations.Add with two columns also adds a unique constraint on the parent IID
                // and a foreign key on the child column. The foreign key's default update rule
                // cascades a changed IID. A child row whose key has no parent breaks the
                // constraint while constraints are enforced.
                Relations.Add(Tables[parent].Columns["IID"], Tables[i].Columns[column]);
            }
        }

        public M_定额库名表DataTable M_定额库名表
        {
            get { return (M_定额库名表DataTable)Tables["M_定额库名表"]; }
        }

        public DataTable T_定额手册章表
        {
            get { return Tables["T_定额手册章表"]; }
        }

        public DataTable T_定额手册节表
        {
            get { return Tables["T_定额手册节表"]; }
        }

        public class M_定额库名表DataTable : ObviLix.TypedTable<M_定额库名表Row>
        {
            public M_定额库名表DataTable() : base("M_定额库名表", "IID:i,名称:s,系统标志:b,创建人ID:i,索引:i,备注:s") { }
        }

        public class M_定额库名表Row : DataRow
        {
            internal M_定额库名表Row(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// These use the same direct casts as the other typed rows, so a DBNull cell throws.
            /// </summary>
            public int IID { get { return (int)this["IID"]; } set { this["IID"] = value; } }
            public int 创建人ID { get { return (int)this["创建人ID"]; } set { this["创建人ID"] = value; } }
            public string 名称 { get { return (string)this["名称"]; } set { this["名称"] = value; } }
            public int 索引 { get { return (int)this["索引"]; } set { this["索引"] = value; } }
            public string 备注 { get { return (string)this["备注"]; } set { this["备注"] = value; } }
            public bool 系统标志 { get { return (bool)this["系统标志"]; } set { this["系统标志"] = value; } }
        }
    }
}

namespace ObviLix.LibManager.Controls
{
    /// <summary>
    /// The four link tables of the rations of one library, named as in the database; 名称,
    /// 规格型号 and 单位 are shown only. No relations: RationControl sets them.
    /// </summary>
    public class LibDataSet : DataSet
    {
        /// <summary>
        /// These are RationDataSet's seven link columns in another order, plus the three display
        /// columns.
        /// </summary>
        private const string R = "IID:i,定额编号:s,小节ID:i,定额库ID:i,编码:s,数量:d,索引:i,名称:s,规格型号:s,单位:s";

        public LibDataSet()
        {
            DataSetName = "LibDataSet";
            Add("R_定额材料表", R + ",关联主材:i,回收主材:i,回收数量:d");
            Add("R_定额机械表", R);
            Add("R_定额仪器仪表表", R);
            Add("R_X定额材料表", R + ",关联主材:i,回收主材:i,回收数量:d,类索引:i,组索引:i,选择:b");
        }

        private void Add(string name, string columns)
        {
            DataTable dt = ObviLix.TypedTable<DataRow>.AddColumns(new DataTable(name), columns);
            // New rows get IID -1, -2 and so on as temporary keys, the same scheme
            // CommonTable.GetTable uses.
            dt.Columns["IID"].AutoIncrement = true;
            dt.Columns["IID"].AutoIncrementSeed = -1;
            dt.Columns["IID"].AutoIncrementStep = -1;
            Tables.Add(dt);
        }

        /// <summary>
        /// The accessors go by position, so they depend on the order of the Add calls in the
        /// constructor.
        /// </summary>
        public DataTable R_定额材料表 { get { return Tables[0]; } }
        public DataTable R_定额机械表 { get { return Tables[1]; } }
        public DataTable R_定额仪器仪表表 { get { return Tables[2]; } }
        public DataTable R_X定额材料表 { get { return Tables[3]; } }
    }
}

namespace ObviLix.Calculate
{
    /// <summary>
    /// The printed tables kept in P_显示表; every value is text.
    /// </summary>
    public class PrintTableDataSet : DataSet
    {
        /// <summary>
        /// Every column of the printed tables is a string column (type code s).
        /// </summary>
        public class P_表一显示表DataTable : TypedTable<DataRow>
        {
            public P_表一显示表DataTable() : base("P_表一显示表", "序号:s,工程或费用名称:s,预备费:s,运营费:s") { }
        }

        public class P_表二显示表DataTable : TypedTable<DataRow>
        {
            public P_表二显示表DataTable() : base("P_表二显示表", "序号:s,费用名称:s,合价:s") { }
        }

        public class P_表三甲显示表DataTable : TypedTable<P_表三甲显示表Row>
        {
            public P_表三甲显示表DataTable() : base("P_表三甲显示表", "序号:s,项目名称:s,单位:s,数量:s,概预算技工工日:s,概预算普工工日:s") { }
        }

        public class P_表三甲显示表Row : DataRow
        {
            internal P_表三甲显示表Row(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The as string cast turns a DBNull cell into null, so 序号 reads as an empty string
            /// rather than throwing, unlike the other typed rows.
            /// </summary>
            public string 序号 { get { return this["序号"] as string ?? ""; } set { this["序号"] = value; } }
        }

        public class P_表四甲设备显示表DataTable : TypedTable<DataRow>
        {
            public P_表四甲设备显示表DataTable() : base("P_表四甲设备显示表", "序号:s,名称:s,合价:s") { }
        }

        public class P_表五甲显示表DataTable : TypedTable<DataRow>
        {
            public P_表五甲显示表DataTable() : base("P_表五甲显示表", "序号:s,费用名称:s,合价:s") { }
        }

        public PrintTableDataSet()
        {
            DataSetName = "PrintTableDataSet";
            // Adds the five printed tables, one per class above, in the order 表一 to 表五甲.
            Tables.Add(new P_表一显示表DataTable());
            Tables.Add(new P_表二显示表DataTable());
            Tables.Add(new P_表三甲显示表DataTable());
            Tables.Add(new P_表四甲设备显示表DataTable());
            Tables.Add(new P_表五甲显示表DataTable());
        }
    }
}
