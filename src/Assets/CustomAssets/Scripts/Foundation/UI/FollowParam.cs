/*
 * Plain data bundle holding a target, an offset, a camera and a UI view name.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    public class FollowParam  
    {
        public GameObject Target;
        public Vector3 Offset;
        public UnityEngine.Camera FollowCamera;
        public string uiViewName;
    }
}
