/*
 * Drives FeeManagerForm through its own tree and editors against a new library file for each test,
 * reaching private fields by reflection. A WinForms timer, started in the constructor, looks for
 * open message boxes every 200 ms. It notes each box's text in m_prompts and clicks the button
 * named by m_answer. Because the timer also ticks inside a modal box's message loop, a handler
 * that shows a box returns to the test once the box is answered. Each test opens the form, edits a
 * rate, saves and reopens it to check the stored value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANBERIO;
using LANBERIO.CommonTools;
using ObviLix.FeeManager;
using ObviLix.FeeManager.GD;
using Xunit;

namespace ObviLix.Tests
{
    /// <summary>
    /// The fee-rate manager on a library file made from the shipped schema, driven through its own handlers.
    /// </summary>
    [Collection("library database")]
    public class FeeManagerTests : IDisposable
    {
        /// <summary>
        /// Public and non-public instance members, so private designer fields of the form can be
        /// read.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "fee-" + Guid.NewGuid().ToString("N") + ".mdb");
        private readonly List<string> m_prompts = new List<string>();
        private readonly Timer m_timer = new Timer { Interval = 200 };
        /// <summary>
        /// The button the next message box is answered with; a box with no button of that text gets
        /// its last button.
        /// </summary>
        private DialogResult m_answer = DialogResult.OK;

        public FeeManagerTests()
        {
            DataFile.Create(m_file, DataFile.LibrarySchema);
            FeeQuery.DBHelper = new OleDbHelper(Utility.GetJetConnectionString(m_file));
            // Each message box is noted and answered with m_answer's button (else its last one). Mono's box
            // draws its text, kept in a field of its form.
            m_timer.Tick += delegate
            {
                // The list is copied first because clicking a button closes its box, which changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    m_prompts.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                    List<Button> buttons = f.Controls.OfType<Button>().ToList();
                    (buttons.FirstOrDefault(b => b.Text == m_answer.ToString()) ?? buttons.Last()).PerformClick();
                }
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
            // The connection is disposed before the file is deleted, so it no longer holds the
            // file open.
            FeeQuery.DBHelper.Dispose();
            File.Delete(m_file);
        }

        private static T Get<T>(object o, string name)
        {
            // Only the object's runtime type is searched, so a private field declared on a base
            // class is not found here.
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static TreeNode Find(TreeNodeCollection nodes, string tag)
        {
            foreach (TreeNode n in nodes)
            {
                // Searches depth first, parent before children. The cast to string throws for a
                // tag of any other type, so every node passed through must carry a string tag or
                // none.
                TreeNode r = (string)n.Tag == tag ? n : Find(n.Nodes, tag);
                if (r != null) return r;
            }
            return null;
        }

        /// <summary>Opens the manager (the broadcast-TV tree when gd), selects the node of tag and gives its editor.</summary>
        private static Control Open(bool gd, string tag, out FeeManagerForm form)
        {
            form = new FeeManagerForm(true);
            // The GD tree is copied from a temporary GDTreeViewControl into the form before it is
            // shown, then the source control is disposed.
            if (gd)
                using (GDTreeViewControl c = new GDTreeViewControl())
                    form.CopyTreeNodes(c.TreeView);
            form.Show();
            // Lets the form finish loading before a node is selected.
            Application.DoEvents();
            Select(form, tag);
            // The editor is whatever control the selection handler placed in m_ctrlRightFee for
            // that node.
            return Get<Control>(form, "m_ctrlRightFee");
        }

        private static void Select(FeeManagerForm form, string tag)
        {
            TreeView tv = Get<TreeView>(form, "treeViewLeft");
            // Setting SelectedNode raises the selection handlers. DoEvents then lets them swap the
            // editor, and lets any save prompt be answered by the timer.
            tv.SelectedNode = Find(tv.Nodes, tag);
            Application.DoEvents();
        }

        private void SaveAndClose(FeeManagerForm form)
        {
            // PerformClick is reached by reflection because the button is only known here as a
            // Control.
            Get<Control>(form, "simpleButtonSave").GetType().GetMethod("PerformClick").Invoke(Get<Control>(form, "simpleButtonSave"), null);
            // The save shows a box that the timer answers, so its text is the last prompt noted.
            Assert.Equal("成功保存！", m_prompts.Last());
            form.Close();
            form.Dispose();
        }

        private static object Value(Control editor, string name)
        {
            return Get<DevExpress.XtraEditors.TextEdit>(editor, name).EditValue;
        }

        [Fact]
        public void RateChangedIn材料费IsSavedAndShownAgain()
        {
            FeeManagerForm form;
            Control ed = Open(false, "材料费Control", out form);
            // The editor shows the stored fraction 0.001, but the typed text is read as a
            // percentage. Typing 0.25 stores 0.25 / 100 = 0.0025, which the reopened form must
            // show.
            Assert.Equal(0.001m, Value(ed, "textEdit材料运输保险费"));
            Get<DevExpress.XtraEditors.TextEdit>(ed, "textEdit材料运输保险费").Text = "0.25";
            SaveAndClose(form);

            ed = Open(false, "材料费Control", out form);
            Assert.Equal(0.0025m, Value(ed, "textEdit材料运输保险费"));
            form.Dispose();
        }

        [Fact]
        public void GdTreeOpensItsEditorWhoseChangedRateIsSavedAndShownAgain()
        {
            FeeManagerForm form;
            Control ed = Open(true, "GD.临时设施费Control", out form);
            Assert.IsType<临时设施费Control>(ed);
            // Same percentage rule on the GD tree: 0.05 is shown, and typing 6 stores 6 / 100 =
            // 0.06.
            Assert.Equal(0.05m, Value(ed, "textEdit费率"));
            Get<DevExpress.XtraEditors.TextEdit>(ed, "textEdit费率").Text = "6";
            SaveAndClose(form);

            ed = Open(true, "GD.临时设施费Control", out form);
            Assert.Equal(0.06m, Value(ed, "textEdit费率"));
            form.Dispose();
        }

        [Fact]
        public void SwitchingWithAnUnsavedChangeAsksAndNoKeepsTheStoredRate()
        {
            FeeManagerForm form;
            // Moving between nodes with nothing changed must not ask anything.
            Control ed = Open(true, "GD.人工费Control", out form);
            Select(form, "GD.规费Control");
            Assert.Empty(m_prompts);

            Select(form, "GD.人工费Control");
            // The rate is changed in the editor that the reselection created, fetched anew because
            // the old one was replaced.
            Get<DevExpress.XtraEditors.TextEdit>(Get<Control>(form, "m_ctrlRightFee"), "textEdit技工费费率").Text = "60";
            // No is the answer to the save question that the next switch is expected to raise.
            m_answer = DialogResult.No;
            Select(form, "GD.规费Control");
            // Exactly one prompt, the save question; after No the switch still takes place and the
            // stored 技工费 rate stays at 48.
            Assert.Equal(new[] { "当前有修改，是否保存?" }, m_prompts);
            Assert.IsType<规费Control>(Get<Control>(form, "m_ctrlRightFee"));
            Assert.Equal(48m, FeeQuery.DBHelper.ExecuteScalar("Select 费率值 From S_费率表 Where 名称='技工费'"));
            form.Dispose();
        }
    }
}
