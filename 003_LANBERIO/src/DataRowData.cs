/*
 * Wraps a DataRow as a list item whose text is one column's value and whose identity is the row
 * itself. Two items compare equal only when they wrap the same DataRow object.
 */
using System;
using System.Data;

namespace LANBERIO
{
    /// <summary>
    /// 下拉框的项：包装一个 DataRow，显示其显示字段的值
    /// </summary>
    public class DataRowData : IDisposable
    {
        private DataRow m_dr;
        private string m_strDisplayField;
        protected string m_strValueField;
        protected TypeCode m_typeCode;

        public DataRowData(DataRow dr, string strDisplayField)
        {
            m_dr = dr;
            m_strDisplayField = strDisplayField;
        }

        public DataRow DataRow
        {
            get { return m_dr; }
        }

        public override string ToString()
        {
            // Convert.ToString turns a DBNull value into an empty string.
            return Convert.ToString(m_dr[m_strDisplayField]);
        }

        /// <summary>
        /// The provider is ignored, so the text is the same as ToString().
        /// </summary>
        public virtual string ToString(IFormatProvider provider)
        {
            return ToString();
        }

        /// <summary>
        /// 包装同一 DataRow 的项相等
        /// </summary>
        public override bool Equals(object obj)
        {
            DataRowData drd = obj as DataRowData;
            return drd != null && drd.m_dr == m_dr;
        }

        public override int GetHashCode()
        {
            // A disposed item, whose row is null, hashes to 0.
            return m_dr == null ? 0 : m_dr.GetHashCode();
        }

        public void Dispose()
        {
            m_dr = null;
        }
    }
}
