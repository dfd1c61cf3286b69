using System;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Download;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Event;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Events;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend
{
    /// <summary>
    /// Entry to the framework managers. The first use builds a kept GameObject whose Update ticks
    /// them, with one HTTP helper per download agent; download progress reaches Event as the
    /// download events.
    /// </summary>
    public static class Game
    {
        private const int DownloadAgentCount = 4;
        private static readonly EventManager GameEvents = new EventManager();
        private static DownloadManager _downloadManager;
        private static GameFrameworkRunner _runner;

        public static EventManager Event
        {
            get
            {
                EnsureRunner();
                return GameEvents;
            }
        }

        public static DownloadManager Download
        {
            get
            {
                EnsureRunner();
                return _downloadManager;
            }
        }

        internal static void Update(float elapseSeconds, float realElapseSeconds)
        {
            _downloadManager.Update(elapseSeconds, realElapseSeconds);
            GameEvents.Update(elapseSeconds, realElapseSeconds);
        }

        private static void EnsureRunner()
        {
            // A destroyed runner (a restart destroys every root) is built again with new agents.
            if (_runner != null) return;
            var go = new GameObject("GameFramework");
            Object.DontDestroyOnLoad(go);
            if (_downloadManager != null) _downloadManager.Shutdown();
            var download = new DownloadManager();
            for (int i = 0; i < DownloadAgentCount; i++)
                download.AddDownloadAgentHelper(go.AddComponent<HttpDownloadAgentHelper>());
            download.DownloadStart += task => GameEvents.Fire(download, new DownloadStartEventArgs(task));
            download.DownloadUpdate += task => GameEvents.Fire(download, new DownloadUpdateEventArgs(task));
            download.DownloadSuccess += task => GameEvents.Fire(download, new DownloadSuccessEventArgs(task));
            download.DownloadFailure += (task, error) => GameEvents.Fire(download, new DownloadFailureEventArgs(task, error));
            _downloadManager = download;
            _runner = go.AddComponent<GameFrameworkRunner>();
        }
    }

    /// <summary>
    /// Ticks the framework managers once a frame.
    /// </summary>
    public class GameFrameworkRunner : MonoBehaviour
    {
        private void Update()
        {
            Game.Update(Time.deltaTime, Time.deltaTime);
        }
    }

    /// <summary>
    /// Registration by the game's event ids.
    /// </summary>
    public static class EventManagerExtension
    {
        public static bool RegisterHandler(this IEventManager eventManager, EventId id, EventHandler<GameEventArgs> handler)
        {
            return eventManager.RegisterHandler((int)id, handler);
        }

        public static bool UnregisterHandler(this IEventManager eventManager, EventId id, EventHandler<GameEventArgs> handler)
        {
            return eventManager.UnregisterHandler((int)id, handler);
        }
    }
}
