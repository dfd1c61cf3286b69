/*
 * Holds one gun's firing settings, copied from a ParticleBulletParam, together with the shooting
 * UI model view, and exposes them read-only. SetGunType is the only writer.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;

namespace Assets.CustomAssets.Scripts.ModelView.Effect
{
    public class ParticleBulletModelView : ModelViewBase
    {
        /// <summary>
        /// All values stay at their defaults (zero or null) until SetGunType receives a non-null
        /// param.
        /// </summary>
        private GunType _gunType;
        private float _attackValue;
        private float _shootSpeed;
        private float _bulletSpeed;
        private float _hitRadius;
        private float _offSet;
        private int _bulletNum;
        private float _reloadTime;
        private GameObject _explosion;
        private GunPrefab _gunPrefab;
        private PveShootingUiModelView _pveShootingUiModelView;

        public GunType GunType
        {
            get { return _gunType; }
        }

        public float AttackValue
        {
            get { return _attackValue; }
        }

        public float ShootSpeed
        {
            get { return _shootSpeed; }
        }

        public float BulletSpeed
        {
            get { return _bulletSpeed; }
        }

        public float HitRadius
        {
            get { return _hitRadius; }
        }

        public float OffSet
        {
            get { return _offSet; }
        }

        public int BulletNum
        {
            get { return _bulletNum; }
        }

        public float ReloadTime
        {
            get { return _reloadTime; }
        }

        public GameObject Explosion
        {
            get { return _explosion; }
        }

        public GunPrefab GunPrefab
        {
            get { return _gunPrefab; }
        }

        public PveShootingUiModelView PveShootingUiModelView
        {
            get { return _pveShootingUiModelView; }
        }

        public void SetGunType(ParticleBulletParam particleBulletParam, PveShootingUiModelView pveShootingUiModelView)
        {
            // A null param leaves every earlier value unchanged, including the UI reference, and
            // posts nothing.
            if (particleBulletParam!=null)
            {
                _gunType = particleBulletParam.GunTypeId;
                _attackValue = particleBulletParam.AttackValue;
                _shootSpeed = particleBulletParam.ShootSpeed;
                _bulletSpeed = particleBulletParam.BulletSpeed;
                _hitRadius = particleBulletParam.HitRadius;
                _offSet = particleBulletParam.OffSet;
                _bulletNum = particleBulletParam.BulletNum;
                _reloadTime = particleBulletParam.ReloadTime;
                _explosion = particleBulletParam.Explosion;
                _gunPrefab = particleBulletParam.GunPrefab;
                _pveShootingUiModelView = pveShootingUiModelView;
                // One notice is posted after all fields are copied, so listeners never see a mix
                // of old and new settings.
                SafePostDataChangeEvent();
            }

        }
    }
}
