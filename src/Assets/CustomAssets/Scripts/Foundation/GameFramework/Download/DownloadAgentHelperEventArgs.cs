/*
 * Event arguments a download helper raises to its agent: a chunk of received bytes, completion, or
 * an error message that the agent passes on as the failure reason.
 */
namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Download
{
    /// <summary>
    /// 下载代理工具更新: the next bytes of the file.
    /// </summary>
    public sealed class DownloadAgentHelperUpdateEventArgs : FrameworkEventArgs
    {
        public DownloadAgentHelperUpdateEventArgs(byte[] bytes, int length)
        {
            Bytes = bytes;
            // Only the first Length bytes of Bytes are written, so the array may be longer than
            // the data it carries.
            Length = length;
        }

        public byte[] Bytes { get; private set; }

        public int Length { get; private set; }
    }

    /// <summary>
    /// 下载代理工具完成
    /// </summary>
    public sealed class DownloadAgentHelperCompleteEventArgs : FrameworkEventArgs
    {
    }

    /// <summary>
    /// 下载代理工具错误
    /// </summary>
    public sealed class DownloadAgentHelperErrorEventArgs : FrameworkEventArgs
    {
        public DownloadAgentHelperErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; private set; }
    }
}
