/*
 * On start, picks which root object to show. When SystemGlobalSettings.IsRelease is set and true,
 * the loading root is activated. In every other case, including unset, the server selection root
 * is activated.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;

namespace Assets.CustomAssets.Scripts.View.Loading
{
    public class StartServerManager : MonoBehaviour
    {
        [SerializeField] protected GameObject SelectServerRoot;
        [SerializeField] protected GameObject LoadingRoot;

        protected void Start()
        {
            ReleaseOrDebug();
        }

        private void ReleaseOrDebug()
        {
            // An unset IsRelease falls through to server selection, just like false.
            if (SystemGlobalSettings.IsRelease != null)
            {
                if ((bool)SystemGlobalSettings.IsRelease)
                {
                    LoadingRoot.SetActive(true);
                    return;
                }
            }
            SelectServerRoot.SetActive(true);
        }
    }
}
