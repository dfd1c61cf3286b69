/*
 * Holds one download's fixed inputs, set once by the constructor, together with the progress that
 * code in the same assembly advances through the internal setters of Status and CurrentLength.
 */
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.TaskPool;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Download
{
    /// <summary>
    /// 下载任务: one file from DownloadUri to DownloadPath.
    /// </summary>
    public sealed class DownloadTask : ITask
    {
        public DownloadTask(int serialId, string downloadPath, string downloadUri, object userData)
        {
            SerialId = serialId;
            DownloadPath = downloadPath;
            DownloadUri = downloadUri;
            UserData = userData;
        }

        public int SerialId { get; private set; }

        public string DownloadPath { get; private set; }

        public string DownloadUri { get; private set; }

        public object UserData { get; private set; }

        public DownloadTaskStatus Status { get; internal set; }

        /// <summary>Bytes written so far.</summary>
        public long CurrentLength { get; internal set; }

        public bool Done
        {
            // Done is true for both the finished and the failed end, so a caller must read Status
            // to tell success from failure.
            get { return Status == DownloadTaskStatus.Done || Status == DownloadTaskStatus.Error; }
        }
    }
}
