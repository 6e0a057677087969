/*
 * Drives the library contents editor end to end on a Jet file that the constructor seeds with a
 * handbook (one book, one chapter, two sections), three rations, materials in two sub-categories,
 * a machine, an instrument, device categories and a device, a work-list entry and one
 * ration-to-material link. Private fields, properties and handlers of the form and its nested
 * controls are reached by name through Get, Call and Click, which search up the type hierarchy.
 * Handlers get null senders. A 100 ms timer answers message boxes, noting their text in m_msgs,
 * and hands any other modal dialog to m_dialog, so handlers that block on a dialog still return.
 * Dispose answers No, then disposes the form, the connection and the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANBERIO;
using LANBERIO.CommonTools;
using ObviLix.LibManager;
using ObviLix.LibManager.Controls;
using Xunit;
using MT = ObviLix.LibManager.ManagerForm.ManagerTypeEnum;

namespace ObviLix.Tests
{
    /// <summary>The library contents editor (LibEditForm/LibEditControl and its right-hand controls) on a seeded data file.</summary>
    public class LibEditTests : IDisposable
    {
        /// <summary>
        /// Static is included so the same flags also reach CommonTable's static cache fields.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private readonly string m_path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
        private readonly OleDbHelper m_db;
        private readonly Timer m_timer = new Timer { Interval = 100 };
        /// <summary>Texts of the message boxes shown, each answered with the button named by Answer (Mono's box buttons carry no DialogResult), else its first.</summary>
        private readonly List<string> m_msgs = new List<string>();
        private DialogResult Answer = DialogResult.Yes;
        private LibEditForm m_form;
        /// <summary>Answers a modal dialog (other than a message box) that a handler shows.</summary>
        private Action<Form> m_dialog;
        /// <summary>
        /// Set while a call to m_dialog is queued or running, so later ticks do not queue it again
        /// for the same dialog.
        /// </summary>
        private bool m_inDialog;

        public LibEditTests()
        {
            DataFile.Create(m_path, DataFile.LibrarySchema);
            FeeQuery.DBHelper = m_db = new OleDbHelper(Utility.GetJetConnectionString(m_path));
            // CommonTable caches tables in these static dictionaries, and clearing them makes the
            // editor read this test's file rather than tables left from an earlier test.
            foreach (string f in new[] { "s_tables", "s_libTables" })
                ((IDictionary)typeof(CommonTable).GetField(f, Any).GetValue(null)).Clear();
            // Insert returns the new IID, which chains book to chapter to section.
            int book = Insert("T_定额手册名表 (名称,定额库ID,手册序号,备注)", "第一册", 1, 1, "");
            int ch = Insert("T_定额手册章表 (手册ID,章序号,名称,备注)", book, 1, "第一章", "");
            // On a fresh file these two sections get IIDs 1 and 2, which the rations and links
            // below use as 小节ID.
            Insert("T_定额手册节表 (章ID,节序号,小节序号,节名称,小节名称,工作内容,备注)", ch, 1, 0, "一节", "", "", "");
            Insert("T_定额手册节表 (章ID,节序号,小节序号,节名称,小节名称,工作内容,备注)", ch, 2, 0, "二节", "", "", "");
            // TX-001 and TX-002 go into section 1 (一节), and TX-101 into section 2 (二节).
            foreach (object[] r in new[] { new object[] { "TX-001", 1, "甲" }, new object[] { "TX-002", 1, "乙" }, new object[] { "TX-101", 2, "丙" } })
                Insert("Z_标准定额表 (定额编号,定额库ID,小节ID,条目名称,单位,技工工日,普工工日,夜间增加费,标志,显示,技术参数,拆除不保留关联机械)", r[0], 1, r[1], r[2], "个", 1, 2, 0, 0, true, 0, true);
            // C1 and C2 go into sub-category 1, and C3 into sub-category 2.
            foreach (object[] r in new[] { new object[] { "C1", 1, "光缆" }, new object[] { "C2", 1, "光缆二" }, new object[] { "C3", 2, "电缆" } })
                Insert("Z_标准材料表 (编码,材料库ID,小类ID,名称,规格型号,单位,本地价,显示,主材,调价系数,逐条处理)", r[0], 1, r[1], r[2], "", "米", 1, true, true, 1, false);
            Insert("Z_标准机械表 (编码,机械库ID,名称,规格型号,单位,全国价,地方价)", "J1", 1, "吊车", "", "台班", 1, 1);
            Insert("Z_标准仪器仪表表 (编码,仪器仪表库ID,名称,规格型号,单位,全国价,地方价)", "Y1", 1, "测试仪", "", "台班", 1, 1);
            Insert("T_设备类别表 (类别名称,设备库ID)", "电源", 1);
            Insert("T_设备类别表 (类别名称,设备库ID)", "传输", 1);
            Insert("Z_标准设备表 (编码,设备库ID,类别ID,名称,规格型号,单位,本地价,主设备,调价系数)", "S1", 1, 1, "开关电源", "", "架", 1, true, 1);
            Insert("T_工程量清单类别表 (类别名称)", "电源工程");
            Insert("Z_标准工程量清单表 (编码,工程量清单库ID,类别ID,名称,单位)", "Q1", 1, 1, "配电屏", "架");
            // The one link seeded: ration TX-001 uses 2 of material C3, in section 1 of ration
            // library 1.
            Insert("R_定额材料表 (定额编号,小节ID,定额库ID,编码,数量,关联主材,回收主材,回收数量,索引)", "TX-001", 1, 1, "C3", 2, 0, 0, 0, 1);
            m_timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    // The timer is stopped while the box is answered and started again afterwards,
                    // which also restarts its interval.
                    m_timer.Stop();
                    m_msgs.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                    Button[] b = f.Controls.OfType<Button>().ToArray();
                    (b.FirstOrDefault(x => x.Text == Answer.ToString()) ?? b[0]).PerformClick();
                    m_timer.Start();
                }
                // Takes the first modal form that is not a message box. It is handed to m_dialog
                // only while it is the last open form, so a message box it has opened is answered
                // first.
                Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().DeclaringType != typeof(MessageBox));
                if (d != null && m_dialog != null && !m_inDialog && Application.OpenForms.Cast<Form>().Last() == d)
                {
                    // run outside the tick: Mono's timer does not tick again while its handler runs
                    m_inDialog = true;
                    d.BeginInvoke(new Action(() => { m_dialog(d); m_inDialog = false; }));
                }
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            // Set to No before the form goes, so a save question raised while it is torn down
            // drops the changes rather than writing them.
            Answer = DialogResult.No;
            if (m_form != null)
                m_form.Dispose();
            m_timer.Dispose();
            m_db.Dispose();
            FeeQuery.DBHelper = null;
            File.Delete(m_path);
        }

        private int Insert(string table, params object[] values)
        {
            // Each value is bound to a positional ? parameter rather than written into the SQL, so
            // texts with quotes need no escaping.
            FeeQuery.Query(m_db, "Insert Into " + table + " Values (" + string.Join(",", values.Select(v => "?")) + ")", values);
            // @@IDENTITY gives the autoincrement value of the last insert on this connection.
            return Convert.ToInt32(m_db.ExecuteScalar("Select @@IDENTITY"));
        }

        private object Scalar(string sql)
        {
            return m_db.ExecuteScalar(sql);
        }

        private static object Get(object o, string name)
        {
            // Searches from the runtime type up through the base types, because a private member
            // declared on a base class is not visible from a derived type. At each level a field
            // is tried before a property.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null) return p.GetValue(o, null);
            }
            throw new MissingMemberException(name);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // The first method found with the name and argument count is invoked, most derived
            // type first. Argument types are not compared, so overloads of equal length are not
            // told apart.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Any | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length == args.Length))
                    return m.Invoke(o, args);
            throw new MissingMethodException(name);
        }

        /// <summary>A toolbar/bar button handler with (sender, e) = (null, null).</summary>
        private static void Click(object o, string handler)
        {
            // Passes null for both sender and event args, so the handler must not use them.
            Call(o, handler, null, null);
        }

        private LibEditControl Open(MT kind)
        {
            m_form = new LibEditForm(kind, true, 1, "库");
            m_form.WindowState = FormWindowState.Normal;
            // The messages are cleared before Show, so the assertion proves that loading the
            // editor shows no message box.
            m_msgs.Clear();
            m_form.Show();
            Application.DoEvents();
            Assert.Empty(m_msgs);
            return (LibEditControl)Get(m_form, "libEditControl1");
        }

        private static RightEditBaseControl Right(LibEditControl c)
        {
            object r = Get(c, "m_ctrlRight");
            // For rations the right-hand control is a RationControl, whose editable grid lives in
            // the nested rationTopControl1. For the other kinds the right-hand control is the
            // editor itself.
            return (RightEditBaseControl)(r is RationControl ? Get(r, "rationTopControl1") : r);
        }

        private static DataView View(LibEditControl c)
        {
            // m_dv is the editor's view of the library table, which the tree selection filters.
            return (DataView)Get(Right(c), "m_dv");
        }

        private static TreeNode Node(LibEditControl c, string text)
        {
            // Matches the end of the node text, so a node whose text has more in front of the name
            // is found; the first match in depth-first order wins.
            return Flat(c.LeftTreeView.Nodes).First(n => n.Text.EndsWith(text));
        }

        private static IEnumerable<TreeNode> Flat(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode m in Flat(n.Nodes)) yield return m;
            }
        }

        private static void Select(LibEditControl c, TreeNode n)
        {
            c.LeftTreeView.SelectedNode = n;
            // Setting SelectedNode raises the tree's selection handlers, and DoEvents lets the
            // refiltering they start finish.
            Application.DoEvents();
        }

        [Fact]
        public void TreeNodeFiltersEntriesAndGivesNewRowsItsCategory()
        {
            LibEditControl c = Open(MT.MT_Material);
            // With the tree's default selection, all three materials are shown.
            Assert.Equal(3, View(c).Count);
            // The node ending in 电缆 comes first in depth-first order, and its first child holds C3
            // only.
            Select(c, Node(c, "电缆").Nodes[0]);
            Assert.Equal(new[] { "C3" }, View(c).Cast<DataRowView>().Select(v => (string)v["编码"]));
            DataRowView nr = View(c).AddNew();
            // The new row takes its categories from the selected node: 小类ID 2, 材料主类ID 2, and
            // material library 1.
            Assert.Equal(new object[] { 2, 2, 1 }, new[] { nr["小类ID"], nr["材料主类ID"], nr["材料库ID"] });
            // CancelEdit drops the added row, so the editor has nothing pending when it is
            // disposed.
            nr.CancelEdit();

            // The form is disposed before Open replaces m_form with a new one.
            m_form.Dispose();
            c = Open(MT.MT_Ration);
            Select(c, Node(c, "二节"));
            Assert.Equal(new[] { "TX-101" }, View(c).Cast<DataRowView>().Select(v => (string)v["定额编号"]));
            nr = View(c).AddNew();
            // The new ration takes 小节ID 2 from the section selected; the value is converted
            // because the column type may differ from int.
            Assert.Equal(2, Convert.ToInt32(nr["小节ID"]));
            nr.CancelEdit();
        }

        [Fact]
        public void EntriesAreAddedEditedDeletedAndSavedAndClosingAsksFirst()
        {
            LibEditControl c = Open(MT.MT_Machine);
            RightEditBaseControl r = Right(c);
            DataView dv = View(c);
            // the code constraints SetLibDataTableDefaultValue sets
            DataRowView nr = dv.AddNew();
            nr["名称"] = "焊机";
            // 编码 may not be null, so ending the edit with only a name fails.
            Assert.Throws<NoNullAllowedException>(() => nr.EndEdit());
            nr["编码"] = "J1";
            // J1 already exists in library 1, so the unique constraint on 编码 refuses it.
            Assert.Throws<ConstraintException>(() => nr.EndEdit());
            nr["编码"] = "J2";
            nr.EndEdit();
            // Row 0 is changed as well, so the save must write both an update and an insert.
            dv[0]["名称"] = "大吊车";
            Assert.True(r.Modified);
            Click(r, "Save_Click");
            Assert.Equal("成功保存！", m_msgs.Last());
            Assert.Equal("焊机", Scalar("Select 名称 From Z_标准机械表 Where 编码='J2' And 机械库ID=1"));
            Assert.Equal("大吊车", Scalar("Select 名称 From Z_标准机械表 Where 编码='J1'"));

            DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)Get(r, "gridView1");
            // The handler deletes the selected rows, so row 0 is focused and selected first; its
            // confirmation is answered Yes.
            gv.FocusedRowHandle = 0;
            gv.SelectRow(0);
            Click(r, "Delete_Click");
            Assert.Equal("要删除所选择项吗？", m_msgs.Last());
            // Of J1 and J2, one row is left in the view, and the deletion is only pending.
            Assert.Single(dv);
            // closing with the change pending: Cancel keeps the form, No drops the change
            Answer = DialogResult.Cancel;
            m_form.Close();
            Assert.Equal("当前数据有修改，保存吗?", m_msgs.Last());
            // The joined messages only serve as the failure text if the form was closed.
            Assert.True(!m_form.IsDisposed, string.Join("|", m_msgs));
            Answer = DialogResult.No;
            m_form.Close();
            // After No, the close discards the pending deletion, so both saved machines remain in
            // the file.
            Assert.Equal(2, Convert.ToInt32(Scalar("Select Count(*) From Z_标准机械表")));
        }

        [Fact]
        public void MaterialSubCategoriesAndDeviceCategoriesAreAddedRenamedDeletedAndCleared()
        {
            LibEditControl c = Open(MT.MT_Material);
            object box = Get(c, "toolStripTextBox名称");
            Select(c, Node(c, "光缆"));
            Click(c, "toolStripButton添加新类_Click");
            // An empty name is refused with a message and nothing is added.
            Assert.Equal("    请先输入新名称。\n新名称为空，无法添加！", m_msgs.Last());
            box.GetType().GetProperty("EditValue").SetValue(box, "尾纤");
            Click(c, "toolStripButton添加新类_Click");
            // The new sub-category belongs to the main category of the 光缆 node (1) and to library
            // 1.
            object id = Scalar("Select IID From T_材料小类表 Where 类别名称='尾纤' And 材料主类ID=1 And 材料库ID=1");
            TreeNode tn = Node(c, "尾纤");
            // The new node's Tag holds the new row's IID.
            Assert.Equal(id, tn.Tag);
            Select(c, tn);
            box.GetType().GetProperty("EditValue").SetValue(box, "跳纤");
            Click(c, "toolStripButton重命名_Click");
            Assert.Equal("跳纤", Scalar("Select 类别名称 From T_材料小类表 Where IID=" + id));
            // The deletion asks first, and the timer's default Yes confirms it.
            Click(c, "toolStripButton删除_Click");
            Assert.Equal("真的要删除当前小类:跳纤 吗？", m_msgs.Last());
            Assert.Null(Scalar("Select IID From T_材料小类表 Where IID=" + id));
            // a sub-category still holding entries stays
            Select(c, Node(c, "电缆").Nodes[0]);
            Click(c, "toolStripButton删除_Click");
            Assert.Equal("当前小类下还有材料存在，不能删除！", m_msgs.Last());
            // 清除 empties the entries shown in the editor's view.
            Click(c, "toolStripButton清除_Click");
            Assert.Empty(View(c));
            m_form.Dispose();

            c = Open(MT.MT_Device);
            box = Get(c, "toolStripTextBox名称");
            Select(c, c.LeftTreeView.Nodes[0]);
            box.GetType().GetProperty("EditValue").SetValue(box, "交换");
            // Device categories are added under the root node of the device tree.
            Click(c, "toolStripButton添加新类_Click");
            Assert.NotNull(Scalar("Select IID From T_设备类别表 Where 类别名称='交换' And 设备库ID=1"));
            Select(c, Node(c, "电源"));
            // S1 belongs to 电源, so that category cannot be deleted.
            Click(c, "toolStripButton删除_Click");
            Assert.Equal("当前小类下还有设备存在，不能删除！", m_msgs.Last());
        }

        [Fact]
        public void EntriesDraggedOntoATreeNodeMoveToItsCategory()
        {
            LibEditControl c = Open(MT.MT_Device);
            TreeNode to = Node(c, "传输");
            Select(c, c.LeftTreeView.Nodes[0]);
            // The data is stored under the full name of List<DataRow>, the format the tree's drag
            // handlers read.
            object data = new DataObject(typeof(List<DataRow>).FullName, new List<DataRow> { View(c)[0].Row });
            // DragEventArgs carries screen coordinates, so a point 2 pixels inside the target node
            // is converted to screen coordinates.
            System.Drawing.Point pt = c.LeftTreeView.PointToScreen(new System.Drawing.Point(to.Bounds.X + 2, to.Bounds.Y + 2));
            // DragOver runs first with Move allowed, and then DragDrop moves the dragged device.
            Call(c, "treeView1_DragOver", null, new DragEventArgs((IDataObject)data, 0, pt.X, pt.Y, DragDropEffects.Move, DragDropEffects.None));
            Call(c, "treeView1_DragDrop", null, new DragEventArgs((IDataObject)data, 0, pt.X, pt.Y, DragDropEffects.Move, DragDropEffects.Move));
            Click(Right(c), "Save_Click");
            // The saved device now has the target node's category IID.
            Assert.Equal(to.Tag, Scalar("Select 类别ID From Z_标准设备表 Where 编码='S1'"));
        }

        [Fact]
        public void DeviceSubItemsAndWorkListRationsAreKeptUnderTheirMasterRow()
        {
            LibEditControl c = Open(MT.MT_Device);
            RightEditBaseControl r = Right(c);
            // Adds a sub-item through the detail view's DataView for the focused device S1,
            // filling only its name.
            DataRowView sub = ((DataView)((DevExpress.XtraGrid.Views.Base.ColumnView)Get(r, "gridView2")).DataSource).AddNew();
            sub["名称"] = "整流模块";
            sub.EndEdit();
            Click(r, "Save_Click");
            // No quantity was typed, so the saved sub-item carries the default of 1.
            Assert.Equal(1m, Scalar("Select 数量 From Z_标准设备下级表 Where 主设备编码='S1' And 设备库ID=1 And 名称='整流模块'"));
            // a new device typed in, and its sub-items typed in its detail without leaving its row
            Select(c, Node(c, "电源"));
            DevExpress.XtraGrid.Views.Base.ColumnView master = (DevExpress.XtraGrid.Views.Base.ColumnView)((DevExpress.XtraGrid.GridControl)Get(r, "gridControl1")).MainView;
            DevExpress.XtraGrid.Views.Base.ColumnView detail = (DevExpress.XtraGrid.Views.Base.ColumnView)Get(r, "gridView2");
            // Index RowCount is the grid's new-item row. Once a name has been typed there, the new
            // row is at RowCount - 1, where its 编码 is typed.
            GridInput.Click(master, "名称", master.RowCount);
            GridInput.Type(master, "机架");
            GridInput.Click(master, "编码", master.RowCount - 1);
            GridInput.Type(master, "SB-11");
            foreach (string name in new[] { "模块甲", "模块乙" })
            {
                // Each sub-item is typed into the detail's new-item row and ended with Enter,
                // while the master row SB-11 stays focused.
                GridInput.Click(detail, "名称", detail.RowCount);
                GridInput.Type(detail, name, Keys.Enter);
            }
            Click(r, "Save_Click");
            // Like '模块_' matches 模块 plus exactly one character, so both 模块甲 and 模块乙 must be saved
            // under SB-11.
            Assert.Equal(2, Convert.ToInt32(Scalar("Select Count(*) From Z_标准设备下级表 Where 主设备编码='SB-11' And 名称 Like '模块_'")));
            m_form.Dispose();

            c = Open(MT.MT_WorkLoading);
            r = Right(c);
            DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)Get(r, "gridView2");
            DataView dv = (DataView)gv.DataSource;
            // The padded code checks that the spaces are trimmed before the ration is looked up.
            foreach (string code in new[] { " TX-002 ", "TX-001" })
            {
                DataRowView v = dv.AddNew();
                v["定额编号"] = code;
                v.EndEdit();
                // Values set through the DataRowView bypass the grid, so the grid's
                // CellValueChanged handler is raised by hand for the last row.
                Call(r, "gridView2_CellValueChanged", gv, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(dv.Count - 1, gv.Columns.ColumnByFieldName("定额编号"), code));
            }
            // The first ration is filled in from the library (name 乙, unit 个) and made the main
            // one, and the second one is not.
            Assert.Equal(new object[] { "TX-002", "乙", "个", true, false }, new[] { dv[0]["定额编号"], dv[0]["定额名称"], dv[0]["单位"], dv[0]["主定额"], dv[1]["主定额"] });
            dv[1]["主定额"] = true;
            // Marking the second row main must clear the first, so a list entry keeps one main
            // ration.
            Call(r, "gridView2_CellValueChanged", gv, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(1, gv.Columns.ColumnByFieldName("主定额"), true));
            Assert.Equal(false, dv[0]["主定额"]);
            dv[1]["定额编号"] = "TX-002";
            var e = new DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs(1);
            Call(r, "gridView2_ValidateRow", gv, e);
            // A ration code repeated under the same list entry is refused by row validation.
            Assert.Equal("一个工程量编码下不能有相同的定额编号，", e.ErrorText);
            dv[1]["定额编号"] = "TX-001";
            Click(r, "Save_Click");
            Assert.Equal(true, Scalar("Select 主定额 From Z_标准工程量清单定额表 Where 清单编码='Q1' And 定额编号='TX-001' And 工程量清单库ID=1"));
            Assert.Equal("成功保存！", m_msgs.Last());
        }

        private static void Set(object o, string name, object value)
        {
            o.GetType().GetProperty(name).SetValue(o, value);
        }

        /// <summary>A ration as the library reads it back (name and work days live in the encoded column).</summary>
        private static DataRow SavedRation(string code)
        {
            ((IDictionary)typeof(CommonTable).GetField("s_libTables", Any).GetValue(null)).Clear();
            // The cache is cleared so the row is read from the file rather than from the copy the
            // editor changed; Single requires exactly one ration with the code.
            return CommonTable.GetLibDataTable(ViewEnum.E_Ration, 1).Select("定额编号='" + code + "'").Single();
        }

        private static void Focus(RightEditBaseControl r, string code)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)Get(r, "gridView1");
            DataView dv = (DataView)Get(r, "m_dv");
            // Rations are keyed by 定额编号 and other entries by 编码. The view index found is used
            // directly as the grid's row handle.
            int i = Enumerable.Range(0, dv.Count).First(n => dv[n][dv.Table.Columns.Contains("定额编号") ? "定额编号" : "编码"].Equals(code));
            gv.FocusedRowHandle = i;
            gv.ClearSelection();
            gv.SelectRow(i);
        }

        [Fact]
        public void ANewRationIsMadeFromTheFocusedOneWithItsLinks()
        {
            // A null 规格型号 on C3 lets the linked-material grid be checked for showing it as empty
            // text.
            m_db.ExecuteNonQuery("Update Z_标准材料表 Set 规格型号=Null Where 编码='C3'");
            LibEditControl c = Open(MT.MT_Ration);
            RightEditBaseControl top = Right(c);
            Select(c, Node(c, "一节"));
            Focus(top, "TX-001");
            // One code is used per call of the dialog handler. TX-002 already exists and is
            // refused, so the dialog stays open and the next tick fills in TX'9. The second click
            // then makes TX-009 from TX'9.
            Queue<string> codes = new Queue<string>(new[] { "TX-002", "TX'9", "TX-009" });
            m_dialog = f =>
            {
                ((AddRationForm)f).ResultDataRow["定额编号"] = codes.Dequeue();
                // Checking 关联材料 makes the new ration copy the focused ration's material links.
                Set(Get(f, "checkEdit关联材料"), "Checked", true);
                ((Button)Get(f, "simpleButtonOK")).PerformClick();
            };
            Click(top, "toolStripButton参考新建定额_Click");
            // The refusal of TX-002 is the last message, because creating TX'9 showed none.
            Assert.Equal("定额编号:TX-002已存在，请重新输入！", m_msgs.Last());
            // a code holding a quote: its links show when it is focused (C3 drawn with no 规格型号), and a new ration from it takes them
            Focus(top, "TX'9");
            // The toolbar toggle is set down and its handler is called, which shows the focused
            // ration's links below.
            Set(Get(top, "toolStripButton查看关联信息"), "Down", true);
            Click(top, "查看关联信息_CheckedChanged");
            DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)Get(Get(Get(Get(c, "m_ctrlRight"), "attachControl材料"), "attachGridControl1"), "gridView1");
            Assert.Equal("C3", gv.GetDataRow(0)["编码"]);
            Assert.Equal("", GridInput.Text(gv, "规格型号", 0));
            Click(top, "toolStripButton参考新建定额_Click");
            Click(top, "Save_Click");
            Assert.Equal("成功保存！", m_msgs.Last());
            DataRow dr = SavedRation("TX-009");
            // TX-009 comes from TX'9, which came from TX-001, so it keeps the name 甲, section 1,
            // and the link of 2 C3.
            Assert.Equal(new object[] { "甲", 1 }, new[] { dr["条目名称"], dr["小节ID"] });
            Assert.Equal(2m, Scalar("Select 数量 From R_定额材料表 Where 定额编号='TX-009' And 编码='C3' And 定额库ID=1"));
        }

        [Fact]
        public void RationsArePastedFromTheClipboardIntoTheSection()
        {
            LibEditControl c = Open(MT.MT_Ration);
            RightEditBaseControl top = Right(c);
            Select(c, Node(c, "二节"));
            // Three lines are pasted. Only the first is a full row; 坏行 has too few fields, and
            // TX-202 has x where a number is expected. Only TX-201 is expected to be added.
            Clipboard.SetText("TX-201,吊线架设,千米条,1.5,2\r\n坏行\r\nTX-202,安装,个,x,1\r\n");
            Call(top, "On从剪贴板粘贴", null, null);
            // The pasted ration joins the selected section 二节 after TX-101.
            Assert.Equal(new[] { "TX-101", "TX-201" }, View(c).Cast<DataRowView>().Select(v => (string)v["定额编号"]));
            Click(top, "Save_Click");
            DataRow dr = SavedRation("TX-201");
            // 1.5 arrives as decimal work days, and 小节ID 2 comes from the section selected.
            Assert.Equal(new object[] { "吊线架设", "千米条", 1.5m, 2 }, new[] { dr["条目名称"], dr["单位"], dr["技工工日"], dr["小节ID"] });
        }

        [Fact]
        public void ResourceLinksOfARationAreAddedEditedMovedDeletedAndGrouped()
        {
            LibEditControl c = Open(MT.MT_Ration);
            RightEditBaseControl top = Right(c);
            RationControl rc = (RationControl)Get(c, "m_ctrlRight");
            Select(c, Node(c, "一节"));
            Focus(top, "TX-001");
            object down = Get(top, "toolStripButton查看关联信息");
            Set(down, "Down", true);
            Click(top, "查看关联信息_CheckedChanged");
            LibEditControl picker = (LibEditControl)Get(rc, "libEditControl材料");
            Func<string, DataRow> pick = code => View(picker).Cast<DataRowView>().First(v => v["编码"].Equals(code)).Row;
            // C3 is already linked to TX-001, so adding it again gives the single message, while
            // C1 and C2 are appended after the existing C3.
            foreach (string code in new[] { "C1", "C3", "C2" })
                Call(rc, "libEditControl材料_DblClickGridViewEvent", pick(code), EventArgs.Empty);
            Assert.Equal("该编码已加入关联!", m_msgs.Single());
            AttachControl ac = (AttachControl)Get(rc, "attachControl材料");
            object grid = Get(ac, "attachGridControl1");
            DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)Get(grid, "gridView1");
            Func<string> codes = () => string.Join(",", Enumerable.Range(0, gv.RowCount).Select(i => gv.GetDataRow(i)["编码"]));
            Assert.Equal("C3,C1,C2", codes());
            // Row 1 is C1, so its quantity and recovered amount are the values checked after
            // saving.
            gv.GetDataRow(1)["数量"] = 3m;
            gv.GetDataRow(1)["回收数量"] = 0.5m;
            // Moving the focused row 2 (C2) up one place gives C3,C2,C1.
            gv.FocusedRowHandle = 2;
            Call(Get(grid, "moveUpBottomControl1"), "simpleButton上移_Click", null, null);
            Assert.Equal("C3,C2,C1", codes());
            gv.FocusedRowHandle = 0;
            gv.ClearSelection();
            gv.SelectRow(0);
            ((ToolStripItem)Get(((DevExpress.XtraGrid.GridControl)Get(grid, "gridControl1")).EmbeddedNavigator.Buttons.Remove, "Item")).PerformClick();
            Assert.Equal("要删除吗?", m_msgs.Last());
            Assert.Equal("C2,C1", codes());
            // 设计定材料: the grouped links
            DevExpress.XtraTab.XtraTabControl tabs = (DevExpress.XtraTab.XtraTabControl)Get(rc, "xtraTabControl材料");
            // The 设计定材料 tab is selected, so the following picks go to the grouped links.
            tabs.SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Get(rc, "xtraTabPageX材料");
            foreach (string code in new[] { "C1", "C2", "C3" })
                Call(rc, "libEditControl材料_DblClickGridViewEvent", pick(code), EventArgs.Empty);
            // the three combined into one group, then each made a group of its own (单组)
            GroupControl grp = (GroupControl)((DevExpress.XtraTab.XtraTabControl)Get(Get(rc, "customSelControlX材料"), "xtraTabControl1")).SelectedTabPage.Controls[0];
            DevExpress.XtraGrid.Views.Grid.GridView xv = grp.groupGridControl1.MainGridView;
            Func<string> groups = () => string.Join(",", Enumerable.Range(0, xv.RowCount).Select(i => xv.GetDataRow(i)["组索引"]));
            // All three rows are selected before they are combined.
            Enumerable.Range(0, 3).ToList().ForEach(xv.SelectRow);
            Click(grp, "buttonCombine_Click");
            // Combining gives all selected rows the same 组索引, 1.
            Assert.Equal("1,1,1", groups());
            Click(grp, "buttonSingleGroup_Click");
            // 单组 then numbers each row as a group of its own, 1 to 3.
            Assert.Equal("1,2,3", groups());
            Click(top, "Save_Click");
            Assert.Equal("成功保存！", m_msgs.Last());
            Assert.Equal(3m, Scalar("Select 数量 From R_定额材料表 Where 定额编号='TX-001' And 编码='C1' And 定额库ID=1"));
            Assert.Equal(0.5m, Scalar("Select 回收数量 From R_定额材料表 Where 定额编号='TX-001' And 编码='C1'"));
            Assert.Null(Scalar("Select 编码 From R_定额材料表 Where 定额编号='TX-001' And 编码='C3'"));
            // The saved 索引 follows the move, so C2 must come before C1.
            Assert.True(Convert.ToInt32(Scalar("Select 索引 From R_定额材料表 Where 编码='C2'")) < Convert.ToInt32(Scalar("Select 索引 From R_定额材料表 Where 编码='C1'")));
            // The grouped link of C1 is saved in R_X定额材料表 with 类索引 1.
            Assert.Equal(1, Scalar("Select 类索引 From R_X定额材料表 Where 定额编号='TX-001' And 编码='C1' And 小节ID=1"));
            // shown again with the saved 设计定材料 rows, then another section
            Set(down, "Down", false);
            Click(top, "查看关联信息_CheckedChanged");
            Set(down, "Down", true);
            Click(top, "查看关联信息_CheckedChanged");
            // 二节 holds only TX-101, which has no links, so the link grid empties.
            Select(c, Node(c, "二节"));
            Assert.Equal("TX-101", View(c).Cast<DataRowView>().Single()["定额编号"]);
            Assert.Equal(0, gv.RowCount);
        }

        [Fact]
        public void RationsUsingAResourceAreListedOneTabPerRationLibrary()
        {
            // On a fresh file the second ration library gets IID 2, which the ration and link
            // below use.
            Insert("M_定额库名表 (名称,系统标志)", "他库", false);
            Insert("Z_标准定额表 (定额编号,定额库ID,小节ID,条目名称,单位)", "TY-1", 2, 0, "丁", "个");
            // TY-1 uses C3 only through a grouped link in R_X定额材料表.
            Insert("R_X定额材料表 (定额编号,小节ID,定额库ID,编码,数量,类索引,组索引)", "TY-1", 0, 2, "C3", 1, 1, 1);
            LibEditControl c = Open(MT.MT_Material);
            RightEditBaseControl r = Right(c);
            Focus(r, "C3");
            Click(r, "查看关联定额_Click");
            ShowAttachRationForm sarf = m_form.m_formShowAttachRation;
            Func<string[]> codes = () => ((DevExpress.XtraTab.XtraTabControl)Get(sarf, "tabControl1")).TabPages.Cast<DevExpress.XtraTab.XtraTabPage>()
                .Select(p => p.Text + ":" + string.Join(",", ((DataView)((DevExpress.XtraGrid.GridControl)p.Controls[0]).DataSource).Cast<DataRowView>().Select(v => v["定额编号"] + v["条目名称"].ToString()))).ToArray();
            Assert.True(sarf.Visible);
            // One tab for each ration library: the standard one lists TX-001 through its seeded
            // link, and 他库 lists TY-1 through its grouped link.
            Assert.Equal(new[] { "标准定额库:TX-001甲", "他库:TY-1丁" }, codes());
            // it follows the focused resource while shown
            Focus(r, "C1");
            // Focusing C1 refills the shown form: both tabs stay but list nothing, and the title
            // names C1.
            Assert.Equal(new[] { "标准定额库:", "他库:" }, codes());
            Assert.Equal("查看:C1 关联的定额", sarf.Text);
        }

        [Fact]
        public void HandbookChaptersAndSectionsAreRenamedAddedDeletedAndAnnotated()
        {
            LibEditControl c = Open(MT.MT_Ration);
            object hb = Get(Get(c, "m_ctrlRight"), "ration手册章节维护Control1");
            Action<string, string> text = (name, v) => ((Control)Get(hb, name)).Text = v;
            Select(c, Node(c, "第一册"));
            Click(hb, "simpleButton添加新册_Click");
            // An empty book name is refused.
            Assert.Equal("新册名为空，不能新建！", m_msgs.Last());
            text("textEdit手册名称", "第一册");
            Click(hb, "simpleButton添加新册_Click");
            // A name already used in the library is refused.
            Assert.Equal("该手册名称在库中已存在，不能添加！", m_msgs.Last());
            text("textEdit手册名称", "第二册");
            Click(hb, "simpleButton添加新册_Click");
            // The new book is stored as IID 2 in library 1 and appears as the second root node.
            Assert.Equal("第二册", Scalar("Select 名称 From T_定额手册名表 Where 定额库ID=1 And IID=2"));
            Assert.Equal("第二册", c.LeftTreeView.Nodes[1].Text);

            Select(c, Node(c, "第一章"));
            // An empty section name is refused.
            Click(hb, "simpleButton添加_Click");
            Assert.Equal("新名称为空，不能新建！", m_msgs.Last());
            text("textEdit新名称", "三节");
            Click(hb, "simpleButton添加_Click");
            // The new section is numbered after the two existing ones, so 节序号 is 3.
            Assert.Equal(3, Scalar("Select 节序号 From T_定额手册节表 Where 章ID=1 And 节名称='三节'"));
            Select(c, Node(c, "三节"));
            // With 三节 selected, 添加 adds subsections under it.
            foreach (string name in new[] { "甲目", "乙目" })
            {
                text("textEdit新名称", name);
                Click(hb, "simpleButton添加_Click");
            }
            text("textEdit名称", "");
            Click(hb, "simpleButton重命名_Click");
            Assert.Equal("新名称为空，不能重命名！", m_msgs.Last());
            text("textEdit名称", "叁节");
            Click(hb, "simpleButton重命名_Click");
            text("memoEdit备注", "注");
            Click(hb, "simpleButton保存备注_Click");
            Assert.Equal("备注保存成功！", m_msgs.Last());
            text("memoEdit工作内容", "开箱");
            Click(hb, "simpleButton保存工作内容_Click");
            Assert.Equal("工作内容保存成功！", m_msgs.Last());
            DataTable dt = m_db.GetDataTable("Select 节名称,备注,工作内容,数据1,数据3,数据4 From T_定额手册节表 Where 章ID=1 And 节序号=3");
            // Each plain column is followed by the encoded column it is restored from, so 节名称,
            // 工作内容 and 备注 are read back from 数据1, 数据3 and 数据4.
            CommonTable.RestoreOtherDataTable(dt, new[] { "节名称", "数据1", "工作内容", "数据3", "备注", "数据4" });
            Assert.Equal(new object[] { "叁节", "注", "开箱" }, new[] { dt.Rows[0]["节名称"], dt.Rows[0]["备注"], dt.Rows[0]["工作内容"] });
            // the row of each of its two subsections renamed with the section
            Assert.Equal(new[] { "叁节", "叁节" }, dt.Rows.Cast<DataRow>().Select(r => r["节名称"]));

            Select(c, Node(c, "一节"));
            // Deleting a section asks first, and the default Yes removes the section row, its
            // rations and their links.
            Click(hb, "simpleButton删除_Click");
            Assert.StartsWith("    如果删除一节", m_msgs.Last());
            Assert.Null(Scalar("Select 定额编号 From Z_标准定额表 Where 定额编号='TX-001'"));
            Assert.Null(Scalar("Select 编码 From R_定额材料表 Where 定额编号='TX-001'"));
            Assert.Null(Scalar("Select IID From T_定额手册节表 Where IID=1"));
        }

        [Fact]
        public void ThePickerLibraryIsRememberedPerRationLibrary()
        {
            // On a fresh file the system material library gets IID 2, which X9 below uses.
            Insert("M_材料库名表 (名称,系统标志)", "系统材料库", true);
            Insert("Z_标准材料表 (编码,材料库ID,小类ID,名称,单位,显示,主材)", "X9", 2, 1, "系统料", "个", true, true);
            LibEditControl c = Open(MT.MT_Ration);
            LibEditControl picker = (LibEditControl)Get(Get(c, "m_ctrlRight"), "libEditControl材料");
            RightEditBaseControl r = Right(picker);
            object combo = Get(r, "toolStripComboBoxLibName");
            // The combo's last item is the library just added.
            object item = ((IEnumerable)Get(Get(r, "repositoryItemComboBox2"), "Items")).Cast<object>().Last();
            Set(combo, "EditValue", item);
            // Switching the picker's library shows only X9, and the picker is not left in edit
            // mode.
            Assert.Equal(new[] { "X9" }, View(picker).Cast<DataRowView>().Select(v => (string)v["编码"]));
            Assert.False(r.IsEdit);
            // The choice is stored under a key naming ration library 1, so the value read back is
            // 2 rather than the fallback of 1.
            Assert.Equal(2, CommonTable.GetConfigIntValue("定额库1MT_Material", 1));
        }
    }
}
