// Stands in for the Jet OLE DB provider (System.Data.OleDb), which Mono lacks: commands take the Access
// SQL the program sends and run it on SQLite, translating what SQLite says otherwise: Select ... Into,
// @@IDENTITY, Counter/AutoIncrement columns, Create Procedure / Exec of saved queries, and
// Set IDENTITY_INSERT (accepted and ignored: explicit values go into an AutoNumber anyway).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private const RegexOptions RO = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private OleDbConnection m_con;
        private OleDbTransaction m_tr;
        private SqliteCommand m_cmd = new SqliteCommand();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            m_con = connection;
        }

        public override string CommandText { get; set; }
        /// <summary>
        /// This value starts at 0 and is never passed to the SQLite command, while OleDbCommand
        /// defaults to 30 seconds and applies the value.
        /// </summary>
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// This value is never read, so CommandText runs as given whatever it is set to, unlike
        /// OleDbCommand, which handles StoredProcedure and TableDirect differently.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public new OleDbConnection Connection { get { return m_con; } set { m_con = value; } }
        public new OleDbTransaction Transaction { get { return m_tr; } set { m_tr = value; } }
        protected override DbConnection DbConnection { get { return m_con; } set { m_con = (OleDbConnection)value; } }
        protected override DbTransaction DbTransaction { get { return m_tr; } set { m_tr = (OleDbTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return m_cmd.Parameters; } }
        /// <summary>
        /// This gives a SqliteParameter, not an OleDbParameter.
        /// </summary>
        protected override DbParameter CreateDbParameter() { return m_cmd.CreateParameter(); }
        public override void Cancel() { m_cmd.Cancel(); }
        public override void Prepare() { }

        public override int ExecuteNonQuery()
        {
            return Translate() ? m_cmd.ExecuteNonQuery() : 0;
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader r = ExecuteReader())
                return r.Read() ? r.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (!Translate())
                m_cmd.CommandText = "Select 0 Where 0";
            return new OleDbDataReader(m_cmd.ExecuteReader(behavior));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_cmd.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Puts the SQLite form of CommandText into the inner command; false when nothing is to run.</summary>
        private bool Translate()
        {
            if (m_con == null || m_con.m_con == null)
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized or is closed.");
            m_cmd.Connection = m_con.m_con;
            // A null Transaction is accepted even while the connection has an open transaction,
            // whereas OleDbCommand throws InvalidOperationException in that case.
            m_cmd.Transaction = m_tr == null ? null : m_tr.m_tr;
            string sql = CommandText.Trim().TrimEnd(';');
            if (Regex.IsMatch(sql, @"^Set\s+IDENTITY_INSERT\s", RO))
                return false;
            Match m = Regex.Match(sql, @"^Create\s+Proc(edure)?\s+(\S+)\s*\((.*?)\)\s*As\s+(.*)$", RO);
            if (m.Success)
            {
                using (SqliteCommand cmd = new SqliteCommand("Create Table If Not Exists MSysProcedures (Name TEXT(64) Primary Key, Params MEMO, SQL MEMO)", m_con.m_con, m_cmd.Transaction))
                {
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Insert Into MSysProcedures (Name,Params,SQL) Values (?,?,?)";
                    cmd.Parameters.Add(new SqliteParameter { Value = m.Groups[2].Value });
                    cmd.Parameters.Add(new SqliteParameter { Value = Regex.Replace(m.Groups[3].Value, @"\s*(\[[^\]]*\]|\S+)[^,]*(,|$)", "$1$2") });
                    cmd.Parameters.Add(new SqliteParameter { Value = m.Groups[4].Value });
                    cmd.ExecuteNonQuery();
                }
                return false;
            }
            m = Regex.Match(sql, @"^Exec(ute)?\s+(\S+)\s*(.*)$", RO);
            if (m.Success)
                sql = SavedQuery(m.Groups[2].Value, m.Groups[3].Value);
            m = Regex.Match(sql, @"^Select\s+(.*?)\s+Into\s+(\[[^\]]+\]|\S+)\s+(From\s.*)$", RO);
            if (m.Success)
                sql = "Create Table " + m.Groups[2].Value + " As Select " + m.Groups[1].Value + " " + m.Groups[3].Value;
            if (Regex.IsMatch(sql, @"^(Create|Alter)\s+Table\s", RO))
                sql = Regex.Replace(sql, @"\b(Counter|AutoIncrement)(\s*\(\s*\d+\s*,\s*\d+\s*\))?(\s+Primary\s+Key)?", "INTEGER PRIMARY KEY AUTOINCREMENT", RO);
            // Jet sums a Currency column to Currency (Decimal), also when the total is whole.
            sql = Regex.Replace(sql, @"\bSum\s*\(", "Sum(1.0*", RO);
            m_cmd.CommandText = Regex.Replace(sql, "@@IDENTITY", "last_insert_rowid()", RO);
            return true;
        }

        /// <summary>The text of a saved query with each [parameter] replaced by the argument in its place.</summary>
        private string SavedQuery(string name, string args)
        {
            using (SqliteCommand cmd = new SqliteCommand("Select Params,SQL From MSysProcedures Where Name=? Collate NoCase", m_con.m_con, m_cmd.Transaction))
            {
                cmd.Parameters.Add(new SqliteParameter { Value = name.Trim('[', ']') });
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                        throw new OleDbException("The Microsoft Jet database engine cannot find the input table or query '" + name + "'.");
                    string[] names = r.GetString(0).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] values = args.Split(',');
                    string sql = r.GetString(1);
                    for (int i = 0; i < names.Length; i++)
                        sql = sql.Replace("[" + names[i].Trim('[', ']') + "]", i < values.Length ? values[i].Trim() : "Null");
                    return sql;
                }
            }
        }
    }

    /// <summary>
    /// This carries only a message and has no Errors collection, unlike the real OleDbException.
    /// </summary>
    public sealed class OleDbException : DbException
    {
        public OleDbException(string message) : base(message) { }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }
    }

    /// <summary>
    /// Hands values back with Jet's .NET types, by the column's declared type: Int32 for Long/AutoNumber,
    /// Decimal for Currency, Boolean for Yes/No, DateTime, byte[] for OLE objects, String for text. The rows
    /// are read at once, so that a result column without a declared type (Count, Sum, an expression) gets
    /// one type from all its values: Int32 when all are whole numbers, else Decimal.
    /// </summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private string[] m_names;
        private Type[] m_types;
        private DataTable m_schema;
        private List<object[]> m_rows = new List<object[]>();
        private int m_nRow = -1;
        private int m_nRecordsAffected;

        internal OleDbDataReader(SqliteDataReader r)
        {
            using (r)
            {
                m_names = new string[r.FieldCount];
                m_types = new Type[r.FieldCount];
                m_schema = r.FieldCount > 0 ? r.GetSchemaTable() : null;
                for (int i = 0; i < m_names.Length; i++)
                {
                    m_names[i] = r.GetName(i);
                    m_types[i] = JetType(r.GetDataTypeName(i));
                }
                while (r.Read())
                {
                    object[] values = new object[m_names.Length];
                    r.GetValues(values);
                    m_rows.Add(values);
                }
                m_nRecordsAffected = r.RecordsAffected;
            }
            for (int i = 0; i < m_types.Length; i++)
            {
                if (m_types[i] == null)
                {
                    foreach (object[] row in m_rows)
                    {
                        Type t = row[i] is long ? typeof(int) : row[i] is double ? typeof(decimal) : row[i] is DBNull ? null : row[i].GetType();
                        m_types[i] = m_types[i] == null || (m_types[i] == typeof(int) && t == typeof(decimal)) ? t ?? m_types[i] : m_types[i];
                    }
                    m_types[i] = m_types[i] ?? typeof(int);
                }
                foreach (object[] row in m_rows)
                {
                    if (!(row[i] is DBNull) && row[i].GetType() != m_types[i])
                        row[i] = m_types[i] == typeof(byte[]) ? Text.Encoding.UTF8.GetBytes(row[i].ToString()) : Convert.ChangeType(row[i], m_types[i], CultureInfo.InvariantCulture);
                }
            }
        }

        private static Type JetType(string strDeclared)
        {
            switch (Regex.Replace(strDeclared ?? "", @"\s*\(.*$", "").ToUpperInvariant())
            {
                case "INTEGER": case "INT": case "LONG": case "SMALLINT": case "SHORT": case "BYTE": case "COUNTER": case "AUTOINCREMENT":
                    return typeof(int);
                case "CURRENCY": case "MONEY": case "DECIMAL": case "NUMERIC": case "NUM":
                    return typeof(decimal);
                case "BIT": case "YESNO": case "LOGICAL": case "BOOLEAN": case "BOOL":
                    return typeof(bool);
                case "DATETIME": case "DATE": case "TIME":
                    return typeof(DateTime);
                case "LONGBINARY": case "OLEOBJECT": case "IMAGE": case "GENERAL": case "BINARY": case "VARBINARY": case "BLOB":
                    return typeof(byte[]);
                case "DOUBLE": case "FLOAT": case "REAL": case "SINGLE":
                    return typeof(double);
                case "":
                    return null;
                default:
                    return typeof(string);
            }
        }

        public override Type GetFieldType(int i) { return m_types[i]; }
        public override object GetValue(int i) { return m_rows[m_nRow][i]; }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
                values[i] = GetValue(i);
            return n;
        }

        public override bool Read() { return ++m_nRow < m_rows.Count; }
        public override bool NextResult() { m_nRow = m_rows.Count; return false; }
        public override void Close() { m_rows.Clear(); m_rows = null; }
        public override DataTable GetSchemaTable() { return m_schema; }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return m_names.Length; } }
        public override bool HasRows { get { return m_rows.Count > 0; } }
        public override bool IsClosed { get { return m_rows == null; } }
        public override int RecordsAffected { get { return m_nRecordsAffected; } }
        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override string GetName(int i) { return m_names[i]; }
        /// <summary>
        /// An unknown name gives -1 here, whereas OleDbDataReader throws IndexOutOfRangeException.
        /// </summary>
        public override int GetOrdinal(string name) { return Array.FindIndex(m_names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)); }
        /// <summary>
        /// This gives the .NET type name, such as "Int32", whereas OleDbDataReader gives provider
        /// type names such as "DBTYPE_I4".
        /// </summary>
        public override string GetDataTypeName(int i) { return m_types[i].Name; }
        public override bool IsDBNull(int i) { return GetValue(i) is DBNull; }
        public override bool GetBoolean(int i) { return (bool)GetValue(i); }
        public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public override DateTime GetDateTime(int i) { return (DateTime)GetValue(i); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public override Guid GetGuid(int i) { return (Guid)GetValue(i); }
        public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public override string GetString(int i) { return Convert.ToString(GetValue(i)); }
        public override long GetBytes(int i, long dataOffset, byte[] buffer, int bufferOffset, int length) { return Copy((byte[])GetValue(i), dataOffset, buffer, bufferOffset, length); }
        public override long GetChars(int i, long dataOffset, char[] buffer, int bufferOffset, int length) { return Copy(GetString(i).ToCharArray(), dataOffset, buffer, bufferOffset, length); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        private static long Copy(Array data, long offset, Array buffer, int bufferOffset, int length)
        {
            if (buffer == null)
                return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - offset));
            Array.Copy(data, offset, buffer, bufferOffset, n);
            return n;
        }
    }
}
