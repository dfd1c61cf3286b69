/*
 * Keeps the attached orthographic camera's horizontal extent fixed across screen aspect ratios,
 * applied on Awake or from the inspector context menu.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Camera
{
    [RequireComponent(typeof(UnityEngine.Camera))]
    public class CameraHorizontalSize : MonoBehaviour
    {
        #region Field

        [SerializeField]
        protected float HorizontalSize;

        #endregion

        #region LifeCycle

        protected void Awake()
        {
            Apply();
        }

        #endregion

        [ContextMenu("Apply")]
        protected void Apply()
        {
            UnityEngine.Camera cam = GetComponent<UnityEngine.Camera>();
            // Half-width is orthographicSize × width/height, so this makes it HorizontalSize; e.g.
            // 5 on 1080×1920 gives 8.89.
            cam.orthographicSize = HorizontalSize / Screen.width * Screen.height;
        }
    }
}
