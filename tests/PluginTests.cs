/*
 * Tests a menu plug-in that writes project data into an Excel workbook, then reads the workbook
 * back with NPOI to check cells. NewProject builds Jet project files holding two projects each,
 * and scales every value per file and per project so each exported number shows its source.
 * Answered runs an action while a timer fills the save dialog and dismisses message boxes,
 * recording what they showed. The plug-in is driven through the static CommonTable.ProjectHelper
 * and MenuPlugin.ProjectID, which tests set; Dispose releases and clears the helper so the next
 * test starts without one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LANBERIO;
using LANBERIO.CommonTools;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ObviLix.Calculate;
using RalbeVik.info.武汉;
using Xunit;

namespace ObviLix.Tests
{
    // The licence stand-in gives no user, so the host never offers the plug-in: these tests create it
    // behind that check and click its handlers on project files made from the shipped schema.
    public class PluginTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly List<string> m_seen = new List<string>();

        public PluginTests()
        {
            ManagerFormTests.ForgetFileDialogFolder();
            Directory.CreateDirectory(m_dir);
            // Static state, cleared so a value left by another test does not carry over.
            MenuPlugin.MainForm = null;
        }

        public void Dispose()
        {
            // Disposed before the folder is deleted so the project file is released.
            if (CommonTable.ProjectHelper != null)
                CommonTable.ProjectHelper.Dispose();
            CommonTable.ProjectHelper = null;
            Directory.Delete(m_dir, true);
        }

        private static void Ins(OleDbHelper h, string table, params object[] values)
        {
            // One "?" placeholder per value, bound in order. The table argument may carry a column
            // list, as the device and material inserts do; otherwise values must match the table's
            // column order.
            var cmd = h.GetCommand("Insert Into " + table + " Values (" + string.Join(",", values.Select(v => "?")) + ")");
            foreach (object v in values)
            {
                var p = cmd.CreateParameter();
                p.Value = v;
                cmd.Parameters.Add(p);
            }
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Each string array becomes a row in column order, and the table is serialized as XML
        /// bytes to be stored in P_显示表.
        /// </summary>
        private static byte[] Xml(DataTable dt, params string[][] rows)
        {
            foreach (string[] r in rows)
                dt.Rows.Add(r);
            var ms = new MemoryStream();
            dt.WriteXml(ms);
            return ms.ToArray();
        }

        // Projects 1 and 2 in one file; b scales every value so files and projects differ.
        private string NewProject(string name, int b)
        {
            string path = Path.Combine(m_dir, name + ".mdb");
            DataFile.Create(path, DataFile.ProjectSchema);
            using (var h = new OleDbHelper(Utility.GetJetConnectionString(path)))
            {
                foreach (int id in new[] { 1, 2 })
                {
                    // Project 1 scales by b and project 2 by 1000·b. For file B (b = 2), project 2
                    // has k = 2000, so the 光缆 total of 100 is stored as 200000.
                    decimal k = id == 1 ? b : 1000 * b;
                    Func<decimal, string> s = x => (x * k).ToString();
                    Ins(h, "B_单项工程基本信息表", id, name + "/工程" + id, new DateTime(2026, 3, id));
                    Ins(h, "V_变量表", id, 3, "技工工日", 5 * k);
                    Ins(h, "V_变量表", id, 3, "普工工日", 7 * k);
                    Ins(h, "V_变量表", id, 4, "国内需安设备费", 11 * k);
                    Ins(h, "V_变量表", id, 4, "国内不需安设备费", 13 * k);
                    Ins(h, "F_表五费用表", id, 2 * k, true);
                    Ins(h, "F_表五费用表", id, 3 * k, true);
                    Ins(h, "F_表五费用表", id, 50 * k, false);
                    Ins(h, "C_定额表", id, "敷设光缆", "km", 1.5m * k, 2);
                    Ins(h, "C_定额表", id, "立电杆", "根", 4 * k, 1);
                    const string dev = "C_设备表 (单项工程ID,名称,规格型号,单位,单价,安装类别ID,数量,合价,主设备,设备类别ID)";
                    // Two rows of the same switch with quantities 1 and 2, which the export is
                    // expected to show as one line of 3 worth 300.
                    Ins(h, dev, id, "交换机", "S1", "台", 100 * k, 1, 1m, 100 * k, true, 0);
                    Ins(h, dev, id, "交换机", "S1", "台", 100 * k, 1, 2m, 200 * k, true, 0);
                    Ins(h, dev, id, "电源", "P", "套", 50 * k, 2, 1m, 50 * k, true, 0);
                    // Rows flagged false as main items (this bolt, and 扎带 below) are expected to
                    // be absent from the exported materials list.
                    Ins(h, dev, id, "螺栓", "M8", "个", 1 * k, 1, 9m, 9 * k, false, 0);
                    const string mat = "C_材料表 (单项工程ID,名称,单位,单价,实际总数量,合价,主材,材料类别ID,自筹数量,自筹合价)";
                    Ins(h, mat, id, "光缆", "m", 10 * k, 10m, 100 * k, true, 1, 0m, 0m);
                    Ins(h, mat, id, "电缆", "m", 10 * k, 5m, 50 * k, true, 3, 5m, 50 * k);
                    Ins(h, mat, id, "扎带", "根", 1 * k, 3m, 3 * k, false, 1, 0m, 0m);
                    Ins(h, "P_显示表", id, 1, Xml(new PrintTableDataSet.P_表一显示表DataTable(), new[] { "一", "工程费", "1", "2" }, new[] { "", "总计", s(9.5m), "(" + s(12.5m) + ")" }));
                    Ins(h, "P_显示表", id, 2, Xml(new PrintTableDataSet.P_表二显示表DataTable(), new[] { "1", "人工费", s(20) }, new[] { "2", "材料费", s(30) }));
                    Ins(h, "P_显示表", id, 3, Xml(new PrintTableDataSet.P_表三甲显示表DataTable(), new[] { "1", "立电杆", "根", s(4), "1", "2" }, new[] { "", "总   计", "", "", s(8), s(9) }));
                    Ins(h, "P_显示表", id, 4, Xml(new PrintTableDataSet.P_表四甲设备显示表DataTable(), new[] { "1", "电源", s(50) }, new[] { "", "总计", s(400) }));
                    Ins(h, "P_显示表", id, 5, Xml(new PrintTableDataSet.P_表四甲设备显示表DataTable(), new[] { "1", "交换机", s(300) }, new[] { "", "总计", s(500) }));
                    Ins(h, "P_显示表", id, 6, Xml(new PrintTableDataSet.P_表五甲显示表DataTable(), new[] { "1", "供电贴费", s(17) }, new[] { "2", "勘察设计费", s(34) }));
                }
            }
            return path;
        }

        /// <summary>
        /// Depth-first over all descendants, yielding each match before searching inside it.
        /// </summary>
        private static IEnumerable<C> Find<C>(Control c) where C : Control
        {
            foreach (Control k in c.Controls)
            {
                if (k is C) yield return (C)k;
                foreach (C x in Find<C>(k)) yield return x;
            }
        }

        // Runs act, answering the save dialog with saveAs and each message box with "No" (or closing it);
        // what the dialogs showed is kept in m_seen.
        private void Answered(string saveAs, Action act)
        {
            // The action blocks in modal dialogs that pump messages, so these ticks still run
            // during them.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (o, e) =>
            {
                // A snapshot list, because answering closes forms and changes
                // Application.OpenForms while looping.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (f.GetType().DeclaringType == typeof(MessageBox))
                    {
                        m_seen.Add(f.Text + ":" + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        // "No" declines the offer to open the exported file; boxes without a No
                        // button are simply closed.
                        Button no = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == "No");
                        if (no != null) no.PerformClick(); else f.Close();
                    }
                    else if (f.GetType().DeclaringType == typeof(CommonDialog))
                    {
                        // The file name box is the editable drop-down of exactly type ComboBox;
                        // the name it suggests is recorded before being replaced.
                        ComboBox name = Find<ComboBox>(f).First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown);
                        m_seen.Add("save:" + name.Text);
                        name.Text = saveAs;
                        Find<Button>(f).First(x => x.Text == "Save").PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Disposed in finally so a throwing action cannot leave the timer answering
                // dialogs of later tests.
                timer.Dispose();
            }
        }

        /// <summary>
        /// Rows are 1-based as in Excel, and column letters map to indexes ('C' - 'A' = 2). Missing
        /// rows or cells give "-", and numbers go through ToString, so Cells(list, 6, "CGH") reads
        /// "电缆|5|50".
        /// </summary>
        private static string Cells(ISheet sheet, int row, string cols)
        {
            IRow r = sheet.GetRow(row - 1);
            return string.Join("|", cols.Select(c =>
            {
                ICell cell = r == null ? null : r.GetCell(c - 'A');
                return cell == null ? "-" : cell.CellType == CellType.Numeric ? cell.NumericCellValue.ToString() : cell.StringCellValue;
            }));
        }

        private static HSSFWorkbook Read(string file)
        {
            using (FileStream fs = File.OpenRead(file))
                return new HSSFWorkbook(fs);
        }

        private static BarButtonItem Button(MyPlugin plugin)
        {
            // Single asserts the plug-in registers exactly one button under this menu key.
            return plugin.MenuButtons["辅助文档功能-固定资产表格"].Single();
        }

        [Fact]
        public void ExportOfTheOpenProjectFillsTheTemplateWithItsValues()
        {
            CommonTable.ProjectHelper = new OleDbHelper(Utility.GetJetConnectionString(NewProject("甲", 1)));
            MenuPlugin.ProjectID = 1;
            string file = Path.Combine(m_dir, "out.xls");
            Answered(file, () => Button(new MyPlugin()).PerformClick());

            // The suggested save name is the project name 甲/工程1 without its slash; the only box is
            // the success message.
            Assert.Equal(new[] { "save:甲工程1", "提示:成功导出到:" + file + "\r\n\r\n需要现在打开该文件吗？" }, m_seen);
            HSSFWorkbook book = Read(file);
            ISheet fee = book.GetSheet("概预算费用(新)");
            Assert.Equal(new DateTime(2026, 3, 1), fee.GetRow(2).GetCell(2).DateCellValue);
            // Column C of the fee sheet holds project 1's unscaled figures, since b = 1 gives k =
            // 1.
            string[] c = new[] { 4, 5, 6, 13, 14, 17, 22, 27, 34, 46, 48 }.Select(r => Cells(fee, r, "C")).ToArray();
            Assert.Equal(new[] { "7", "5", "20", "30", "30", "17", "11", "13", "34", "9.5", "5" }, c);
            ISheet list = book.GetSheet("用料申请清单");
            // The two switch rows are merged: quantity 1 + 2 = 3 and total 100 + 200 = 300.
            Assert.Equal("01010700095|交换机|是|台|100|3|300||设备费||是", Cells(list, 3, "BCDEFGHIJKL"));
            Assert.Equal("01010700095|电源|是|套|50|1|50||设备费||否", Cells(list, 4, "BCDEFGHIJKL"));
            Assert.Equal("01010700095|光缆|是|m|10|10|100||主材费||否", Cells(list, 5, "BCDEFGHIJKL"));
            Assert.Equal("电缆|5|50", Cells(list, 6, "CGH"));
            // Row 7 is empty, so 扎带 and the bolt are left out.
            Assert.Equal("-", Cells(list, 7, "C"));
            ISheet work = book.GetSheet("主要工作量");
            // Row 5 is empty, so only the two ration rows are listed.
            Assert.Equal(new[] { "立电杆|根|4", "敷设光缆|km|1.5", "-|-|-" }, new[] { 3, 4, 5 }.Select(r => Cells(work, r, "BCD")));
        }

        [Fact]
        public void CollectedExportListsTheEquipmentAndMaterialsOfEveryProjectFileOpened()
        {
            string a = NewProject("A", 1), b = NewProject("B", 2);
            MyPlugin plugin = new MyPlugin();
            // The collect panel is built without a host window and driven directly.
            Control panel = plugin.CreateCollectFormUserControl(200);
            using (MainForm main = new MainForm(null, new List<MenuPlugin>()))
            {
                // A is opened twice, yet the expected list below holds each file's projects once.
                foreach (string project in new[] { a, b, a })
                    main.OpenProject(project);
                // handed to the panel as the host's collect window does
                var opened = (SortedList<string, List<int>>)typeof(MainForm).GetField("m_mapProject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                ((MenuPlugin.ICollectFormHelper)panel).GetCollectProjectEvent += () => opened;
                // The panel reads the current helper and project id from its Tag.
                panel.Tag = new object[] { CommonTable.ProjectHelper, MenuPlugin.ProjectID, null };
                string file = Path.Combine(m_dir, "sum.xls");
                // OnClick is invoked directly because Button.PerformClick does nothing unless the
                // button can be selected, which a panel that was never shown does not allow.
                Answered(file, () => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Find<Button>(panel).Single(), new object[] { EventArgs.Empty }));

                Assert.Equal(new[] { "save:A工程1", "提示:成功导出到:" + file + "\r\n\r\n需要现在打开该文件吗？" }, m_seen);
                HSSFWorkbook book = Read(file);
                ISheet fee = book.GetSheet("概预算费用(新)");
                // These totals are unscaled, so the fee sheet takes a single project with k = 1
                // rather than summing the files.
                Assert.Equal(new[] { "9", "8", "20", "500", "400", "9.5", "12.5" }, new[] { 4, 5, 6, 22, 27, 46, 48 }.Select(r => Cells(fee, r, "C")));
                ISheet list = book.GetSheet("用料申请清单");
                // both projects of A (values x1, x1000), then both of B (x2, x2000)
                Assert.Equal(new[] { "交换机|3|300|是", "电源|1|50|否", "交换机|3|300000|是", "电源|1|50000|否", "交换机|3|600|是", "电源|1|100|否", "交换机|3|600000|是", "电源|1|100000|否",
                    "光缆|10|100|否", "电缆|5|50|否", "光缆|10|100000|否", "电缆|5|50000|否", "光缆|10|200|否", "电缆|5|100|否", "光缆|10|200000|否", "电缆|5|100000|否", "-|-|-|-" },
                    Enumerable.Range(3, 17).Select(r => Cells(list, r, "CGHL")));
                ISheet work = book.GetSheet("主要工作量");
                // Only 立电杆 appears, and row 4 is empty.
                Assert.Equal(new[] { "立电杆|根|4", "-|-|-" }, new[] { 3, 4 }.Select(r => Cells(work, r, "BCD")));

                // a project without its stored summary table (表一) is still exported, its two totals as 0
                CommonTable.ProjectHelper.ExecuteNonQuery("Delete From P_显示表 Where 表格ID=1");
                m_seen.Clear();
                file = Path.Combine(m_dir, "sum2.xls");
                Answered(file, () => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Find<Button>(panel).Single(), new object[] { EventArgs.Empty }));
                Assert.Equal("提示:成功导出到:" + file + "\r\n\r\n需要现在打开该文件吗？", m_seen.Last());
                // Rows 46 and 48 hold the two totals read from 表一, now 0.
                Assert.Equal(new[] { "0", "0" }, new[] { 46, 48 }.Select(r => Cells(Read(file).GetSheet("概预算费用(新)"), r, "C")));
            }
        }

        [Fact]
        public void ExportOfAProjectIdWithoutRowsIsReportedInABox()
        {
            CommonTable.ProjectHelper = new OleDbHelper(Utility.GetJetConnectionString(NewProject("甲", 1)));
            // No project has id 9, so the export has no rows to read.
            MenuPlugin.ProjectID = 9;
            Answered(Path.Combine(m_dir, "none.xls"), () => Button(new MyPlugin()).PerformClick());

            // The box shows the message of IndexOutOfRangeException for row 0 of an empty table,
            // and no workbook is written.
            Assert.Equal(new[] { "提示:" + Assert.Throws<IndexOutOfRangeException>(() => new DataTable().Rows[0]).Message }, m_seen);
            Assert.Empty(Directory.GetFiles(m_dir, "*.xls"));
        }

        [Fact]
        public void PluginIsNotOfferedWithoutALicensedUserAndItsButtonFollowsTheProjectState()
        {
            MyPlugin plugin = new MyPlugin();
            // With no licensed user, IsOk is false.
            Assert.False(plugin.IsOk);
            Assert.Equal("生成中通建设计院三公司固定资产表格", Find<Button>(plugin.CreateCollectFormUserControl(200)).Single().Text);
            // The button is disabled for this flag combination and enabled when all four flags are
            // true.
            plugin.UpdateButtons(true, false, true, false);
            Assert.False(Button(plugin).Enabled);
            plugin.UpdateButtons(true, true, true, true);
            Assert.True(Button(plugin).Enabled);
        }
    }
}
