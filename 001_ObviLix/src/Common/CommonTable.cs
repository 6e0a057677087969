using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using LANBERIO;

namespace ObviLix
{
    /// <summary>
    /// Tables shared program-wide (loaded once from the library database), the open project's
    /// helper and the user's settings.
    /// </summary>
    public static class CommonTable
    {
        private static readonly Dictionary<string, DataTable> s_tables = new Dictionary<string, DataTable>();
        private static readonly Dictionary<string, DataTable> s_libTables = new Dictionary<string, DataTable>();
        private static ConfigDataSet s_config;

        // Data table, library column and sort key of each ViewEnum value.
        private static readonly string[,] s_views = {
            { "Z_标准定额表", "定额库ID", "定额编号" }, { "Z_标准材料表", "材料库ID", "编码" },
            { "Z_标准机械表", "机械库ID", "编码" }, { "Z_标准设备表", "设备库ID", "编码" },
            { "Z_标准仪器仪表表", "仪器仪表库ID", "编码" }, { "Z_标准工程量清单表", "工程量清单库ID", "编码" } };

        // Plain column and the column holding its encoded copy, per table.
        private static readonly Dictionary<string, string[]> s_encoded = new Dictionary<string, string[]> {
            { "T_定额手册名表", new[] { "名称", "数据1", "备注", "数据2" } },
            { "T_定额手册章表", new[] { "名称", "数据1", "备注", "数据2" } },
            { "T_定额手册节表", new[] { "节名称", "数据1", "小节名称", "数据2", "工作内容", "数据3", "备注", "数据4" } } };

        /// <summary>
        /// Helper of the open project file, set when a project is opened.
        /// </summary>
        public static OleDbHelper ProjectHelper { get; set; }

        public static DataTable T_材料主类表 { get { return GetTable("T_材料主类表"); } }
        public static DataTable T_材料子类表 { get { return GetTable("T_材料小类表"); } }
        public static DataTable T_设备类别表 { get { return GetTable("T_设备类别表"); } }
        public static DataTable T_工程量清单类别表 { get { return GetTable("T_工程量清单类别表"); } }
        public static DataTable T_MaterialCallBack { get { return GetTable("T_MaterialCallBack"); } }
        public static DataTable T_货币名称表 { get { return GetTable("T_货币名称表"); } }
        public static DataTable T_拆扩更系数表 { get { return GetTable("T_拆扩更系数表"); } }
        public static DataTable T_工程主类名表 { get { return GetTable("T_工程主类名表"); } }
        public static DataTable T_表三甲特殊取费定额范围表 { get { return GetTable("T_表三甲特殊取费定额范围表"); } }

        public static void Clear设备类别表()
        {
            s_tables.Remove("T_设备类别表");
        }

        public static void Clear材料小类表()
        {
            s_tables.Remove("T_材料小类表");
        }

        private static DataTable GetTable(string name)
        {
            DataTable dt;
            if (!s_tables.TryGetValue(name, out dt))
            {
                dt = FeeQuery.DBHelper.GetDataTable("Select * From " + name);
                dt.TableName = name;
                if (dt.Columns.Contains("IID"))
                {
                    // New rows get temporary negative keys until the database gives theirs.
                    dt.Columns["IID"].AutoIncrementSeed = -1;
                    dt.Columns["IID"].AutoIncrementStep = -1;
                    dt.Columns["IID"].AutoIncrement = true;
                    dt.DefaultView.Sort = "IID";
                }
                s_tables[name] = dt;
            }
            return dt;
        }

        /// <summary>
        /// The entries of the given libraries, loaded once and kept until ClearLibDataTable. Ration
        /// tables carry 手册ID, 章ID and 节ID, material tables 材料主类ID.
        /// </summary>
        public static DataTable GetLibDataTable(ViewEnum v, params int[] libIDs)
        {
            string key = (int)v + ":" + string.Join(",", libIDs);
            DataTable dt;
            if (s_libTables.TryGetValue(key, out dt))
                return dt;
            int n = (int)v;
            string strIn = " In (" + string.Join(",", Array.ConvertAll(libIDs, x => "?")) + ")";
            object[] values = Array.ConvertAll(libIDs, x => (object)x);
            string sql = v == ViewEnum.Material ?
                "Select A.*,B.材料主类ID From Z_标准材料表 A Left Join T_材料小类表 B On A.小类ID=B.IID Where A.材料库ID" :
                "Select * From " + s_views[n, 0] + " Where " + s_views[n, 1];
            dt = FeeQuery.Query(FeeQuery.DBHelper, sql + strIn, values);
            dt.TableName = s_views[n, 0];
            if (v == ViewEnum.E_Ration)
            {
                AddRationTreeIDs(dt, strIn, values);
                Restore标准定额表(dt);
            }
            dt.DefaultView.Sort = s_views[n, 2];
            s_libTables[key] = dt;
            return dt;
        }

        // 节ID is the IID of the row that heads the section (lowest 小节序号 of its 章ID and 节序号).
        private static void AddRationTreeIDs(DataTable dt, string strIn, object[] values)
        {
            DataTable dtSection = FeeQuery.Query(FeeQuery.DBHelper, "Select A.IID,A.章ID,A.节序号,A.小节序号,B.手册ID From T_定额手册节表 A,T_定额手册章表 B " +
                "Where A.章ID=B.IID And B.手册ID In (Select IID From T_定额手册名表 Where 定额库ID" + strIn + ") Order By A.小节序号 Desc", values);
            Dictionary<string, int> heads = new Dictionary<string, int>();
            foreach (DataRow dr in dtSection.Rows)
                heads[dr["章ID"] + "," + dr["节序号"]] = Convert.ToInt32(dr["IID"]);
            Dictionary<int, int[]> ids = new Dictionary<int, int[]>();
            foreach (DataRow dr in dtSection.Rows)
                ids[Convert.ToInt32(dr["IID"])] = new int[] { Convert.ToInt32(dr["手册ID"]), Convert.ToInt32(dr["章ID"]), heads[dr["章ID"] + "," + dr["节序号"]] };
            string[] cols = { "手册ID", "章ID", "节ID" };
            foreach (string col in cols)
                dt.Columns.Add(col, typeof(int));
            foreach (DataRow dr in dt.Rows)
            {
                int[] a;
                if (dr["小节ID"] is int && ids.TryGetValue((int)dr["小节ID"], out a))
                    for (int i = 0; i < 3; i++)
                        dr[cols[i]] = a[i];
            }
            dt.AcceptChanges();
        }

        public static void ClearLibDataTable(ViewEnum v, int libID)
        {
            s_libTables.Remove((int)v + ":" + libID);
        }

        /// <summary>
        /// The full path of a file in the program's folder.
        /// </summary>
        public static string SoftFileFullPath(string fileName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }

        /// <summary>
        /// The user's settings (grid layouts and named values), kept in Config.xml beside the program
        /// and written back on each SetConfigValue and when the program ends.
        /// </summary>
        public static ConfigDataSet ConfigDataSet
        {
            get
            {
                if (s_config == null)
                {
                    ConfigDataSet ds = new ConfigDataSet();
                    string file = SoftFileFullPath("Config.xml");
                    if (File.Exists(file))
                    {
                        ds.ReadXml(file, XmlReadMode.IgnoreSchema);
                        ds.AcceptChanges();
                    }
                    AppDomain.CurrentDomain.ProcessExit += (s, e) => SaveConfig();
                    s_config = ds;
                }
                return s_config;
            }
        }

        private static void SaveConfig()
        {
            try
            {
                s_config.WriteXml(SoftFileFullPath("Config.xml"));
            }
            catch { }
        }

        /// <summary>
        /// The stored value, or null when the key was never set.
        /// </summary>
        public static object GetConfigValue(string key)
        {
            DataRow dr = ConfigDataSet.Config.Rows.Find(key);
            return dr == null ? null : dr["Value"];
        }

        public static int GetConfigIntValue(string key, int defaultValue)
        {
            object obj = GetConfigValue(key);
            int n;
            return obj != null && int.TryParse(obj.ToString(), out n) ? n : defaultValue;
        }

        public static void SetConfigValue(string key, object value)
        {
            DataTable dt = ConfigDataSet.Config;
            DataRow dr = dt.Rows.Find(key) ?? dt.Rows.Add(key);
            dr["Value"] = Convert.ToString(value, CultureInfo.InvariantCulture);
            dt.AcceptChanges();
            SaveConfig();
        }

        /// <summary>
        /// Copies the values of the columns both rows have, except dest's auto-increment columns.
        /// </summary>
        public static void CopyDataRow(DataRow src, DataRow dest)
        {
            foreach (DataColumn dc in dest.Table.Columns)
            {
                if (!dc.AutoIncrement && !dc.ReadOnly && src.Table.Columns.Contains(dc.ColumnName))
                    dest[dc] = src[dc.ColumnName];
            }
        }

        /// <summary>
        /// Fills dt with the rows of a table saved as DataTable XML (P_显示表.表).
        /// </summary>
        public static void GetDataFromImage(DataTable dt, byte[] data)
        {
            using (DataSet ds = new DataSet())
            {
                ds.ReadXml(new MemoryStream(data));
                if (ds.Tables.Count == 0)
                    return;
                foreach (DataRow src in ds.Tables[0].Rows)
                {
                    DataRow dr = dt.NewRow();
                    CopyDataRow(src, dr);
                    dt.Rows.Add(dr);
                }
                dt.AcceptChanges();
            }
        }

        /// <summary>
        /// The 类别 text stored for a range type.
        /// </summary>
        public static string GetRationRangeTypeString(RationRangeTypeEnum e)
        {
            return e.ToString();
        }

        // 数据 of a ration row holds 技工工日, 普工工日 and 条目名称, tab separated (the name last,
        // so that it may hold any character).
        private static readonly string[] s_rationCols = { "技工工日", "普工工日", "条目名称" };

        /// <summary>
        /// Writes the encoded copy (数据) of the plain columns of every new or changed ration row,
        /// before the table is saved; the plain columns themselves are not saved.
        /// </summary>
        public static void Check标准定额表(DataTable dt)
        {
            if (!dt.Columns.Contains("数据"))
                return;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Added && dr.RowState != DataRowState.Modified)
                    continue;
                string[] parts = new string[3];
                for (int i = 0; i < 3; i++)
                    parts[i] = Convert.ToString(dr[s_rationCols[i]], CultureInfo.InvariantCulture);
                dr["数据"] = Encode(dt.Columns["数据"], string.Join("\t", parts));
            }
        }

        /// <summary>
        /// Sets 条目名称, 技工工日 and 普工工日 of each row from its 数据.
        /// </summary>
        public static void Restore标准定额表(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                string s = Decode(dr["数据"]);
                if (s == null)
                    continue;
                bool bUnchanged = dr.RowState == DataRowState.Unchanged;
                string[] parts = s.Split(new char[] { '\t' }, 3);
                for (int i = 0; i < 3 && i < parts.Length; i++)
                {
                    if (!dt.Columns.Contains(s_rationCols[i]))
                        continue;
                    if (i < 2)
                        dr[s_rationCols[i]] = parts[i].Length == 0 ? (object)DBNull.Value : decimal.Parse(parts[i], CultureInfo.InvariantCulture);
                    else
                        dr[s_rationCols[i]] = parts[i];
                }
                if (bUnchanged)
                    dr.AcceptChanges();
            }
        }

        /// <summary>
        /// Sets each plain column from its encoded copy: pairs of (plain column, data column).
        /// </summary>
        public static void RestoreOtherDataTable(DataTable dt, string[] pairs)
        {
            foreach (DataRow dr in dt.Rows)
            {
                bool bUnchanged = dr.RowState == DataRowState.Unchanged;
                for (int i = 0; i + 1 < pairs.Length; i += 2)
                {
                    string s = Decode(dr[pairs[i + 1]]);
                    if (s != null)
                        dr[pairs[i]] = s;
                }
                if (bUnchanged)
                    dr.AcceptChanges();
            }
        }

        /// <summary>
        /// Rewrites the encoded copies of the given plain columns (all of the table's when none is
        /// given) in the rows that match strWhere, inside th's transaction.
        /// </summary>
        public static void EncryptOtherTable(DbHelperTransHelper th, string strTable, string strWhere, params string[] columns)
        {
            string[] pairs = s_encoded[strTable];
            bool bAll = columns == null || columns.Length == 0 || Array.IndexOf(columns, null) != -1;
            List<string> sets = new List<string>();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                if (bAll || Array.IndexOf(columns, pairs[i]) != -1)
                    sets.Add(pairs[i + 1] + "=" + pairs[i]);
            }
            if (sets.Count > 0)
                th.DbHelper.ExecuteNonQuery("Update " + strTable + " Set " + string.Join(",", sets) + strWhere);
        }

        // The encoded copy is the text itself, as a string or as UTF-8 bytes for a binary column.
        private static object Encode(DataColumn dc, string s)
        {
            return dc.DataType == typeof(byte[]) ? (object)Encoding.UTF8.GetBytes(s) : s;
        }

        private static string Decode(object obj)
        {
            if (obj is byte[])
                return Encoding.UTF8.GetString((byte[])obj);
            return obj == null || obj is DBNull ? null : obj.ToString();
        }
    }
}
