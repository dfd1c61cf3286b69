/*
 * Handles hits for one bullet particle system of a set GunType. Each particle collision spawns
 * that gun's explosion from the Opsive pool at the contact point and damages every Health within
 * the gun's HitRadius. Each particle entering a trigger raises
 * ParticleBulletView.OnParticleShootAction. A hit that leaves a target alive raises
 * OnShootAimEnemyAction, while a killing hit also pushes the target away from the blast.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.Effect;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Opsive.ThirdPersonController;
using UnityEngine;
using Utility = Assets.CustomAssets.Scripts.Foundation.Common.Utility;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class ParticleBulletCellView : MonoBehaviour
    {
        /// <summary>
        /// Static event shared by all instances, raised once for each target that survives a hit.
        /// </summary>
        public static Action<GunType> OnShootAimEnemyAction;

        [SerializeField]
        protected ParticleSystem BulletParticle;

        [SerializeField]
        protected ParticleBulletModelView ParticleBulletModelView;

        [SerializeField]
        protected LayerMask HitLayer;

        [SerializeField]
        protected GunType GunType;

        [SerializeField]
        protected float ForceMin = 500;

        [SerializeField]
        protected float ForceMax = 2000;

        /// <summary>
        /// Reused buffers, so collision and trigger queries do not allocate on each call.
        /// _exitParticles is filled with Enter-type trigger particles.
        /// </summary>
        private List<ParticleSystem.Particle> _exitParticles = new List<ParticleSystem.Particle>();
        private List<ParticleCollisionEvent> _collisionEvents = new List<ParticleCollisionEvent>();

        private void OnParticleCollision(GameObject other)
        {
            // Returns this call's contact count against other; only that many buffer entries are
            // read.
            var numCollisionEvents = BulletParticle.GetCollisionEvents(other, _collisionEvents);
            for (var i = 0; i < numCollisionEvents; i++)
            {
                // Explosion, HitRadius and AttackValue come from the gun info for this component's
                // serialized GunType. OnShootAimEnemyAction instead reports
                // ParticleBulletModelView.GunType.
                ObjectPool.Instantiate(ParticleBulletModelView.PveShootingUiModelView.GetGunInfo(GunType).Explosion, _collisionEvents[i].intersection, Quaternion.identity);
                SetDamage(_collisionEvents[i].intersection, ParticleBulletModelView.PveShootingUiModelView.GetGunInfo(GunType).HitRadius, ParticleBulletModelView.PveShootingUiModelView.GetGunInfo(GunType).AttackValue);
            }
        }

        private void OnParticleTrigger()
        {
            var numTriggerEvents = BulletParticle.GetTriggerParticles(ParticleSystemTriggerEventType.Enter, _exitParticles);
            for (var i = 0; i < numTriggerEvents; i++)
            {
                // Raised once per entering particle, so three particles entering in one call raise
                // it three times.
                Utility.SafePostEvent(ParticleBulletView.OnParticleShootAction, GunType);
            }
        }

        /// <summary>
        /// OverlapSphereNonAlloc fills at most these 20 slots, so a blast touching more colliders
        /// damages only 20 of them.
        /// </summary>
        private Collider[] m_HitColliders = new Collider[20];

        private void SetDamage(Vector3 hitPos, float radius, float damageAmount)
        {
            var count = Physics.OverlapSphereNonAlloc(hitPos, radius, m_HitColliders, HitLayer);
            for (var i = 0; i < count; i++)
            {
                var col = m_HitColliders[i];
                if (col == null)
                {
                    continue;
                }
                // Only colliders with Health on their own transform take damage; Health on a
                // parent object is not found.
                var handler = col.transform.GetComponent<Health>();
                if (handler != null)
                {
                    // Push direction runs from the blast centre to the target.
                    var direction = col.transform.position - hitPos;
                    var force = col.transform.position;
                    force.y = hitPos.y;
                    // Falls linearly from ForceMax at the centre to ForceMin at the edge: radius
                    // 10, distance 5, 500..2000 gives 1250. direction is normalised when applied,
                    // so the vector applied is 1250 long.
                    var attackForce = ForceMin + (ForceMax - ForceMin) * (radius - direction.magnitude) / radius;
                    
                    // The test is strictly greater, so a target with health equal to the damage
                    // takes the killing branch. For example, 50 health and 50 damage applies the
                    // push force.
                    if (handler.CurrentHealth > damageAmount)
                    {
                        // A surviving target is damaged with zero force and reported through
                        // OnShootAimEnemyAction.
                        col.transform.GetComponent<Health>().Damage(damageAmount, col.transform.position, Vector3.zero);
                        Utility.SafePostEvent(OnShootAimEnemyAction, ParticleBulletModelView.GunType);
                    }
                    else
                    {
                        col.transform.GetComponent<Health>().Damage(damageAmount, col.transform.position, attackForce*direction.normalized);
                    }
                }
            }
        }
    }
}
