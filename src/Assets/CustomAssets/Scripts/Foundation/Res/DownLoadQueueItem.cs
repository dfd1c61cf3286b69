/*
 * Describes one file waiting in ResourceUpdate's download queue. The remote name is appended to
 * the versioned base URL, and the local name and subdirectory place the file under the resource
 * folder.
 */
namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    /// <summary>
    /// 下载队列信息
    /// </summary>
    public struct DownLoadQueueItem
    {
        public string RemoteFileName;
        public string LocalFileName;
        /// <summary>
        /// 本地保存路径
        /// </summary>
        public string LocalDirectoryName;
        public DownLoadQueueItem(string remoteName, string localName, string localDirectoryName)
        {
            RemoteFileName = remoteName;
            LocalFileName = localName;
            LocalDirectoryName = localDirectoryName;
        }
    }
}
