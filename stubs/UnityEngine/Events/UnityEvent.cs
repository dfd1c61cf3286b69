// Stand-in for the Unity engine: UnityEvent and UnityAction (runtime listeners, really invoked).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] List<Delegate> listeners;
        List<Delegate> L => listeners ??= new();
        protected void Add(Delegate d) { if (d != null) L.Add(d); }
        protected void Remove(Delegate d) { int i = L.LastIndexOf(d); if (i >= 0) L.RemoveAt(i); }
        protected IEnumerable<T> Each<T>() where T : Delegate { foreach (var d in L.ToArray()) yield return (T)d; }
        public void RemoveAllListeners() => L.Clear();
    }

    [Serializable] public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        /// <summary>
        /// Calls runtime listeners only; Unity also calls persistent listeners set in the
        /// Inspector.
        /// </summary>
        public void Invoke() { foreach (var a in Each<UnityAction>()) a(); }
    }
    [Serializable] public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) { foreach (var a in Each<UnityAction<T0>>()) a(arg0); }
    }
}
