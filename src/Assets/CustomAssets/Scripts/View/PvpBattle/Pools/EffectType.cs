namespace Assets.CustomAssets.Scripts.View.PvpBattle.Pools
{
    /// <summary>
    /// Effects kept by EffectPool; the names are the pool keys.
    /// </summary>
    public enum EffectType
    {
        FireLight,
        MissileHit,
    }
}
