using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.EventPool
{
    /// <summary>
    /// 事件池: handlers by event id; events fired now, or queued and dispatched on Update.
    /// </summary>
    internal sealed class EventPool<T> where T : BaseEventArgs
    {
        private readonly Dictionary<int, List<EventHandler<T>>> _handlers = new Dictionary<int, List<EventHandler<T>>>();
        private readonly Queue<KeyValuePair<object, T>> _events = new Queue<KeyValuePair<object, T>>();
        private readonly HashSet<int> _firingNow = new HashSet<int>();

        public bool Check(int id, EventHandler<T> handler)
        {
            List<EventHandler<T>> handlers;
            return handler != null && _handlers.TryGetValue(id, out handlers) && handlers.Contains(handler);
        }

        /// <summary>False for a null handler or one already subscribed to this id.</summary>
        public bool Subscribe(int id, EventHandler<T> handler)
        {
            if (handler == null || Check(id, handler)) return false;
            List<EventHandler<T>> handlers;
            if (!_handlers.TryGetValue(id, out handlers))
                _handlers.Add(id, handlers = new List<EventHandler<T>>());
            handlers.Add(handler);
            return true;
        }

        public bool Unsubscribe(int id, EventHandler<T> handler)
        {
            List<EventHandler<T>> handlers;
            return handler != null && _handlers.TryGetValue(id, out handlers) && handlers.Remove(handler);
        }

        /// <summary>Queues the event for the next Update; callable from any thread.</summary>
        public void Fire(object sender, T e)
        {
            lock (_events)
                _events.Enqueue(new KeyValuePair<object, T>(sender, e));
        }

        /// <summary>
        /// Runs the handlers at once. Firing the same id again from inside them is refused, as
        /// that would never end.
        /// </summary>
        public void FireNow(object sender, T e)
        {
            if (!_firingNow.Add(e.Id))
            {
                Debug.LogError("Event " + e.Id + " fired now again from inside its own handlers; use Fire instead.");
                return;
            }
            try
            {
                HandleEvent(sender, e);
            }
            finally
            {
                _firingNow.Remove(e.Id);
            }
        }

        /// <summary>
        /// Dispatches the events queued before this call; those queued by their handlers wait for
        /// the next Update.
        /// </summary>
        public void Update(float elapseSeconds, float realElapseSeconds)
        {
            int count;
            lock (_events) count = _events.Count;
            while (count-- > 0)
            {
                KeyValuePair<object, T> item;
                lock (_events) item = _events.Dequeue();
                HandleEvent(item.Key, item.Value);
            }
        }

        private void HandleEvent(object sender, T e)
        {
            List<EventHandler<T>> handlers;
            if (!_handlers.TryGetValue(e.Id, out handlers)) return;
            // A copy, so handlers may subscribe or unsubscribe while the event is dispatched.
            foreach (var handler in handlers.ToArray())
            {
                try
                {
                    handler(sender, e);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
        }
    }
}
