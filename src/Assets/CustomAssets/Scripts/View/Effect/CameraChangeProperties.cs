/*
 * Copies TargetCamera's field of view to ChangeCamera in LateUpdate, after other scripts have
 * changed it that frame. It writes only when the value differs from the last one copied.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class CameraChangeProperties : MonoBehaviour
    {
        [SerializeField]
        protected Camera TargetCamera;

        [SerializeField]
        protected Camera ChangeCamera;

        private float _targetFov;

        private void LateUpdate()
        {
            if (_targetFov != TargetCamera.fieldOfView)
            {
                _targetFov = TargetCamera.fieldOfView;
                ChangeCamera.fieldOfView = _targetFov;
            }
        }
    }
}
