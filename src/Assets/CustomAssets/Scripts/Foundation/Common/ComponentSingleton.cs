/*
 * Adds to Singleton<T2> a static accessor for a T1 component on the singleton's GameObject. It
 * returns null without an Instance, and otherwise calls GetComponent<T1> on first use and caches
 * the result in the instance's _t.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class ComponentSingleton<T1, T2> : Singleton<T2> where T1 : Component where T2 : ComponentSingleton<T1, T2>
    {
        private T1 _t;

        public static T1 Component
        {
            get
            {
                return Instance == null ? null : (((ComponentSingleton<T1, T2>)Instance)._t ?? (((ComponentSingleton<T1, T2>)Instance)._t = Instance.GetComponent<T1>()));
            }
        }
    }
}
