// Stands in for the Jet OLE DB provider (System.Data.OleDb), which Mono lacks: a Jet connection string
// opens the SQLite file named by its Data Source (through Mono.Data.Sqlite); an Excel connection string
// reads the workbook's sheets (through NPOI) into tables named "<sheet>$".
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : DbConnection
    {
        private string m_strConnection;
        internal SqliteConnection m_con;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { m_strConnection = connectionString; }

        public override string ConnectionString { get { return m_strConnection; } set { m_strConnection = value; } }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return Convert.ToString(Builder()["Data Source"]); } }
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return m_con == null ? ConnectionState.Closed : ConnectionState.Open; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        private DbConnectionStringBuilder Builder()
        {
            return new DbConnectionStringBuilder { ConnectionString = m_strConnection };
        }

        public override void Open()
        {
            // Provider and all keys other than Data Source and Extended Properties are ignored.
            // Opening an already open connection replaces its SQLite connection instead of
            // throwing InvalidOperationException as OleDbConnection does.
            DbConnectionStringBuilder b = Builder();
            string file = Convert.ToString(b["Data Source"]);
            object ep;
            string props = b.TryGetValue("Extended Properties", out ep) ? Convert.ToString(ep) : "";
            if (!File.Exists(file))
                throw new FileNotFoundException("Could not find file '" + file + "'.", file);
            bool bExcel = props.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0;
            // A workbook is copied into an in-memory database, so inserts and updates never reach
            // the file, unlike with the Jet Excel driver.
            m_con = new SqliteConnection("Data Source=" + (bExcel ? ":memory:" : file));
            m_con.Open();
            if (bExcel)
                LoadWorkbook(file, props.Replace(" ", "").IndexOf("HDR=No", StringComparison.OrdinalIgnoreCase) < 0);
        }

        public override void Close()
        {
            if (m_con != null)
            {
                m_con.Dispose();
                m_con = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        public new OleDbTransaction BeginTransaction()
        {
            return (OleDbTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new OleDbTransaction(this, m_con.BeginTransaction());
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        /// <summary>
        /// Tables only: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE ("TABLE", "SYSTEM TABLE" for
        /// MSys*, "VIEW"); restrictions on TABLE_NAME and TABLE_TYPE compare without case, as Jet does.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables)
                throw new NotSupportedException(schema.ToString());
            // Only four of the Tables columns are built; TABLE_GUID, DESCRIPTION, TABLE_PROPID,
            // DATE_CREATED and DATE_MODIFIED are absent.
            DataTable dt = new DataTable("Tables");
            foreach (string col in new string[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
                dt.Columns.Add(col, typeof(string));
            using (SqliteCommand cmd = m_con.CreateCommand())
            {
                cmd.CommandText = "Select name,type From sqlite_master Where type In ('table','view') And name Not Like 'sqlite%' Order By name";
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        string name = r.GetString(0);
                        string type = r.GetString(1) == "view" ? "VIEW" : name.StartsWith("MSys", StringComparison.OrdinalIgnoreCase) ? "SYSTEM TABLE" : "TABLE";
                        if (Restricts(restrictions, 2, name) || Restricts(restrictions, 3, type))
                            continue;
                        dt.Rows.Add(null, null, name, type);
                    }
                }
            }
            return dt;
        }

        private static bool Restricts(object[] restrictions, int i, string value)
        {
            return restrictions != null && restrictions.Length > i && restrictions[i] != null
                && !string.Equals(restrictions[i].ToString(), value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each sheet becomes table "[name$]"; with HDR the first row names the columns (F1, F2... where
        /// empty), else all rows are data. A column whose cells are all numbers is Double, all Yes/No
        /// Boolean, otherwise text.
        /// </summary>
        private void LoadWorkbook(string file, bool bHDR)
        {
            IWorkbook wb;
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                wb = WorkbookFactory.Create(fs);
            for (int s = 0; s < wb.NumberOfSheets; s++)
            {
                ISheet sheet = wb.GetSheetAt(s);
                int nCols = 0;
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                    if (sheet.GetRow(r) != null) nCols = Math.Max(nCols, (int)sheet.GetRow(r).LastCellNum);
                int first = sheet.FirstRowNum + (bHDR ? 1 : 0);
                string[] names = new string[nCols];
                CellType[] types = new CellType[nCols];
                for (int c = 0; c < nCols; c++)
                {
                    object head = bHDR ? CellValue(sheet.GetRow(sheet.FirstRowNum), c, CellType.String) : null;
                    names[c] = head == null || head.ToString().Trim() == "" ? "F" + (c + 1) : head.ToString().Trim();
                    types[c] = CellType.Blank;
                    for (int r = first; r <= sheet.LastRowNum; r++)
                    {
                        ICell cell = sheet.GetRow(r) == null ? null : sheet.GetRow(r).GetCell(c);
                        CellType t = cell == null ? CellType.Blank : cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                        if (t == CellType.Blank || (t == CellType.String && cell.StringCellValue == "")) continue;
                        // Mixed cell types make the column TEXT, whereas the Jet Excel driver
                        // takes the most common type among the rows it samples and gives Null for
                        // cells of other types.
                        types[c] = types[c] == CellType.Blank || types[c] == t ? t : CellType.String;
                    }
                }
                string cols = "", marks = "";
                for (int c = 0; c < nCols; c++)
                {
                    cols += (c > 0 ? "," : "") + "[" + names[c] + "] " + (types[c] == CellType.Numeric ? "DOUBLE" : types[c] == CellType.Boolean ? "BIT" : "TEXT");
                    marks += (c > 0 ? "," : "") + "?";
                }
                using (SqliteCommand cmd = m_con.CreateCommand())
                {
                    cmd.CommandText = "Create Table [" + sheet.SheetName + "$] (" + cols + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Insert Into [" + sheet.SheetName + "$] Values (" + marks + ")";
                    for (int r = first; r <= sheet.LastRowNum && nCols > 0; r++)
                    {
                        if (sheet.GetRow(r) == null) continue;
                        cmd.Parameters.Clear();
                        for (int c = 0; c < nCols; c++)
                            cmd.Parameters.Add(new SqliteParameter { Value = CellValue(sheet.GetRow(r), c, types[c]) ?? DBNull.Value });
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        private static object CellValue(IRow row, int c, CellType type)
        {
            ICell cell = row == null ? null : row.GetCell(c);
            if (cell == null) return null;
            CellType t = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            // NPOI treats a date cell as numeric, so a date column becomes DOUBLE holding Excel's
            // serial day number, whereas the Jet Excel driver returns DateTime.
            if (t == CellType.Numeric) return type == CellType.Numeric ? (object)cell.NumericCellValue : cell.NumericCellValue.ToString();
            if (t == CellType.Boolean) return type == CellType.Boolean ? (object)cell.BooleanCellValue : cell.BooleanCellValue.ToString();
            if (t == CellType.String) return cell.StringCellValue;
            return null;
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        private OleDbConnection m_con;
        internal SqliteTransaction m_tr;

        internal OleDbTransaction(OleDbConnection con, SqliteTransaction tr)
        {
            m_con = con;
            m_tr = tr;
        }

        public new OleDbConnection Connection { get { return m_con; } }
        protected override DbConnection DbConnection { get { return m_con; } }
        public override IsolationLevel IsolationLevel { get { return m_tr.IsolationLevel; } }
        public override void Commit() { m_tr.Commit(); }
        public override void Rollback() { m_tr.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_tr.Dispose();
            base.Dispose(disposing);
        }
    }
}
