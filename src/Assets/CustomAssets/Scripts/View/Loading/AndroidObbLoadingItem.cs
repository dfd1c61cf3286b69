using System;
using System.Collections;
using System.IO;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Loading
{
    /// <summary>
    /// Waits until the Android expansion file (OBB) holding the game's assets is on the device,
    /// then raises AndroidObbLoadingFinish. Other platforms, and an Android build without an
    /// expansion folder, have nothing to wait for.
    /// </summary>
    public class AndroidObbLoadingItem : LoadingItemBase
    {
        public static Action AndroidObbLoadingFinish;

        private const string ObbRoot = "/sdcard/Android/obb/";

        protected override IEnumerator ActualLoadingCoroutine()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                var obbDirectory = ObbRoot + Application.identifier;
                while (Directory.Exists(obbDirectory) && Directory.GetFiles(obbDirectory, "main.*.obb").Length == 0)
                {
                    yield return null;
                }
            }
            Utility.SafePostEvent(AndroidObbLoadingFinish);
        }
    }
}
