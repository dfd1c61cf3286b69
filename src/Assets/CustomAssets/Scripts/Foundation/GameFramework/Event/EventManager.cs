/*
 * Forwards each call unchanged to one private EventPool of GameEventArgs, so the rules for
 * registering handlers and dispatching events are the pool's own. Game ticks this manager once a
 * frame, right after the download manager. Events that the download manager fires during its own
 * update are therefore queued and dispatched in the same tick.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.EventPool;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Event
{
    /// <summary>
    /// 事件管理器: queued events are dispatched when Update runs.
    /// </summary>
    public sealed class EventManager : IEventManager
    {
        private readonly EventPool<GameEventArgs> _eventPool = new EventPool<GameEventArgs>();

        public bool HasHandler(int id, EventHandler<GameEventArgs> handler)
        {
            return _eventPool.Check(id, handler);
        }

        public bool RegisterHandler(int id, EventHandler<GameEventArgs> handler)
        {
            return _eventPool.Subscribe(id, handler);
        }

        public bool UnregisterHandler(int id, EventHandler<GameEventArgs> handler)
        {
            return _eventPool.Unsubscribe(id, handler);
        }

        public void Fire(object sender, GameEventArgs e)
        {
            _eventPool.Fire(sender, e);
        }

        public void FireNow(object sender, GameEventArgs e)
        {
            _eventPool.FireNow(sender, e);
        }

        public void Update(float elapseSeconds, float realElapseSeconds)
        {
            _eventPool.Update(elapseSeconds, realElapseSeconds);
        }
    }
}
