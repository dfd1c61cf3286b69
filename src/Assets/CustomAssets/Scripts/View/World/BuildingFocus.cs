/*
 * Moves the world-map camera to frame the player's own building and back again.
 * SetPlayerBuildingFocus turns off touch control and can record the current camera pose in static
 * fields. It then tweens position and rotation over one second to a fixed pose near the building
 * and opens the build-area window. ResetCamera tweens back to the recorded pose only when one
 * exists. Update hands control back to the touch camera once that return move gets within 0.5
 * units. The static Instance is the most recently awakened component, and the static helper relies
 * on it.
 */
using BitBenderGames;
using Assets.CustomAssets.Scripts.Foundation;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.View.Ui.BuildArea;
using Assets.CustomAssets.Scripts.View.UiManager;
using DG.Tweening;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class BuildingFocus : MonoBehaviour
    {
        [SerializeField]
        public WorldMapView WorldMapView;
        public Camera Camera;

        private MobileTouchCamera _mobileTouchCamera;
        /// <summary>
        /// These fields are static, so every instance shares them. They hold a valid pose only
        /// while _originalCameraSetted is true.
        /// </summary>
        private static Vector3 _originalCameraPosition;
        private static Vector3 _originalCameraEulerAngles;
        private static bool _originalCameraSetted;
        private Vector3 _cameraTargetPosition;
        /// <summary>
        /// Only MoveToOriginalPos sets this flag, so Update re-enables touch control only at the
        /// end of a return move and never after a focus move.
        /// </summary>
        private bool _cameraStop;
        private Tween _cameraPositionTween;
        private Tween _cameraRotateTween;
        private const string WorldMapLayer = "WorldMapTerrain";

        /// <summary>
        /// The fixed focus pose tilts the camera 51.7 degrees about the x axis with no yaw.
        /// </summary>
        private Vector3 _targetEulerAngles = new Vector3(51.7f, 0f, 0);
        private Vector3 _targetPositionOffset = new Vector3(2.5f, 1.46f, -3.38f);

        private Vector3 _targetForward = new Vector3(0, -0.8f, 0.6f);

        public static BuildingFocus Instance { get; private set; }

        protected void Awake()
        {
            Instance = this;
            _mobileTouchCamera = Camera.GetComponent<MobileTouchCamera>();
        }

        protected void Update()
        {
            // When the camera comes within 0.5 units of the return target, Update kills both
            // tweens early and restores touch control.
            if (Vector3.Distance(_cameraTargetPosition, Camera.transform.position) < 0.5f && _cameraStop)
            {
                _cameraPositionTween.Kill();
                _cameraPositionTween = null;

                _cameraRotateTween.Kill();
                _cameraRotateTween = null;

                EnableMobileTouchCamera(true);
                _cameraStop = false;
            }
        }

        public static void EnableMobileTouchCamera(bool enable)
        {
            // Instance must already be set by Awake; the check only covers a camera that has no
            // touch component.
            if (Instance._mobileTouchCamera != null)
            {
                Instance._mobileTouchCamera.enabled = enable;
            }
        }

        public void SetPlayerBuildingFocus(WorldPointType type, bool recordCameraOriginalInfo)
        {
            CODWindowManager.Instance.CloseWindow(NoObjSingleton<WorldMapData>.Instance.CurrentMenuType);

            EnableMobileTouchCamera(false);

            // When this is false, any pose recorded earlier is kept, and ResetCamera still returns
            // to that pose.
            if (recordCameraOriginalInfo)
            {
                _originalCameraPosition = Camera.transform.position;

                _originalCameraEulerAngles = Camera.transform.eulerAngles;

                _originalCameraSetted = true;
            }

            // The map viewport moves to the player's coordinate before the camera starts flying
            // there.
            WorldMapView.OnMoveViewport(NoObjSingleton<PlayerData>.Instance.Coord, false);

            var playerBuildingCoord = NoObjSingleton<PlayerData>.Instance.Coord;
            var posBuliding = WorldMapHelper.GetPositionByCoord(playerBuildingCoord); // Building的中心点所在坐标

            var posFocus = posBuliding + _targetPositionOffset;

            // _targetForward has unit length (0.64 + 0.36 = 1), so the camera backs off exactly
            // 17.4 units along it and ends up above and behind the offset point.
            posFocus -= _targetForward.normalized * 17.4f;

            _cameraPositionTween = DOTween.To(() => Camera.transform.position,
                x => Camera.transform.position = x, 
                posFocus,
                1.0f);

            _cameraRotateTween = DOTween.To(() => Camera.transform.eulerAngles,
                x => Camera.transform.eulerAngles = x,
                _targetEulerAngles,
                1.0f);

            CODWindowManager.Instance.Open(UiViewEnum.BuildAreaInfo, (int)type, WindowLayer.Screen, WindowAni.DefaultOpen);

            Utility.SafePostEvent(WorldMapView.ClickType, "Home_Main");
        }

        public void ResetCamera()
        {
            // The flag is cleared first, so only the first call after a recorded focus has any
            // effect and later calls do nothing.
            if (_originalCameraSetted)
            {
                _originalCameraSetted = false;

                MoveToOriginalPos(_originalCameraPosition);

                Utility.SafePostEvent(BuildAreaView.BuildAreaViewCloseAction);
            }
        }

        private void MoveToOriginalPos(Vector3 position)
        {
            // This target is stored for Update's distance check, which ends the move.
            _cameraTargetPosition = position;

            EnableMobileTouchCamera(false);

            float duration = 1.0f;

            _cameraStop = true;

            _cameraPositionTween = DOTween.To(() => Camera.transform.position,
                x => Camera.transform.position = x,
                _cameraTargetPosition,
                duration);

            _cameraRotateTween = DOTween.To(() => Camera.transform.eulerAngles,
                x => Camera.transform.eulerAngles = x,
                _originalCameraEulerAngles,
                1.0f);
        }
    }
}
