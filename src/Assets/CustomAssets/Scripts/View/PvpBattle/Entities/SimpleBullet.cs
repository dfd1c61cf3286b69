/*
 * A bullet that flies in a straight line at constant speed to its target and then runs the base
 * hit handling.
 */
namespace Assets.CustomAssets.Scripts.View.PvpBattle.Entities
{
    using DG.Tweening;
    using UnityEngine;

    public class SimpleBullet : ProjectileRenderer
    {
        private LineRenderer _trail;
    
        private void Start()
        {
            _trail = GetComponent<LineRenderer>();
            // In fact, this depends on the trail renderer
            TimeToExpire = 0.02f;
        }

        private void Update()
        {
        }

        public override void Fly()
        {
            Vector3 distance = TargetPos - transform.position;
            // The travel time leaves out the last 3 units of distance. A 23-unit shot at speed 10
            // takes 2 seconds and still ends exactly on TargetPos.
            var time = (distance.magnitude - 3f)/ Speed;
            transform.forward = distance;
            transform
                .DOMove(TargetPos, time)
                .SetEase(Ease.Linear)
                .OnComplete(OnHit);
        }
    }
}
