// Stand-in for Opsive Third Person Controller: EventHandler, a registry of named events, global or per object.
using System;
using System.Collections.Generic;

namespace Opsive.ThirdPersonController
{
    public static class EventHandler
    {
        static readonly Dictionary<string, List<Delegate>> global = new();
        static readonly Dictionary<object, Dictionary<string, List<Delegate>>> local = new(ReferenceEqualityComparer.Instance);

        static List<Delegate> List(object obj, string name, bool create)
        {
            var table = global;
            if (obj != null && !local.TryGetValue(obj, out table))
            {
                if (!create) return null;
                local[obj] = table = new Dictionary<string, List<Delegate>>();
            }
            if (!table.TryGetValue(name, out var list) && create) table[name] = list = new List<Delegate>();
            return list;
        }

        static void Add(object obj, string name, Delegate handler) => List(obj, name, true).Add(handler);
        static void Remove(object obj, string name, Delegate handler)
        {
            var list = List(obj, name, false);
            if (list == null) return;
            list.Remove(handler);
            if (list.Count == 0 && obj != null && local.TryGetValue(obj, out var table)) { table.Remove(name); if (table.Count == 0) local.Remove(obj); }
        }
        static IEnumerable<T> Handlers<T>(object obj, string name) where T : Delegate
        {
            var list = List(obj, name, false);
            if (list == null) yield break;
            foreach (var d in list.ToArray()) if (d is T t) yield return t;
        }

        public static void RegisterEvent(object obj, string name, Action handler) => Add(obj, name, handler);
        public static void RegisterEvent<T1>(object obj, string name, Action<T1> handler) => Add(obj, name, handler);
        public static void RegisterEvent<T1, T2, T3>(object obj, string name, Action<T1, T2, T3> handler) => Add(obj, name, handler);

        public static void UnregisterEvent(object obj, string name, Action handler) => Remove(obj, name, handler);
        public static void UnregisterEvent<T1>(object obj, string name, Action<T1> handler) => Remove(obj, name, handler);
        public static void UnregisterEvent<T1, T2, T3>(object obj, string name, Action<T1, T2, T3> handler) => Remove(obj, name, handler);

        public static void ExecuteEvent(object obj, string name) { foreach (var h in Handlers<Action>(obj, name)) h(); }
        public static void ExecuteEvent<T1>(object obj, string name, T1 a) { foreach (var h in Handlers<Action<T1>>(obj, name)) h(a); }
        public static void ExecuteEvent<T1, T2, T3>(object obj, string name, T1 a, T2 b, T3 c) { foreach (var h in Handlers<Action<T1, T2, T3>>(obj, name)) h(a, b, c); }
        /// <summary>
        /// No four-argument RegisterEvent exists in this stub, so this finds no handlers, whereas
        /// Opsive's EventHandler can register handlers of that shape.
        /// </summary>
        public static void ExecuteEvent<T1, T2, T3, T4>(object obj, string name, T1 a, T2 b, T3 c, T4 d) { foreach (var h in Handlers<Action<T1, T2, T3, T4>>(obj, name)) h(a, b, c, d); }
    }
}
