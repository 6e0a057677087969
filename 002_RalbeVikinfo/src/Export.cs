/*
 * Exports one 单项工程's budget data to an Excel file built from a template embedded in the assembly.
 * DoIt loads the project's base row, asks the user for a target path and calls Export2Excel, which
 * copies the template to that path, opens it with Aspose.Cells and fills three worksheets in turn
 * before saving. Each filler first sets m_sheet, and every SetText call writes to whichever sheet
 * was selected last. m_bHasData picks the source: true reads more values from serialized display
 * tables in P_显示表 and gathers equipment over the projects from GetCollectProjectEvent, false
 * queries this project's raw tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using ObviLix;
using LANBERIO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LANBERIO.CommonTools;
using System.Data;
using System.Collections;

namespace RalbeVik.info.武汉
{
    sealed class Export
    {
        /// <summary>
        /// Invoked only by Do汇总设备清单, when m_bHasData is true, so a handler must be attached before
        /// DoIt in that case.
        /// </summary>
        public event ObviLix.MenuPlugin.GetCollectProjectHandler GetCollectProjectEvent;

        /// <summary>
        /// Key of the project row; it is concatenated into every query for this project.
        /// </summary>
        private int m_n单项工程ID;
        private DataTable m_dtB_单项工程基本信息表;
        /// <summary>
        /// Row loaded by DoIt and read later for the default file name and the C3 date, so DoIt
        /// must run before the sheet fillers.
        /// </summary>
        private DataRow m_drB_单项工程基本信息表;
        private MyPlugin m_myPlugin;
        private OleDbHelper m_dbHelper;
        private byte[] m_byDatas;
        /// <summary>
        /// True selects the display-table and multi-project sources; false selects the
        /// single-project raw tables.
        /// </summary>
        private bool m_bHasData;

        /// <summary>
        /// Only non-null while Export2Excel is running; it is cleared in its finally block.
        /// </summary>
        private Aspose.Cells.Workbook m_workbook;
        /// <summary>
        /// Current target sheet for the short SetText overload; each Do method reassigns it.
        /// </summary>
        private Aspose.Cells.Worksheet m_sheet;

        /// <summary>
        /// Chains to the four-argument constructor, which sets m_bHasData to true, and then resets
        /// it to false, so an instance built without byte data reads from the raw project tables.
        /// </summary>
        public Export(OleDbHelper dbHelper, int n单项工程ID, MyPlugin plugin)
            : this(dbHelper, n单项工程ID, plugin, null)
        {
            m_bHasData = false;
        }

        /// <summary>
        /// Leaves m_bHasData true even when byDatas is null, so only the three-argument constructor
        /// selects the raw-table paths.
        /// </summary>
        public Export(OleDbHelper dbHelper, int n单项工程ID, MyPlugin plugin, byte[] byDatas)
        {
            m_n单项工程ID = n单项工程ID;
            m_myPlugin = plugin;
            m_dbHelper = dbHelper;
            m_byDatas = byDatas;
            m_bHasData = true;
        }

        /// <summary>
        /// Returns false when the user cancels or the export throws (the message is shown to the
        /// user), and true otherwise. The base-row query runs outside the try, so a missing project
        /// row makes Rows[0] throw to the caller instead of being reported here.
        /// </summary>
        internal bool DoIt()
        {
            m_dtB_单项工程基本信息表 = m_dbHelper.GetDataTable("Select * From B_单项工程基本信息表 Where 单项工程ID=" + m_n单项工程ID);
            m_drB_单项工程基本信息表 = m_dtB_单项工程基本信息表.Rows[0];
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "导出的Excel文件";
                dlg.DefaultExt = "xls";
                dlg.Filter = "Excel 文档(*.xls)|*.xls";
                dlg.FileName = Utility.GetLegalFileName((string)m_drB_单项工程基本信息表["工程名称"]);
                if (dlg.ShowDialog(MenuPlugin.MainForm) != DialogResult.OK)
                {
                    return false;
                }
                try
                {
                    Export2Excel(dlg.FileName);
                    if (XtraMessageBox.Show(MenuPlugin.MainForm, "成功导出到:" + dlg.FileName + "\r\n\r\n需要现在打开该文件吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Process.Start(dlg.FileName);
                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(MenuPlugin.MainForm, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            return true;
        }

        public object Result { get; set; }

        void Export2Excel(string strFileName)
        {
            // The resource name is the class's namespace plus the template file name: for FullName
            // "RalbeVik.info.武汉.Export" the prefix is "RalbeVik.info.武汉." including the final dot.
            Type type = this.GetType();
            string str = type.FullName;
            str = str.Substring(0, str.LastIndexOf('.') + 1);
            // The template bytes are written out first so that Aspose opens and then overwrites a
            // copy, leaving the embedded template unchanged.
            using (Stream stream = type.Assembly.GetManifestResourceStream(str + "预算信息表格.xls"))
            using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Byte[] bys = new Byte[stream.Length];
                stream.Read(bys, 0, bys.Length);
                fs.Write(bys, 0, bys.Length);
            }
            try
            {
                // The sheets are filled in this order; each call picks its own worksheet, so the
                // order does not affect which cells are written.
                m_workbook = new Aspose.Cells.Workbook(strFileName);

                Do概预算费用();
                Do用料申请单();
                Do主要工作量();
            }
            finally
            {
                // A workbook that could not be opened leaves nothing to save.
                if (m_workbook != null)
                {
                    m_workbook.Save(strFileName);
                }
                m_workbook = null;
            }
        }

        /// <summary>
        /// 返回指定数据表的DataTable
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="eID"></param>
        /// <returns></returns>
        private DataTable GetDataTable(DataTable dt, TableIDEnum eID)
        {
            // Reads the stored 表 blob for this project and table ID; only a byte-array result is
            // deserialized into dt, so a missing row or a null value returns dt unchanged and
            // empty.
            object objTable = m_dbHelper.ExecuteScalar(String.Format("Select 表 From P_显示表 Where 单项工程ID={0} And 表格ID={1}", m_n单项工程ID, (int)eID));
            if (objTable is Byte[])
            {
                CommonTable.GetDataFromImage(dt, objTable as Byte[]);
            }
            return dt;
        }

        /// <summary>
        /// 检查单元格数据
        /// </summary>
        /// <param name="obj"></param>
        private void Check显示表Value(ref object obj)
        {
            // Only strings are parsed; any other value, including an existing number or DBNull,
            // becomes 0m, and unparsable text also becomes 0m.
            if (obj is String)
            {
                try
                {
                    obj = Convert.ToDecimal(obj);
                }
                catch
                {
                    obj = 0m;
                }
            }
            else
            {
                obj = 0m;
            }
        }

        /// <summary>
        /// 设置概预算费用表的值
        /// </summary>
        /// <param name="nRow">概预算费用(新)表的行</param>
        /// <param name="objValue">值</param>
        private void Set概预算费用Text(int nRow, object objValue)
        {
            // All 概预算费用 figures go into column C, so nRow alone picks the cell, e.g. nRow 46
            // writes C46.
            SetText(nRow, "C", objValue);
        }

        /// <summary>
        /// 设置工日
        /// </summary>
        /// <param name="nRow技工"></param>
        /// <param name="nRow普工"></param>
        private void Set工日(int nRow技工, int nRow普工)
        {
            // Writes 技工 to row nRow技工 and 普工 to row nRow普工; Do概预算费用 passes 5 and 4, giving C5 and
            // C4.
            if (!m_bHasData)
            {
                using (DataTable dt = m_dbHelper.GetDataTable(String.Format("Select * From V_变量表 Where 单项工程ID={0} And 表格ID={1}", m_n单项工程ID, (int)TableIDEnum.表三)))
                {
                    // DataView.Find only works on a sorted view, and it searches the sort column,
                    // here 变量名称.
                    dt.DefaultView.Sort = "变量名称";
                    int index = dt.DefaultView.Find("技工工日");
                    if (index != -1)
                    {
                        // Raw path writes the stored 值 as is, without the numeric check used in
                        // the display-table path.
                        Set概预算费用Text(nRow技工, dt.DefaultView[index]["值"]);
                    }
                    index = dt.DefaultView.Find("普工工日");
                    if (index != -1)
                    {
                        Set概预算费用Text(nRow普工, dt.DefaultView[index]["值"]);
                    }
                }
            }
            else
            {
                using (DataTable dt = GetDataTable(new ObviLix.Calculate.PrintTableDataSet.P_表三甲显示表DataTable(), TableIDEnum.表三))
                {
                    // The filter text must match the 总计 label exactly, internal spaces included;
                    // without such a row nothing is written and the template cells keep their
                    // values.
                    DataRow[] drs = dt.Select("项目名称='总   计'");
                    if (drs == null || drs.Length == 0)
                    {
                        return;
                    }
                    object obj = drs[0]["概预算技工工日"];
                    Check显示表Value(ref obj);
                    Set概预算费用Text(nRow技工, obj);

                    obj = drs[0]["概预算普工工日"];
                    Check显示表Value(ref obj);
                    Set概预算费用Text(nRow普工, obj);
                }
            }
        }

        /// <summary>
        /// Any conversion failure, such as DBNull or non-numeric text, yields 0m instead of
        /// throwing.
        /// </summary>
        private decimal GetFill0Value(object obj)
        {
            try
            {
                return Convert.ToDecimal(obj);
            }
            catch { }
            return 0m;
        }

        /// <summary>
        /// args alternates a fee name and a boxed int row, e.g. ("人工费", 6) writes that row's 合价 to
        /// C6; dv must be sorted on the name column, a name not found writes nothing, and the same
        /// name may feed several rows.
        /// </summary>
        private void Set费用(DataView dv, params object[] args)
        {
            for (int i = 0; i < args.Length; i += 2)
            {
                int index = dv.Find(args[i]);
                if (index >= 0)
                {
                    Set概预算费用Text((int)args[i + 1], GetFill0Value(dv[index]["合价"]));
                }
            }
        }

        /// <summary>
        /// Returns 0m both when the name is not found and when 合价 cannot be converted, so callers
        /// can add and subtract results freely.
        /// </summary>
        private decimal Get费用(DataView dv, string str费用名称)
        {
            try
            {
                int nIndex = dv.Find(str费用名称);
                if (nIndex >= 0)
                {
                    return Convert.ToDecimal(dv[nIndex]["合价"]);
                }
            }
            catch
            {
            }
            return 0m;
        }

        private void Set预备费()
        {
            using (DataTable dt = GetDataTable(new ObviLix.Calculate.PrintTableDataSet.P_表一显示表DataTable(), TableIDEnum.表一))
            {
                // With no 总计 row, DBNull is passed to the check, which turns it into 0, so C46 is
                // always written.
                DataRow[] drs = dt.Select("工程或费用名称='总计'");
                object obj = drs.Length == 0 ? DBNull.Value : drs[0]["预备费"];
                Check显示表Value(ref obj);
                Set概预算费用Text(46, obj);
            }
        }

        private void Set运营费()
        {
            object obj;
            if (!m_bHasData)
            {
                // Raw path writes the scalar sum unchanged; if the sum is DBNull, SetText skips it
                // and C48 keeps the template value.
                obj = m_dbHelper.ExecuteScalar("Select Sum(合价) From F_表五费用表 Where 不计入合计<>0 And 单项工程ID=" + m_n单项工程ID);
            }
            else
            {
                using (DataTable dt = GetDataTable(new ObviLix.Calculate.PrintTableDataSet.P_表一显示表DataTable(), TableIDEnum.表一))
                {
                    DataRow[] drs = dt.Select("工程或费用名称='总计'");
                    obj = drs.Length == 0 ? "" : drs[0]["运营费"];
                    try
                    {
                        String s = obj.ToString().Trim();
                        if (s.Length == 0)
                        {
                            obj = 0m;
                        }
                        else
                        {
                            // Parentheses around the figure are stripped before parsing, e.g.
                            // "(123.5)" becomes 123.5m; if parsing fails the catch keeps the
                            // original cell value.
                            s = s.TrimStart('(');
                            s = s.TrimEnd(')');
                            obj = Convert.ToDecimal(s);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            Set概预算费用Text(48, obj);
        }

        private void Set表五其它费用(DataView dv)
        {
            // Starts from the first lookup and subtracts each listed fee found, e.g. 1000 minus
            // listed fees totalling 600 writes 400 to C19; unlisted names contribute 0.
            decimal dec = Get费用(dv, "");
            String[] strShows = new string[] { "供电贴费", "设备搬运费", "建设单位管理费", "勘察设计费", "建设工程监理费", "安全生产费", "建设用地及综合赔补费" };
            foreach (string str in strShows)
            {
                dec -= Get费用(dv, str);
            }
            Set概预算费用Text(19, dec);
        }

        private void Set设备表()
        {
            Object[] objs = new Object[2];
            if (!m_bHasData)
            {
                // Each key's 值 lands in objs at the same index, so the first goes to C22 and the
                // second to C27.
                String[] keys = new string[] { "国内需安设备费", "国内不需安设备费" };
                for (int i = 0; i < keys.Length; i++)
                {
                    objs[i] = m_dbHelper.ExecuteScalar(String.Format("Select 值 From V_变量表 Where 单项工程ID={0} And 变量名称='{1}'", m_n单项工程ID, keys[i]));
                }
            }
            else
            {
                // 表四乙 fills index 0 (C22) and 表四甲 fills index 1 (C27); both are read with the
                // 表四甲设备 schema.
                TableIDEnum[] ids = new TableIDEnum[] { TableIDEnum.表四乙, TableIDEnum.表四甲 };
                for (int i = 0; i < ids.Length; i++)
                {
                    try
                    {
                        using (DataTable dt = GetDataTable(new ObviLix.Calculate.PrintTableDataSet.P_表四甲设备显示表DataTable(), ids[i]))
                        {
                            // A missing 总计 row makes the [0] index throw; the catch stores DBNull,
                            // which then becomes 0.
                            objs[i] = dt.Select("名称='总计'")[0]["合价"];
                        }
                    }
                    catch
                    {
                        objs[i] = DBNull.Value;
                    }
                }
            }

            int[] nSets = new int[] { 22, 27 };
            for (int i = 0; i < objs.Length; i++)
            {
                object obj = objs[i];
                if (obj == null || obj is DBNull)
                {
                    obj = 0m;
                }
                // Only display-table values are converted to decimal; raw-path values are written
                // as returned once null and DBNull have become 0.
                if (m_bHasData)
                {
                    try
                    {
                        obj = Convert.ToDecimal(obj);
                    }
                    catch
                    {
                    }
                }
                Set概预算费用Text(nSets[i], obj);
            }
        }

        /// <summary>
        /// 生成概预算费用表
        /// </summary>
        private void Do概预算费用()
        {
            m_sheet = GetWorksheet("概预算费用(新)");
            // Convert.ToDateTime throws on a missing 编制日期, and the exception reaches DoIt's
            // message box.
            m_sheet.Cells["C3"].PutValue(Convert.ToDateTime(m_drB_单项工程基本信息表["编制日期"]));
            Set工日(5, 4);
            using (DataTable dt = GetDataTable(new ObviLix.Calculate.PrintTableDataSet.P_表二显示表DataTable(), TableIDEnum.表二))
            {
                DataView dv = dt.DefaultView;
                // The sort is required by the Find calls in Get费用 and Set费用.
                dv.Sort = "费用名称";
                // C10 receives the sum of two lookups; each contributes 0 when not found.
                Set概预算费用Text(10, Get费用(dv, "") + Get费用(dv, ""));
                Set费用(dv, "人工费", 6, "建筑安装工程费", 8, "措施费", 11, "规费", 12, "材料费", 13, "材料费", 14);
            }
            // 表五 fees follow; Set表五其它费用 then reuses the same sorted view to derive C19.
            using (DataTable dt = GetDataTable(new ObviLix.Calculate.PrintTableDataSet.P_表五甲显示表DataTable(), TableIDEnum.表五))
            {
                DataView dv = dt.DefaultView;
                dv.Sort = "费用名称";
                Set费用(dv, "供电贴费", 17, "设备搬运费", 18, "建设单位管理费", 29, "建设用地及综合赔补费", 31, "建设用地及综合赔补费", 32, "可行性研究费", 33, "勘察设计费", 34, "环境影响评价费", 35, "劳动安全卫生评价费", 36, "安全生产费", 37, "工程保险费", 38, "工程招标代理费", 39, "建设工程监理费", 42);
                Set表五其它费用(dv);
            }
            Set设备表();
            Set预备费();
            Set运营费();
        }

        /// <summary>
        /// 生成主要工作量表
        /// </summary>
        private void Do主要工作量()
        {
            m_sheet = GetWorksheet("主要工作量");
            using (DataTable dt = m_bHasData ?
                GetDataTable(new ObviLix.Calculate.PrintTableDataSet.P_表三甲显示表DataTable(), TableIDEnum.表三) :
                m_dbHelper.GetDataTable("Select 定额名称 as 项目名称,单位,计算数量 as 数量 From C_定额表 Where 单项工程ID=" + m_n单项工程ID + " Order By 索引"))
            {
                if (m_bHasData)
                {
                    ObviLix.Calculate.PrintTableDataSet.P_表三甲显示表DataTable pdt = dt as ObviLix.Calculate.PrintTableDataSet.P_表三甲显示表DataTable;
                    // Rows with an empty 序号 are deleted and AcceptChanges removes them from Rows,
                    // so the loop below sees only numbered rows with contiguous indices.
                    pdt.Where(x => x.序号.Length == 0).ToList().ForEach(x => x.Delete());
                    pdt.AcceptChanges();
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Data rows start at sheet row 3, so table row 0 goes to B3:D3 and row 5 to
                    // B8:D8.
                    int j = i + 3;
                    DataRow dr = dt.Rows[i];
                    SetText(j, "B", dr["项目名称"]);
                    SetText(j, "C", dr["单位"]);
                    if (!m_bHasData)
                    {
                        SetText(j, "D", dr["数量"]);
                    }
                    else
                    {
                        Decimal val = 0;
                        try
                        {
                            val = Convert.ToDecimal(dr["数量"]);
                        }
                        catch
                        {
                        }
                        SetText(j, "D", val);
                    }
                }
            }
        }

        private void Do用料申请单()
        {
            m_sheet = GetWorksheet("用料申请清单");
            DataTable dt设备 = null;
            DataTable dt材料 = null;
            if (m_bHasData)
            {
                // The summary path can leave both tables null when the event returns no projects,
                // in which case no rows are written.
                Do汇总设备清单(ref dt设备, ref dt材料);
            }
            else
            {
                GetSingle设备DataTable(ref dt设备, ref dt材料, m_dbHelper, m_n单项工程ID);
            }
            Set设备Text(dt设备, dt材料);
        }

        private void GetSingle设备DataTable(ref DataTable dt设备, ref DataTable dt材料, OleDbHelper dbHelper, int n单项工程ID)
        {
            // Tables are created only on the first call, so repeated calls for several projects
            // append to the same two tables.
            if (dt设备 == null)
            {
                dt设备 = new DataTable();
                // Columns are named by the Excel letters B through L so rows can be copied cell by
                // cell; F, G and H are decimals defaulting to 0, all others strings defaulting to
                // "".
                for (Char ch = 'B'; ch <= 'L'; ch++)
                {
                    if (ch == 'F' || ch == 'G' || ch == 'H')
                    {
                        dt设备.Columns.Add(Convert.ToString(ch), typeof(Decimal)).DefaultValue = 0m;
                    }
                    else
                    {
                        dt设备.Columns.Add(Convert.ToString(ch)).DefaultValue = "";
                    }
                }
                dt设备.Columns["B"].DefaultValue = "01010700095";
                dt设备.Columns["D"].DefaultValue = "是";
                dt设备.Columns["J"].DefaultValue = "设备费";
                dt设备.Columns["L"].DefaultValue = "否";

                // Clone copies the schema with its defaults, so materials differ from equipment
                // only in the J default.
                dt材料 = dt设备.Clone();
                dt材料.Columns["J"].DefaultValue = "主材费";
            }
            using (DataTable dt = dbHelper.GetDataTable(String.Format("Select 名称,规格型号,单位,单价,厂家,附加编码,安装类别ID,Sum(数量) As 数量,Sum(合价) As 合价 From C_设备表 Where 单项工程ID={0} And 主设备<>0 And (安装类别ID={1} Or 安装类别ID={2}) And 设备类别ID>=0 Group By 名称,规格型号,单位,单价,厂家,附加编码,安装类别ID", n单项工程ID, (int)ObviLix.DeviceTypeEnum.需安设备, (int)ObviLix.DeviceTypeEnum.不需安设备)))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow drNew = dt设备.NewRow();
                    // Only 需安设备 rows get L = "是"; 不需安设备 rows keep the default "否".
                    ObviLix.DeviceTypeEnum eID = (ObviLix.DeviceTypeEnum)(int)dr["安装类别ID"];
                    drNew["C"] = dr["名称"];
                    drNew["E"] = dr["单位"];
                    drNew["F"] = GetFill0Value(dr["单价"]);
                    drNew["G"] = GetFill0Value(dr["数量"]);
                    drNew["H"] = GetFill0Value(dr["合价"]);
                    if (eID == ObviLix.DeviceTypeEnum.需安设备)
                    {
                        drNew["L"] = "是";
                    }
                    dt设备.Rows.Add(drNew);
                }
            }
            //主材
            {
                List<string> listSqls = new List<string>();
                // First branch: 部供 materials counted by 实际总数量.
                listSqls.Add(String.Format("Select 名称,单位,单价,厂家,附加编码,Sum(实际总数量) As 数量,Sum(合价) As 合价 From C_材料表 Where 单项工程ID={0} And 主材<>0 And 材料类别ID={1} Group By 名称,单位,单价,厂家,附加编码", n单项工程ID, (int)ObviLix.MaterialTypeEnum.部供));
                ObviLix.MaterialTypeEnum[] eIDs = new ObviLix.MaterialTypeEnum[] { ObviLix.MaterialTypeEnum.社提, ObviLix.MaterialTypeEnum.自筹, ObviLix.MaterialTypeEnum.利库 };
                string[] strNames = new string[] { "局供", "自筹", "利库" };
                for (int i = 0; i < 3; i++)
                {
                    // {3} is a column prefix: for i = 0 it yields Sum(局供数量) and Sum(局供合价), taking
                    // 部供 rows with a positive 局供数量 or rows of category 社提.
                    listSqls.Add(String.Format("Select 名称,单位,单价,厂家,附加编码,Sum({3}数量) As 数量,Sum({3}合价) As 合价 From C_材料表 Where 单项工程ID={0} And 主材<>0 And ((材料类别ID={1} And {3}数量>0) Or 材料类别ID={2}) Group By 名称,单位,单价,厂家,附加编码", n单项工程ID, (int)ObviLix.MaterialTypeEnum.部供, (int)eIDs[i], strNames[i]));
                }
                StringBuilder sbSql = new StringBuilder("Select 名称,单位,单价,厂家,附加编码,Sum(数量) As 数量,Sum(合价) As 合价 From (");
                for (int i = 0; i < listSqls.Count; i++)
                {
                    if (i > 0)
                    {
                        sbSql.Append(" Union All ");
                    }
                    sbSql.Append(listSqls[i]);
                }
                // The outer query re-groups the union by the same keys, so a material appearing in
                // several branches becomes one row with summed 数量 and 合价.
                sbSql.Append(") Group By 名称,单位,单价,厂家,附加编码");
                using (DataTable dt = dbHelper.GetDataTable(sbSql.ToString()))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        DataRow drNew = dt材料.NewRow();
                        drNew["C"] = dr["名称"];
                        drNew["E"] = dr["单位"];
                        drNew["F"] = GetFill0Value(dr["单价"]);
                        drNew["G"] = GetFill0Value(dr["数量"]);
                        drNew["H"] = GetFill0Value(dr["合价"]);
                        dt材料.Rows.Add(drNew);
                    }
                }
            }
        }

        private void Do汇总设备清单(ref DataTable dt设备, ref DataTable dt材料)
        {
            // Each key is turned into a Jet connection string and maps to the project IDs read
            // through that connection; each helper is disposed after its projects are read.
            SortedList<string, List<int>> dic = GetCollectProjectEvent();
            foreach (string s in dic.Keys)
            {
                using (OleDbHelper dbHelper = new OleDbHelper(Utility.GetJetConnectionString(s)))
                {
                    foreach (int n单项工程ID in dic[s])
                    {
                        GetSingle设备DataTable(ref dt设备, ref dt材料, dbHelper, n单项工程ID);
                    }
                }
            }
        }

        private void CheckOut(int nIndex)
        {
        }

        private void Set设备Text(DataTable dt设备, DataTable dt材料)
        {
            if (dt设备 != null)
            {
                Set设备Text(dt设备, 3);
            }
            if (dt材料 != null)
            {
                // Material rows follow the equipment rows directly, e.g. with 5 equipment rows the
                // materials start at sheet row 8.
                Set设备Text(dt材料, 3 + (dt设备 == null ? 0 : dt设备.Rows.Count));
            }
        }

        private void Set设备Text(DataTable dt设备, int nIndex)
        {
            foreach (DataRow dr in dt设备.Rows)
            {
                CheckOut(nIndex);
                for (Char ch = 'B'; ch <= 'L'; ch++)
                {
                    String s = Convert.ToString(ch);
                    // DBNull cells are skipped by SetText, leaving the template cell unchanged.
                    SetText(nIndex, s, dr[s]);
                }
                nIndex++;
            }
        }

        /// <summary>
        ///  过滤掉值中的引号
        /// </summary>
        /// <param name="obj"></param>
        private object GetText(object obj)
        {
            // DBNull becomes an empty string and decimals pass through; any other type is cast to
            // string, so a value of another type throws InvalidCastException.
            if (obj is DBNull)
            {
                return "";
            }
            if (obj is decimal)
            {
                return obj;
            }
            return ((String)obj).Replace("\"", "");
        }

        private void SetText(int nRow, string strCol, object objValue)
        {
            SetText(m_sheet, nRow, strCol, objValue);
        }

        private void SetText(Aspose.Cells.Worksheet sheet, int nRow, string strCol, object objValue)
        {
            // Skipping DBNull leaves whatever the template already holds in that cell.
            if (objValue is DBNull)
            {
                return;
            }
            // The cell is addressed in A1 style, e.g. column "C" and row 10 give "C10".
            sheet.Cells[strCol + nRow].PutValue(GetText(objValue));
        }

        /// <summary>
        /// 取得指定表格
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        private Aspose.Cells.Worksheet GetWorksheet(string strName)
        {
            return m_workbook.Worksheets[strName];
        }

        /// <summary>
        /// 复制指定行
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="nIndex"></param>
        private void CopyInsertLine(Aspose.Cells.Worksheet sheet, int nIndex)
        {
            // Aspose's InsertRow takes a zero-based row index, unlike the one-based A1 row numbers
            // used by SetText.
            sheet.Cells.InsertRow(nIndex);
        }
    }
}
