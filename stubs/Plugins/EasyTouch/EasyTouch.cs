// Stand-in for HedgehogTeam EasyTouch (gesture events and settings), its FingerTouch example and Easy Touch Controls' ETCJoystick.
using UnityEngine;
using UnityEngine.Events;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public int fingerIndex;
        public Vector2 position;
        public GameObject pickedObject;
        public Camera pickedCamera;

        public Vector3 GetTouchToWorldPoint(float z)
        {
            var cam = pickedCamera != null ? pickedCamera : Camera.main;
            return cam.ScreenToWorldPoint(new Vector3(position.x, position.y, z));
        }
    }

    // The engine stand-in reads no touches, so no gesture is raised here; the settings are kept.
    public class EasyTouch : MonoBehaviour
    {
        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void SimpleTapHandler(Gesture gesture);
        public delegate void DoubleTapHandler(Gesture gesture);
        public static event TouchStartHandler On_TouchStart;
        public static event SimpleTapHandler On_SimpleTap;
        public static event DoubleTapHandler On_DoubleTap;

        static readonly System.Collections.Generic.List<Camera> cameras = new();
        static bool autoSelect = true, autoUpdatePickedObject = true;
        static LayerMask pickableLayers3D = 1;

        /// <summary>
        /// The guiCam argument is ignored in this stub, while EasyTouch stores it with the camera
        /// to mark it as a GUI camera.
        /// </summary>
        public static void AddCamera(Camera cam, bool guiCam = false) { if (!cameras.Contains(cam)) cameras.Add(cam); }
        public static void RemoveCamera(Camera cam) => cameras.Remove(cam);
        public static void SetEnableAutoSelect(bool enable) => autoSelect = enable;
        public static void SetAutoUpdatePickedObject(bool value) => autoUpdatePickedObject = value;
        public static LayerMask Get3DPickableLayer() => pickableLayers3D;
        public static void Set3DPickableLayer(LayerMask mask) => pickableLayers3D = mask;
    }
}

public class FingerTouch : MonoBehaviour
{
    public void InitTouch(int ind) { }
}

public class ETCJoystick : MonoBehaviour
{
    public class OnMoveHandler : UnityEvent<Vector2> { }
    /// <summary>
    /// Nothing invokes onMove here, whereas the real joystick raises it with its axis values while
    /// it is being moved.
    /// </summary>
    public OnMoveHandler onMove = new OnMoveHandler();
}
