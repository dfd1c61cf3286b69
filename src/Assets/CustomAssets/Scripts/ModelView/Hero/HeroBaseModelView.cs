/*
 * Hero data on top of SoldierBaseModelView: a static death event, attack values that post a change
 * notice only when they actually change, and a weapon mount point.
 */
using System;
using Assets.CustomAssets.Scripts.ModelView.Enemy;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Hero
{
    public class HeroBaseModelView : SoldierBaseModelView
    {
        /// <summary>
        /// Static, so one delegate is shared by every hero.
        /// </summary>
        public static Action<HeroBaseModelView> DieEvent;

        /// <summary>
        /// 攻击
        /// </summary>
        private int _attackValue;
        /// <summary>
        /// 每一发基础攻击量
        /// </summary>
        [SerializeField]
        private int _baseAttackOneBullet;

        /// <summary>
        /// 武器挂载点
        /// </summary>
        [SerializeField]
        public Transform WeaponHoldPoint;

        public int AttackValue
        {
            get { return _attackValue; }
            private set
            {
                if (_attackValue == value)
                {
                    return;
                }
                _attackValue = value;
                SafePostDataChangeEvent();
            }
        }

        public int BaseAttackOneBullet
        {
            get { return _baseAttackOneBullet; }
            private set
            {
                if (_baseAttackOneBullet == value)
                {
                    return;
                }
                _baseAttackOneBullet = value;
                SafePostDataChangeEvent();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        /// <summary>
        /// An empty hook that subclasses can override.
        /// </summary>
        protected virtual void OnDisable()
        {
        }
    }
}
