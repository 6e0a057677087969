/*
 * Hands the DbHelper base an OleDbConnection and OleDb data adapters through the GetConnection and
 * CreateDataAdapter overrides. Dispose closes that connection only when NeedDispose is true, which
 * the connection-string constructor sets and the other leaves false.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;

namespace LANBERIO
{
    /// <summary>
    /// OleDb 数据库帮助类
    /// </summary>
    public class OleDbHelper : DbHelper
    {
        private OleDbConnection m_con;
        private bool m_bNeedDispose;

        /// <summary>
        /// 使用已打开的连接，默认释放时不关闭它
        /// </summary>
        public OleDbHelper(OleDbConnection con)
        {
            // The connection is neither opened nor owned here, so Dispose leaves it alone unless
            // NeedDispose is set to true later.
            m_con = con;
        }

        /// <summary>
        /// 按连接字符串打开连接，释放时关闭
        /// </summary>
        public OleDbHelper(string strConnectionString)
        {
            m_con = new OleDbConnection(strConnectionString);
            m_bNeedDispose = true;
            m_con.Open();
        }

        /// <summary>
        /// 释放时是否同时释放连接
        /// </summary>
        public bool NeedDispose
        {
            get { return m_bNeedDispose; }
            set { m_bNeedDispose = value; }
        }

        public new OleDbConnection Connection
        {
            get { return m_con; }
        }

        protected override DbConnection GetConnection()
        {
            return m_con;
        }

        protected override DbDataAdapter CreateDataAdapter(DbCommand cmd)
        {
            return new OleDbDataAdapter((OleDbCommand)cmd);
        }

        public override void Dispose()
        {
            if (m_bNeedDispose && m_con != null)
            {
                m_con.Dispose();
                // Clearing the field makes a second Dispose do nothing, but Connection and
                // GetConnection then return null.
                m_con = null;
            }
        }
    }
}
