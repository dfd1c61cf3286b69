namespace Assets.CustomAssets.Scripts.Foundation.Network
{
    /// <summary>
    /// 下载Bytes成功回调
    /// </summary>
    /// <param name="bytes"></param>
    public delegate void DownloadBytesOk(byte[] bytes);

    /// <summary>
    /// Post成功回调
    /// </summary>
    /// <param name="result"></param>
    public delegate void PostOkHandler(string result);

    /// <summary>
    /// Post返回错误回调
    /// </summary>
    /// <param name="errorMsg"></param>
    public delegate void PostErrorHandler(string errorMsg); 

    /// <summary>
    /// 下载txt成功回调
    /// </summary>
    /// <param name="txt"></param>
    public delegate void DownloadTxtOk(string txt);
}
