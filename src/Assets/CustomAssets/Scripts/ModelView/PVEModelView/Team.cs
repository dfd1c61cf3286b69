/*
 * Watches hero deaths and posts FallEvent once every hero in this team's HeroesBase has Hp exactly
 * zero; deaths of heroes outside the team are ignored. The static subscription is held only while
 * the component is enabled.
 */
using UnityEngine;
using System;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.Hero;
namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    /// <summary>
    /// 队伍管理器
    /// </summary>
    public partial class Team : MonoBehaviour
    {

        /// <summary>
        /// 全死亡
        /// </summary>
        public static Action<Team> FallEvent;

        protected virtual void OnEnable()
        {
            HeroBaseModelView.DieEvent += OnDieEvent;
        }
        protected virtual void OnDisable()
        {
            HeroBaseModelView.DieEvent -= OnDieEvent;
        }
        private void OnDieEvent(HeroBaseModelView heroBase)
        {
            if (!HeroesBase.Contains(heroBase))
                return;
            if(HeroesBase.All(h=>h.Hp==0))
            {
                Utility.SafePostEvent(FallEvent, this);
            }
        }
    }
}
