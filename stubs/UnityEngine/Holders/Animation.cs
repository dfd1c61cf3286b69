// Stand-in for the Unity engine: animation holders (Animator keeps its parameters).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    /// <summary>
    /// IsName always gives false here, unlike Unity, which compares the name with the current
    /// state.
    /// </summary>
    public struct AnimatorStateInfo { public bool IsName(string name) => false; }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<int, object> parameters = new();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public static int StringToHash(string name)
        {
            unchecked { uint h = 2166136261; foreach (char c in name ?? "") h = (h ^ c) * 16777619; return (int)h; }
        }
        T Get<T>(int id) => parameters.TryGetValue(id, out var v) && v is T t ? t : default;
        public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public void SetInteger(string name, int value) => parameters[StringToHash(name)] = value;
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) => Play(StringToHash(stateName), layer, normalizedTime);
        /// <summary>
        /// Does nothing, so no state changes and the stored parameters drive no transitions; Unity
        /// switches to the named state.
        /// </summary>
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0) { }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = 0) => Play(stateName, layer);
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
