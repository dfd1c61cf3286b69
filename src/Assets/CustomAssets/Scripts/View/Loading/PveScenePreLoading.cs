/*
 * For a scene with a fixed name, creates Count pool instances of every configured asset and then
 * hands them all back through ObjectPool.Destroy. All instances exist at the same moment before
 * any is released, so each asset gets Count separate objects rather than one reused one. With two
 * assets of Count 3, six objects are made and then six are destroyed.
 */
using Opsive.ThirdPersonController;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Loading
{
    public class PveScenePreLoading : MonoBehaviour
    {
        /// <summary>
        /// Each entry pairs an asset with how many copies to create.
        /// </summary>
        [SerializeField] protected PreLoadObj[] PreLoadingObjList;

        private List<GameObject> _preLoadObjPrefabList = new List<GameObject>();

        protected void OnEnable()
        {
        }

        protected void OnDisable()
        {
        }

        private void OnPveSceneLoadComplete(string sceneName)
        {
            // Any other scene name does nothing.
            if (sceneName == "PVEScenes_art02")
            {
                foreach (PreLoadObj preLoadObj in PreLoadingObjList)
                {
                    for (int i = 0; i < preLoadObj.Count; i++)
                    {
                        GameObject obj = ObjectPool.Instantiate(
                            preLoadObj.PreLoadAsset,
                            Vector3.zero,
                            Quaternion.identity
                        );

                        _preLoadObjPrefabList.Add(obj);
                    }
                }
                foreach (GameObject preLoadObjPrefab in _preLoadObjPrefabList)
                {
                    ObjectPool.Destroy(preLoadObjPrefab);
                }
            }
        }

        [System.Serializable]
        public class PreLoadObj
        {
            public GameObject PreLoadAsset;
            public int Count;
        }
    }
}
