/*
 * Loading item that calls FileUtil.LoadPathFile with the fixed argument "LocalFilePath"
 * synchronously, then yields one frame before it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    public class LocalFileLoadingItem : LoadingItemBase
    {
        protected override IEnumerator ActualLoadingCoroutine()
        {
            Utils.FileUtil.LoadPathFile("LocalFilePath");
            yield return null;
        }
    }
}
