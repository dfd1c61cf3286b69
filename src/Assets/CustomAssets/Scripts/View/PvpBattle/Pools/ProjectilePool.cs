/*
 * Prewarms pools of the three projectile prefabs, keyed by ProjectileType name.
 */
namespace Assets.CustomAssets.Scripts.View.PvpBattle.Pools
{
    using Entities;
    using UnityEngine;
    
    /// <summary>
    /// Pool of projectiles.
    /// </summary>
    public class ProjectilePool : PoolBase<ProjectileRenderer>
    {        
        public GameObject BulletPrefab;
        public GameObject MissilePrefab;
        public GameObject TankBulletPrefab;
        
        protected override void RegisterTypes()
        {
            // Each key is the enum name, so callers must Fetch with the same ToString value.
            _registeredPrefabs.Add(ProjectileType.Bullet.ToString(), BulletPrefab);
            _registeredPrefabs.Add(ProjectileType.Missile.ToString(), MissilePrefab);
            _registeredPrefabs.Add(ProjectileType.TankBullet.ToString(), TankBulletPrefab);
        }
    }
}
