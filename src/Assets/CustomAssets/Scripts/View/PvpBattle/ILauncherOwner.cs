using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.PvpBattle
{
    /// <summary>
    /// What a ProjectileLauncher asks of the unit that carries it: whether to fire, where, how fast,
    /// who fired and whom to tell about a hit.
    /// </summary>
    public interface ILauncherOwner
    {
        bool IsAimed();
        Vector3 GetTarget();
        float ProjectileSpeed { get; }
        long Id();
        void OnHitCallback(long attackerId);
    }
}
