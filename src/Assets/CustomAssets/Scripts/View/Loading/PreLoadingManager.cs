/*
 * Once the Android OBB loading item reports it is finished, spawns each listed prefab once through
 * ObjectPool at the origin. It parents and deactivates each one, then hands it straight back to
 * the pool. It then sets PreLoadingAssetItem.PreLoadingFinish, so other loading code can see this
 * step is done.
 */
using Opsive.ThirdPersonController;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Loading
{
    public class PreLoadingManager : Singleton<PreLoadingManager>
    {
        [SerializeField] protected GameObject[] PreLoadingGameObjects;

        protected void OnEnable()
        {
            AndroidObbLoadingItem.AndroidObbLoadingFinish += OnAndroidObbLoadingFinish;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            AndroidObbLoadingItem.AndroidObbLoadingFinish -= OnAndroidObbLoadingFinish;
        }

        private void OnAndroidObbLoadingFinish()
        {
            foreach (GameObject preLoadingGameObject in PreLoadingGameObjects)
            {
                GameObject obj = ObjectPool.Spawn(preLoadingGameObject, Vector3.zero, Quaternion.identity);
                obj.transform.SetParent(transform);
                obj.SetActive(false);
                ObjectPool.Destroy(obj);
            }
            // The flag is set only after every prefab has been through the pool.
            PreLoadingAssetItem.PreLoadingFinish = true;
        }
    }
}
