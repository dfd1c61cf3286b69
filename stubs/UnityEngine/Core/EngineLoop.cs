// Stand-in for the Unity engine: the player loop (host-driven frames), Time, coroutines, Invoke and delayed Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace UnityEngine
{
    // Host-facing: call Step() (real elapsed time) or Step(dt) once a frame, on the thread that owns the game.
    public static class EngineLoop
    {
        static readonly List<MonoBehaviour> behaviours = new();
        static readonly List<Coroutine> coroutines = new();
        static readonly List<(MonoBehaviour mb, string name, float at, float rate)> invokes = new();
        static readonly List<(Object obj, float at)> destroys = new();
        static readonly List<Action> endOfFrame = new();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastStep;

        public static void Step()
        {
            double now = clock.Elapsed.TotalSeconds;
            float dt = Time.frameCount == 0 ? 1f / 60 : (float)(now - lastStep);
            lastStep = now;
            Step(Math.Min(dt, Time.maximumDeltaTime));
        }

        public static void Step(float dt)
        {
            Time.BeginFrame(dt);
            var snapshot = behaviours.ToArray();
            foreach (var mb in snapshot)
                if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Messages.Call(mb, "Start"); }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6f)
            {
                Time.BeginFixed();
                Each(snapshot, "FixedUpdate");
                Time.EndFixed();
            }
            Each(snapshot, "Update");
            RunInvokes();
            RunCoroutines(false);
            Each(snapshot, "LateUpdate");
            RunCoroutines(true);
            foreach (var a in endOfFrame.ToArray()) { endOfFrame.Remove(a); a(); }
            foreach (var d in destroys.ToArray())
                if (d.at <= Time.time) { destroys.Remove(d); Object.DestroyNow(d.obj); }
            behaviours.RemoveAll(b => b.destroyed);
        }

        static void Each(MonoBehaviour[] list, string message)
        {
            foreach (var mb in list)
                if (mb.started && mb.isActiveAndEnabled) Messages.Call(mb, message);
        }

        internal static void Register(MonoBehaviour mb) { if (!behaviours.Contains(mb)) behaviours.Add(mb); }
        internal static void Forget(MonoBehaviour mb)
        {
            behaviours.Remove(mb);
            invokes.RemoveAll(i => i.mb == mb);
        }
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!destroys.Any(d => ReferenceEquals(d.obj, obj))) destroys.Add((obj, Time.time + delay));
        }
        internal static void AtEndOfFrame(Action a) => endOfFrame.Add(a);

        // ---- Invoke / InvokeRepeating ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate) => invokes.Add((mb, name, Time.time + time, rate));
        internal static void CancelInvoke(MonoBehaviour mb, string name) => invokes.RemoveAll(i => i.mb == mb && i.name == name);
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.at > Time.time || !invokes.Contains(inv)) continue;
                invokes.Remove(inv);
                if (!inv.mb) continue;
                if (inv.rate > 0) invokes.Add((inv.mb, inv.name, inv.at + inv.rate, inv.rate));
                Messages.Call(inv.mb, inv.name);
            }
        }

        // ---- coroutines ----
        internal static void AddCoroutine(Coroutine c) => coroutines.Add(c);
        internal static void RemoveCoroutine(Coroutine c) => coroutines.Remove(c);
        internal static Coroutine[] CoroutinesOf(MonoBehaviour mb) => coroutines.Where(c => c.owner == mb).ToArray();
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.Stop(); continue; }
                if (c.Ready(endOfFrame)) c.Advance();
            }
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad => time - levelLoadTime;
        public static float fixedTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        static float levelLoadTime, frameDelta;

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            // realtimeSinceStartup advances by the stepped dt, which is the host's value under
            // Step(dt) and the clamped value under Step(), whereas Unity's realtimeSinceStartup
            // reads the real clock.
            unscaledTime += dt; realtimeSinceStartup += dt;
            frameDelta = deltaTime = dt * timeScale;
            time += deltaTime;
        }
        /// <summary>
        /// During FixedUpdate only deltaTime switches to fixedDeltaTime and Time.time keeps the
        /// frame's value, whereas Unity returns fixedTime from Time.time inside FixedUpdate.
        /// </summary>
        internal static void BeginFixed() { fixedTime += fixedDeltaTime; deltaTime = fixedDeltaTime; }
        internal static void EndFixed() => deltaTime = frameDelta;
        internal static void LevelLoaded() => levelLoadTime = time;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
        public override bool keepWaiting => !predicate();
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) => until = Time.realtimeSinceStartup + time;
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }

    public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal Coroutine waiter, child;
        object wait;
        int waitFrame;
        float waitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; EngineLoop.AddCoroutine(this); }

        internal void Advance()
        {
            if (done) return;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (done) return;
            if (!more) { Finish(); return; }
            wait = routine.Current; waitFrame = Time.frameCount; child = null;
            switch (wait)
            {
                case WaitForSeconds w: waitUntil = Time.time + w.seconds; break;
                case Coroutine c when !c.done: c.waiter = this; break;
                case IEnumerator e:
                    var nested = new Coroutine(owner, e) { waiter = this };
                    child = nested; wait = nested;
                    nested.Advance();
                    break;
            }
        }

        internal bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            switch (wait)
            {
                case Coroutine c: return c.done && Time.frameCount > waitFrame;
                case WaitForSeconds: return Time.time >= waitUntil && Time.frameCount > waitFrame;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount > waitFrame;
            }
        }

        void Finish()
        {
            done = true;
            EngineLoop.RemoveCoroutine(this);
            var w = waiter; waiter = null;
            if (w != null && !w.done && w.wait == this) w.Advance();
        }

        internal void Stop()
        {
            if (done) return;
            done = true;
            EngineLoop.RemoveCoroutine(this);
            child?.Stop();
        }
    }
}
