/*
 * Provides shared query and command helpers over an abstract connection. Subclasses supply the
 * connection and the adapter, and every command is built by GetCommand, which binds it to whatever
 * transaction is current. That ties all queries and updates to a transaction begun through
 * DbHelperTransHelper while it is open.
 */
using System;
using System.Data;
using System.Data.Common;

namespace LANBERIO
{
    /// <summary>
    /// 数据库帮助类基类：每个命令都自动加入当前事务（由 DbHelperTransHelper 开始）
    /// </summary>
    public abstract class DbHelper : IDisposable
    {
        private DbTransaction m_transaction;

        /// <summary>
        /// 数据库连接
        /// </summary>
        public DbConnection Connection
        {
            get { return GetConnection(); }
        }

        /// <summary>
        /// 当前事务，没有时为 null
        /// </summary>
        public DbTransaction Transaction
        {
            get { return m_transaction; }
            internal set { m_transaction = value; }
        }

        protected abstract DbConnection GetConnection();

        protected abstract DbDataAdapter CreateDataAdapter(DbCommand cmd);

        /// <summary>
        /// 得到在当前事务中执行的命令
        /// </summary>
        public DbCommand GetCommand(string strSQL)
        {
            DbCommand cmd = GetConnection().CreateCommand();
            cmd.CommandText = strSQL;
            // This is null when no transaction is open, and the command then runs on its own.
            cmd.Transaction = m_transaction;
            return cmd;
        }

        /// <summary>
        /// 查询到新表
        /// </summary>
        public DataTable GetDataTable(string strSQL)
        {
            DataTable dt = new DataTable();
            try
            {
                return GetDataTable(dt, strSQL);
            }
            catch
            {
                // The new table is disposed before rethrowing, so a failed fill never hands it
                // back.
                dt.Dispose();
                throw;
            }
        }

        /// <summary>
        /// 查询到给定的表（可以是强类型表），缺少的列会被添加
        /// </summary>
        public DataTable GetDataTable(DataTable dt, string strSQL)
        {
            using (DbCommand cmd = GetCommand(strSQL))
            using (DbDataAdapter da = CreateDataAdapter(cmd))
            {
                // Fill adds rows and, by default, any columns the table lacks. If the connection
                // was closed, Fill opens it for the fill and closes it again.
                da.Fill(dt);
            }
            return dt;
        }

        public int ExecuteNonQuery(string strSQL)
        {
            using (DbCommand cmd = GetCommand(strSQL))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 第一行第一列的值；没有行时为 null，空值为 DBNull
        /// </summary>
        public object ExecuteScalar(string strSQL)
        {
            using (DbCommand cmd = GetCommand(strSQL))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Virtual with an empty body, so the base releases nothing itself.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
