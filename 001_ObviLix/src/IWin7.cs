namespace ObviLix
{
    /// <summary>
    /// Windows 7 任务栏助手：文件关联和跳转列表
    /// </summary>
    public interface IWin7
    {
        void Inital(string strExt);
        void AddToRecent(string strFileName);
    }
}
