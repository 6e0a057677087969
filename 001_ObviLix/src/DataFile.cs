/*
 * Creates a new data file from an SQL schema script embedded in the assembly. The script is read
 * as UTF-8 and lines that start with "--" are blanked. An empty file is then created, overwriting
 * any existing one. The script runs statement by statement through an OleDbHelper inside one
 * DbHelperTransHelper.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using LANBERIO;
using LANBERIO.CommonTools;

namespace ObviLix
{
    /// <summary>
    /// 由随程序发布的架构 SQL 文本（嵌入资源 Schema/*.sql）创建数据文件
    /// </summary>
    public static class DataFile
    {
        /// <summary>库数据文件（FeeQuery.DBHelper）的架构</summary>
        public const string LibrarySchema = "ObviLix.Schema.Library.sql";
        /// <summary>工程文件（CommonTable.ProjectHelper）的架构</summary>
        public const string ProjectSchema = "ObviLix.Schema.Project.sql";

        /// <summary>
        /// 新建（覆盖）数据文件 strFileName：逐条执行架构文本中以 ";" 结尾的语句（"--" 开头的行是注释），一个事务
        /// </summary>
        public static void Create(string strFileName, string strSchemaResourceName)
        {
            string strSQL;
            using (Stream s = typeof(DataFile).Assembly.GetManifestResourceStream(strSchemaResourceName))
            {
                // A wrong resource name gives a null stream; it is reported as
                // FileNotFoundException with that name before any file is created.
                if (s == null)
                    throw new FileNotFoundException(strSchemaResourceName);
                using (StreamReader r = new StreamReader(s, Encoding.UTF8))
                    strSQL = Regex.Replace(r.ReadToEnd(), @"^\s*--.*$", "", RegexOptions.Multiline);
            }
            // 空文件即空数据库
            File.Create(strFileName).Dispose();
            using (OleDbHelper helper = new OleDbHelper(Utility.GetJetConnectionString(strFileName)))
            {
                using (DbHelperTransHelper hh = new DbHelperTransHelper(helper))
                {
                    // Splits only at a ';' that ends a line, so a semicolon inside a line stays in
                    // its statement; a script "A;" newline "B;" yields A, B and an empty remainder
                    // that the Trim check skips.
                    foreach (string strCmd in Regex.Split(strSQL, @";\s*$", RegexOptions.Multiline))
                    {
                        if (strCmd.Trim().Length > 0)
                            helper.ExecuteNonQuery(strCmd);
                    }
                    // Set only after every statement has run, so a failing statement leaves
                    // UseCommit false.
                    hh.UseCommit = true;
                }
            }
        }
    }
}
