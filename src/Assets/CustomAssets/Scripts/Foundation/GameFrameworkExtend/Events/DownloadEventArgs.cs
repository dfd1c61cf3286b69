/*
 * Turns a DownloadTask into the game events that Game fires for the download manager's start,
 * update, success and failure callbacks. The base constructor copies the task's values when the
 * event is made. An event queued by Fire therefore keeps the byte count it had then, even if the
 * task moves on before dispatch. Each sealed subclass only adds its EventId as Id, and the failure
 * event also carries the error text.
 */
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Download;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Event;

namespace Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Events
{
    /// <summary>
    /// What every download event tells about its download.
    /// </summary>
    public abstract class DownloadEventArgs : GameEventArgs
    {
        /// <summary>
        /// The task must not be null, because its properties are read at once.
        /// </summary>
        protected DownloadEventArgs(DownloadTask task)
        {
            SerialId = task.SerialId;
            DownloadPath = task.DownloadPath;
            DownloadUri = task.DownloadUri;
            CurrentLength = task.CurrentLength;
            UserData = task.UserData;
        }

        public int SerialId { get; private set; }

        public string DownloadPath { get; private set; }

        public string DownloadUri { get; private set; }

        /// <summary>Bytes received so far.</summary>
        public long CurrentLength { get; private set; }

        /// <summary>The object given to AddDownload.</summary>
        public object UserData { get; private set; }
    }

    public sealed class DownloadStartEventArgs : DownloadEventArgs
    {
        public DownloadStartEventArgs(DownloadTask task) : base(task) { }

        /// <summary>
        /// Handlers registered under EventId.DownloadStart get this type, matched through the
        /// integer Id.
        /// </summary>
        public override int Id { get { return (int)EventId.DownloadStart; } }
    }

    public sealed class DownloadUpdateEventArgs : DownloadEventArgs
    {
        public DownloadUpdateEventArgs(DownloadTask task) : base(task) { }

        public override int Id { get { return (int)EventId.DownloadUpdate; } }
    }

    public sealed class DownloadSuccessEventArgs : DownloadEventArgs
    {
        public DownloadSuccessEventArgs(DownloadTask task) : base(task) { }

        public override int Id { get { return (int)EventId.DownloadSuccess; } }
    }

    public sealed class DownloadFailureEventArgs : DownloadEventArgs
    {
        public DownloadFailureEventArgs(DownloadTask task, string errorMessage) : base(task)
        {
            ErrorMessage = errorMessage;
        }

        public override int Id { get { return (int)EventId.DownloadFailure; } }

        public string ErrorMessage { get; private set; }
    }
}
