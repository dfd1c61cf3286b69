/*
 * Runs one download at a time for the task pool, driven by a helper that raises update, complete
 * and error events. Start opens a temporary file and asks the helper to download; each update
 * chunk is appended and resets an idle timer that Update advances. Completion closes and renames
 * the file, while any error, exception or timeout goes through Fail. Every handler ignores events
 * unless the current task is Doing, so events that arrive after success or failure do nothing.
 */
using System;
using System.IO;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.TaskPool;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Download
{
    /// <summary>
    /// 下载代理: writes what its helper receives to DownloadPath + ".download" and moves it to
    /// DownloadPath once complete, so a failed download never leaves a partial file there.
    /// </summary>
    internal sealed class DownloadAgent : ITaskAgent<DownloadTask>
    {
        private const string TempSuffix = ".download";
        private readonly IDownloadAgentHelper _helper;
        private readonly DownloadManager _manager;
        private FileStream _fileStream;
        /// <summary>
        /// Seconds since the last chunk arrived; reset on Start and on each update.
        /// </summary>
        private float _idleSeconds;

        public DownloadAgent(IDownloadAgentHelper helper, DownloadManager manager)
        {
            _helper = helper;
            _manager = manager;
        }

        public DownloadTask Task { get; private set; }

        /// <summary>
        /// Called once by the pool when the agent is added; Shutdown removes these same
        /// subscriptions.
        /// </summary>
        public void Init()
        {
            _helper.DownloadAgentHelperUpdate += OnHelperUpdate;
            _helper.DownloadAgentHelperComplete += OnHelperComplete;
            _helper.DownloadAgentHelperError += OnHelperError;
        }

        public void Update(float elapseSeconds, float realElapseSeconds)
        {
            if (Task == null || Task.Status != DownloadTaskStatus.Doing) return;
            _idleSeconds += realElapseSeconds;
            // With the default Timeout of 30 and 0.5 seconds per call, the 60th call in a row
            // without data fails the download.
            if (_idleSeconds >= _manager.Timeout)
                Fail("Timeout");
        }

        public void Shutdown()
        {
            Reset();
            _helper.DownloadAgentHelperUpdate -= OnHelperUpdate;
            _helper.DownloadAgentHelperComplete -= OnHelperComplete;
            _helper.DownloadAgentHelperError -= OnHelperError;
        }

        public void Start(DownloadTask task)
        {
            Task = task;
            // Doing is set before anything can fail, so the handler guards and Fail's Error status
            // hold from here on.
            task.Status = DownloadTaskStatus.Doing;
            task.CurrentLength = 0;
            _idleSeconds = 0;
            try
            {
                var directory = Path.GetDirectoryName(task.DownloadPath);
                if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
                // FileMode.Create truncates any temporary file left by an earlier attempt.
                _fileStream = new FileStream(task.DownloadPath + TempSuffix, FileMode.Create, FileAccess.Write);
            }
            catch (Exception e)
            {
                // A task that fails here raises only the failure event, never the start event.
                Fail(e.Message);
                return;
            }
            _manager.OnDownloadStart(task);
            _helper.Download(task.DownloadUri);
        }

        public void Reset()
        {
            _helper.Reset();
            CloseFile();
            // Reset leaves Task.Status as it is; it only detaches the task from this agent.
            Task = null;
        }

        private void OnHelperUpdate(object sender, DownloadAgentHelperUpdateEventArgs e)
        {
            if (Task == null || Task.Status != DownloadTaskStatus.Doing) return;
            _idleSeconds = 0;
            try
            {
                _fileStream.Write(e.Bytes, 0, e.Length);
            }
            catch (Exception exception)
            {
                Fail(exception.Message);
                return;
            }
            // CurrentLength counts only bytes actually written, so it matches the size of the
            // temporary file so far.
            Task.CurrentLength += e.Length;
            _manager.OnDownloadUpdate(Task);
        }

        private void OnHelperComplete(object sender, DownloadAgentHelperCompleteEventArgs e)
        {
            if (Task == null || Task.Status != DownloadTaskStatus.Doing) return;
            try
            {
                CloseFile();
                // The stream must be closed before the move, and overwrite true replaces any file
                // already at DownloadPath.
                File.Move(Task.DownloadPath + TempSuffix, Task.DownloadPath, true);
            }
            catch (Exception exception)
            {
                Fail(exception.Message);
                return;
            }
            Task.Status = DownloadTaskStatus.Done;
            _manager.OnDownloadSuccess(Task);
        }

        private void OnHelperError(object sender, DownloadAgentHelperErrorEventArgs e)
        {
            if (Task == null || Task.Status != DownloadTaskStatus.Doing) return;
            Fail(e.ErrorMessage);
        }

        private void Fail(string errorMessage)
        {
            _helper.Reset();
            CloseFile();
            try
            {
                File.Delete(Task.DownloadPath + TempSuffix);
            }
            catch (Exception)
            {
                // The partial file is rewritten by the next attempt anyway.
            }
            // Error is set before the manager is told, so anything the helper raises afterwards is
            // ignored by the guards.
            Task.Status = DownloadTaskStatus.Error;
            _manager.OnDownloadFailure(Task, errorMessage);
        }

        private void CloseFile()
        {
            if (_fileStream == null) return;
            _fileStream.Dispose();
            _fileStream = null;
        }
    }
}
