/*
 * 主窗口：每个界面一个菜单项；打开工程文件；插件的按钮(IsOk 时)与汇总面板
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LANBERIO;
using LANBERIO.CommonTools;
using ObviLix.FeeManager;
using ObviLix.FeeManager.GD;
using ObviLix.LibManager;
using ObviLix.Maintenance;

namespace ObviLix
{
    public sealed class MainForm : XtraForm
    {
        /// <summary>
        /// Owns the toolbar items. It is tied to this form in the constructor, and every entry and
        /// plugin button is registered in its Items before being linked onto m_bar.
        /// </summary>
        private readonly BarManager m_barManager = new BarManager();
        /// <summary>
        /// The single flow-layout bar holding all entries and plugin buttons, in the order they are
        /// added.
        /// </summary>
        private readonly Bar m_bar = new Bar();
        private readonly IWin7 m_win7;
        private readonly List<MenuPlugin> m_listPlugin;
        /// <summary>
        /// 打开的工程：工程文件名 → 单项工程ID
        /// </summary>
        private readonly SortedList<string, List<int>> m_mapProject = new SortedList<string, List<int>>();

        public MainForm(IWin7 win7, List<MenuPlugin> listPlugin)
        {
            m_win7 = win7;
            m_listPlugin = listPlugin;
            Text = "ObviLix";
            Size = new Size(1000, 700);
            m_barManager.Form = this;
            m_bar.LayoutStyle = ToolStripLayoutStyle.Flow;
            m_barManager.Bars.Add(m_bar);

            // captions[(int)eType] needs every ManagerTypeEnum value to be an index from 0 to 5
            // into this array, in the same order; a value of 6 or more would throw
            // IndexOutOfRangeException while the form is being built.
            string[] captions = { "定额库", "机械库", "设备库", "材料库", "仪器仪表库", "工程量清单库" };
            foreach (ManagerForm.ManagerTypeEnum eType in Enum.GetValues(typeof(ManagerForm.ManagerTypeEnum)))
            {
                // Each delegate captures this iteration's eType, so each entry opens a ManagerForm
                // for its own library type.
                AddEntry(captions[(int)eType], false, delegate { return new ManagerForm(eType); });
            }
            AddEntry("费率库", true, delegate { return new FeeManagerForm(true); });
            // Builds an ordinary fee form, then copies the tree nodes of a temporary GD tree
            // control into it; the control is disposed as soon as the copy is done.
            AddEntry("广电费率库", false, delegate
            {
                FeeManagerForm form = new FeeManagerForm(true);
                using (GDTreeViewControl gd = new GDTreeViewControl())
                {
                    form.CopyTreeNodes(gd.TreeView);
                }
                return form;
            });
            AddEntry("管理密码", true, delegate
            {
                // Reads the stored password of row IID=1 from the library database; if that row is
                // missing or its value is not a string, the as cast passes null to the form.
                return new PasswordForm(FeeQuery.DBHelper.ExecuteScalar("Select 密码 From B_密码表 Where IID=1") as string, FeeQuery.DBHelper);
            });
            AddEntry("货币汇率", false, delegate { return new MoneyExchangeRateForm(); });
            foreach (RationRangeTypeEnum eRange in Enum.GetValues(typeof(RationRangeTypeEnum)))
            {
                // The caption is the enum value's name followed by 定额范围, and the form learns which
                // range type to edit through RationRangeType.
                AddEntry(eRange + "定额范围", false, delegate { return new RationRangeForm() { RationRangeType = eRange }; });
            }
            AddEntry("造价指标定额范围", false, delegate { return new CalCostMarkerRationForm(); });
            AddEntry("新拆更扩系数", false, delegate { return new 新拆更扩系数Form(); });
            AddEntry("引进工程费率库", false, delegate { return new 引进工程费率库Form(); });
            // This entry and 打开工程 do their work inside the factory and return null, so AddEntry
            // shows no dialog for them.
            AddEntry("新建工程模板", false, New工程模板);
            AddEntry("打开工程", true, delegate { OpenProject(); return null; });
            AddEntry("汇总", false, CreateCollectForm);

            // Plugin buttons follow the built-in entries with no group separator; plugins whose
            // IsOk is false contribute nothing.
            foreach (MenuPlugin plugin in m_listPlugin)
            {
                if (!plugin.IsOk)
                {
                    continue;
                }
                foreach (List<BarButtonItem> list in plugin.MenuButtons.Values)
                {
                    foreach (BarButtonItem item in list)
                    {
                        AddItem(item, false);
                    }
                }
            }
            // Sets every usable plugin's buttons for the startup state, normally with no project
            // open and ProjectID 0.
            UpdatePluginButtons();
        }

        /// <summary>
        /// 菜单项(每个界面一项)
        /// </summary>
        internal List<BarButtonItem> Entries { get; } = new List<BarButtonItem>();

        internal List<MenuPlugin> Plugins
        {
            get { return m_listPlugin; }
        }

        internal IWin7 Win7
        {
            get { return m_win7; }
        }

        /// <summary>
        /// Creates a toolbar button whose click runs create and shows the returned form modally,
        /// disposing it after it closes. Any exception thrown while creating or showing it is
        /// reported in a message box instead of escaping the click handler.
        /// </summary>
        private void AddEntry(string strCaption, bool bBeginGroup, Func<Form> create)
        {
            BarButtonItem item = new BarButtonItem();
            item.Caption = strCaption;
            item.ItemClick += delegate
            {
                try
                {
                    // A null from create is allowed; both the using and the check below skip it.
                    using (Form form = create())
                    {
                        if (form != null)
                        {
                            form.ShowDialog(this);
                        }
                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(this, ex.Message, "提示");
                }
            };
            Entries.Add(item);
            AddItem(item, bBeginGroup);
        }

        private void AddItem(BarButtonItem item, bool bBeginGroup)
        {
            m_barManager.Items.Add(item);
            // bBeginGroup draws a separator before the link, and the Caption paint style shows the
            // text without an image.
            m_bar.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.None, item, "", bBeginGroup, true, false, 0, null, BarItemPaintStyle.Caption));
        }

        /// <summary>
        /// 打开工程文件：设置 CommonTable.ProjectHelper 和当前单项工程，加入最近文件
        /// </summary>
        internal void OpenProject(string strFileName)
        {
            OleDbHelper helper = new OleDbHelper(Utility.GetJetConnectionString(strFileName));
            List<int> listID = new List<int>();
            // IDs are read in ascending order, so the first one is the lowest single project ID.
            // The query runs before the current helper is replaced, so a file that cannot be read
            // throws here and leaves the previously opened project in place.
            foreach (DataRow dr in FeeQuery.Query(helper, "Select 单项工程ID From B_单项工程基本信息表 Order By 单项工程ID").Rows)
            {
                listID.Add(Convert.ToInt32(dr[0]));
            }
            if (CommonTable.ProjectHelper != null)
            {
                CommonTable.ProjectHelper.Dispose();
            }
            CommonTable.ProjectHelper = helper;
            // With no rows ProjectID is 0, which UpdatePluginButtons passes on as having no
            // current item.
            MenuPlugin.ProjectID = listID.Count > 0 ? listID[0] : 0;
            // Opening the same file again replaces its ID list; files opened earlier stay in the
            // map, which is what the collect panels receive.
            m_mapProject[strFileName] = listID;
            Text = "ObviLix - " + strFileName;
            UpdatePluginButtons();
            if (m_win7 != null)
            {
                m_win7.AddToRecent(strFileName);
            }
        }

        private void OpenProject()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Both filter halves come from the ProjectFileExtension setting; with a value of
                // .prj the filter reads 工程文件(*.prj)|*.prj|所有文件(*.*)|*.*.
                dlg.Filter = "工程文件(*" + Program.GetSetting("ProjectFileExtension") + ")|*" + Program.GetSetting("ProjectFileExtension") + "|所有文件(*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OpenProject(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Pushes the project state to each usable plugin. Project opened and has-project both mean
        /// ProjectHelper is set, has-item means ProjectID is above zero, and table editing is
        /// always false here.
        /// </summary>
        private void UpdatePluginButtons()
        {
            bool bPrjOpened = CommonTable.ProjectHelper != null;
            foreach (MenuPlugin plugin in m_listPlugin)
            {
                if (plugin.IsOk)
                {
                    plugin.UpdateButtons(bPrjOpened, MenuPlugin.ProjectID > 0, bPrjOpened, false);
                }
            }
        }

        /// <summary>
        /// 新建工程模板：名称和说明写入 T_工程模板表
        /// </summary>
        private Form New工程模板()
        {
            // Existing templates are loaded and passed to the info form. Only when the user
            // confirms is one new row inserted, with the entered name and description bound to the
            // two placeholders.
            DataTable dt = FeeQuery.Query(FeeQuery.DBHelper, "Select IID, 名称, 向导说明 From T_工程模板表");
            using (工程模板基本信息Form form = new 工程模板基本信息Form(dt, 0, null))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    FeeQuery.Query(FeeQuery.DBHelper, "Insert Into T_工程模板表 (名称, 向导说明) Values (?, ?)", form.STR_LibName, form.STR_DesName);
                }
            }
            // Returns null because the dialog has already been shown and closed here.
            return null;
        }

        /// <summary>
        /// 汇总窗口：可用插件的汇总面板，Tag 为 { 工程 helper, 单项工程ID, 上次结果 }
        /// </summary>
        private Form CreateCollectForm()
        {
            // Each usable plugin may add one panel, and plugins returning null from
            // CreateCollectFormUserControl are skipped. The panel width is the new form's default
            // client width, taken before any panel is added.
            Form form = new XtraForm();
            form.Text = "汇总";
            form.AutoScroll = true;
            foreach (MenuPlugin plugin in m_listPlugin)
            {
                if (!plugin.IsOk)
                {
                    continue;
                }
                UserControl ctrl = plugin.CreateCollectFormUserControl(form.ClientSize.Width);
                if (ctrl == null)
                {
                    continue;
                }
                ctrl.Tag = new object[] { CommonTable.ProjectHelper, MenuPlugin.ProjectID, null };
                MenuPlugin.ICollectFormHelper helper = ctrl as MenuPlugin.ICollectFormHelper;
                if (helper != null)
                {
                    // Panels that implement the interface get a handler returning the map of every
                    // project file opened in this session, with its single project IDs.
                    helper.GetCollectProjectEvent += delegate { return m_mapProject; };
                }
                ctrl.Dock = DockStyle.Top;
                form.Controls.Add(ctrl);
            }
            return form;
        }
    }
}
