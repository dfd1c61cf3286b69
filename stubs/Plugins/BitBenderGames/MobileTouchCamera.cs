// Stand-in for BitBenderGames' Mobile Touch Camera: the input events, the camera's ground plane and boundaries, focusing.
using System.Collections;
using UnityEngine;

namespace BitBenderGames
{
    public enum CameraAxes { XY, XZ }

    public class PinchUpdateData { }

    // The engine stand-in reads no touches, so these events are not raised here.
    public class TouchInputController : MonoBehaviour
    {
        public delegate void InputClickDelegate(Vector3 clickPosition, bool isDoubleClick, bool isLongTap);
        public delegate void DragStartDelegate(Vector3 pos, bool isLongTap);
        public delegate void DragUpdateDelegate(Vector3 dragPosStart, Vector3 dragPosCurrent, Vector3 correctionOffset);
        public delegate void DragStopDelegate(Vector3 dragStopPos, Vector3 dragFinalMomentum);
        public delegate void PinchStartDelegate(Vector3 pinchCenter, float pinchDistance);
        public delegate void PinchUpdateExtendedDelegate(PinchUpdateData pinchUpdateData);
        public delegate void InputDelegate();

        public event InputClickDelegate OnInputClick;
        public event DragStartDelegate OnDragStart;
        public event DragUpdateDelegate OnDragUpdate;
        public event DragStopDelegate OnDragStop;
        public event PinchStartDelegate OnPinchStart;
        public event PinchUpdateExtendedDelegate OnPinchUpdateExtended;
        public event InputDelegate OnPinchStop;

        // Set while the pointer is over UI: the camera then ignores the input.
        public bool IsInputOnLockedArea { get; set; }
    }

    // Finds where view rays meet the ground (the plane z = GroundLevelOffset for XY, y = GroundLevelOffset for XZ)
    // and keeps the camera inside BoundaryMin..BoundaryMax on that plane.
    public class MobileTouchCamera : MonoBehaviour
    {
        [SerializeField] CameraAxes cameraAxes = CameraAxes.XZ;
        [SerializeField] Vector2 boundaryMin = new Vector2(-1000, -1000);
        [SerializeField] Vector2 boundaryMax = new Vector2(1000, 1000);
        [SerializeField] float groundLevelOffset;

        public CameraAxes CameraAxes { get => cameraAxes; set => cameraAxes = value; }
        public Vector2 BoundaryMin { get => boundaryMin; set => boundaryMin = value; }
        public Vector2 BoundaryMax { get => boundaryMax; set => boundaryMax = value; }
        public bool IsAutoScrolling { get; private set; }

        Plane Ground => cameraAxes == CameraAxes.XY
            ? new Plane(Vector3.back, new Vector3(0, 0, groundLevelOffset))
            : new Plane(Vector3.up, new Vector3(0, groundLevelOffset, 0));

        public bool RaycastGround(Ray ray, out Vector3 hitPoint)
        {
            var hit = Ground.Raycast(ray, out var distance);
            hitPoint = hit ? ray.GetPoint(distance) : Vector3.zero;
            return hit;
        }

        // Where the ray meets the ground plane, on either side of the camera.
        public Vector3 GetIntersectionPoint(Ray ray)
        {
            Ground.Raycast(ray, out var distance);
            return ray.GetPoint(distance);
        }

        public void ResetCameraBoundaries()
        {
            var p = transform.position;
            if (cameraAxes == CameraAxes.XY) { p.x = Mathf.Clamp(p.x, boundaryMin.x, boundaryMax.x); p.y = Mathf.Clamp(p.y, boundaryMin.y, boundaryMax.y); }
            else { p.x = Mathf.Clamp(p.x, boundaryMin.x, boundaryMax.x); p.z = Mathf.Clamp(p.z, boundaryMin.y, boundaryMax.y); }
            transform.position = p;
        }
    }

    // Moves the camera over TransitionDuration seconds so that the screen centre looks at the target.
    public class FocusCameraOnItem : MonoBehaviour
    {
        public float TransitionDuration = 0.5f;
        Coroutine moving;

        public void FocusCameraOnTarget(Vector3 targetPosition)
        {
            var cam = GetComponent<Camera>();
            var mtc = GetComponent<MobileTouchCamera>();
            var center = mtc.GetIntersectionPoint(cam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)));
            if (moving != null) StopCoroutine(moving);
            moving = StartCoroutine(Move(transform.position, transform.position + (targetPosition - center)));
        }

        IEnumerator Move(Vector3 from, Vector3 to)
        {
            for (float t = 0; t < TransitionDuration; t += Time.deltaTime)
            {
                transform.position = Vector3.Lerp(from, to, t / TransitionDuration);
                yield return null;
            }
            transform.position = to;
            moving = null;
        }
    }
}
