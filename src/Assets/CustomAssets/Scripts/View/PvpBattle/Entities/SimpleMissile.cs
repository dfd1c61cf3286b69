/*
 * A missile that curves toward its target along a Bezier-shaped path and speeds up as it goes.
 */
namespace Assets.CustomAssets.Scripts.View.PvpBattle.Entities
{
    using Foundation.Utils;
    using DG.Tweening;
    using UnityEngine;

    public class SimpleMissile : ProjectileRenderer
    {
        private TrailRenderer _renderer;
    
        private void Awake()
        {
            _renderer = GetComponent<TrailRenderer>();
            // The despawn waits as long as the trail lasts, so the trail is not cut off at impact.
            TimeToExpire = _renderer.time;
        }
    
        public override void Fly()
        {
            Vector3 distance = TargetPos - transform.position;
            float time = distance.magnitude / Speed;
            transform.forward = distance;
            
            float length = distance.magnitude;
            int r = Random.Range(0, 3);
            Vector3[] normals = { transform.up, transform.right, -transform.right };
            // The control point sits a quarter of the way along, offset by an eighth of the length
            // up, right or left at random. For a 40-unit shot it is 10 along and 5 to the side.
            Vector3 secondMiddlePoint = transform.position + distance / 4f + normals[r] * length / 8f;
            // InCubic easing starts slow and speeds up, while the total time stays distance
            // divided by Speed.
            transform.DOPath( BezierUtils.GetBeizerList(transform.position, secondMiddlePoint, TargetPos, 8), time, PathType.CatmullRom, PathMode.Full3D)
                .SetEase(Ease.InCubic)
                .OnComplete(OnHit);
        }
    }
}
