/*
 * A straight-line tank shell that moves like the simple bullet but lingers 0.3 seconds before
 * despawning after a hit.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.PvpBattle.Entities
{
    public class TankBullet : ProjectileRenderer
    {
        private void Awake()
        {
            TimeToExpire = 0.3f;
        }

        public override void Fly()
        {
            Vector3 distance = TargetPos - transform.position;
            // As with the simple bullet, the last 3 units of distance are left out of the travel
            // time.
            var time = (distance.magnitude - 3f)/ Speed;
            transform.forward = distance;
            transform
                .DOMove(TargetPos, time)
                .SetEase(Ease.Linear)
                .OnComplete(OnHit);
        }
    }
}
