/*
 * Wraps a DataRow so it can serve as a drop-down item whose key is read from a chosen value
 * column, while the base DataRowData is given the display column. Equality, hashing and every
 * IConvertible conversion read DataRow[m_strValueField] live on each call, so changing ValueField
 * or editing the row changes all of them at once. TypeCode is only stored and reported by
 * GetTypeCode, and the conversions do not consult it.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace LANBERIO
{
    /// <summary>
    /// DataRowData 类集，用于满足下拉框 Key Value 字段操作需求
    /// </summary>
    public class DataRowDataEquals : DataRowData, IConvertible
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="tc"></param>
        /// <param name="strValueField"></param>
        /// <param name="strDisplayField"></param>
        public DataRowDataEquals(DataRow dr, TypeCode tc, string strValueField, string strDisplayField)
            : base(dr, strDisplayField)
        {
            // bCreate becomes true only once both assignments finish; if anything before that
            // throws, finally calls Dispose so the partly built object is disposed before the
            // exception leaves the constructor.
            bool bCreate = false;
            try
            {
                m_strValueField = strValueField;
                m_typeCode = tc;
                bCreate = true;
            }
            finally
            {
                if (!bCreate)
                    Dispose();
            }
        }

        #endregion

        #region 公开属性

        /// <summary>
        /// 获取 DataRow 本对象 Value 字段的值
        /// </summary>
        public object Value
        {
            get
            {
                // Read from the row on each call, so a null cell yields DBNull.Value and an
                // unknown column name makes the DataRow indexer throw.
                return (DataRow[m_strValueField]);
            }
        }

        /// <summary>
        /// 获取/设置 DataRow 本对象 Value 字段
        /// </summary>
        public string ValueField
        {
            get
            {
                return m_strValueField;
            }
            set
            {
                m_strValueField = value;
            }
        }

        /// <summary>
        /// 获取/设置 DataRow 本对象的类型
        /// </summary>
        public TypeCode TypeCode
        {
            get
            {
                return m_typeCode;
            }
            set
            {
                m_typeCode = value;
            }
        }

        #endregion

        #region 比较类方法

        /// <summary>
        /// 基于DRD的Value和DRD.DataRow.Value的比较。
        /// </summary>
        public override bool Equals(object obj)
        {
            // Checks run from most to least specific: null, then base equality, then another
            // DataRowData by its row, then a raw key against the value column.
            if (obj == null) return false;
            if (base.Equals(obj)) return true;

            DataRowData drd = obj as DataRowData;
            // Two wrappers are equal when their DataRow objects are equal, whichever value column
            // each one reads.
            if (drd != null) return drd.DataRow.Equals(DataRow);

            // Uses the raw key's own Equals, so the types must match: an int 5 equals a cell
            // holding int 5, but a long 5 does not.
            return obj.Equals(DataRow[m_strValueField]);
        }

        public override int GetHashCode()
        {
            // Hash of the current value cell, which matches the raw-key branch of Equals for keys
            // of the same type; changing ValueField or the cell while this object sits in a hash
            // set or dictionary makes it unfindable there.
            return DataRow[m_strValueField].GetHashCode();
        }

        #endregion

        #region DRD.Value值的IConvertible转换。
        public virtual TypeCode GetTypeCode()
        {
            // Reports the stored TypeCode, which the conversion methods below do not check.
            return m_typeCode;
        }

        public virtual bool ToBoolean(IFormatProvider provider)
        {
            // Every ToX conversion ignores provider and converts the current value cell with
            // Convert; a DBNull cell throws InvalidCastException, and an out-of-range number
            // throws OverflowException, for example 300 through ToByte.
            return Convert.ToBoolean(DataRow[m_strValueField]);
        }

        public virtual byte ToByte(IFormatProvider provider)
        {
            return Convert.ToByte(DataRow[m_strValueField]);
        }

        public virtual char ToChar(IFormatProvider provider)
        {
            return Convert.ToChar(DataRow[m_strValueField]);
        }

        public virtual DateTime ToDateTime(IFormatProvider provider)
        {
            return Convert.ToDateTime(DataRow[m_strValueField]);
        }

        public virtual decimal ToDecimal(IFormatProvider provider)
        {
            return Convert.ToDecimal(DataRow[m_strValueField]);
        }

        public virtual double ToDouble(IFormatProvider provider)
        {
            return Convert.ToDouble(DataRow[m_strValueField]);
        }

        public virtual short ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(DataRow[m_strValueField]);
        }

        public virtual int ToInt32(IFormatProvider provider)
        {
            return Convert.ToInt32(DataRow[m_strValueField]);
        }

        public virtual long ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(DataRow[m_strValueField]);
        }

        public virtual sbyte ToSByte(IFormatProvider provider)
        {
            return Convert.ToSByte(DataRow[m_strValueField]);
        }

        public virtual float ToSingle(IFormatProvider provider)
        {
            return Convert.ToSingle(DataRow[m_strValueField]);
        }

        public override string ToString(IFormatProvider provider)
        {
            // Convert.ToString turns a DBNull cell into an empty string instead of throwing.
            return Convert.ToString(DataRow[m_strValueField]);
        }

        public virtual object ToType(Type conversionType, IFormatProvider provider)
        {
            // The only conversion that passes provider on, to Convert.ChangeType.
            return Convert.ChangeType(DataRow[m_strValueField], conversionType, provider);
        }

        public virtual ushort ToUInt16(IFormatProvider provider)
        {
            return Convert.ToUInt16(DataRow[m_strValueField]);
        }

        public virtual uint ToUInt32(IFormatProvider provider)
        {
            return Convert.ToUInt32(DataRow[m_strValueField]);
        }

        public virtual ulong ToUInt64(IFormatProvider provider)
        {
            return Convert.ToUInt64(DataRow[m_strValueField]);
        }
        #endregion
    }
}
