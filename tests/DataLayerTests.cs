/*
 * Tests the OleDb data layer directly on Jet files. It covers OleDbCommandGenerator writing a
 * DataTable's inserts, updates and deletes, DbHelperTransHelper scopes committing, rolling back
 * and nesting, schema-table lookups, an Excel sheet read through OleDb, and the seed data of the
 * shipped library schema. Each test instance gets its own temporary .mdb path. NewLibrary creates
 * that file and opens a helper on it, and Dispose deletes it after the test.
 */
using System;
using System.Data;
using System.IO;
using LANBERIO;
using LANBERIO.CommonTools;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace ObviLix.Tests
{
    public class DataLayerTests : IDisposable
    {
        // OleDbSchemaGuid.Tables (the type is also in System.Data, so it is not named here)
        private static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets a fresh path, which Dispose
        /// removes.
        /// </summary>
        private readonly string m_path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");

        public void Dispose()
        {
            File.Delete(m_path);
        }

        private OleDbHelper NewLibrary()
        {
            // Creates the library file from the shipped schema at m_path; the caller owns and
            // disposes the helper returned.
            DataFile.Create(m_path, DataFile.LibrarySchema);
            return new OleDbHelper(Utility.GetJetConnectionString(m_path));
        }

        [Fact]
        public void GeneratorInsertsUpdatesAndDeletesInCommittedScope()
        {
            using (OleDbHelper h = NewLibrary())
            {
                // The always-false condition returns no rows but the full column set, giving an
                // empty table shaped like T_设备类别表.
                DataTable dt = h.GetDataTable("Select * From T_设备类别表 Where 1=2");
                dt.TableName = "T_设备类别表";
                // -1 is only a placeholder IID. After the insert the generator is expected to
                // write the identity assigned by the database into the row, which the next
                // assertion checks.
                DataRow dr = dt.Rows.Add(-1, "泵", 1);
                using (DbHelperTransHelper hh = new DbHelperTransHelper(h))
                using (OleDbCommandGenerator g = new OleDbCommandGenerator(dt))
                {
                    g.AutoIncField = "IID";
                    // With IID as both the autoincrement and the key field, the later update and
                    // delete find the row by the IID written back from the insert.
                    g.SetAutoIncFieldAsPKField();
                    g.Execute(hh.OleDbTransaction, true, true, false);
                    Assert.Equal(h.ExecuteScalar("Select Max(IID) From T_设备类别表"), dr["IID"]);
                    dr["类别名称"] = "阀";
                    g.Execute(hh.OleDbTransaction, true);
                    Assert.Equal("阀", h.ExecuteScalar("Select 类别名称 From T_设备类别表 Where IID=" + dr["IID"]));
                    DataRow dr2 = dt.Rows.Add(-2, "管", 1);
                    // This overload writes one given row with an explicit state on the scope's own
                    // connection and transaction, so 管 is inserted without the other pending rows.
                    g.Execute(dr2, hh.DbHelper.Connection, hh.DbHelper.Transaction, true, true, DataRowState.Added);
                    // Delete only marks the row, and the next Execute turns that mark into a
                    // Delete statement by key.
                    dr.Delete();
                    g.Execute(hh.OleDbTransaction, true);
                    // Without this the scope rolls back on dispose, as the next test shows, and
                    // nothing of the above would reach the file.
                    hh.UseCommit = true;
                }
            }
            // A new helper reads the committed state: 泵 was renamed 阀 and then deleted, so only 管
            // is left.
            using (OleDbHelper h = new OleDbHelper(Utility.GetJetConnectionString(m_path)))
            using (DataTable dt = h.GetDataTable("Select 类别名称 From T_设备类别表"))
            {
                Assert.Equal(new object[] { "管" }, dt.Rows[0].ItemArray);
                Assert.Equal(1, dt.Rows.Count);
            }
        }

        [Fact]
        public void ScopeWithoutUseCommitRollsBackAndNestedScopeJoinsIt()
        {
            using (OleDbHelper h = NewLibrary())
            {
                using (DbHelperTransHelper outer = new DbHelperTransHelper(h))
                {
                    using (DbHelperTransHelper inner = new DbHelperTransHelper(h))
                    {
                        // A second scope on the same helper joins the open transaction rather than
                        // starting its own.
                        Assert.Same(outer.OleDbTransaction, inner.OleDbTransaction);
                        inner.DbHelper.ExecuteNonQuery("Insert Into T_工程量清单类别表 (类别名称) Values ('A')");
                        // The inner scope's UseCommit does not commit by itself. The row is
                        // visible only inside the outer transaction, which is still open.
                        inner.UseCommit = true;
                    }
                    Assert.Equal(1, h.ExecuteScalar("Select Count(*) From T_工程量清单类别表"));
                }
                // The outer scope ends without UseCommit, so everything is rolled back, the inner
                // insert included, and the helper is left with no transaction.
                Assert.Null(h.Transaction);
                Assert.Equal(0, h.ExecuteScalar("Select Count(*) From T_工程量清单类别表"));
            }
        }

        [Fact]
        public void SchemaTableFindsTableMadeBySelectIntoUntilDropped()
        {
            using (OleDbHelper h = NewLibrary())
            using (DbHelperTransHelper hh = new DbHelperTransHelper(h))
            {
                // The restrictions are catalog, schema, table name and table type. The name is
                // given as A_temp although the table is made as A_Temp, so the lookup is expected
                // to ignore case and report the name as created.
                object[] restrictions = { null, null, "A_temp", "TABLE" };
                // SELECT INTO creates A_Temp inside the scope's transaction. The schema query goes
                // through the same connection, so it sees the table before any commit.
                hh.DbHelper.ExecuteNonQuery("Select A.定额编号,A.小节ID Into A_Temp From Z_标准定额表 A,T_定额手册节表 B Where A.小节ID=B.IID");
                using (DataTable dt = h.Connection.GetOleDbSchemaTable(Tables, restrictions))
                    Assert.Equal("A_Temp", dt.Rows[0]["TABLE_NAME"]);
                // After the drop, the same restricted lookup must find no table.
                hh.DbHelper.ExecuteNonQuery("Drop Table A_temp");
                using (DataTable dt = h.Connection.GetOleDbSchemaTable(Tables, restrictions))
                    Assert.Equal(0, dt.Rows.Count);
            }
        }

        [Fact]
        public void ExcelSheetHeaderRowGivesColumns()
        {
            // The workbook goes beside the .mdb under the same GUID name, and the finally block
            // deletes it.
            string xls = Path.ChangeExtension(m_path, ".xls");
            IWorkbook wb = new HSSFWorkbook();
            ISheet sheet = wb.CreateSheet("材料");
            // Row 0 holds the headers 编码 and 本地价, and row 1 holds one data row, C01 and 2.5.
            sheet.CreateRow(0).CreateCell(0).SetCellValue("编码");
            sheet.GetRow(0).CreateCell(1).SetCellValue("本地价");
            sheet.CreateRow(1).CreateCell(0).SetCellValue("C01");
            sheet.GetRow(1).CreateCell(1).SetCellValue(2.5);
            using (FileStream fs = File.Create(xls))
                wb.Write(fs);
            try
            {
                using (OleDbHelper h = new OleDbHelper(Utility.GetExcelConnectionString(xls, true, false, false)))
                {
                    // Excel sheets are listed as tables whose names end in $, so the sheet 材料
                    // appears as 材料$.
                    using (DataTable dt = h.Connection.GetOleDbSchemaTable(Tables, new object[] { null, null, null, "TABLE" }))
                        Assert.Equal("材料$", dt.Rows[0]["TABLE_NAME"]);
                    // The always-false condition yields the header row's columns with no data
                    // rows.
                    using (DataTable dt = h.GetDataTable("Select * From [材料$] Where 1=-1"))
                        Assert.True(dt.Columns.Contains("编码") && dt.Columns.Contains("本地价") && dt.Rows.Count == 0);
                    using (DataTable dt = h.GetDataTable("Select * From [材料$]"))
                        Assert.Equal(new object[] { "C01", 2.5 }, dt.Rows[0].ItemArray);
                }
            }
            finally
            {
                File.Delete(xls);
            }
        }

        [Fact]
        public void DataFileFromShippedSchemaReadsSeedRowsWithJetTypes()
        {
            // Creates the file and closes its helper at once, so the reads below go through a
            // fresh connection.
            NewLibrary().Dispose();
            using (OleDbHelper h = new OleDbHelper(Utility.GetJetConnectionString(m_path)))
            {
                using (DataTable dt = h.GetDataTable("Select * From M_定额库名表 Order By IID"))
                {
                    Assert.Equal(1, dt.Rows[0]["IID"]);
                    Assert.Equal(false, dt.Rows[0]["系统标志"]);
                }
                // The seeded password is stored as the Base64 of the literal's bytes in the system
                // default encoding.
                Assert.Equal(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("888888")), h.ExecuteScalar("Select 密码 From B_密码表 Where IID=1"));
                // 费率值 must come back as decimal, the type the fee code reads rates as.
                Assert.IsType<decimal>(h.ExecuteScalar("Select 费率值 From S_费率表 Where 费率库ID=1 And 名称='材料运输保险费'"));
                Assert.Equal(6, h.ExecuteScalar("Select Count(*) From T_材料主类表"));
                // Runs the stored query with the argument 1 through GetDataTable; its IID column
                // must arrive as int.
                using (DataTable dt = h.GetDataTable("Exec sp_Get清单定额 1"))
                    Assert.True(dt.Columns.Contains("定额名称") && dt.Columns["IID"].DataType == typeof(int));
            }
        }
    }
}
