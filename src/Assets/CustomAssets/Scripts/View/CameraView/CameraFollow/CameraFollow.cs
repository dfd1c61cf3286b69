/*
 * SetTargetGroup replaces the followed list, turning null into an empty one. Each LateUpdate
 * averages the positions of the non-null, active units and moves the rig part of the way towards
 * that average plus Offset. GetCurrentCamera finds the camera on first use, trying a child first
 * and then Camera.main, and keeps the result.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.CameraView.CameraFollow
{
    /// <summary>
    /// The PVE camera rig: each frame it eases towards the centre of the active units of its target
    /// group plus Offset. The UI marks project world points through GetCurrentCamera.
    /// </summary>
    public class CameraFollow : Singleton<CameraFollow>
    {
        [SerializeField] protected Camera FollowCamera;
        [SerializeField] protected Vector3 Offset;
        [SerializeField] protected float Smooth = 5f;

        private List<Unit> _targetGroup = new List<Unit>();

        public Camera GetCurrentCamera()
        {
            if (FollowCamera == null)
            {
                FollowCamera = GetComponentInChildren<Camera>();
            }
            if (FollowCamera == null)
            {
                FollowCamera = Camera.main;
            }
            return FollowCamera;
        }

        public void SetTargetGroup(List<Unit> targetGroup)
        {
            _targetGroup = targetGroup ?? new List<Unit>();
        }

        protected void LateUpdate()
        {
            Vector3 sum = Vector3.zero;
            int count = 0;
            foreach (var unit in _targetGroup)
            {
                if (unit == null || !unit.gameObject.activeInHierarchy)
                    continue;
                sum += unit.transform.position;
                count++;
            }
            // With no active unit the rig stays where it is and no division by zero happens.
            if (count == 0)
                return;
            // Example: Smooth 5 at 60 fps gives t ≈ 0.083 per frame. Below 5 fps, t is clamped to
            // 1 and the rig snaps to the target.
            transform.position = Vector3.Lerp(transform.position, sum / count + Offset, Mathf.Clamp01(Smooth * Time.deltaTime));
        }
    }
}
