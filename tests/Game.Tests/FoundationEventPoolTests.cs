/*
 * Checks the event manager's two ways of dispatching: events passed to Fire wait in a queue until
 * Update, and FireNow runs the handlers at once. Handlers are registered per event id and must be
 * unique. An event fired again from inside a handler must not loop. Each test builds its own
 * EventManager, so the tests share no state.
 */
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Event;
using Xunit;

namespace Game.Tests;

[Collection("Foundation")]
public class FoundationEventPoolTests
{
    sealed class PingEventArgs : GameEventArgs
    {
        /// <summary>
        /// The handlers below are registered under 100, so this id is what routes a ping to them.
        /// </summary>
        public override int Id => 100;
    }

    [Fact]
    public void QueuedEventsReachSubscribedHandlersOnUpdateAndNotUnsubscribedOnes()
    {
        var events = new EventManager();
        var calls = new List<string>();
        EventHandler<GameEventArgs> first = (s, e) => calls.Add("first");
        EventHandler<GameEventArgs> second = (s, e) => calls.Add("second");
        Assert.True(events.RegisterHandler(100, first));
        Assert.True(events.RegisterHandler(100, second));
        // The same delegate is refused a second time under one id, so "first" is called once per
        // event and not twice.
        Assert.False(events.RegisterHandler(100, first));

        events.Fire(this, new PingEventArgs());
        Assert.Empty(calls);
        events.Update(0, 0);
        Assert.Equal(new[] { "first", "second" }, calls);

        calls.Clear();
        Assert.True(events.UnregisterHandler(100, second));
        // Earlier the Fire-then-Update pair gave exactly one call per handler. FireNow followed by
        // Update must also give one call, so FireNow must not leave a queued copy behind.
        events.FireNow(this, new PingEventArgs());
        events.Update(0, 0);
        Assert.Equal(new[] { "first" }, calls);
    }

    [Fact]
    public void EventsFiredFromAHandlerWaitForTheNextUpdateAndFireNowCannotRecurse()
    {
        var events = new EventManager();
        int queued = 0, now = 0;
        // The handler re-fires only on its first call, so at most two dispatches happen in all.
        events.RegisterHandler(100, (s, e) => { queued++; if (queued == 1) events.Fire(s, e); });
        events.Fire(this, new PingEventArgs());
        events.Update(0, 0);
        // The event queued during dispatch is not drained by the same Update; it runs on the next
        // one.
        Assert.Equal(1, queued);
        events.Update(0, 0);
        Assert.Equal(2, queued);

        var again = new EventManager();
        again.RegisterHandler(100, (s, e) => { now++; again.FireNow(s, e); });
        again.FireNow(this, new PingEventArgs());
        // The handler calls FireNow on itself with no guard, yet it runs once, so nested immediate
        // dispatch is refused.
        Assert.Equal(1, now);
    }
}
