namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Download
{
    /// <summary>
    /// 下载任务状态。
    /// </summary>
    public enum DownloadTaskStatus
    {
        /// <summary>
        /// 未激活。
        /// </summary>
        Todo = 0,

        /// <summary>
        /// 下载中。
        /// </summary>
        Doing,

        /// <summary>
        /// 已完成。
        /// </summary>
        Done,

        /// <summary>
        /// 下载出错。
        /// </summary>
        Error
    }
}
