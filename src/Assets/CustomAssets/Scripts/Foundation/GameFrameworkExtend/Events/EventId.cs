namespace Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Events
{
    /// <summary>
    /// Download events use 1 to 5; 0 stays reserved and is not a download event.
    /// </summary>
    public enum EventId
    {
        // 保留ID
        Reserved = 0,

        /// <summary>
        /// 下载开始
        /// </summary>
        DownloadStart = 1,

        /// <summary>
        /// 下载更新
        /// </summary>
        DownloadUpdate = 2,

        /// <summary>
        /// 下载成功
        /// </summary>
        DownloadSuccess = 3,

        /// <summary>
        /// 下载失败
        /// </summary>
        DownloadFailure = 4,

        /// <summary>
        /// 下载校验失败
        /// </summary>
        DownloadCheckFailure = 5
    }
}
