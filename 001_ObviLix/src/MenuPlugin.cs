/*
 * Base of the menu plug-ins found beside the program: each one hands the host buttons per menu,
 * the buttons to re-evaluate as the project state changes, and optionally a panel for the
 * collect (汇总) form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace ObviLix
{
    public abstract class MenuPlugin
    {
        /// <summary>
        /// 汇总的工程：工程文件名 → 单项工程ID
        /// </summary>
        public delegate SortedList<string, List<int>> GetCollectProjectHandler();

        /// <summary>
        /// 汇总窗口中插件面板实现的接口
        /// </summary>
        public interface ICollectFormHelper
        {
            event GetCollectProjectHandler GetCollectProjectEvent;
        }

        /// <summary>
        /// 菜单名 → 加到该菜单的按钮
        /// </summary>
        protected SortedList<string, List<BarButtonItem>> m_mapMenu2MenuButton;

        /// <summary>
        /// 状态改变时要经UpdateButton更新的按钮
        /// </summary>
        protected List<BarButtonItem> m_listNeedUpdate;

        /// <summary>
        /// 主窗口，对话框的所有者
        /// </summary>
        public static IWin32Window MainForm { get; internal set; }

        /// <summary>
        /// 当前单项工程ID(由主程序设置)
        /// </summary>
        internal static int ProjectID;

        /// <summary>
        /// 插件是否可用
        /// </summary>
        public abstract bool IsOk { get; }

        protected virtual void UpdateButton(BarButtonItem item, bool bPrjOpened, bool bHasItem, bool bHasPrj, bool bEditTable)
        {
        }

        public virtual UserControl CreateCollectFormUserControl(int nWidth)
        {
            return null;
        }

        public virtual int GetCollectMarkFlag()
        {
            return 0;
        }

        protected int GetProjectID()
        {
            return ProjectID;
        }

        internal SortedList<string, List<BarButtonItem>> MenuButtons
        {
            get { return m_mapMenu2MenuButton; }
        }

        /// <summary>
        /// 按工程状态更新需要更新的按钮
        /// </summary>
        internal void UpdateButtons(bool bPrjOpened, bool bHasItem, bool bHasPrj, bool bEditTable)
        {
            if (m_listNeedUpdate != null)
                foreach (BarButtonItem item in m_listNeedUpdate)
                    UpdateButton(item, bPrjOpened, bHasItem, bHasPrj, bEditTable);
        }
    }
}
