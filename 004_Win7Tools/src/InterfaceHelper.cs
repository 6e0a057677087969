/*
 * Sets up Windows 7 shell integration for the running program. The constructor gives the taskbar
 * an application ID. Inital registers a file extension under HKEY_CLASSES_ROOT so that opening
 * such a file runs a launcher next to the entry assembly, then builds a jump list with user tasks
 * and a Recent category. AddToRecent only works after Inital has created the jump list.
 * Registration is written only when CheckFileRegistration finds no OpenWithProgIds entry named by
 * appId.
 */
using System;
using System.IO;
using Microsoft.WindowsAPICodePack.Taskbar;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Shell;

namespace Win7Tools
{
    public sealed class InterfaceHelper : ObviLix.IWin7
    {
        /// <summary>
        /// Used as the taskbar application ID, as the value name under the extension's
        /// OpenWithProgIds key, and as the name of the ProgID key itself.
        /// </summary>
        private const string appId = "GARLETORBudget3000";
        /// <summary>
        /// Holds the same string as appId, so CurVer and the AppUserModelID value both point back
        /// at the ProgID key that Inital creates.
        /// </summary>
        private const string progId = "GARLETORBudget3000";
        /* 更多参阅：http://www.codeproject.com/Articles/25774/The-Windows-7-Shell-A-Vista-Retrospective-and-Part
         * http://www.codeproject.com/Articles/19274/Windows-Vista-Programming-with-C-Part-Of# * */

        /// <summary>
        /// The system application Windows taskbar.
        /// </summary>

        private TaskbarManager windowsTaskbar = TaskbarManager.Instance;
        /// <summary>
        /// Stays null until Inital creates it; AddToRecent checks for this.
        /// </summary>
        private JumpList jumpList;
        private string executableFolder;
        /// <summary>
        /// The main executable path.
        /// </summary>
        private readonly string executablePath;

        /// <summary>
        /// Sets the taskbar ID here so it matches the AppUserModelID that Inital writes to the
        /// ProgID key.
        /// </summary>
        public InterfaceHelper()
        {
            windowsTaskbar.ApplicationId = appId;
            //启动路径
            executablePath = System.Reflection.Assembly.GetEntryAssembly().Location;
            // Used for the launcher path in both the shell open command and the jump list task.
            executableFolder = Path.GetDirectoryName(executablePath);
        }
        /// <summary>
        /// Does nothing before a successful Inital, and any error from the shell call is ignored.
        /// </summary>
        public void AddToRecent(string strFileName)
        {
            try{
                if (jumpList != null)
                {
                    jumpList.AddToRecent(strFileName);
                }
            }
            catch { }
        }
        /// <summary>
        /// Registration and jump list setup sit in separate try blocks, so a registry failure, such
        /// as having no write access to HKEY_CLASSES_ROOT, still lets the jump list be built.
        /// </summary>
        public void Inital(string strExt)
        {
            // 注册文件扩展名
            try
            {
                
                if(! CheckFileRegistration(strExt))
                {
                    try{
                        // Removes the extension key's default value, which the shell reads as its
                        // ProgID. If the key or the value is missing, the call throws and the
                        // inner catch ignores it.
                        using (RegistryKey regKeyExt_del = Registry.ClassesRoot.OpenSubKey(strExt, true))
                        {
                            regKeyExt_del.DeleteValue("");
                        }
                    }
                    catch{}
                    // CreateSubKey opens the key if it exists. The empty-data value named appId is
                    // what CheckFileRegistration looks for, so this block runs only once per
                    // extension.
                    using (RegistryKey regkeyExt = Registry.ClassesRoot.CreateSubKey(Path.Combine(strExt, "OpenWithProgIds")))
                    {
                        regkeyExt.SetValue(appId, string.Empty);
                    }                    

                    using (RegistryKey regkey = Registry.ClassesRoot.CreateSubKey(appId))
                    {
                        regkey.SetValue("FriendlyTypeName", "@shell32.dll,-8975");

                        // The shell reads the icon and the current version from subkeys' default values.
                        using (RegistryKey regkeyIcon = regkey.CreateSubKey("DefaultIcon"))
                        {
                            regkeyIcon.SetValue(string.Empty, "@shell32.dll,-47");
                        }
                        using (RegistryKey regkeyCurVer = regkey.CreateSubKey("CurVer"))
                        {
                            regkeyCurVer.SetValue(string.Empty, progId);
                        }
                        regkey.SetValue("AppUserModelID", progId);
                        // This sets the action for the primary function (default action double-clicking a file)
                        using (RegistryKey regkeyShell = regkey.CreateSubKey("shell"))
                        {
                            // Makes "Open" the default verb, the one used on double-click.
                            regkeyShell.SetValue(string.Empty, "Open");

                            using (RegistryKey regkeyShellRun = regkeyShell.CreateSubKey("Open"))
                            {
                                using (RegistryKey regkeyShellRunCommand = regkeyShellRun.CreateSubKey("Command"))
                                {
                                    // The quoted path keeps a folder with spaces as one argument;
                                    // the quoted "%1" passes the double-clicked file, spaces and all,
                                    // to the launcher, which must sit beside the entry assembly.
                                    regkeyShellRunCommand.SetValue(string.Empty, "\"" + executableFolder + "\\GARLETORBudgetLeader.exe\" \"%1\"");
                                }
                            }
                        }
                    }
                }
            }
            catch{}
            // Create a JumpList with a few tasks. http://www.codeproject.com/Articles/25774/The-Windows-7-Shell-A-Vista-Retrospective-and-Part
            try
            {
                // Create the jump list.
                jumpList = JumpList.CreateJumpList();
                // Clear the user tasks.
                jumpList.ClearAllUserTasks();

                // Notepad and Calculator are resolved from the system folder rather than from the
                // program's own folder.
                string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);

                // Clearing the tasks first keeps repeated calls to Inital from adding the same
                // tasks twice. The resulting order is two system tools, a separator, then the
                // launcher.
                jumpList.AddUserTasks(
                    new JumpListLink(Path.Combine(systemFolder, "notepad.exe"), "记事本")
                        {IconReference = new IconReference(Path.Combine(systemFolder, "notepad.exe"), 0)},
                    new JumpListLink(Path.Combine(systemFolder, "calc.exe"), "计算器")
                        { IconReference = new IconReference(Path.Combine(systemFolder, "calc.exe"), 0) },
                    new JumpListSeparator(),
                    new JumpListLink(Path.Combine(executableFolder,"GARLETORBudgetLeader.exe"), "双击工程文件打开设置") { IconReference = new IconReference(Path.Combine(executableFolder, "GARLETORBudgetLeader.exe"), 0) }
                    );
                // Show the category that contains recently used items.
                jumpList.KnownCategoryToDisplay = JumpListKnownCategoryType.Recent;

                // Update the jump list to show the changes.
                jumpList.Refresh();
            }
            catch
            {
                // No jump list.
            }
        }
        /// <summary>
        /// Returns true only if OpenWithProgIds exists and holds a string value named appId, even
        /// an empty one. A missing key makes OpenSubKey return null, the GetValue call then throws,
        /// and the catch returns false.
        /// </summary>
        private bool CheckFileRegistration(string strExt)
        {
            try
            {
                using (RegistryKey regDefaultExtSubKey = Registry.ClassesRoot.OpenSubKey(Path.Combine(strExt, "OpenWithProgIds")))
                {
                    string strValue = regDefaultExtSubKey.GetValue(appId, null) as string;
                    return (strValue != null);
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
