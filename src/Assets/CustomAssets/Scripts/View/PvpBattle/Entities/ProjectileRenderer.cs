/*
 * Base class for pooled projectiles. The launcher calls Init with a target point, a speed and an
 * owner id, then calls Fly, which each subclass implements as a tween that ends in OnHit. OnHit
 * despawns the projectile after TimeToExpire, spawns the optional hit effect and posts HitCallback
 * with the owner id.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;

namespace Assets.CustomAssets.Scripts.View.PvpBattle.Entities
{
    using Assets.CustomAssets.Scripts.Model;
    using PathologicalGames;
    using UnityEngine;

    /// <summary>
    /// Bullet entity class, which contains information of bullet.
    /// </summary>
    public abstract class ProjectileRenderer : MonoBehaviour
    {
        protected long OwnerId;
        protected Vector3 TargetPos;
        protected float Speed;

        public GameObject HitEffectPrefab { get; set; }
        public float TimeToExpire { get; set; }
    
        public Action<long> HitCallback;

        private void Start()
        {
            TargetPos = Vector3.zero;
            Speed = 0.0f;
        }

        public void Init(Vector3 targetPos, float speed, long id)
        {
            TargetPos = targetPos;
            Speed = speed;
            OwnerId = id;
        }

        public abstract void Fly();

        public virtual void OnHit()
        {
            SpawnPool pool = SpawnPoolReference.Current;
            // The despawn is delayed by TimeToExpire, which each subclass sets from its trail time
            // or from a constant.
            pool.Despawn(transform, TimeToExpire);

            if (HitEffectPrefab)
            {
                // The effect is placed 0.1 units above the impact point.
                pool.Spawn(HitEffectPrefab.transform, transform.position + Vector3.up * 0.1f, Quaternion.identity);
            }

            Utility.SafePostEvent(HitCallback, OwnerId);
        }
    }
}
