using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using LANBERIO;

namespace ObviLix
{
    /// <summary>
    /// The library (fee and library tables) database of the program.
    /// </summary>
    public static class FeeQuery
    {
        /// <summary>
        /// Helper of the library database, set by the program at start.
        /// </summary>
        public static OleDbHelper DBHelper { get; set; }

        /// <summary>
        /// This build keeps its library in a Jet file.
        /// </summary>
        public static SoftTypeEnum SoftType
        {
            get { return SoftTypeEnum.Punch_Card; }
        }

        /// <summary>
        /// The rate rows (columns str字段) of one fee category of rate library n费率库ID; 名称, 条件 and
        /// 基数 narrow the rows when given. An empty category does not filter by category.
        /// </summary>
        public static DataTable QueryItem(string strFeeName, int n费率库ID, string str名称,
            string str条件, string str基数, string str字段)
        {
            List<object> values = new List<object>();
            string sql = "Select " + str字段 + " From S_费率表 Where 费率库ID=?";
            values.Add(n费率库ID);
            string[] cols = { "类别", "名称", "条件", "基数" };
            string[] vals = { strFeeName == "" ? null : strFeeName, str名称, str条件, str基数 };
            for (int i = 0; i < cols.Length; i++)
            {
                if (vals[i] == null) continue;
                sql += " And " + cols[i] + "=?";
                values.Add(vals[i]);
            }
            return Query(DBHelper, sql + " Order By IID", values.ToArray());
        }

        /// <summary>
        /// Runs a query with positional parameters through the helper (and its transaction).
        /// </summary>
        internal static DataTable Query(DbHelper helper, string sql, params object[] values)
        {
            using (DbCommand cmd = helper.GetCommand(sql))
            {
                foreach (object v in values)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.Value = v;
                    cmd.Parameters.Add(p);
                }
                DataTable dt = new DataTable();
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    for (int i = 0; i < r.FieldCount; i++)
                        dt.Columns.Add(r.GetName(i), r.GetFieldType(i));
                    object[] row = new object[r.FieldCount];
                    while (r.Read())
                    {
                        r.GetValues(row);
                        dt.Rows.Add(row);
                    }
                }
                dt.AcceptChanges();
                return dt;
            }
        }
    }

    public enum SoftTypeEnum
    {
        /// <summary>Jet (Access) library: no SET IDENTITY_INSERT.</summary>
        Punch_Card
    }

    /// <summary>
    /// A cached library table. The two naming schemes name the same table.
    /// </summary>
    public enum ViewEnum
    {
        V_无定义 = -1, Nothing = -1,
        E_Ration = 0, EnumRation = 0, 标准定额 = 0, 建筑 = 0,
        E_Material = 1, Material = 1,
        E_Machine = 2, Machine = 2,
        E_Device = 3, Device = 3,
        E_Apparatus = 4, Apparatus = 4,
        E_WorkLoading = 5, 工程量清单 = 5
    }

    /// <summary>
    /// 表格ID of the printed tables (P_显示表, V_变量表, T_系统表格).
    /// </summary>
    public enum TableIDEnum
    {
        表一 = 1, 表二 = 2, 表三 = 3, 表四甲 = 4, 表四乙 = 5, 表五 = 6
    }

    /// <summary>C_设备表.安装类别ID.</summary>
    public enum DeviceTypeEnum
    {
        需安设备 = 1, 不需安设备 = 2
    }

    /// <summary>C_材料表.材料类别ID.</summary>
    public enum MaterialTypeEnum
    {
        部供 = 1, 社提 = 2, 自筹 = 3, 利库 = 4
    }

    /// <summary>类别 of T_表三甲特殊取费定额范围表.</summary>
    public enum RationRangeTypeEnum
    {
        冬雨季施工增加费, 夜间施工增加费, 工程干扰费, 特殊地区施工增加费
    }
}
