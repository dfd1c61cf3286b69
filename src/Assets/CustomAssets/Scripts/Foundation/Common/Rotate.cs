/*
 * Spins the object about RotateAxis at Speed degrees per second, scaled by Time.deltaTime, in
 * local space. Each time the object is enabled, its local rotation is first reset to zero.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class Rotate : MonoBehaviour
    {
        [SerializeField]
        protected float Speed;
        [SerializeField]
        protected Vector3 RotateAxis;
        protected void OnEnable()
        {
            this.transform.localEulerAngles = Vector3.zero;
        }

        protected void Update()
        {
            transform.Rotate(RotateAxis, Speed * Time.deltaTime);
        }
    }
}
