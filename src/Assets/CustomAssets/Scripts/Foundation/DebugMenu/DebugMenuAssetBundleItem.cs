/*
 * Adds a button to a debug menu item that deletes the resource-list directory together with
 * everything in it.
 */
using System.IO;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
    public class DebugMenuAssetBundleItem : DebugMenuItemBase
    {
        [SerializeField]
        protected Button ClearAssetBundleButton;

        protected override void OnEnable()
        {
            // The base handlers run first so the base class sets itself up before this button is
            // wired.
            base.OnEnable();
            ClearAssetBundleButton.onClick.AddListener(OnClearAssetBundleButton);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            ClearAssetBundleButton.onClick.RemoveListener(OnClearAssetBundleButton);
        }

        private void OnClearAssetBundleButton()
        {
            // The existence check avoids the exception that Directory.Delete throws for a missing
            // path; the true argument deletes files and subfolders too.
            if(Directory.Exists(ResourceUpdateConsts.ResourceListPath))
            {
                Directory.Delete(ResourceUpdateConsts.ResourceListPath, true);
            }
        }
    }
}
