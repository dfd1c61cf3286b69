/*
 * Keeps this object at a fixed world-space offset from a target transform, updating its position
 * every frame.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
public class Follower : MonoBehaviour
{
    private Transform _targetTransform;

    private Vector3 _deltaPostion;

    public void SetTarget(Transform targetTransform)
    {
        _targetTransform = targetTransform;
        // Passing null stops following and leaves the object where it is.
        if (_targetTransform == null)
        {
            return;
        }

        // The offset is fixed when SetTarget is called and does not change if the target later
        // rotates.
        _deltaPostion = transform.position - _targetTransform.position;
    }

    protected void Update()
    {
        if (_targetTransform == null)
        {
            return;
        }

        transform.position = _deltaPostion + _targetTransform.position;
    }
}
}
