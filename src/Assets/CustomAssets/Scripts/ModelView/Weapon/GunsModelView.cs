/*
 * Gun weapon view with fire settings and a shooting flag that reports changes to a single
 * listener; Start sets FireRate to 0.2 and three bullets per fire.
 */
using System;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.Model;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Weapon
{
    public class GunsModelView : WeaponModelView
    {
        public int BulletNumOneFire { get; private set; }

        public float FireRate { get; private set; }
        
        /// <summary>
        /// 随机子弹偏离Y轴距离
        /// </summary>
        public float Offset { get; private set; }
        
        /// <summary>
        /// 射击动作时间
        /// </summary>
        public float CdTime { get; private set; }
        
        /// <summary>
        /// 最大子弹数
        /// </summary>
        public int MaxBulletNum { get; private set; }

        public int CurShootCount;  //在Host里面会更新,在effect里面会生成一个子弹关联到这个变量身上

        private bool _isShooting;

        private Action<bool> ShootAction;

        public bool IsShooting
        {
            get { return _isShooting; }
            // Until ShootEvent has registered a listener, assignments are dropped and the getter
            // keeps returning the old value.
            set
            {
                if (null != ShootAction)
                {
                    _isShooting = value;
                    ShootAction(value);
                }
            }
        }

        public override int ComputeDamage()
        {
            return base.ComputeDamage();
        }

        /// <summary>
        /// 监听射击
        /// </summary>
        /// <param name="act"></param>
        public void ShootEvent(Action<bool> act)
        {
            // Replaces any earlier listener; only one callback is kept.
            ShootAction = act;
        }

        protected void Start()
        {
            FireRate = 0.2f;
            BulletNumOneFire = 3;
        }
    }
}
