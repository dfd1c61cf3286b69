/*
 * Records the world rotation in Awake and writes it back every frame, so the object's world
 * orientation stays at its Awake value however its parents turn.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class KeepGlobalRotation : MonoBehaviour
    {
        private Quaternion _rotation;
        protected void Awake()
        {
            _rotation = transform.rotation;
        }

        protected void Update()
        {
            transform.rotation = _rotation;
        }
    }
}
