/*
 * Shared helpers of library maintenance: the management password prompt, the export prompt, the
 * import progress callback, the Excel copy hook and the simple-mode switch.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObviLix.Maintenance;

namespace ObviLix.LibManager
{
    internal static class LibManagerTool
    {
        /// <summary>
        /// 导入进度提示
        /// </summary>
        public delegate void ImportEventHandler(string strMsg);

        /// <summary>
        /// 返回true时已写出可读的临时副本(strADOFile)，用后删除
        /// </summary>
        public delegate bool CheckXLSXFileForADOHandler(string strSrcFile, out string strADOFile);

        public static CheckXLSXFileForADOHandler _CheckXLSXFileForADO;

        /// <summary>
        /// 简易模式：不显示价格、回收列和仪器仪表
        /// </summary>
        public static bool m_bSimpleType;

        /// <summary>
        /// 输入库管理密码(B_密码表第1行)，取消或密码不对返回false
        /// </summary>
        public static bool CheckManagePassword()
        {
            object o = FeeQuery.DBHelper.ExecuteScalar("Select 密码 From B_密码表 Where IID=1");
            string strPwd = o == null || o is DBNull ? "" : (string)o;
            // 初始密码以明文保存，其它密码以Base64保存(PasswordForm)
            if (strPwd == "888888")
                strPwd = Convert.ToBase64String(Encoding.Default.GetBytes(strPwd));
            using (InputPasswordForm frm = new InputPasswordForm(strPwd))
            {
                return frm.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// 导出成功提示，可打开文件
        /// </summary>
        public static void ExportOKPrompt(string strFileName, IWin32Window owner)
        {
            if (XtraMessageBox.Show(owner, "成功导出到:" + strFileName + "\r\n\r\n需要现在打开该文件吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                System.Diagnostics.Process.Start(strFileName);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(owner, ex.Message);
            }
        }
    }
}
