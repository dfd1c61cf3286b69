using System;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.World
{
    /// <summary>
    /// The world map's "back home" button: shown while the player's base (TargetPos) is off the
    /// screen, with its arrow turned towards it; a click hands the base's position and tile to
    /// BtnAction.
    /// </summary>
    public class HomeFollow : MonoBehaviour
    {
        public Action<Vector3, TileCoordinate> BtnAction;
        public Vector3 TargetPos;
        public TileCoordinate TargetTile;

        [SerializeField] protected Button HomeButton;
        [SerializeField] protected RectTransform Arrow;

        protected void Start()
        {
            HomeButton.onClick.AddListener(OnHomeClick);
        }

        protected void Update()
        {
            var camera = WorldMapView.WorldCamera;
            if (camera == null)
            {
                return;
            }
            var screenPos = camera.WorldToScreenPoint(TargetPos);
            bool onScreen = screenPos.z > 0 && screenPos.x >= 0 && screenPos.x <= Screen.width &&
                            screenPos.y >= 0 && screenPos.y <= Screen.height;
            HomeButton.gameObject.SetActive(!onScreen);
            if (!onScreen && Arrow != null)
            {
                var angle = Mathf.Atan2(screenPos.y - Screen.height / 2f, screenPos.x - Screen.width / 2f) * Mathf.Rad2Deg;
                Arrow.localEulerAngles = new Vector3(0, 0, angle);
            }
        }

        private void OnHomeClick()
        {
            if (BtnAction != null)
            {
                BtnAction(TargetPos, TargetTile);
            }
        }
    }
}
