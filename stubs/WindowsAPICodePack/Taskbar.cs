// Stand-in for the Windows API Code Pack taskbar classes (Microsoft.WindowsAPICodePack.Taskbar): the
// Windows 7 taskbar shell is a host program that is not here, so these keep what they are given.
using System.Collections.Generic;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private static readonly TaskbarManager s_instance = new TaskbarManager();

        public static TaskbarManager Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// Only stored here; in the library, setting ApplicationId also gives the running process
        /// that ID in the Windows shell.
        /// </summary>
        public string ApplicationId { get; set; }
    }

    public enum JumpListKnownCategoryType
    {
        Neither,
        Recent,
        Frequent
    }

    public abstract class JumpListTask
    {
    }

    public class JumpListSeparator : JumpListTask
    {
    }

    public class JumpListLink : JumpListTask
    {
        public JumpListLink(string pathValue, string titleValue)
        {
            Path = pathValue;
            Title = titleValue;
        }

        public string Path { get; set; }
        public string Title { get; set; }
        public IconReference IconReference { get; set; }
    }

    public class JumpList
    {
        private readonly string m_appId;
        private readonly List<JumpListTask> m_tasks = new List<JumpListTask>();
        private readonly List<string> m_recent = new List<string>();
        private List<JumpListTask> m_shownTasks = new List<JumpListTask>();

        private JumpList(string appId)
        {
            m_appId = appId;
        }

        public static JumpList CreateJumpList()
        {
            return new JumpList(TaskbarManager.Instance.ApplicationId);
        }

        public JumpListKnownCategoryType KnownCategoryToDisplay { get; set; }

        public void ClearAllUserTasks()
        {
            m_tasks.Clear();
        }

        public void AddUserTasks(params JumpListTask[] tasks)
        {
            m_tasks.AddRange(tasks);
        }

        public void AddToRecent(string destination)
        {
            m_recent.Remove(destination);
            m_recent.Insert(0, destination);
        }

        /// <summary>
        /// Commits the tasks added so far (the shell would show them now).
        /// </summary>
        public void Refresh()
        {
            // Only copies the task list, whereas the library's Refresh writes the jump list to the
            // taskbar.
            m_shownTasks = new List<JumpListTask>(m_tasks);
        }
    }
}
