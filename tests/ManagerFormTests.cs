/*
 * Drives the library manager form end to end against a fresh Jet database made in a unique
 * temporary folder for each test instance. Each test seeds rows with SQL, opens the form and calls
 * a toolbar handler through reflection. While the handler runs, a WinForms timer answers the modal
 * dialogs it opens, taking one queued answer per dialog in the order they appear and recording
 * message box texts. Click then fails the test if answers are left over or an unexpected dialog or
 * error text appeared, and results are checked by querying the database directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LANBERIO;
using LANBERIO.CommonTools;
using ObviLix.LibManager;
using ObviLix.LibManager.ImportExport;
using Xunit;
using Kind = ObviLix.LibManager.ManagerForm.ManagerTypeEnum;

namespace ObviLix.Tests
{
    public class ManagerFormTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, and xUnit makes one instance per test, so tests never share a
        /// database file; Dispose deletes the folder.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly OleDbHelper m_db;
        /// <summary>
        /// Consumed by Answer, one action per dialog; Click asserts it is empty afterwards, so a
        /// dialog that never opened fails the test.
        /// </summary>
        private readonly Queue<Action<Form>> m_answers = new Queue<Action<Form>>();
        /// <summary>
        /// Texts of every message box that was answered, plus an "unexpected &lt;type&gt;" entry
        /// for each dialog answered when the queue was empty.
        /// </summary>
        private readonly List<string> m_texts = new List<string>();
        /// <summary>
        /// Forms that already have an answer scheduled or run, so later timer ticks do not answer
        /// them again while they stay visible.
        /// </summary>
        private readonly HashSet<Form> m_done = new HashSet<Form>();
        /// <summary>
        /// The form whose answer is posted but has not run yet; reset at the start of that answer.
        /// </summary>
        private Form m_busy;

        public ManagerFormTests()
        {
            // Must come before any file dialog can open in this test.
            ForgetFileDialogFolder();
            Directory.CreateDirectory(m_dir);
            DataFile.Create(Path.Combine(m_dir, "Library.mdb"), DataFile.LibrarySchema);
            // DBHelper is static, so it keeps pointing at this test's database until the next
            // test's constructor replaces it.
            FeeQuery.DBHelper = m_db = new OleDbHelper(Utility.GetJetConnectionString(Path.Combine(m_dir, "Library.mdb")));
        }

        // Mono's file dialog opens in the folder it remembers (~/.mono/mwf_config) and hangs when that folder
        // is gone, as after an earlier run's temporary folder is deleted: start it in the temporary folder.
        internal static void ForgetFileDialogFolder()
        {
            // MWFConfig is internal to Mono's WinForms assembly, so its static SetValue is reached
            // by reflection.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public)
                .Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetTempPath() });
        }

        public void Dispose()
        {
            // The connection is closed first so the database file is no longer held open when the
            // folder is deleted.
            m_db.Dispose();
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Walks up the base types because GetField does not return private fields declared on a
        /// base class; throws MissingFieldException with the name when no type in the chain has it.
        /// </summary>
        private static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null)
                    return fi.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        private static void Call(object o, string name, params object[] args)
        {
            // Only non-public instance methods of the runtime type are searched; exceptions thrown
            // by the handler arrive wrapped in TargetInvocationException.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        // Dialog answers, in the order the dialogs open
        private static readonly Action<Form> Ok = f =>
        {
            // Message box forms are types nested in MessageBox and close when DialogResult is set.
            // The program's own dialogs are closed through their OK button so their checks run,
            // and a refused OK leaves them open.
            if (f.GetType().DeclaringType == typeof(MessageBox))
                f.DialogResult = DialogResult.OK;
            else
                ((Button)Get(f, "simpleButtonOK")).PerformClick();
        };
        private static readonly Action<Form> Cancel = f => f.DialogResult = DialogResult.Cancel;
        private static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;
        private static Action<Form> Pwd(string s) { return f => { ((TextEdit)Get(f, "textEdit密码")).Text = s; Ok(f); }; }
        private static Action<Form> Name(string s) { return f => { ((TextEdit)Get(f, "textEdit名称")).Text = s; Ok(f); }; }
        private static Action<Form> File(string path)
        {
            return f =>
            {
                // The form passed in is the file dialog's window; its "owner" field holds the
                // dialog object that has the file name box and the open/save button.
                object dlg = Get(f, "owner");
                ((ComboBox)Get(dlg, "fileNameComboBox")).Text = path;
                ((Button)Get(dlg, "openSaveButton")).PerformClick();
            };
        }

        /// <summary>
        /// Called on each timer tick while a handler runs its modal loop. It takes the last visible
        /// open form other than the manager form, which is the most recently opened dialog. Forms
        /// whose answer is pending or already given are skipped.
        /// </summary>
        private void Answer(Form owner)
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x != owner && x.Visible);
            if (f == null || f == m_busy || m_done.Contains(f))
                return;
            m_busy = f;
            if (f.GetType().DeclaringType == typeof(MessageBox))
                m_texts.Add((string)Get(f, "msgbox_text"));
            // With the queue empty, the dialog is cancelled and marked as unexpected, which Click
            // then asserts against.
            Action<Form> a = m_answers.Count > 0 ? m_answers.Dequeue() : x => { m_texts.Add("unexpected " + x.GetType().Name); Cancel(x); };
            // not answered again while its answer runs (the answer may show boxes of its own); only the program's own
            // dialogs are answered again, when an answer did not close them
            f.BeginInvoke((Action)delegate
            {
                // Cleared first, because the answer itself may open dialogs that later ticks must
                // be able to pick up.
                m_busy = null;
                if (m_done.Add(f)) // answered again once hidden: a file dialog keeps its form for the next showing
                    f.VisibleChanged += delegate { if (!f.Visible) m_done.Remove(f); };
                a(f);
                // An OK refused by the dialog's own checks leaves DialogResult at None. Making the
                // form answerable again lets the next queued action fill it anew, as in
                // WrongPasswordStopsTheAction, where Pwd("123") answers the same box that refused
                // the blank password.
                if (f.DialogResult == DialogResult.None && f is ObviLix.Controls.BaseForm)
                    m_done.Remove(f);
            });
        }

        private ManagerForm Open(Kind kind)
        {
            ManagerForm f = new ManagerForm(kind);
            f.Show();
            // Lets the form's load and first paint messages run before the test reads its grid or
            // fields.
            Application.DoEvents();
            return f;
        }

        // Runs a toolbar button (or the repair button) of the form through its own handler
        private void Click(ManagerForm form, string button, params Action<Form>[] answers)
        {
            // The answers are queued before the timer starts, so the first tick already finds
            // them.
            foreach (Action<Form> a in answers)
                m_answers.Enqueue(a);
            // The handler runs synchronously on the UI thread, and its modal dialogs pump
            // messages, so the timer's ticks still arrive during ShowDialog. The timer is disposed
            // as soon as the handler returns.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate { Answer(form); };
                timer.Start();
                object item = Get(form, button);
                // Toolbar items share one barManager1_ItemClick handler that tells them apart
                // through the ItemClickEventArgs. Other buttons have their own "<name>_Click"
                // handler.
                if (item is BarItem)
                    Call(form, "barManager1_ItemClick", form, new ItemClickEventArgs((BarItem)item, null));
                else
                    Call(form, button + "_Click", item, EventArgs.Empty);
            }
            Assert.Empty(m_answers);
            // No dialog may have gone unanswered, and no message box text may contain 错误号.
            Assert.DoesNotContain(m_texts, s => s.StartsWith("unexpected") || s.Contains("错误号"));
        }

        private object Scalar(string sql)
        {
            return m_db.ExecuteScalar(sql);
        }

        private void Focus(ManagerForm f, int row)
        {
            ((DevExpress.XtraGrid.Views.Grid.GridView)Get(f, "gridView1")).FocusedRowHandle = row;
        }

        // 标准定额库 (IID 1) with two books, each with a chapter, a section, a ration and its links
        private void SeedRations()
        {
            // Library 1 gets two books with one chapter and one section each. TXL1-001 in section
            // 1 has material C01 and machine J01, while TXL2-001 in section 2 has only material
            // C02, so copying book one alone should leave one ration, one material link and one
            // machine link.
            foreach (string s in new[] {
                "Insert Into T_定额手册名表 (IID,名称,定额库ID,手册序号) Values (1,'第一册',1,1)",
                "Insert Into T_定额手册名表 (IID,名称,定额库ID,手册序号) Values (2,'第二册',1,2)",
                "Insert Into T_定额手册章表 (IID,手册ID,章序号,名称) Values (1,1,1,'第一章')",
                "Insert Into T_定额手册章表 (IID,手册ID,章序号,名称) Values (2,2,1,'第一章')",
                "Insert Into T_定额手册节表 (IID,章ID,节序号,小节序号,节名称) Values (1,1,1,0,'节一')",
                "Insert Into T_定额手册节表 (IID,章ID,节序号,小节序号,节名称) Values (2,2,1,0,'节二')",
                "Insert Into Z_标准定额表 (定额编号,定额库ID,小节ID,条目名称,技工工日,显示) Values ('TXL1-001',1,1,'立杆',1.5,1)",
                "Insert Into Z_标准定额表 (定额编号,定额库ID,小节ID,条目名称,技工工日,显示) Values ('TXL2-001',1,2,'敷设',2,1)",
                "Insert Into R_定额材料表 (定额编号,小节ID,定额库ID,编码,数量) Values ('TXL1-001',1,1,'C01',3)",
                "Insert Into R_定额材料表 (定额编号,小节ID,定额库ID,编码,数量) Values ('TXL2-001',2,1,'C02',4)",
                "Insert Into R_定额机械表 (定额编号,小节ID,定额库ID,编码,数量) Values ('TXL1-001',1,1,'J01',1)" })
                m_db.ExecuteNonQuery(s);
        }

        /// <summary>
        /// 全国价 is set to the library id, so after a merge the price shows which library's row kept
        /// a shared code, e.g. J02 costs 1 in library 1 and 2 in library 2.
        /// </summary>
        private void SeedMachines(int lib, params string[] codes)
        {
            foreach (string c in codes)
                m_db.ExecuteNonQuery(string.Format("Insert Into Z_标准机械表 (编码,机械库ID,名称,单位,全国价) Values ('{0}',{1},'{0}机{1}','台班',{1})", c, lib));
        }

        [Fact]
        public void AddAndRenameRefuseEmptyOrDuplicateNames()
        {
            using (ManagerForm f = Open(Kind.MT_Machine))
            {
                // First a blank name is refused and its box is acknowledged, then a duplicate of
                // the existing library name is refused and acknowledged, and Cancel closes the
                // name dialog without adding anything.
                Click(f, "toolStripButton加空库", Pwd("888888"), Name(" "), Ok, Name("标准机械库"), Ok, Cancel);
                Assert.Equal(new[] { "库名称不能为空！", "该库名称已存在，请重新输入！" }, m_texts);
                Click(f, "toolStripButton加空库", Pwd("888888"), Name("自建机械库"));
                // The first added library gets IID 2, after the library already in the schema.
                Assert.Equal(2, Scalar("Select IID From M_机械库名表 Where 名称='自建机械库'"));
                Focus(f, 1);
                Click(f, "toolStripButton改库名", Pwd("888888"), Name("改名机械库"));
                Assert.Equal("改名机械库", Scalar("Select 名称 From M_机械库名表 Where IID=2"));
            }
        }

        [Fact]
        public void WrongPasswordStopsTheAction()
        {
            using (ManagerForm f = Open(Kind.MT_Machine))
            {
                // a blank password is refused by the box itself: OK does nothing
                Click(f, "toolStripButton加空库", x => { Pwd("")(x); m_texts.Add(((TextEdit)Get(x, "textEdit密码")).ErrorText); }, Pwd("123"), Ok, Cancel);
                Assert.Equal(new[] { "密码不能为空", "密码输入不正确，无法继续！" }, m_texts);
                // Only the original library remains, so the wrong password added nothing.
                Assert.Equal(1, Scalar("Select Count(*) From M_机械库名表"));
            }
        }

        [Fact]
        public void CopyFromReferenceTakesOnlyTheCheckedBooks()
        {
            SeedRations();
            using (ManagerForm f = Open(Kind.MT_Ration))
            {
                // Unchecking list index 1 leaves only the first book for the copy into the new
                // library.
                Click(f, "toolStripButton参考增加", Pwd("888888"), x => { ((CheckedListBox)Get(x, "checkedListBox册")).SetItemChecked(1, false); Name("新定额库")(x); }, Ok);
                Assert.Equal(2, Scalar("Select IID From M_定额库名表 Where 名称='新定额库'"));
                Assert.Equal("第一册", Scalar("Select 名称 From T_定额手册名表 Where 定额库ID=2"));
                Assert.Equal(1, Scalar("Select Count(*) From T_定额手册节表 B,T_定额手册章表 C,T_定额手册名表 D Where B.章ID=C.IID And C.手册ID=D.IID And D.定额库ID=2"));
                Assert.Equal(1, Scalar("Select Count(*) From Z_标准定额表 A,T_定额手册节表 B Where A.小节ID=B.IID And A.定额库ID=2 And A.定额编号='TXL1-001'"));
                Assert.Equal(1, Scalar("Select Count(*) From Z_标准定额表 Where 定额库ID=2"));
                Assert.Equal("C01", Scalar("Select 编码 From R_定额材料表 A,Z_标准定额表 B Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID And A.定额库ID=2 And B.定额库ID=2"));
                Assert.Equal(1, Scalar("Select Count(*) From R_定额机械表 Where 定额库ID=2"));
            }
        }

        [Fact]
        public void DeleteRemovesTheLibraryWithEverythingUnderIt()
        {
            SeedRations();
            using (ManagerForm f = Open(Kind.MT_Ration))
            {
                // The password is given and Yes confirms the deletion of the focused library 1,
                // the only one present.
                Click(f, "toolStripButton删除", Pwd("888888"), Yes);
                foreach (string t in new[] { "M_定额库名表", "T_定额手册名表", "T_定额手册章表", "T_定额手册节表", "Z_标准定额表", "R_定额材料表", "R_定额机械表" })
                    Assert.Equal(0, Scalar("Select Count(*) From " + t));
            }
        }

        [Fact]
        public void MergeKeepsThisLibrarysEntryForTheSameCode()
        {
            // Without a focused row the merge runs into the first library, so library 2 here is
            // the source.
            m_db.ExecuteNonQuery("Insert Into M_机械库名表 (名称,系统标志) Values ('机械二',0)");
            SeedMachines(1, "J01", "J02");
            SeedMachines(2, "J02", "J03");
            using (ManagerForm f = Open(Kind.MT_Machine))
            {
                Click(f, "toolStripButton附加复制", Pwd("888888"), Ok, Ok);
                // J01 and J02 are already there and J03 is added: 3 rows. J02 keeps price 1, this
                // library's own entry.
                Assert.Equal(3, Scalar("Select Count(*) From Z_标准机械表 Where 机械库ID=1"));
                Assert.Equal(1m, Scalar("Select 全国价 From Z_标准机械表 Where 机械库ID=1 And 编码='J02'"));
            }
            // devices: S1 in both libraries, S2 only in the other, each with a sub-item
            m_db.ExecuteNonQuery("Insert Into M_设备库名表 (名称,系统标志) Values ('设备二',0)");
            // Each value tuple seeds a device and one sub-item with the same library, code and
            // name.
            foreach (string s in new[] { "1,'S1','甲'", "2,'S1','乙'", "2,'S2','丙'" })
            {
                m_db.ExecuteNonQuery("Insert Into Z_标准设备表 (设备库ID,编码,名称) Values (" + s + ")");
                m_db.ExecuteNonQuery("Insert Into Z_标准设备下级表 (设备库ID,主设备编码,名称) Values (" + s + ")");
            }
            using (ManagerForm f = Open(Kind.MT_Device))
            {
                Click(f, "toolStripButton附加复制", Pwd("888888"), Ok, Ok);
                Assert.Equal("丙", Scalar("Select 名称 From Z_标准设备下级表 Where 设备库ID=1 And 主设备编码='S2'"));
                // S1 keeps only library 1's sub-item, while S2 comes over with its sub-item 丙.
                Assert.Equal(1, Scalar("Select Count(*) From Z_标准设备下级表 Where 设备库ID=1 And 主设备编码='S1'"));
            }
        }

        [Fact]
        public void RationExportThenImportMakesANewLibrary()
        {
            SeedRations();
            string file = Path.Combine(m_dir, "a.RAT");
            using (ManagerForm f = Open(Kind.MT_Ration))
            {
                Click(f, "toolStripButton导出", Pwd("888888"), File(file), Ok);
                Click(f, "toolStripButton导入", Pwd("888888"), File(file), Ok);
                // The import creates a second library under the exported name, with IID 2.
                Assert.Equal(2, Scalar("Select Count(*) From M_定额库名表 Where 名称='标准定额库'"));
                // Both rations return through their full book, chapter and section chain under
                // library 2, each with its material link.
                Assert.Equal(2, Scalar("Select Count(*) From Z_标准定额表 A,T_定额手册节表 B,T_定额手册章表 C,T_定额手册名表 D Where A.小节ID=B.IID And B.章ID=C.IID And C.手册ID=D.IID And D.定额库ID=2 And A.定额库ID=2"));
                Assert.Equal(2, Scalar("Select Count(*) From R_定额材料表 A,Z_标准定额表 B Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID And A.定额库ID=2 And B.定额库ID=2"));
            }
        }

        [Fact]
        public void AttachImportAddsTheFilesRationsAndNewMaterials()
        {
            SeedRations();
            m_db.ExecuteNonQuery("Insert Into M_定额库名表 (名称,系统标志) Values ('定额二',0)");
            string file = Path.Combine(m_dir, "a.UAT");
            using (ManagerForm f = Open(Kind.MT_Ration))
            {
                Click(f, "toolStripButton导出", Pwd("888888"), File(file), Ok);
                // The exported file is altered before the attach so that the first material link
                // uses code C09, which the material library does not have.
                using (RationDataSet ds = new RationDataSet())
                {
                    ds.ReadXml(file);
                    ds.M_定额库名表.Rows.Add(-2, "C09", false, 1, 1, "名称=光缆＄$单位=m");
                    ds.Tables["R_定额材料表"].Rows[0]["编码"] = "C09";
                    ds.WriteXml(file);
                }
                Focus(f, 1);
                // Row 1 focuses library 2 as the target. The password is given, the file is
                // picked, Yes answers the question and OK acknowledges the result.
                Click(f, "toolStripButton附加复制", Pwd("888888"), File(file), Yes, Ok);
                Assert.Equal(2, Scalar("Select Count(*) From Z_标准定额表 A,T_定额手册节表 B Where A.小节ID=B.IID And A.定额库ID=2"));
                Assert.Equal(1, Scalar("Select Count(*) From R_定额材料表 Where 定额库ID=2 And 编码='C09'"));
                // The missing material is created in material library 1 under the name given in
                // the file.
                Assert.Equal(1, Scalar("Select 小类ID From Z_标准材料表 Where 材料库ID=1 And 编码='C09' And 名称='光缆'"));
            }
        }

        [Fact]
        public void ExcelExportThenImportAddsTheRows()
        {
            m_db.ExecuteNonQuery("Insert Into M_机械库名表 (名称,系统标志) Values ('机械二',0)");
            SeedMachines(1, "J01", "J02");
            string file = Path.Combine(m_dir, "a.xls");
            string other = Path.Combine(m_dir, "b.xls");
            using (ManagerForm f = Open(Kind.MT_Apparatus))
                Click(f, "toolStripButton导出", Pwd("888888"), File(other), Cancel);
            using (ManagerForm f = Open(Kind.MT_Machine))
            {
                Click(f, "toolStripButton导出", Pwd("888888"), File(file), Cancel);
                Focus(f, 1);
                // the instrument export's sheet has the same name but lacks 调遣吨位: picked after a.xls, it disables OK
                Action<Form> pick = x => Call(x, "buttonEdit1_ButtonClick", null, null);
                // The import dialog's file button is clicked twice, picking a.xls and then b.xls.
                // The missing-column message is acknowledged with OK, the OK button's state is
                // recorded, and Cancel closes the dialog.
                Click(f, "toolStripButton导入", Pwd("888888"), x => { pick(x); pick(x); m_texts.Add("OK " + ((Control)Get(x, "simpleButtonOK")).Enabled); },
                    File(file), File(other), Ok, Cancel);
                Assert.Contains("没有在工作表中找到列：调遣吨位", m_texts);
                Assert.Contains("OK False", m_texts);
                // A second import picks a.xls alone into library 2, whose two rows confirm that
                // J01 and J02 came through.
                Click(f, "toolStripButton导入", Pwd("888888"), pick, File(file), Ok, Ok);
                Assert.Equal(2, Scalar("Select Count(*) From Z_标准机械表 Where 机械库ID=2"));
            }
        }

        [Fact]
        public void ClearLinksAndRepair()
        {
            SeedRations();
            // This link points at a ration that does not exist; repair should remove it and leave
            // the valid links.
            m_db.ExecuteNonQuery("Insert Into R_定额机械表 (定额编号,小节ID,定额库ID,编码,数量) Values ('TXL9-001',1,1,'J09',1)");
            using (ManagerForm f = Open(Kind.MT_Ration))
            {
                Click(f, "simpleButton库修复", Yes, Ok);
                // Only J01's link remains, and both material links are untouched.
                Assert.Equal(1, Scalar("Select Count(*) From R_定额机械表"));
                Assert.Equal(2, Scalar("Select Count(*) From R_定额材料表"));
                // Clearing links of the focused library 1 takes the password and then two OK
                // answers.
                Click(f, "toolStripButton清除关联", Pwd("888888"), Ok, Ok);
                Assert.Equal(0, Scalar("Select Count(*) From R_定额材料表 Where 定额库ID=1"));
                Assert.Equal(0, Scalar("Select Count(*) From R_定额机械表 Where 定额库ID=1"));
            }
        }
    }
}
