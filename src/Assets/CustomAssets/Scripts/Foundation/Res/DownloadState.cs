namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum DownloadState
    {
        /// <summary>
        /// 等待下载
        /// </summary>
        WaitToDownload = 0,

        /// <summary>
        /// 正在下载中
        /// </summary>
        Downloading = 1,    //正在下载

        /// <summary>
        /// 成功下载
        /// </summary>
        SuccessDownload = 2,    //下载成功

        /// <summary>
        /// 下载失败
        /// </summary>
        FailureDownload = 3,

        WaitForDownload = WaitToDownload,    //下载前
        /// <summary>
        /// InLocal is not handled by LoadSceneAsync, which then returns the item without loading
        /// it.
        /// </summary>
        InLocal = 5,
    }
}
