/*
 * Starts the application. It opens the library data file beside the executable, creating it from
 * the schema if it does not exist, and makes it the shared library connection. It then loads
 * helper and plugin instances from every DLL in that folder and builds the main form from them.
 * Start returns the form with MenuPlugin.MainForm already set. Main runs that form until it closes
 * and then disposes it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANBERIO;
using LANBERIO.CommonTools;

namespace ObviLix
{
    static class Program
    {
        /// <summary>
        /// Windows Forms and its common dialogs need the single-threaded apartment on the UI
        /// thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (MainForm form = Start())
            {
                Application.Run(form);
            }
        }

        /// <summary>
        /// 打开库数据文件(不存在时由架构创建)，创建任务栏助手和插件，返回主窗口
        /// </summary>
        internal static MainForm Start()
        {
            string strDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string strFile = Path.Combine(strDir, GetSetting("LibraryDataFile"));
            if (!File.Exists(strFile))
            {
                DataFile.Create(strFile, DataFile.LibrarySchema);
            }
            // The library connection is set before any plugin is created, so plugin constructors
            // can already use it.
            FeeQuery.DBHelper = new OleDbHelper(Utility.GetJetConnectionString(strFile));

            List<IWin7> listWin7 = CreateFromDlls<IWin7>(strDir);
            // Only the first IWin7 found is used; with none, the form runs without recent-file
            // support.
            IWin7 win7 = listWin7.Count > 0 ? listWin7[0] : null;
            if (win7 != null)
            {
                win7.Inital(GetSetting("ProjectFileExtension"));
            }
            MainForm form = new MainForm(win7, CreateFromDlls<MenuPlugin>(strDir));
            // This is set only after the form is built, so MenuPlugin.MainForm is still unset
            // while plugins are constructed and inside the MainForm constructor.
            MenuPlugin.MainForm = form;
            return form;
        }

        /// <summary>
        /// 程序旁配置文件(ObviLix.exe.config)中的设置
        /// </summary>
        internal static string GetSetting(string strKey)
        {
            // The config file is opened again on every call. A key missing from appSettings makes
            // Settings[strKey] null, and reading Value then throws.
            return ConfigurationManager.OpenExeConfiguration(typeof(Program).Assembly.Location).AppSettings.Settings[strKey].Value;
        }

        /// <summary>
        /// 创建程序旁各 DLL 中实现 T 的类
        /// </summary>
        private static List<T> CreateFromDlls<T>(string strDir) where T : class
        {
            List<T> list = new List<T>();
            foreach (string strDll in Directory.GetFiles(strDir, "*.dll"))
            {
                Type[] types;
                try
                {
                    // A DLL that cannot be loaded, or whose types cannot all be loaded, is skipped
                    // as a whole.
                    types = Assembly.LoadFrom(strDll).GetTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Type t in types)
                {
                    // Only concrete classes with a public parameterless constructor are created,
                    // one instance each. The list follows the file order Directory.GetFiles
                    // returns, which is not guaranteed to be sorted.
                    if (typeof(T).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && t.GetConstructor(Type.EmptyTypes) != null)
                    {
                        list.Add((T)Activator.CreateInstance(t));
                    }
                }
            }
            return list;
        }
    }
}
