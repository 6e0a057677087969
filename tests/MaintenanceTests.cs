/*
 * Drives the maintenance dialogs through their own OnOK methods, Load and Validating handlers, and
 * button clicks against a temporary library file. Each test instance creates its own .mdb, points
 * the global FeeQuery.DBHelper at it and empties CommonTable's static table cache; Dispose undoes
 * all three. Reflection helpers reach designer fields and private methods anywhere up the class
 * chain. Modal dialogs block in ShowDialog, so Answer queues the test's clicks and typing on a
 * WinForms timer that fires inside the dialog's message loop. The collection attribute keeps these
 * tests from running in parallel with other classes in that collection, which share the same
 * globals.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using LANBERIO;
using LANBERIO.CommonTools;
using ObviLix.Controls;
using ObviLix.LibManager;
using ObviLix.Maintenance;
using Xunit;

namespace ObviLix.Tests
{
    /// <summary>
    /// The maintenance dialogs' own OnOK/handlers on a library file made from the shipped schema.
    /// </summary>
    [Collection("library database")]
    public class MaintenanceTests : IDisposable
    {
        /// <summary>
        /// Covers static and instance, public and non-public members, so private designer fields
        /// and handlers can be found.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own file under a fresh
        /// GUID name.
        /// </summary>
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "maint-" + Guid.NewGuid().ToString("N") + ".mdb");

        public MaintenanceTests()
        {
            // The order matters: the file must exist before the helper connects to it, and the
            // cache is cleared afterwards so no table read from an earlier test's file is reused.
            DataFile.Create(m_file, DataFile.LibrarySchema);
            FeeQuery.DBHelper = new OleDbHelper(Utility.GetJetConnectionString(m_file));
            ClearCache();
        }

        public void Dispose()
        {
            // The helper is disposed before File.Delete so its connection no longer holds the
            // file.
            FeeQuery.DBHelper.Dispose();
            ClearCache();
            File.Delete(m_file);
        }

        /// <summary>
        /// Empties CommonTable's private static s_tables dictionary, so cached tables are read
        /// again from the current file.
        /// </summary>
        private static void ClearCache()
        {
            ((IDictionary)typeof(CommonTable).GetField("s_tables", Any).GetValue(null)).Clear();
        }

        /// <summary>
        /// Walks from the runtime type up through the base types, because GetField with NonPublic
        /// does not return private fields declared on a base class. If no class in the chain has
        /// the field, it throws MissingMemberException.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, Any);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingMemberException(name);
        }

        /// <summary>
        /// Picks the overload by the runtime types of args, so no argument may be null, and
        /// searches base classes the same way Get does.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null);
                if (mi != null) return mi.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Calls the form's parameterless OnOK and returns its bool, which the tests treat as
        /// whether the dialog accepted its input.
        /// </summary>
        private static bool OnOK(Form f) { return (bool)Call(f, "OnOK"); }

        /// <summary>
        /// Invokes a named Load-style handler directly, with the form as sender, so the form never
        /// has to be shown.
        /// </summary>
        private static void Load(Form f, string handler) { Call(f, handler, f, EventArgs.Empty); }

        private static DataTable Query(string sql) { return FeeQuery.DBHelper.GetDataTable(sql); }

        /// <summary>Runs act from a timer on the first shown T (a modal dialog or a message box) that matches.</summary>
        private static Timer Answer<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            // A WinForms timer ticks on the UI thread, so it keeps running while ShowDialog or a
            // message box pumps messages. It polls every 200 ms.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (match == null || match(x)));
                if (f == null) return;
                // Stopped before act runs, so act runs at most once even if it takes longer than a
                // tick. Disposing the returned timer stops it if no match ever appeared.
                timer.Stop();
                act(f);
            };
            timer.Start();
            return timer;
        }

        private static Timer AnswerBox(DialogResult result)
        {
            // Matches a visible form whose class is nested inside MessageBox, and sets its
            // DialogResult, which closes a modally shown form with that result.
            return Answer<Form>(f => f.DialogResult = result, f => f.GetType().DeclaringType == typeof(MessageBox));
        }

        /// <summary>
        /// Feeds the text to a Validating handler through a throwaway TextEdit as sender, and
        /// returns whether the handler cancelled.
        /// </summary>
        private static bool Refused(CancelEventHandler handler, string text)
        {
            using (TextEdit edit = new TextEdit())
            {
                edit.Text = text;
                CancelEventArgs e = new CancelEventArgs();
                handler(edit, e);
                return e.Cancel;
            }
        }

        private static CancelEventHandler Handler(object o, string name)
        {
            return (CancelEventHandler)Delegate.CreateDelegate(typeof(CancelEventHandler), o, name);
        }

        [Fact]
        public void PasswordChangeRefusesWrongOldOrUnequalConfirmationThenStoresAndResets()
        {
            string stored = (string)FeeQuery.DBHelper.ExecuteScalar("Select 密码 From B_密码表 Where IID=1");
            using (PasswordForm f = new PasswordForm(stored, FeeQuery.DBHelper))
            {
                // Starts with a wrong old password to hit the first check, then fixes the old
                // password but leaves the confirmation unequal to hit the second.
                TextEdit old = Get<TextEdit>(f, "textEdit旧密码"), pwd = Get<TextEdit>(f, "textEdit新密码"), confirm = Get<TextEdit>(f, "textEdit确认新密码");
                old.Text = "123456"; pwd.Text = confirm.Text = "abc";
                Assert.False(OnOK(f));
                Assert.Equal("原有密码输入不正确", old.ErrorText);
                old.Text = "888888"; confirm.Text = "abd";
                Assert.False(OnOK(f));
                Assert.Equal("两次密码输入不一致", pwd.ErrorText);
                confirm.Text = "abc";
                Assert.True(OnOK(f));
                // The accepted new password is kept as Base64 of its Encoding.Default bytes, both
                // on the form and in B_密码表.
                Assert.Equal(Convert.ToBase64String(Encoding.Default.GetBytes("abc")), f.Password);
            }
            string changed = (string)FeeQuery.DBHelper.ExecuteScalar("Select 密码 From B_密码表 Where IID=1");
            Assert.Equal(Convert.ToBase64String(Encoding.Default.GetBytes("abc")), changed);
            using (PasswordForm f = new PasswordForm(changed, FeeQuery.DBHelper))
            {
                // With checkEdit1 ticked, OK stores the plain 888888 again, whatever the current
                // password is.
                Get<CheckEdit>(f, "checkEdit1").Checked = true;
                Assert.True(OnOK(f));
            }
            Assert.Equal("888888", FeeQuery.DBHelper.ExecuteScalar("Select 密码 From B_密码表 Where IID=1"));
        }

        [Fact]
        public void ManagePasswordPromptTakesTheInitialPasswordAsSeededAndAsReset()
        {
            // First run: the stored value is left as seeded by the schema. Second run: it is set
            // to the plain 888888 that a reset writes. Both must accept 888888.
            foreach (string stored in new[] { null, "888888" })
            {
                if (stored != null)
                    FeeQuery.Query(FeeQuery.DBHelper, "Update B_密码表 Set 密码=? Where IID=1", stored);
                // CheckManagePassword shows InputPasswordForm modally; the timer types the
                // password and clicks OK from inside that dialog.
                using (Answer<InputPasswordForm>(f => { Get<TextEdit>(f, "textEdit密码").Text = "888888"; Get<SimpleButton>(f, "simpleButtonOK").PerformClick(); }))
                {
                    Assert.True(LibManagerTool.CheckManagePassword());
                }
            }
        }

        [Fact]
        public void CurrencyDialogCancelDropsAndOkSavesRowsRefusingAnEmptyName()
        {
            // Edits the cached CommonTable.T_货币名称表 directly: it changes row 0's RMB rate and
            // appends 欧元 and 日元, which land at rows 1 and 2.
            Action<MoneyExchangeRateForm> edit = delegate(MoneyExchangeRateForm f)
            {
                DataTable dt = CommonTable.T_货币名称表;
                dt.Rows[0]["人民币兑换费率"] = 7.1m;
                foreach (string name in new[] { "欧元", "日元" })
                {
                    DataRow dr = dt.NewRow();
                    dr["外币名称"] = name;
                    dt.Rows.Add(dr);
                }
            };
            using (MoneyExchangeRateForm f = new MoneyExchangeRateForm())
            {
                // An empty currency name must be refused by the cell validator.
                Assert.True(Refused(Handler(f, "repositoryItemTextEdit1_Validating"), ""));
                using (Answer<MoneyExchangeRateForm>(x =>
                {
                    edit(x);
                    // a row started in the grid and not ended
                    GridInput.Click(Get<ColumnView>(x, "gridView1"), "外币名称", 3);
                    GridInput.Type(Get<ColumnView>(x, "gridView1"), "英镑");
                    Get<SimpleButton>(x, "simpleButtonCancel").PerformClick();
                }))
                {
                    // Cancel must drop the edit, the added rows and the pending grid row alike;
                    // the next line checks that only the one original currency is left in the
                    // cache.
                    Assert.Equal(DialogResult.Cancel, f.ShowDialog());
                }
            }
            Assert.Equal(1, CommonTable.T_货币名称表.DefaultView.Count);
            using (MoneyExchangeRateForm f = new MoneyExchangeRateForm())
            using (Answer<MoneyExchangeRateForm>(x =>
            {
                edit(x);
                // 欧元 clicked (in another column than the focused one), then the navigator's "-"
                GridInput.Click(Get<ColumnView>(x, "gridView1"), "人民币兑换费率", 1);
                ((ToolStripItem)typeof(NavigatorButton).GetField("Item", Any).GetValue(Get<GridControl>(x, "gridControl1").EmbeddedNavigator.Buttons.Remove)).PerformClick();
                Get<SimpleButton>(x, "simpleButtonOK").PerformClick();
            }))
            {
                Assert.Equal(DialogResult.OK, f.ShowDialog());
            }
            DataTable saved = Query("Select 外币名称, 美元兑换费率, 人民币兑换费率 From T_货币名称表 Order By IID");
            // 美元 keeps its edited 7.1 rate, 欧元 is gone, and 日元 is saved with rates of 1 that it
            // was never given.
            Assert.Equal(new object[] { "美元", 1m, 7.1m }, saved.Rows[0].ItemArray);
            Assert.Equal(new object[] { "日元", 1m, 1m }, saved.Rows[1].ItemArray);
            Assert.Equal(2, saved.Rows.Count);
        }

        [Fact]
        public void CurrencyGridKeysMoveOneCellAndEscapeClosesTheCellThenTheDialogSavingNothing()
        {
            using (MoneyExchangeRateForm f = new MoneyExchangeRateForm())
            using (Answer<MoneyExchangeRateForm>(x =>
            {
                ColumnView gv = Get<ColumnView>(x, "gridView1");
                // The table starts with one currency, so row 1 is where a new currency row is
                // typed.
                GridInput.Click(gv, "外币名称", 1);
                GridInput.Type(gv, "欧元");
                Assert.IsAssignableFrom<DataGridView>(GridInput.Press(x, Keys.Tab));
                Assert.Equal("美元兑换费率", gv.FocusedColumn.FieldName);
                // Enter commits 7.8 and moves one column right, to 人民币兑换费率, which the next
                // assertion checks.
                GridInput.Type(gv, "7.8", Keys.Enter);
                Assert.Equal(new object[] { "欧元", 7.8m, "人民币兑换费率" }, new[] { gv.GetRowCellValue(1, "外币名称"), gv.GetRowCellValue(1, "美元兑换费率"), gv.FocusedColumn.FieldName });
                // The first Escape discards the 9.1 being typed and the second closes the dialog,
                // so the returned result is Cancel and the table still has one row.
                GridInput.Type(gv, "9.1", Keys.Escape);
                GridInput.Press(x, Keys.Escape);
            }))
            {
                Assert.Equal(DialogResult.Cancel, f.ShowDialog());
            }
            Assert.Equal(1, Query("Select * From T_货币名称表").Rows.Count);
        }

        [Fact]
        public void RationRangeDialogSavesTheRowsOfItsTypeAndShowsThemAgain()
        {
            using (RationRangeForm f = new RationRangeForm { RationRangeType = RationRangeTypeEnum.夜间施工增加费 })
            {
                // The Load handler fills the control's DataSource with a DataView of the rows of
                // this form's RationRangeType.
                Load(f, "RationRangeForm_Load");
                DataView dv = (DataView)Get<RationRangeControl>(f, "rationRangeControl1").DataSource;
                foreach (string code in new[] { "TXL1", "TXL2" })
                {
                    DataRowView r = dv.AddNew();
                    r["起始定额编号"] = code + "-001";
                    r["终止定额编号"] = code + "-009";
                    r.EndEdit();
                }
                Assert.True(OnOK(f));
            }
            // Both new ranges are stored with 类别 set to the enum member's name.
            Assert.Equal(2, Query("Select * From T_表三甲特殊取费定额范围表 Where 类别='夜间施工增加费' And 起始定额编号 Like 'TXL_-001'").Rows.Count);
            // Without clearing the cache, the second form could show the rows still held in memory
            // rather than what was saved to the file.
            ClearCache();
            using (RationRangeForm f = new RationRangeForm { RationRangeType = RationRangeTypeEnum.夜间施工增加费 })
            {
                Load(f, "RationRangeForm_Load");
                Assert.Equal(2, ((DataView)Get<RationRangeControl>(f, "rationRangeControl1").DataSource).Count);
            }
            // a click on Cancel with a cell editor open, and after Escape closed it
            foreach (Keys end in new[] { Keys.None, Keys.Escape })
                using (RationRangeForm f = new RationRangeForm { RationRangeType = RationRangeTypeEnum.工程干扰费 })
                {
                    using (Answer<RationRangeForm>(x =>
                    {
                        ColumnView gv = Get<ColumnView>(Get<RationRangeControl>(x, "rationRangeControl1"), "gridView1");
                        // Clicks at row index gv.RowCount, one past the last counted row, to start
                        // typing a new range there.
                        GridInput.Click(gv, "起始定额编号", gv.RowCount);
                        GridInput.Type(gv, "TXL9-001", end);
                        SimpleButton cancel = Get<SimpleButton>(x, "simpleButtonCancel");
                        cancel.Focus();
                        cancel.PerformClick();
                    }))
                    {
                        // Cancel must close the dialog whether the cell editor is still open
                        // (Keys.None) or was already closed by Escape.
                        Assert.Equal(DialogResult.Cancel, f.ShowDialog());
                    }
                }
        }

        [Fact]
        public void CostMarkerRangesResetOnFirstLoadThenSaveAllThreeTabs()
        {
            // Adds library 2 with two ration codes, then drops its cached ration data so the form
            // reads these rows.
            FeeQuery.DBHelper.ExecuteNonQuery("Insert Into M_定额库名表 (IID,名称,系统标志) Values (2,'标准扩展定额库',0)");
            FeeQuery.DBHelper.ExecuteNonQuery("Insert Into Z_标准定额表 (定额编号,定额库ID,小节ID,条目名称) Values ('TGD2-046',2,0,'管道')");
            FeeQuery.DBHelper.ExecuteNonQuery("Insert Into Z_标准定额表 (定额编号,定额库ID,小节ID,条目名称) Values ('TGD2-061',2,0,'敷设管道 6孔')");
            CommonTable.ClearLibDataTable(ViewEnum.E_Ration, 2);
            using (CalCostMarkerRationForm f = new CalCostMarkerRationForm())
            {
                Load(f, "CalCostMarkerRationForm_Load");
                DataTable pipe = (DataTable)Get<RationRangeControl>(f, "rationRangeControl1").DataSource;
                DataTable cable = (DataTable)Get<RationRangeControl>(f, "rationRangeControl2").DataSource;
                // On first load the pipe tab is reset to its default range, TGD2-042 to
                // TGD2-086ZZZZ.
                Assert.Equal(new object[] { "TGD2-042", "TGD2-086ZZZZ" }, new[] { pipe.Rows[0]["起始定额编号"], pipe.Rows[0]["终止定额编号"] });
                pipe.Rows[0]["终止定额编号"] = "TGD2-090";
                DataRow dr = cable.NewRow();
                dr["起始定额编号"] = "TXL5-001";
                dr["终止定额编号"] = "TXL5-009";
                cable.Rows.Add(dr);
                Assert.True(OnOK(f));
            }
            // The pre-existing range row is gone and the edited pipe range and the added cable
            // range are stored under their 类别. Saving also writes 技术参数 of the two rations of
            // library 2: 12 for TGD2-046 and 6 for TGD2-061.
            Assert.Equal(0, Query("Select * From S_造价指标定额范围表 Where IID=1").Rows.Count);
            Assert.Equal(new object[] { 12m, 6m }, Query("Select 技术参数 From Z_标准定额表 Where 定额库ID=2 Order By 定额编号").Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.Equal(1, Query("Select * From S_造价指标定额范围表 Where 类别='管道' And 终止定额编号='TGD2-090'").Rows.Count);
            Assert.Equal(1, Query("Select * From S_造价指标定额范围表 Where 类别='电缆' And 起始定额编号='TXL5-001'").Rows.Count);
        }

        [Fact]
        public void CoefficientRowsGetTheirTabDefaultsRefuseEmptyCodesAndSave()
        {
            using (新拆更扩系数Form f = new 新拆更扩系数Form())
            {
                f.Show();
                foreach (string tab in new[] { "1", "4" })
                {
                    // Tabs 1 and 4 each hold their own control, named 新拆更扩系数Control plus the tab
                    // number.
                    Get<XtraTabControl>(f, "xtraTabControl1").SelectedTabPage = Get<XtraTabPage>(f, "xtraTabPage" + tab);
                    object control = Get<object>(f, "新拆更扩系数Control" + tab);
                    // A code of only a space must be refused like an empty one.
                    Assert.True(Refused(Handler(control, "repositoryItemTextEdit编号_Validating"), " "));
                    ColumnView view = Get<ColumnView>(control, "bandedGridView1");
                    // StartNewRow is a non-public ColumnView method, so it is called through
                    // reflection; the focused row afterwards is the new one.
                    typeof(ColumnView).GetMethod("StartNewRow", Any).Invoke(view, null);
                    DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                    dr["起始编号"] = "TSD1-001";
                    dr["终止编号"] = "TSD1-050";
                    view.CloseEditor();
                }
                Assert.True(OnOK(f));
                f.Hide();
            }
            DataTable saved = Query("Select 标志, 起始编号, 人工系数, 材料系数 From T_拆扩更系数表 Order By 标志");
            // Ordered by 标志, CB and KJ are the two tabs' rows, each saved with the default
            // coefficients of its own tab.
            Assert.Equal(new object[] { "CB", "TSD1-001", 0.5m, 0m }, saved.Rows[0].ItemArray);
            Assert.Equal(new object[] { "KJ", "TSD1-001", 1.1m, 1m }, saved.Rows[1].ItemArray);
        }

        [Fact]
        public void ImportRateLibrarySavesOnSwitchWhenAnsweredYesAndOnOk()
        {
            FeeQuery.DBHelper.ExecuteNonQuery("Insert Into F_引进费率库 (表格ID,费率库ID,费用名称,费率,取费标志,立即数标志,备注) Values (5,1,'杂费',2,'FOB',0,'')");
            using (引进工程费率库Form f = new 引进工程费率库Form())
            {
                f.Show();
                ImportGridControl grid = Get<ImportGridControl>(f, "importGridControl1");
                DataTable dt = Get<DataTable>(grid, "m_dt");
                // The grid's private m_dt holds the rates of the current library: 6 rows, counting
                // the 杂费 row inserted above.
                Assert.Equal(6, dt.Rows.Count);
                dt.Select("费用名称='关税'")[0]["费率"] = 7.5m;
                // Changing the combo prompts with a message box while there are unsaved edits;
                // answering Yes saves the 关税 change before the switch.
                using (AnswerBox(DialogResult.Yes))
                {
                    Get<ComboBoxEdit>(f, "comboBoxEdit1").SelectedIndex = 1;
                }
                // The switch gives the grid a different m_dt, so it is fetched again before the
                // next edits.
                dt = Get<DataTable>(grid, "m_dt");
                dt.Rows[0]["费率"] = 3m;
                // a rate cell left with only the decimal point is taken as 0
                GridInput.Click(Get<ColumnView>(grid, "gridView1"), "费率", 1);
                GridInput.Type(Get<ColumnView>(grid, "gridView1"), ".", Keys.Enter);
                Assert.Equal(0m, dt.Rows[1]["费率"]);
                // OK saves the edits made after the switch, including the 3 that ends up on 杂费.
                Assert.True(OnOK(f));
                f.Hide();
            }
            Assert.Equal(7.5m, FeeQuery.DBHelper.ExecuteScalar("Select 费率 From F_引进费率库 Where 费用名称='关税'"));
            Assert.Equal(3m, FeeQuery.DBHelper.ExecuteScalar("Select 费率 From F_引进费率库 Where 费用名称='杂费'"));
        }

        [Fact]
        public void TemplateNameMustBeGivenAndUnlikeAnotherTemplatesBeforeOkSavesIt()
        {
            FeeQuery.DBHelper.ExecuteNonQuery("Insert Into T_工程模板表 (名称, 向导说明) Values ('线路', '')");
            string[] errors = new string[2];
            // A MainForm with an empty plugin list; its 新建工程模板 entry opens the template dialog
            // modally.
            using (MainForm main = new MainForm(null, new System.Collections.Generic.List<MenuPlugin>()))
            using (Answer<工程模板基本信息Form>(f =>
            {
                TextEdit name = Get<TextEdit>(f, "textEdit2");
                Button ok = Get<Button>(f, "simpleButtonOK");
                for (int i = 0; i < 2; i++)
                {
                    // A blank name and the existing 线路 must both leave the dialog open
                    // (DialogResult None) with an error text; a close is recorded as closed.
                    name.Text = new[] { " ", "线路" }[i];
                    ok.PerformClick();
                    errors[i] = f.DialogResult == DialogResult.None ? name.ErrorText : "closed";
                }
                name.Text = "管道";
                Get<MemoEdit>(f, "textEdit3").Text = "说明";
                ok.PerformClick();
            }))
                main.Entries.Single(e => e.Caption == "新建工程模板").PerformClick();
            Assert.Equal(new[] { "工程模板名称不能为空", "已有相同工程模板名称存在" }, errors);
            DataTable dt = Query("Select IID, 名称, 向导说明 From T_工程模板表 Order By IID");
            Assert.Equal(new object[] { "线路", "管道" }, dt.Rows.Cast<DataRow>().Select(r => r["名称"]));
            Assert.Equal("说明", dt.Rows[1]["向导说明"]);
            int nID = (int)dt.Rows[0]["IID"];
            // Editing the existing 线路 with its own IID: validating its unchanged name must not
            // count as a duplicate.
            using (工程模板基本信息Form f = new 工程模板基本信息Form(dt, nID, "线路"))
            {
                Load(f, "工程模板基本信息Form_Load");
                TextEdit name = Get<TextEdit>(f, "textEdit2");
                Assert.Equal("线路", name.Text);
                CancelEventArgs e = new CancelEventArgs();
                Handler(f, "textEdit2_Validating")(name, e);
                Assert.False(e.Cancel);
            }
        }

        [Fact]
        public void ControlGridColumnLayoutIsKeptFromDisposeToTheNextLoad()
        {
            // Cleared so that the width read later can only come from what the disposed control
            // saved.
            CommonTable.ConfigDataSet.GridColumnWidth.Clear();
            using (Form host = new Form())
            {
                ImportGridControl grid = new ImportGridControl();
                host.Controls.Add(grid);
                host.Show();
                Get<GridColumn>(grid, "col费率").Width = 123;
                // Disposing stores the column widths in CommonTable.ConfigDataSet, and the next
                // control reads them back when it loads.
                grid.Dispose();
                grid = new ImportGridControl();
                host.Controls.Add(grid);
                Assert.Equal(123, Get<GridColumn>(grid, "col费率").Width);
                host.Hide();
            }
        }

        [Fact]
        public void ExcelRelationMapsTitlesByDescriptionOrSavedSetting()
        {
            using (ExcelRelationControl c = new ExcelRelationControl())
            {
                // A fresh GUID header, so config keys of the form header_column start empty for
                // this test.
                string header = c.ConfigHeader = Guid.NewGuid().ToString("N");
                c.SetDesDescriptions("名称", "数量");
                CommonTable.SetConfigValue(header + "_qty", "数量");
                DataTable excel = new DataTable();
                excel.Columns.Add("名称");
                excel.Columns.Add("qty");
                excel.Columns.Add("其它");
                Assert.False(Get<GridControl>(c, "gridControl_Relation").Enabled);
                // Building the relation table enables the grid and maps each Excel column: 名称 by
                // its own description, qty by its saved setting 数量, and 其它 to nothing.
                c.Re构建Excel关系表(excel);
                Assert.True(Get<GridControl>(c, "gridControl_Relation").Enabled);
                Assert.Equal(new[] { "名称", "数量", "" }, c.ExcelRelationDataTable.Rows.Cast<DataRow>().Select(r => (string)r["工程字段"]));
                CommonTable.SetConfigValue(header + "_其它", "名称");
                c.ExcelRelationDataTable.Rows[1]["工程字段"] = "名称";
                CommonTable.SetConfigValue(header + "_qty", "");
                // After the config changes, re-applying leaves qty blank and maps 其它 to 名称,
                // overriding the 名称 just written into row 1.
                c.ChangeExcelRelationInfo();
                Assert.Equal(new[] { "名称", "", "名称" }, c.ExcelRelationDataTable.Rows.Cast<DataRow>().Select(r => (string)r["工程字段"]));
                // Setting new descriptions replaces the combo's items.
                c.SetDesDescriptions("名称", "单价");
                Assert.Equal(new object[] { "名称", "单价" }, Get<DevExpress.XtraEditors.Repository.RepositoryItemComboBox>(c, "repositoryItemComboBox1").Items.Cast<object>());
            }
        }
    }
}
