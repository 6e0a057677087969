// Stand-in for the licence/protection module (Module1) that LANBERIO's Utility calls; the real one
// needs a separate protection DLL that is not here. This stand-in always refuses: the module check and
// the authentication fail, no feature is licensed and no user is registered. No key, no bypass.
using System.Data;

namespace LANBERIO.CommonTools
{
    internal static class Module1
    {
        public static int vh;
        public static bool g_bCheckedOK;

        public static bool GetModule()
        {
            return false;
        }

        public static int GetWindowLong(int nIndex)
        {
            return 0;
        }

        public static int GetSoftBaseInfoForTable3A()
        {
            return 0;
        }

        /// <summary>
        /// 注册用户信息：没有注册用户
        /// </summary>
        public static string GetUserInfo()
        {
            return string.Empty;
        }

        public static bool IsDataTableModified(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified || dr.RowState == DataRowState.Deleted)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
