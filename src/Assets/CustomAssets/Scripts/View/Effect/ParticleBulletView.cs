/*
 * Drives a gun's bullet particles from its ParticleBulletModelView. Each refresh copies the
 * model's fire rate, bullet speed and spread into the child particle system named after
 * ModelView.GunPrefab. StartShoot and EndShoot play and stop that system, and a coroutine blocks
 * restarts for one shot interval. OnParticleShootAction is the static event that
 * ParticleBulletCellView raises when bullet particles enter a trigger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Effect;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Opsive.ThirdPersonController;
using UnityEngine;
using Utility = Assets.CustomAssets.Scripts.Foundation.Common.Utility;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class ParticleBulletView : ViewBase<ParticleBulletModelView>
    {
        public static Action<GunType> OnParticleShootAction;

        [SerializeField]
        protected GameObject Explosion;

        [SerializeField]
        protected LayerMask HitLayer;

        private List<ParticleCollisionEvent> _collisionEvents = new List<ParticleCollisionEvent>();
        private List<ParticleSystem.Particle> _exitParticles = new List<ParticleSystem.Particle>();
        private int _currenBullet;
        private Health _health;
        private bool _isShooting;

        protected override void Refresh(object dataChangedInfos = null)
        {
            RefreshBulletParticle();
        }

        protected override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Each access first calls Stop on every child particle system, including the one it
        /// returns. This applies to every read in StartShoot, EndShoot and RefreshBulletParticle.
        /// </summary>
        public ParticleSystem BulletParticle
        {
            get
            {
                foreach (var particleSystem in transform.GetComponentsInChildren<ParticleSystem>())
                {
                    particleSystem.Stop();
                }
                // Needs a direct child whose name equals GunPrefab.ToString(). If none exists,
                // FindChild returns null and GetComponent throws.
                return transform.FindChild(ModelView.GunPrefab.ToString()).GetComponent<ParticleSystem>();
            }
        }

        public int CurrentBullet
        {
            get { return _currenBullet; }
        }

        public void StartShoot()
        {
            // _isShooting stays true for one shot interval after each start, so any start inside
            // that window is ignored.
            if (BulletParticle.isEmitting || _isShooting) return;
            BulletParticle.Play();
            Utility.UtilityStartCoroutine(ShootingTime());
        }

        public void EndShoot()
        {
            if (BulletParticle.isStopped) return;
            BulletParticle.Stop();
        }

        private IEnumerator ShootingTime()
        {
            _isShooting = true;
            var time = 0f;
            // Accumulates frame time until it exceeds 1 / ShootSpeed, the same interval written to
            // the burst in RefreshBulletParticle.
            while (time <= 1 / ModelView.ShootSpeed)
            {
                time += Time.deltaTime;
                yield return null;
            }
            _isShooting = false;
        }

        private Collider[] m_HitColliders = new Collider[20];

        private void RefreshBulletParticle()
        {
            var emission = BulletParticle.emission;
            var bursts = new ParticleSystem.Burst[emission.burstCount];
            emission.GetBursts(bursts);
            // Only the first burst gets the fire interval. A system with no bursts makes bursts[0]
            // throw.
            bursts[0].repeatInterval = 1 / ModelView.ShootSpeed;
            emission.SetBursts(bursts);
            var main = BulletParticle.main;
            // Bullet speed becomes the particle start speed, and OffSet becomes the emission cone
            // angle, which sets the spread.
            main.startSpeed = ModelView.BulletSpeed;
            var shape = BulletParticle.shape;
            shape.angle = ModelView.OffSet;
        }
    }
}
