/*
 * Handles camera input on the world map. While enabled, it subscribes to the touch controller's
 * drag and pinch events and keeps the map viewport on the tile under the screen centre during
 * drags and momentum scrolling. It refreshes viewport tiles whenever the camera moves past
 * SmoothMoveDelta on x or z, and turns a short tap that is not over the UI into a tile selection.
 * Pinch start and stop are broadcast through the static CameraIsRotating action. FocusOn and
 * TeleportOn move the camera to a world point.
 */
using BitBenderGames;
using System;
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.View.UiManager;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.CustomAssets.Scripts.View.World
{
    /// <summary>
    /// 控制相机的行为
    /// 管理控制操作：拖动、滚轮等
    /// </summary>
    public class CameraBehavior : MonoBehaviour
    {
        /// <summary>
        /// This static action is raised with true when a pinch starts and with false when it stops.
        /// </summary>
        public static Action<bool> CameraIsRotating;

        private Camera _camera;
        private FocusCameraOnItem _focusCameraOnItem;
        private MobileTouchCamera _mobileTouchCamera;
        private TouchInputController _touchInputController;

        public WorldMapView MapView;

        [SerializeField]
        protected Vector3 SmoothMoveDelta;

        private Vector3 _lastRefreshTilePosition;

        [SerializeField]
        protected float IgnoreDistance = 20;
        /// <summary>
        /// Set after a tap selects a tile, which stops the same release from selecting again on
        /// every later frame until the next press.
        /// </summary>
        private bool _hasSelect;
        private Vector2 _mouseDownPosition;
        /// <summary>
        /// UI state is kept for both the last frame and this one, so a release that happens just as
        /// the pointer leaves the UI is still ignored.
        /// </summary>
        private bool _lastFrameOverUgui;
        private bool _thisFrameOverUgui;


        protected void Awake()
        {
            _camera = GetComponent<Camera>();
            _touchInputController = GetComponent<TouchInputController>();
            _mobileTouchCamera = GetComponent<MobileTouchCamera>();
            _focusCameraOnItem = GetComponent<FocusCameraOnItem>();
        }

        public void OnEnable()
        {
            _camera.depthTextureMode = DepthTextureMode.DepthNormals;

            _touchInputController.OnDragStart += OnDragStart;
            _touchInputController.OnDragStop += OnDragStop;
            _touchInputController.OnDragUpdate += OnDragUpdate;

            _touchInputController.OnPinchStart += OnPinchStart;
            _touchInputController.OnPinchStop += OnPinchStop;
            _touchInputController.OnPinchUpdateExtended += OnPinchUpdate;
            
            // Refreshes the tiles and sets the baseline position that CheckCameraPosition measures
            // movement from.
            MapView.UpdateViewportTiles();
            _lastRefreshTilePosition = _camera.transform.localPosition;
        }

        public void OnDisable()
        {
            // Unsubscribes exactly what OnEnable added, so handlers are not stacked when the
            // component is enabled again.
            _touchInputController.OnDragStart -= OnDragStart;
            _touchInputController.OnDragStop -= OnDragStop;
            _touchInputController.OnDragUpdate -= OnDragUpdate;

            _touchInputController.OnPinchStart -= OnPinchStart;
            _touchInputController.OnPinchStop -= OnPinchStop;
            _touchInputController.OnPinchUpdateExtended -= OnPinchUpdate;
        }

        public void FocusOn(Vector3 targetPosition)
        {
            _focusCameraOnItem.FocusCameraOnTarget(targetPosition);
        }

        public void TeleportOn(Vector3 targetPos)
        {
            // Shifts the camera at once by the gap between the target and the ground point at the
            // screen centre, with rotation unchanged. For example, if the centre hits (10,0,5) and
            // the target is (30,0,5), the camera moves +20 on x.
            var centerScreen = new Vector3(Screen.width*0.5f, Screen.height*0.5f, 0);
            var origPos = _mobileTouchCamera.GetIntersectionPoint(_camera.ScreenPointToRay(centerScreen));

            transform.position += (targetPos - origPos);
        }

        protected void LateUpdate()
        {
            CheckCameraPosition();
        }

        protected void Update()
        {
            // The tap check runs only on frames when the button is up. It selects at most once per
            // press, and only if the pointer was off the UI on this frame and the last one.
            _lastFrameOverUgui = _thisFrameOverUgui;
            _thisFrameOverUgui = !Foundation._3rdExt.mobile_touch_camera.UguiFingersHoldDefine.NotPointerOverUi();

            if (Input.GetMouseButtonDown(0))
            {
                _hasSelect = false;
                _mouseDownPosition = Input.mousePosition;
            }

            if (Input.GetMouseButton(0) || _lastFrameOverUgui || _thisFrameOverUgui || _hasSelect)
            {
                return;
            }

            // 点击移动超过阈值，不认为是点击
            if (((Vector2)Input.mousePosition - _mouseDownPosition).SqrMagnitude() > IgnoreDistance)
            {
                return;
            }
            
            Ray ray = _camera.ScreenPointToRay(Input.mousePosition);
            Vector3 intersectionPoint;
            bool result = _mobileTouchCamera.RaycastGround(ray, out intersectionPoint);
            // If the ground raycast misses, _hasSelect stays false and the check repeats on later
            // frames.
            if (result)
            {
                _hasSelect = true;
                // 选中对应的Tile
                MapView.SelectTile(intersectionPoint);
            }
        }

        /// <summary>
        /// 检查相机位置来确定是否刷新Tiles
        /// </summary>
        private void CheckCameraPosition()
        {
            // Compares local positions, so the thresholds apply in the parent's space.
            if (Math.Abs(_camera.transform.localPosition.z - _lastRefreshTilePosition.z) > SmoothMoveDelta.z ||
                Math.Abs(_camera.transform.localPosition.x - _lastRefreshTilePosition.x) > SmoothMoveDelta.x)
            {
                MapView.UpdateViewportTiles();
                _lastRefreshTilePosition = _camera.transform.localPosition;
            }
        }

        private void OnDragStart(Vector3 pos, bool isLongTap)
        {
            // Starting a drag closes the currently open world-map menu window.
            CODWindowManager.Instance.CloseWindow(NoObjSingleton<WorldMapData>.Instance.CurrentMenuType);
        }

        private void OnDragStop(Vector3 dragStopPos, Vector3 dragFinalMomentum)
        {
            // After the finger lifts, the touch camera can keep scrolling, and this coroutine
            // keeps the viewport in step with it.
            StartCoroutine(UpdateViewWhenAutoScrolling());
        }

        private IEnumerator UpdateViewWhenAutoScrolling()
        {
            // Waits one frame, then moves the viewport every frame for as long as IsAutoScrolling
            // is true.
            yield return null;
            while (_mobileTouchCamera.IsAutoScrolling)
            {
                MoveViewport();
                yield return null;
            }
        }

        private void OnDragUpdate(Vector3 dragPosStart, Vector3 dragPosCurrent, Vector3 correctionOffset)
        {
            MoveViewport();
        }

        private void MoveViewport()
        {
            // Casts a ray from the screen centre to the ground, converts the hit point to a tile
            // coordinate and moves the viewport there. If the ray misses the ground, nothing
            // changes.
            var screenCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
            var screenCenterRay = _camera.ScreenPointToRay(screenCenter);

            Vector3 intersectionPoint;
            bool result = _mobileTouchCamera.RaycastGround(screenCenterRay, out intersectionPoint);
            if (result)
            {
                TileCoordinate coord = WorldMapHelper.GetCoordByPosition(intersectionPoint);
                MapView.OnMoveViewport(coord, false);
            }
        }

        private void OnPinchStart(Vector3 pinchCenter, float pinchDistance)
        {
            Utility.SafePostEvent(CameraIsRotating, true);

            CODWindowManager.Instance.CloseWindow(NoObjSingleton<WorldMapData>.Instance.CurrentMenuType);
        }

        private void OnPinchUpdate(PinchUpdateData pinchUpdateData)
        {
        }


        private void OnPinchStop()
        {
            Utility.SafePostEvent(CameraIsRotating, false);
        }
    }
}
