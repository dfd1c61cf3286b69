/*
 * Grenade weapon view that adds a read-only RangeOfPower and passes Fire and ComputeDamage
 * straight to WeaponModelView.
 */
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.Model;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Weapon
{
    /// <summary>
    /// 手雷实体化模型
    /// </summary>
    public class GrenadeModelView : WeaponModelView
    {
        public float RangeOfPower { get; private set; }

        public override void Fire(Vector3 target)
        {
            base.Fire(target);
        }

        public override int ComputeDamage()
        {
            return base.ComputeDamage();
        }
    }
}
