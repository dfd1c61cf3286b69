namespace Assets.CustomAssets.Scripts.View.PvpBattle.Pools
{
    /// <summary>
    /// Projectiles kept by ProjectilePool; the names are the pool keys.
    /// </summary>
    public enum ProjectileType
    {
        Bullet,
        Missile,
        TankBullet,
    }
}
