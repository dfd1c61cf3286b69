using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.CameraView
{
    /// <summary>
    /// On a camera: raises ChangePosAction in LateUpdate whenever the camera moved or turned since
    /// the last frame, so screen-space marks can follow.
    /// </summary>
    public class CameraChangePosPost : MonoBehaviour
    {
        public static Action ChangePosAction;

        private Vector3 _lastPosition;
        private Quaternion _lastRotation;

        private void LateUpdate()
        {
            if (_lastPosition == transform.position && _lastRotation == transform.rotation)
                return;
            _lastPosition = transform.position;
            _lastRotation = transform.rotation;
            ChangePosAction.SafePostEvent();
        }
    }
}
