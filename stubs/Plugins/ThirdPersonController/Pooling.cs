// Stand-in for Opsive Third Person Controller: ObjectPool, ObjectManager and Scheduler (on the engine's frame loop).
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Opsive.ThirdPersonController
{
    // Instances made here are kept per original; Destroy deactivates them for reuse by the next Instantiate.
    public static class ObjectPool
    {
        static readonly Dictionary<GameObject, Stack<GameObject>> free = new(ReferenceEqualityComparer.Instance);
        static readonly Dictionary<GameObject, GameObject> originals = new(ReferenceEqualityComparer.Instance);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Instantiate(original, position, rotation, null);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject go = null;
            if (free.TryGetValue(original, out var stack))
                while (stack.Count > 0 && go == null) go = stack.Pop();
            if (go == null)
            {
                go = Object.Instantiate(original, position, rotation);
                originals[go] = original;
            }
            go.transform.SetParent(parent);
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.SetActive(true);
            return go;
        }

        public static GameObject Spawn(GameObject original, Vector3 position, Quaternion rotation) => Instantiate(original, position, rotation);

        public static void Destroy(GameObject instance)
        {
            if (instance == null) return;
            if (!originals.TryGetValue(instance, out var original)) { Object.Destroy(instance); return; }
            instance.SetActive(false);
            if (!free.TryGetValue(original, out var stack)) free[original] = stack = new Stack<GameObject>();
            if (!stack.Contains(instance)) stack.Push(instance);
        }
    }

    // Objects handed over here are kept with all their behaviours disabled.
    public static class ObjectManager
    {
        static readonly List<GameObject> objects = new();
        public static void AddObject(GameObject go)
        {
            foreach (var b in go.GetComponents<Behaviour>()) b.enabled = false;
            if (!objects.Contains(go)) objects.Add(go);
        }
    }

    public class ScheduledEvent
    {
        internal float At;
        internal Action Action;
        internal bool Cancelled;
    }

    public static class Scheduler
    {
        static readonly List<ScheduledEvent> events = new();

        public static ScheduledEvent Schedule(float delay, Action action)
        {
            global::Plugins.FrameRunner.Add(Run);
            var e = new ScheduledEvent { At = Time.time + delay, Action = action };
            events.Add(e);
            return e;
        }

        public static void Cancel(ref ScheduledEvent e)
        {
            if (e != null) { e.Cancelled = true; events.Remove(e); }
            e = null;
        }

        static void Run()
        {
            foreach (var e in events.ToArray())
                if (!e.Cancelled && e.At <= Time.time) { events.Remove(e); e.Action(); }
        }
    }
}
