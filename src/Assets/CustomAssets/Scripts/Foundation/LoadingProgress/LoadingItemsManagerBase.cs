/*
 * Enables only the serialized loading items that still need loading and starts every listed item
 * on request. AllRate and LoadingItemIndex are static progress counters shared by all managers.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    public class LoadingItemsManagerBase : MonoBehaviour
    {
        [SerializeField]
        protected LoadingItemBase[] LoadingItems;

        public  static  float AllRate = 0;
        public static int LoadingItemIndex = 0;

        protected void Awake()
        {
            foreach (var loadingItemBase in LoadingItems)
            {
                loadingItemBase.gameObject.SetActive(loadingItemBase.NeedLoading);
            }
        }

        public void StartProgress()
        {
            // Only the index is reset; AllRate keeps whatever value it already holds.
            LoadingItemIndex = 0;
            foreach (var loadingItemBase in LoadingItems)
            {
                loadingItemBase.StartProgress();
            }
        }
    }
}
