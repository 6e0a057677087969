/*
 * Writes a DataTable's pending changes back to one database table, one command per row, with
 * positional ? parameters inside a transaction the caller supplies. Callers first name the key,
 * ignored, settable-key and auto-increment columns. The per-row Execute builds an Insert, Update
 * or Delete from those lists, takes Where values from each row's original version, and can read
 * the new identity back into an inserted row. The table-level Execute and ForceInsertExecute pick
 * the rows and the state to write them as, then optionally accept the changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace LANBERIO
{
    /// <summary>
    /// 按行状态把 DataTable 的修改写回数据库（Insert/Update/Delete，参数化）。
    /// 主键字段(PK)用于 Update/Delete 的条件（取原始值），忽略字段(IF)不写，
    /// 自增字段不插入、可把新值写回行中，FUF 字段是可以修改的主键（也写入 Set）。
    /// </summary>
    public class OleDbCommandGenerator : IDisposable
    {
        private DataTable m_dt;
        private string m_strTableName;
        private string m_strAutoIncField;
        /// <summary>
        /// The order in which fields are added sets the order of the Where terms and their
        /// parameters.
        /// </summary>
        private List<string> m_listPK = new List<string>();
        private List<string> m_listIF = new List<string>();
        /// <summary>
        /// Unlike the other two lists, this one does not skip duplicates; a field here only matters
        /// if it is also in m_listPK.
        /// </summary>
        private List<string> m_listFUF = new List<string>();

        public OleDbCommandGenerator(DataTable dt)
            : this(dt, dt.TableName)
        {
        }

        public OleDbCommandGenerator(DataTable dt, string strTableName)
        {
            m_dt = dt;
            m_strTableName = strTableName;
        }

        public string TableName
        {
            get { return m_strTableName; }
            set { m_strTableName = value; }
        }

        public DataTable Table
        {
            get { return m_dt; }
        }

        /// <summary>
        /// 自增字段
        /// </summary>
        public string AutoIncField
        {
            get { return m_strAutoIncField; }
            set { m_strAutoIncField = value; }
        }

        /// <summary>
        /// 以自增字段为主键
        /// </summary>
        public void SetAutoIncFieldAsPKField()
        {
            // AutoIncField must be set first, otherwise null is added as a key field.
            AddPK(m_strAutoIncField);
        }

        public void AddPK(string strField)
        {
            if (!m_listPK.Contains(strField))
                m_listPK.Add(strField);
        }

        public void AddPKFields(params string[] fields)
        {
            foreach (string s in fields)
                AddPK(s);
        }

        public void AddRangePK(params string[] fields)
        {
            AddPKFields(fields);
        }

        /// <summary>
        /// 可修改的主键字段：条件取原始值，Set 中写入新值
        /// </summary>
        public void AddFUF(string strField)
        {
            m_listFUF.Add(strField);
        }

        /// <summary>
        /// 忽略字段（不写入数据库）
        /// </summary>
        public void AddIF(string strField)
        {
            if (!m_listIF.Contains(strField))
                m_listIF.Add(strField);
        }

        public void AddIgnoreFields(params string[] fields)
        {
            foreach (string s in fields)
                AddIF(s);
        }

        public void AddRangeIF(params string[] fields)
        {
            AddIgnoreFields(fields);
        }

        /// <summary>
        /// 只写给定的字段，其余都忽略
        /// </summary>
        public void SetIgnoreFieldsFromUesedFields(params string[] usedFields)
        {
            // Adds to the ignore list without clearing it, and matches column names exactly as
            // given, case included.
            foreach (DataColumn dc in m_dt.Columns)
            {
                if (Array.IndexOf(usedFields, dc.ColumnName) < 0)
                    AddIF(dc.ColumnName);
            }
        }

        public void SetIFFromUF(params string[] usedFields)
        {
            SetIgnoreFieldsFromUesedFields(usedFields);
        }

        public void Execute(DbTransaction tr, bool bAutoReplaceAutoInc)
        {
            // By default the table's changes are accepted afterwards and rows are written in table
            // order.
            Execute(tr, bAutoReplaceAutoInc, true, false);
        }

        /// <summary>
        /// 写回整个表的修改；bStepExecute 时先删除、再修改、后增加
        /// </summary>
        public void Execute(DbTransaction tr, bool bAutoReplaceAutoInc, bool bAcceptChanges, bool bStepExecute)
        {
            List<DataRow> rows = new List<DataRow>();
            // Stepwise, all deletions run before all updates and all updates before all inserts.
            // Otherwise the single combined mask takes the changed rows in table order. Unchanged
            // and detached rows match neither.
            foreach (DataRowState state in bStepExecute ? new DataRowState[] { DataRowState.Deleted, DataRowState.Modified, DataRowState.Added } : new DataRowState[] { DataRowState.Deleted | DataRowState.Modified | DataRowState.Added })
            {
                foreach (DataRow dr in m_dt.Rows)
                {
                    if ((dr.RowState & state) != 0)
                        rows.Add(dr);
                }
            }
            foreach (DataRow dr in rows)
                Execute(dr, tr.Connection, tr, bAutoReplaceAutoInc, false, dr.RowState);
            if (bAcceptChanges)
                m_dt.AcceptChanges();
        }

        /// <summary>
        /// 把每一行（删除的除外）都作为新行插入
        /// </summary>
        public void ForceInsertExecute(DbTransaction tr, bool bAutoReplaceAutoInc, bool bAcceptChanges)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow dr in m_dt.Rows)
            {
                // Rows of any other state, including unchanged and modified ones, are inserted as
                // new rows.
                if (dr.RowState != DataRowState.Deleted)
                    rows.Add(dr);
            }
            if (bAutoReplaceAutoInc && m_strAutoIncField != null)
            {
                // 先把自增字段换成比所有值都小的负数（经关系级联到子表），写回的新值就不会与未插入的行相同
                int n = 0;
                // For key values 3, 5 and 7, n stays 0 and the rows become -1, -2 and -3. For -2
                // and 4, n becomes -2 and the rows become -3 and -4.
                foreach (DataRow dr in rows)
                    n = Math.Min(n, Convert.ToInt32(dr[m_strAutoIncField]));
                foreach (DataRow dr in rows)
                    dr[m_strAutoIncField] = --n;
            }
            foreach (DataRow dr in rows)
                Execute(dr, tr.Connection, tr, bAutoReplaceAutoInc, false, DataRowState.Added);
            if (bAcceptChanges)
                m_dt.AcceptChanges();
        }

        public void Execute(DataRow dr, DbConnection cn, DbTransaction tr)
        {
            // Defaults to writing the new identity back and not accepting the row.
            Execute(dr, cn, tr, true, false);
        }

        public void Execute(DataRow dr, DbConnection cn, DbTransaction tr, bool bAutoReplaceAutoInc)
        {
            Execute(dr, cn, tr, bAutoReplaceAutoInc, false);
        }

        public void Execute(DataRow dr, DbConnection cn, DbTransaction tr, bool bAutoReplaceAutoInc, bool bAcceptChanges)
        {
            Execute(dr, cn, tr, bAutoReplaceAutoInc, bAcceptChanges, dr.RowState);
        }

        /// <summary>
        /// 按 asState（而不是行自己的状态）写一行；插入后 bAutoReplaceAutoInc 时把新的自增值写回行
        /// </summary>
        public void Execute(DataRow dr, DbConnection cn, DbTransaction tr, bool bAutoReplaceAutoInc, bool bAcceptChanges, DataRowState asState)
        {
            using (DbCommand cmd = cn.CreateCommand())
            {
                cmd.Transaction = tr;
                StringBuilder sb = new StringBuilder();
                StringBuilder sbValues = new StringBuilder();
                switch (asState)
                {
                    case DataRowState.Added:
                        foreach (DataColumn dc in m_dt.Columns)
                        {
                            // Computed columns, ignored columns and the auto-increment column are
                            // left out, so the database assigns that value.
                            if (IsIgnored(dc) || dc.ColumnName == m_strAutoIncField)
                                continue;
                            sb.Append(sb.Length == 0 ? "" : ",").Append("[").Append(dc.ColumnName).Append("]");
                            sbValues.Append(sbValues.Length == 0 ? "?" : ",?");
                            // OLE DB parameters are positional, so each one is added in the same
                            // order as its ? in the text. For columns ID (auto), 名称 and 说明 of
                            // table T, the text is Insert Into [T] ([名称],[说明]) Values (?,?).
                            AddParameter(cmd, dr, dc, DataRowVersion.Current);
                        }
                        cmd.CommandText = "Insert Into [" + m_strTableName + "] (" + sb + ") Values (" + sbValues + ")";
                        break;
                    case DataRowState.Modified:
                        foreach (DataColumn dc in m_dt.Columns)
                        {
                            // Key fields are kept out of Set unless they are also listed as FUF.
                            // In that case the new value is written while Where still matches on
                            // the old one.
                            if (IsIgnored(dc) || dc.ColumnName == m_strAutoIncField || (m_listPK.Contains(dc.ColumnName) && !m_listFUF.Contains(dc.ColumnName)))
                                continue;
                            sb.Append(sb.Length == 0 ? "" : ",").Append("[").Append(dc.ColumnName).Append("]=?");
                            AddParameter(cmd, dr, dc, DataRowVersion.Current);
                        }
                        // With nothing left to set, no command runs, and the row is not accepted
                        // even when bAcceptChanges is true.
                        if (sb.Length == 0)
                            return;
                        // Set parameters are added before Where adds the key parameters, matching
                        // the text order, as in Update [T] Set [名称]=? Where [ID]=?.
                        cmd.CommandText = "Update [" + m_strTableName + "] Set " + sb + Where(cmd, dr);
                        break;
                    case DataRowState.Deleted:
                        cmd.CommandText = "Delete From [" + m_strTableName + "]" + Where(cmd, dr);
                        break;
                    default:
                        // Any other state writes nothing and leaves the row unaccepted.
                        return;
                }
                cmd.ExecuteNonQuery();
                if (asState == DataRowState.Added && bAutoReplaceAutoInc && m_strAutoIncField != null)
                {
                    cmd.Parameters.Clear();
                    // Runs on the same command and connection right after the insert, with the
                    // insert's parameters cleared because this text has none.
                    cmd.CommandText = "Select @@IDENTITY";
                    dr[m_strAutoIncField] = cmd.ExecuteScalar();
                }
            }
            if (bAcceptChanges)
                dr.AcceptChanges();
        }

        private bool IsIgnored(DataColumn dc)
        {
            // A column with an Expression is computed by the DataTable itself and is never
            // written.
            return m_listIF.Contains(dc.ColumnName) || dc.Expression.Length > 0;
        }

        private string Where(DbCommand cmd, DataRow dr)
        {
            // An Update or Delete without a key would match every row, so this throws instead.
            if (m_listPK.Count == 0)
                throw new InvalidOperationException("表 " + m_strTableName + " 没有设置主键字段");
            StringBuilder sb = new StringBuilder();
            foreach (string strField in m_listPK)
            {
                sb.Append(sb.Length == 0 ? " Where [" : " And [").Append(strField).Append("]=?");
                // Original values locate the row as it was loaded, so a changed FUF key still
                // finds its old record.
                AddParameter(cmd, dr, m_dt.Columns[strField], DataRowVersion.Original);
            }
            return sb.ToString();
        }

        private static void AddParameter(DbCommand cmd, DataRow dr, DataColumn dc, DataRowVersion version)
        {
            // Swaps to the other version when the requested one is missing. An added row has no
            // Original, so it gives Current; a deleted row has no Current, so it gives Original.
            if (!dr.HasVersion(version))
                version = version == DataRowVersion.Original ? DataRowVersion.Current : DataRowVersion.Original;
            DbParameter p = cmd.CreateParameter();
            // The parameter has no name or explicit type, so the provider infers the type from the
            // value.
            p.Value = dr[dc, version];
            cmd.Parameters.Add(p);
        }

        public void Dispose()
        {
            // Only the field lists are cleared; the table and its rows are left as they are.
            m_listPK.Clear();
            m_listIF.Clear();
            m_listFUF.Clear();
        }
    }
}
