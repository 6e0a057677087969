/*
 * Exercises the shared helpers in Utility, OleDbHelper, DataRowDataEquals, ToolStripItemHelper and
 * Win7Tools.InterfaceHelper, one call at a time. ProbeForm records which constructor built it in
 * Made and itself in Last, so a test can tell which overload reflection picked and whether a
 * dialog ran. Timer-driven behaviour is awaited with Within, which pumps the message loop. The
 * registry tests point Mono at a temporary store through RegistryStore, whose initializer must run
 * before any registry call. StartTests reuses RegistryStore and RunEmptyProgram to set up the same
 * environment.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANBERIO;
using LANBERIO.CommonTools;
using Microsoft.Win32;
using Xunit;

namespace ObviLix.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Each constructor stamps Made with a tag for its overload and stores the new instance in
        /// Last. The int overload throws on a negative value, which is how the Abort test gets a
        /// failing constructor.
        /// </summary>
        public class ProbeForm : Form
        {
            public static ProbeForm Last;
            public readonly string Made;
            public ProbeForm() { Made = "none"; Last = this; }
            public ProbeForm(string s) { Made = "string " + s; Last = this; }
            public ProbeForm(int n)
            {
                if (n < 0) throw new InvalidOperationException("bad");
                Made = "int"; Last = this;
                // Setting DialogResult on a modal form ends ShowDialog, so the dialog closes
                // itself with OK as soon as it appears.
                Shown += (o, e) => { DialogResult = DialogResult.OK; };
            }
        }

        [Fact]
        public void JetConnectionStringTakesFileAndTurnsNullPasswordIntoEmpty()
        {
            string s = Utility.GetJetConnectionString("a.mdb", null);
            Assert.Contains("Data Source=a.mdb;", s);
            Assert.Contains("Jet OLEDB:Database Password=;", s);
            Assert.Contains("Jet OLEDB:Database Password=pw;", Utility.GetJetConnectionString("a.mdb", "pw"));
            string file = Path.GetTempFileName();
            try
            {
                // The round trip shows the built string opens a real connection: a Jet Long column
                // reads back as an Int32 equal to 7.
                using (var db = new OleDbHelper(Utility.GetJetConnectionString(file, null)))
                {
                    db.ExecuteNonQuery("Create Table T (A Long)");
                    db.ExecuteNonQuery("Insert Into T (A) Values (7)");
                    Assert.Equal(7, db.ExecuteScalar("Select A From T"));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ShowDialogHasParameterDisposesItsFormAndGivesAbortOnAFailingConstructor()
        {
            Form seen = null;
            // The argument 1 selects the int constructor, and the callback receives the form,
            // which must already be disposed once the call returns.
            Assert.Equal(DialogResult.OK, Utility.ShowDialogHasParameter(null, typeof(ProbeForm), (f, r) => seen = f, 1));
            Assert.True(seen.IsDisposed);

            // Mono's message box is a form; the reported failure's box is closed when it shows.
            var timer = new Timer { Interval = 300 };
            // Every 300 ms any open form whose type is nested in MessageBox is closed. ToList
            // snapshots OpenForms so that closing a form does not change the collection being
            // enumerated.
            timer.Tick += (o, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList()) f.Close(); };
            timer.Start();
            try
            {
                // The constructor throws for -1, and the call reports the failure and returns
                // Abort instead of letting the exception through.
                Assert.Equal(DialogResult.Abort, Utility.ShowDialogHasParameter(null, typeof(ProbeForm), -1));
            }
            finally
            {
                // Disposing stops the timer so it does not keep closing boxes in later tests.
                timer.Dispose();
            }
        }

        [Fact]
        public void CreateObjectPicksTheConstructorByItsArguments()
        {
            // Each argument's type picks the overload: a string gives "string x" and an int gives
            // "int", while InitialData with no arguments uses the parameterless constructor.
            Assert.Equal("string x", ((ProbeForm)Utility.CreateObject(typeof(ProbeForm), "x")).Made);
            Assert.Equal("int", ((ProbeForm)Utility.CreateObject(typeof(ProbeForm), 2)).Made);
            Assert.Equal("none", ((ProbeForm)Utility.InitialData(typeof(ProbeForm))).Made);
        }

        [Fact]
        public void LicenceProbesRefuse()
        {
            // PrepareTable3Info throws a plain Exception with this exact message, and the other
            // probes report false or an empty string.
            Assert.Equal("无法做某些表!", Assert.Throws<Exception>(() => Utility.PrepareTable3Info(null)).Message);
            Assert.False(Utility.FindAuth);
            Assert.False(Utility.CheckModule());
            Assert.Equal("", Utility.UserInfo);
        }

        [Fact]
        public void IsDataTableModifiedSeesAddedModifiedAndDeletedRows()
        {
            var dt = new DataTable();
            dt.Columns.Add("a", typeof(int));
            dt.Rows.Add(1);
            dt.Rows.Add(2);
            // Two freshly added rows count as changes. AcceptChanges marks them Unchanged, after
            // which an edit and then a deletion each turn the result back to true.
            Assert.True(Utility.IsDataTableModified(dt));
            dt.AcceptChanges();
            Assert.False(Utility.IsDataTableModified(dt));
            dt.Rows[0]["a"] = 3;
            Assert.True(Utility.IsDataTableModified(dt));
            dt.AcceptChanges();
            // A deleted row stays in Rows with state Deleted, so it still counts as a change.
            dt.Rows[1].Delete();
            Assert.True(Utility.IsDataTableModified(dt));
        }

        [Fact]
        public void DataRowDataEqualsShowsItsDisplayFieldAndEqualsByItsValueField()
        {
            var dt = new DataTable();
            dt.Columns.Add("IID", typeof(int));
            dt.Columns.Add("名称", typeof(string));
            DataRow r1 = dt.Rows.Add(1, "甲"), r2 = dt.Rows.Add(2, "乙");
            // Built from r1 with the value read as Int32 from IID and the text from 名称. ToString
            // shows the text, while Equals compares the value, whether against a raw int or
            // another item.
            var item = new DataRowDataEquals(r1, TypeCode.Int32, "IID", "名称");
            Assert.Equal("甲", item.ToString());
            Assert.Equal(1, item.Value);
            Assert.True(item.Equals(1));
            Assert.False(item.Equals(2));
            Assert.True(item.Equals(new DataRowDataEquals(r1, TypeCode.Int32, "IID", "名称")));
            Assert.False(item.Equals(new DataRowDataEquals(r2, TypeCode.Int32, "IID", "名称")));
        }

        [Fact]
        public void ToolStripItemHelperRunsTheClickHandlerAndDisablesThroughTheUpdateHandler()
        {
            var helper = new ToolStripItemHelper();
            var item = new ToolStripButton("保存");
            var other = new ToolStripButton("保存");
            int clicks = 0;
            // The update handler for item always answers false and the one for other true.
            // PerformClick on item runs only its own click handler, so clicks ends at 1, not 11.
            helper.Add(item, t => false, t => clicks++);
            helper.Add(other, t => true, t => clicks += 10);
            item.PerformClick();
            Assert.Equal(1, clicks);
            // One update pass sets each item's Enabled from its own handler's result.
            helper.PerformUpdate();
            Assert.False(item.Enabled);
            Assert.True(other.Enabled);
            // the pass leaves the helper unlocked for another thread
            Assert.True(System.Threading.Tasks.Task.Run(() => System.Threading.Monitor.TryEnter(helper)).Result);
        }

        [Fact]
        public void ToolStripItemHelperKeepsUpdatingRunsTheClockAndHintsAMenuItemByItsCaption()
        {
            var status = new ToolStripStatusLabel();
            var time = new ToolStripStatusLabel();
            bool modified = false;
            // With UseAutoUpdate the handlers are re-evaluated in the background, and
            // UpdateDateTimeOn状态条 keeps rewriting the time label. Changes are therefore awaited
            // with Within rather than checked at once.
            var helper = new ToolStripItemHelper { ToolStripItem状态 = status, ToolStripItem时间 = time, UseAutoUpdate = true, UpdateDateTimeOn状态条 = true };
            var save = new ToolStripMenuItem("保存(&S)");
            helper.Add(save, item => modified, item => { });
            Assert.True(helper.UseAutoUpdate);
            string shown = time.Text;
            Assert.True(Within(() => !save.Enabled));
            modified = true;
            Assert.True(Within(() => save.Enabled));
            Assert.True(Within(() => time.Text != shown));
            // OnMouseEnter is protected, so it is raised by reflection, and the hint shown in
            // status drops the (&S) accelerator from the caption.
            typeof(ToolStripItem).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(save, new object[] { EventArgs.Empty });
            Assert.Equal("保存", status.Text);
            // Both switches are turned off so the background updating stops before the next test.
            helper.UseAutoUpdate = helper.UpdateDateTimeOn状态条 = false;
        }

        // Runs the message loop for up to a second, until done
        private static bool Within(Func<bool> done)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 1000)
            {
                // DoEvents lets timer ticks and other queued messages run on this thread while
                // waiting.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // done is checked once more after the loop so that a condition met during the last
            // sleep still counts.
            return done();
        }

        // The test host's domain has no entry assembly; InterfaceHelper reads the program folder from
        // it, so an empty program is run in this domain first (the runtime then takes it as the entry).
        internal static void RunEmptyProgram(string folder)
        {
            Directory.CreateDirectory(folder);
            var name = new AssemblyName("EmptyProgram");
            // Save access writes the assembly into folder so that ExecuteAssembly can load it from
            // disk.
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, System.Reflection.Emit.AssemblyBuilderAccess.Save, folder);
            var tb = ab.DefineDynamicModule("EmptyProgram", "EmptyProgram.exe").DefineType("P");
            var main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            // Main only returns, so running it does nothing beyond establishing the entry
            // assembly.
            main.GetILGenerator().Emit(System.Reflection.Emit.OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("EmptyProgram.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "EmptyProgram.exe"));
        }

        // Mono reads MONO_REGISTRY_PATH once, at the first registry call: one temporary store serves every test.
        internal static readonly string RegistryStore = UseTestRegistry();

        static string UseTestRegistry()
        {
            // A new folder name per run keeps the tests from reading a store left behind by an
            // earlier run.
            string store = Path.Combine(Path.GetTempPath(), "obvilix-reg-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", store);
            return store;
        }

        [Fact]
        public void InitalRegistersTheExtensionOnceAndAddToRecentWaitsForIt()
        {
            string store = RegistryStore;
            if (Assembly.GetEntryAssembly() == null)
                RunEmptyProgram(store);
            var helper = new Win7Tools.InterfaceHelper();
            FieldInfo jumpList = typeof(Win7Tools.InterfaceHelper).GetField("jumpList", BindingFlags.NonPublic | BindingFlags.Instance);
            // AddToRecent before Inital leaves the private jumpList field null.
            helper.AddToRecent("a.prj");
            Assert.Null(jumpList.GetValue(helper));

            // The extension starts out bound to another type. After Inital its default value is
            // gone and GARLETORBudget3000 is listed under OpenWithProgIds.
            using (RegistryKey k = Registry.ClassesRoot.CreateSubKey(".obvtest"))
                k.SetValue("", "Other.Document");
            helper.Inital(".obvtest");
            // The store folder gains ClassesRoot, showing the writes went to the temporary
            // registry.
            Assert.True(Directory.Exists(Path.Combine(store, "ClassesRoot")));
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(".obvtest"))
                Assert.Null(k.GetValue(""));
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(@".obvtest\OpenWithProgIds"))
                Assert.Equal("", k.GetValue("GARLETORBudget3000"));
            string folder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(@"GARLETORBudget3000\shell\Open\Command", true))
            {
                // The open command quotes the executable in the entry assembly's folder and passes
                // the opened file as %1.
                Assert.Equal("\"" + folder + "\\GARLETORBudgetLeader.exe\" \"%1\"", k.GetValue(""));
                // The command is overwritten and a new helper calls Inital again, which shows that
                // an existing registration is left as it is.
                k.SetValue("", "kept");
            }
            new Win7Tools.InterfaceHelper().Inital(".obvtest");
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(@"GARLETORBudget3000\shell\Open\Command"))
                Assert.Equal("kept", k.GetValue(""));

            // Once Inital has run, AddToRecent fills the jump list, and only b.prj appears in it
            // because a.prj was added before the list existed.
            helper.AddToRecent("b.prj");
            object list = jumpList.GetValue(helper);
            var recent = (System.Collections.Generic.List<string>)list.GetType().GetField("m_recent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            Assert.Equal(new[] { "b.prj" }, recent);
        }
    }
}
