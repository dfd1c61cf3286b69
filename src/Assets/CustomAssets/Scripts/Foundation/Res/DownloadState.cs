namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public enum DownloadState
    {
        WaitForDownload,    //下载前
        SuccessDownload,    //下载成功
        /// <summary>
        /// InLocal is not handled by LoadSceneAsync, which then returns the item without loading
        /// it.
        /// </summary>
        InLocal,
        Downloading,    //正在下载
    }
}
