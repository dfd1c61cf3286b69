/*
 * Returns, as the screen size, the sizeDelta of the RectTransform on the singleton instance's
 * parent.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui{
    public class PVESceneCanvas : Singleton<PVESceneCanvas>{
        public Vector2 ScreenSize(){
            return Singleton<PVESceneCanvas>.Instance.transform.parent.GetComponent<RectTransform>().sizeDelta;
        }
    }
}
