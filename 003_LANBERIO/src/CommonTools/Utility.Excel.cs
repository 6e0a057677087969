/*
 * Builds OLE DB connection strings for reading Excel workbooks, choosing the provider and format
 * from the file extension and the flags.
 */
using System;
using System.IO;

namespace LANBERIO.CommonTools
{
    public sealed partial class Utility
    {
        /// <summary>
        /// Excel连接字符串（工作表作为表 "Sheet1$"）
        /// </summary>
        /// <param name="strExcelFileName">Excel 文件</param>
        /// <param name="bHDR">第一行是列名</param>
        /// <param name="bIMEX">混合类型的列按文本读取</param>
        /// <param name="bACE">使用 ACE 12.0（.xlsx 总是使用）而不是 Jet 4.0</param>
        public static string GetExcelConnectionString(string strExcelFileName, bool bHDR, bool bIMEX, bool bACE)
        {
            // The comparison ignores case, so Book.XLSX counts. With bHDR true, bIMEX false and
            // bACE false, that file gets Provider=Microsoft.ACE.OLEDB.12.0 and Extended
            // Properties="Excel 12.0 Xml;HDR=Yes;".
            bool bXlsx = string.Compare(Path.GetExtension(strExcelFileName), ".xlsx", true) == 0;
            return String.Format("Provider={0};Data Source={1};Extended Properties=\"{2};HDR={3};{4}\"",
                bACE || bXlsx ? "Microsoft.ACE.OLEDB.12.0" : "Microsoft.Jet.OLEDB.4.0",
                strExcelFileName,
                bXlsx ? "Excel 12.0 Xml" : "Excel 8.0",
                bHDR ? "Yes" : "No",
                bIMEX ? "IMEX=1" : "");
        }
    }
}
