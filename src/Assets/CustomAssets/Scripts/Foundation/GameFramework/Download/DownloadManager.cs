/*
 * Entry point for downloads. Each added helper becomes one agent in a task pool, and AddDownload
 * queues a task. Update both starts waiting tasks on free agents and advances the running ones.
 * Agents call back through the internal On methods, which raise the matching public events.
 * Nothing downloads until a helper has been added and Update is called.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.TaskPool;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Download
{
    /// <summary>
    /// 下载管理器: one agent per helper; downloads wait until an agent is free and run as Update
    /// is called.
    /// </summary>
    public sealed class DownloadManager
    {
        private readonly TaskPool<DownloadTask> _taskPool = new TaskPool<DownloadTask>();
        /// <summary>
        /// Last serial id handed out; the first download gets 1, the second 2.
        /// </summary>
        private int _serial;

        public event Action<DownloadTask> DownloadStart;
        public event Action<DownloadTask> DownloadUpdate;
        public event Action<DownloadTask> DownloadSuccess;
        public event Action<DownloadTask, string> DownloadFailure;

        public DownloadManager()
        {
            // Fixed at 30 seconds, since the setter is private and no other member changes it.
            Timeout = 30f;
        }

        /// <summary>Seconds without data after which a download fails.</summary>
        public float Timeout { get; private set; }

        public int FreeAgentCount
        {
            get { return _taskPool.FreeAgentCount; }
        }

        public void AddDownloadAgentHelper(IDownloadAgentHelper helper)
        {
            // The agent keeps this manager to read Timeout and to report start, progress, success
            // and failure.
            _taskPool.AddAgent(new DownloadAgent(helper, this));
        }

        /// <summary>Queues a download and returns its serial id.</summary>
        public int AddDownload(string downloadPath, string downloadUri, object userData)
        {
            // Both checks run before the serial is incremented, so a rejected call uses no id.
            if (string.IsNullOrEmpty(downloadPath)) throw new ArgumentException("Download path is invalid.");
            if (string.IsNullOrEmpty(downloadUri)) throw new ArgumentException("Download uri is invalid.");
            var task = new DownloadTask(++_serial, downloadPath, downloadUri, userData);
            _taskPool.AddTask(task);
            return task.SerialId;
        }

        public void Update(float elapseSeconds, float realElapseSeconds)
        {
            _taskPool.Update(elapseSeconds, realElapseSeconds);
        }

        public void Shutdown()
        {
            // Shuts down every agent, free or working, and drops downloads that never started.
            _taskPool.Shutdown();
        }

        internal void OnDownloadStart(DownloadTask task)
        {
            // Each On method raises its event only when it has subscribers.
            if (DownloadStart != null) DownloadStart(task);
        }

        internal void OnDownloadUpdate(DownloadTask task)
        {
            if (DownloadUpdate != null) DownloadUpdate(task);
        }

        internal void OnDownloadSuccess(DownloadTask task)
        {
            if (DownloadSuccess != null) DownloadSuccess(task);
        }

        internal void OnDownloadFailure(DownloadTask task, string errorMessage)
        {
            if (DownloadFailure != null) DownloadFailure(task, errorMessage);
        }
    }
}
