/*
 * Tests CommonTable's cache, configuration and encoding helpers against a new Jet library file
 * that each test instance builds from the shipped schema. The file is installed as the static
 * FeeQuery.DBHelper, which CommonTable reads through. The class joins the "library database"
 * collection, so xUnit runs it one at a time with the other classes that share that static helper.
 * The constructor drops the cached ration and machine tables, so a table loaded from another
 * test's file is not reused.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using LANBERIO;
using LANBERIO.CommonTools;
using Xunit;

namespace ObviLix.Tests
{
    /// <summary>
    /// CommonTable's rules, on a library file made from the shipped schema.
    /// </summary>
    [Collection("library database")]
    public class CoreTests
    {
        public CoreTests()
        {
            // A new GUID for each instance gives every test its own file, because xUnit constructs
            // the class once per test.
            string file = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N") + ".mdb");
            DataFile.Create(file, DataFile.LibrarySchema);
            FeeQuery.DBHelper = new OleDbHelper(Utility.GetJetConnectionString(file));
            // Both cached library tables are cleared, so the first GetLibDataTable in a test reads
            // this test's file.
            CommonTable.ClearLibDataTable(ViewEnum.E_Ration, 1);
            CommonTable.ClearLibDataTable(ViewEnum.E_Machine, 1);
        }

        [Fact]
        public void GetLibDataTableKeepsOneTableUntilClearedUnderEitherName()
        {
            FeeQuery.DBHelper.ExecuteNonQuery("Insert Into Z_标准机械表 (编码,机械库ID,名称) Values ('J1',1,'机械')");
            DataTable dt = CommonTable.GetLibDataTable(ViewEnum.E_Machine, 1);
            // DataView.Find searches the view's sort key, so this relies on the cached table's
            // default view being sorted by 编码.
            Assert.Equal("机械", dt.DefaultView[dt.DefaultView.Find("J1")]["名称"]);
            // E_Machine and Machine must reach the same cache entry. The same object comes back
            // under the other name, and clearing under E_Machine makes the next Machine read load
            // a new table.
            Assert.Same(dt, CommonTable.GetLibDataTable(ViewEnum.Machine, 1));
            CommonTable.ClearLibDataTable(ViewEnum.E_Machine, 1);
            Assert.NotSame(dt, CommonTable.GetLibDataTable(ViewEnum.Machine, 1));
        }

        [Fact]
        public void ConfigValueIsReadBackAfterANewLoad()
        {
            CommonTable.SetConfigValue("定额库9MT_Material", 42);
            // Nulling the private static s_config field drops the configuration held in memory, so
            // the value has to be read back from the file.
            typeof(CommonTable).GetField("s_config", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Assert.Equal(42, CommonTable.GetConfigIntValue("定额库9MT_Material", 1));
        }

        [Fact]
        public void EncryptOtherTableThenRestoreOtherDataTableGivesThePlainTextBack()
        {
            FeeQuery.DBHelper.ExecuteNonQuery("Insert Into T_定额手册节表 (IID,章ID,节序号,小节序号,节名称,小节名称,工作内容,备注) Values (5,1,1,0,'节','','挖土','说明')");
            using (DbHelperTransHelper th = new DbHelperTransHelper(FeeQuery.DBHelper))
            {
                // The encoding runs inside a transaction scope, and setting UseCommit before the
                // scope is disposed makes it commit.
                CommonTable.EncryptOtherTable(th, "T_定额手册节表", " Where IID=5");
                th.UseCommit = true;
            }
            // Blanking the plain columns proves that the restore reads the encoded columns rather
            // than the original text.
            FeeQuery.DBHelper.ExecuteNonQuery("Update T_定额手册节表 Set 工作内容='',备注='' Where IID=5");
            using (DataTable dt = FeeQuery.DBHelper.GetDataTable("Select 备注,工作内容,数据3,数据4 From T_定额手册节表 Where IID=5"))
            {
                // The array lists each plain column followed by the encoded column it is restored
                // from, as the checks on 备注 (from 数据4) and 工作内容 (from 数据3) bear out.
                CommonTable.RestoreOtherDataTable(dt, new string[] { "备注", "数据4", "工作内容", "数据3" });
                Assert.Equal(new object[] { "说明", "挖土" }, new object[] { dt.Rows[0]["备注"], dt.Rows[0]["工作内容"] });
            }
        }

        [Fact]
        public void Check标准定额表ThenRestore标准定额表GivesThePlainValuesBack()
        {
            FeeQuery.DBHelper.ExecuteNonQuery("Insert Into Z_标准定额表 (定额编号,定额库ID,小节ID,条目名称,技工工日) Values ('A-1',1,0,'旧',1)");
            DataTable dt = CommonTable.GetLibDataTable(ViewEnum.E_Ration, 1);
            // The tab inside the name checks that a control character survives the packing into
            // 数据.
            dt.Rows[0]["条目名称"] = "挖\t土";
            dt.Rows[0]["技工工日"] = 2.5m;
            // Check标准定额表 packs the row's values into its 数据 column.
            CommonTable.Check标准定额表(dt);
            // The clone has the same columns but no rows, and only 数据 is copied into its new row.
            // Everything Restore标准定额表 fills must therefore come from 数据, while 普工工日, which was
            // never set, stays DBNull.
            DataTable copy = dt.Clone();
            copy.Rows.Add(copy.NewRow());
            copy.Rows[0]["数据"] = dt.Rows[0]["数据"];
            CommonTable.Restore标准定额表(copy);
            Assert.Equal(new object[] { "挖\t土", 2.5m, DBNull.Value }, new object[] { copy.Rows[0]["条目名称"], copy.Rows[0]["技工工日"], copy.Rows[0]["普工工日"] });
        }
    }
}
