/*
 * Base weapon view holding read-only weapon data, the owning soldier, a shoot point and the
 * current target. Both Fire overloads post a data-change event through ModelViewBase; only the
 * Unit overload records the target. ComputeDamage gives a flat 5 that subclasses may override.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.Model;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Weapon
{
    /// <summary>
    /// 武器实体模型
    /// </summary>
    public class WeaponModelView : ModelViewBase
    {
        /// <summary>
        /// 武器ID
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// 武器名字
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 武器信息
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// 武器(轮廓)ICON
        /// </summary>
        public string IconPath { get; private set; }

        /// <summary>
        /// 武器的模型prefab
        /// </summary>
        public string ModelPath { get; private set; }

        /// <summary>
        /// 武器类型：近身武器、远程武器、远程投掷武器
        /// </summary>
        public WeaponTypeEnum Type { get; private set; }

        /// <summary>
        /// 攻击类型，范围攻击或者单体攻击
        /// </summary>
        public WeaponAttackType AttackType { get; private set; }

        /// <summary>
        /// 武器等级,影响charactor的攻击力
        /// </summary>
        public int Level { get; private set; }
        
        /// <summary>
        /// 攻击力
        /// </summary>
        public float Power { get; private set; }
        
        private SoldierBaseModelView _host;
        public SoldierBaseModelView Host { get { return _host; } }

        public Transform ShootPoint;

        public Unit Target;

        public virtual void Fire(Unit target)
        {
            Target = target;
            SafePostDataChangeEvent();
        }

        /// <summary>
        /// The Vector3 target is not stored, so Target keeps its previous value.
        /// </summary>
        public virtual void Fire(Vector3 target)
        {
            SafePostDataChangeEvent();
        }

        public virtual int ComputeDamage()
        {
            return 5;
        }

        /// <summary>
        /// Host has no public setter, so this is the only way to attach the owning soldier.
        /// </summary>
        public void SetHost(SoldierBaseModelView host)
        {
            _host = host;
        }
    }
}
