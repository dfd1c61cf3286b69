/*
 * Exposes a static release flag that is true whenever Unity reports a non-debug build; it is never
 * null.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class SystemGlobalSettings : Singleton<SystemGlobalSettings>
    {

        public static bool? IsRelease
        {
            get
            {
                return !Debug.isDebugBuild;
            }
        }

        protected void OnEnable()
        {

        }
    }
}
