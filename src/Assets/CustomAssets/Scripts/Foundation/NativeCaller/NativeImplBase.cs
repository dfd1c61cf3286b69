/*
 * Base for platform implementations; every query returns an empty string and DestoryLoadingSplash
 * does nothing unless a subclass overrides it.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.NativeCaller
{
    public abstract class NativeImplBase : MonoBehaviour
    {
        protected void Awake()
        {
            // Keeps the implementation's root alive across scene loads; the GameObject that
            // NativeController creates has no parent, so that root is the object itself.
            DontDestroyOnLoad(transform.root);
        }

        /// <summary>
        /// 获取UUID
        /// </summary>
        /// <returns></returns>
        public virtual string GetUUID()
        {
            return string.Empty;
        }

        /// <summary>
        /// 获取GAID
        /// </summary>
        /// <returns></returns>
        public virtual string GetGAID()
        {
            return string.Empty;
        }

        /// <summary>
        /// 获取国家码
        /// </summary>
        /// <returns></returns>
        public virtual string GetCountryCode()
        {
            return string.Empty;
        }

        public virtual void DestoryLoadingSplash()
        {
        }
    }
}
