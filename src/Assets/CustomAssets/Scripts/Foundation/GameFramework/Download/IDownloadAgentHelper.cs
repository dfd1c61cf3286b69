using System;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Download
{
    /// <summary>
    /// 单线程下载代理工具接口
    /// </summary>
    public interface IDownloadAgentHelper
    {
        /// <summary>
        /// 下载更新
        /// </summary>
        event EventHandler<DownloadAgentHelperUpdateEventArgs> DownloadAgentHelperUpdate;

        /// <summary>
        /// 下载完成
        /// </summary>
        event EventHandler<DownloadAgentHelperCompleteEventArgs> DownloadAgentHelperComplete;

        /// <summary>
        /// 下载失败
        /// </summary>
        event EventHandler<DownloadAgentHelperErrorEventArgs> DownloadAgentHelperError;

        /// <summary>
        /// 添加下载任务，下载整个文件
        /// </summary>
        /// <param name="uri">uri</param>
        void Download(string uri);

        /// <summary>
        /// 添加下载任务，范围下载
        /// </summary>
        /// <param name="uri">uri</param>
        /// <param name="fromPosition">开始位置</param>
        void Download(string uri, int fromPosition);

        /// <summary>
        /// 添加下载任务，范围下载
        /// </summary>
        /// <param name="uri">uri</param>
        /// <param name="fromPosition">开始位置</param>
        /// <param name="toPosition">结束位置</param>
        void Download(string uri, int fromPosition, int toPosition);

        /// <summary>
        /// 重置下载代理工具
        /// </summary>
        void Reset();
    }
}
