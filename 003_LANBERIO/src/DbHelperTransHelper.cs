/*
 * Scopes a transaction on a DbHelper. The first scope opened begins the transaction and owns it,
 * nested scopes only join it, and only the owner's Dispose ends it. For example, if an inner scope
 * sets UseCommit but the outer scope does not, all the work is rolled back.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;

namespace LANBERIO
{
    /// <summary>
    /// 事务范围：没有事务时开始一个，已有时加入它；最外层释放时，设置了 UseCommit 则提交，否则回滚
    /// </summary>
    public sealed class DbHelperTransHelper : IDisposable
    {
        private DbHelper m_helper;
        private bool m_bOwner;
        private bool m_bUseCommit;

        public DbHelperTransHelper(DbHelper helper)
        {
            m_helper = helper;
            if (helper.Transaction == null)
            {
                // BeginTransaction needs an open connection, and the helper's commands pick the
                // transaction up from here.
                helper.Transaction = helper.Connection.BeginTransaction();
                m_bOwner = true;
            }
        }

        public DbHelper DbHelper
        {
            get { return m_helper; }
        }

        public OleDbTransaction OleDbTransaction
        {
            get { return m_helper.Transaction as OleDbTransaction; }
        }

        /// <summary>
        /// 释放时提交
        /// </summary>
        public bool UseCommit
        {
            get { return m_bUseCommit; }
            set { m_bUseCommit = value; }
        }

        public void Dispose()
        {
            // Non-owners return at once, so their UseCommit has no effect. The flag is then
            // cleared so that a second Dispose does nothing.
            if (!m_bOwner)
                return;
            m_bOwner = false;
            DbTransaction tr = m_helper.Transaction;
            // The transaction is cleared before Commit or Rollback, so the helper is free of it
            // even if either call throws, and the using disposes it in both cases.
            m_helper.Transaction = null;
            using (tr)
            {
                if (m_bUseCommit)
                    tr.Commit();
                else
                    tr.Rollback();
            }
        }
    }
}
