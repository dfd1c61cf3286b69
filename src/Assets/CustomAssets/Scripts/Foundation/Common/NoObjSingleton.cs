/*
 * Lazy singleton for plain non-MonoBehaviour classes. The first read of Instance creates T through
 * its parameterless constructor and calls Init once; later reads return the cached object. Each
 * closed generic type has its own InstanceField, so every subclass gets a separate instance.
 */
using System;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public abstract class NoObjSingleton<T> where T : NoObjSingleton<T>, new()
    {
        protected NoObjSingleton()
        {

        }
        protected static T InstanceField;
        public static T Instance
        {
            get
            {
                if (InstanceField != null)
                    return InstanceField;

                InstanceField = Activator.CreateInstance<T>();
                InstanceField.Init();

                return InstanceField;
            }
        }

        /// <summary>
        /// Subclass hook that runs right after creation, before the first Instance read returns.
        /// </summary>
        protected virtual void Init()
        {

        }
    }
}
