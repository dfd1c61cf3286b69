/*
 * Plain data for download bookkeeping: queue items that name a remote file, a local file and
 * folder, a priority and a size, plus per-file checksum records.
 */
namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public struct NecessaryDownLoadQueueItem
    {
        public string RemoteFileName;
        public string LocalFileName;
        /// <summary>
        /// 本地保存路径
        /// </summary>
        public string LocalDirectoryName;

        public int Priority;
        public long Size;
        public NecessaryDownLoadQueueItem(string remoteName, string localName, string localDirectoryName, int priority, long size)
        {
            RemoteFileName = remoteName;
            LocalFileName = localName;
            LocalDirectoryName = localDirectoryName;
            Priority = priority;
            Size = size;
        }
    }

    /// <summary>
    /// A class rather than a struct, so BackgroundDownloadList&lt;T&gt; can constrain T to it.
    /// Because it has no Equals override, that list's Remove matches only the same instance.
    /// </summary>
    public class BackgroundDownloadQueueItem
    {
        public string RemoteFileName;
        public string LocalFileName;
        /// <summary>
        /// 本地保存路径
        /// </summary>
        public string LocalDirectoryName;

        /// <summary>
        /// BackgroundDownloadList orders items by the priority passed to Add, not by this field.
        /// </summary>
        public int Priority;
        public long Size;
        public BackgroundDownloadQueueItem(string remoteName, string localName, string localDirectoryName, int priority, long size)
        {
            RemoteFileName = remoteName;
            LocalFileName = localName;
            LocalDirectoryName = localDirectoryName;
            Priority = priority;
            Size = size;
        }
    }

    public struct ResourceFileInfo
    {
        public string Md5;
        public long Size;
        public string DownloadType;
        public int Priority;
        public ResourceFileInfo(string md5, long size, string downloadType, int priority)
        {
            Md5 = md5;
            Size = size;
            DownloadType = downloadType;
            Priority = priority;
        }
    }
}
