/*
 * Raises the static ChangePosAction through SafePostEvent in LateUpdate on each frame where this
 * object's world position differs from the one last recorded.
 */
using System;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class ChangePosPost : MonoBehaviour
    {
        public static Action ChangePosAction;

        /// <summary>
        /// Starts as the zero vector, so an object away from the origin raises the event on its
        /// first LateUpdate.
        /// </summary>
        private Vector3 _targetPos;
        
        private void LateUpdate()
        {
            if (_targetPos != transform.position)
            {
                ChangePosAction.SafePostEvent();

                _targetPos = transform.position;
            }
        }
    }
}
