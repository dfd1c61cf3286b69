using UnityEngine;

namespace BitBenderGames
{
    /// <summary>
    /// Sets the <see cref="MobileTouchCamera"/> boundaries from the specified
    /// collider which should be a box collider. Note that the collider's shape
    /// will be ignored and only its bounds will be used.
    /// </summary>
    [RequireComponent (typeof(MobileTouchCamera))]
    public class SetBoundaryFromCollider : MonoBehaviour
    {
        [SerializeField] BoxCollider boxCollider;

        /// <summary>
        /// Start this instance.
        /// </summary>
        public void Start()
        {
            // Without a collider there are no bounds to read, so the camera keeps whatever
            // boundaries it already had.
            if (boxCollider == null)
            {
                Debug.LogError("This script requires a box collider to be assigned.");
                return;
            }

            var mtCamera = GetComponent<MobileTouchCamera>();

            // These are world-space, axis-aligned bounds, so a rotated box yields the larger box
            // that encloses it.
            var boundsMin = boxCollider.bounds.min;
            var boundsMax = boxCollider.bounds.max;

            if (mtCamera.CameraAxes == CameraAxes.XY)
            {
                mtCamera.BoundaryMin = new Vector2(boundsMin.x, boundsMin.y);
                mtCamera.BoundaryMax = new Vector2(boundsMax.x, boundsMax.y);
            }
            else
            {
                // Outside XY mode the box's x and z map to the 2D limits, and its height is
                // ignored.
                mtCamera.BoundaryMin = new Vector2(boundsMin.x, boundsMin.z);
                mtCamera.BoundaryMax = new Vector2(boundsMax.x, boundsMax.z);
            }

            /* reset to update boundaries immediately, important so that the
             * camera's position is not temporarily set outside the boundaries */
            mtCamera.ResetCameraBoundaries();
        }
    }
}
