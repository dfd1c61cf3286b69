/*
 * Identifies a hero skill by Id and reads its name and cooldown from the GdsHeroSkill table on
 * each access. Nothing is cached, so every Name or ColdingTime read repeats the lookup through
 * HeroSkill.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using UFramework;

namespace Assets.CustomAssets.Scripts.Model.Player
{
    public class PlayerSkill
    {
        public int Id;

        public string Name
        {
            get { return HeroSkill.Name; }
        }

        //该技能总次数
        public int SkillCount;

        //属于的英雄ID,目前只有一个英雄
        public int HeroId = 10101;

        public HeroSkill HeroSkill
        {
            get { return Singleton<GdsManager>.Instance.GetGds<GdsHeroSkill>().GetItemById(Id); }
        }

        /// <summary>
        /// 技能冷却时间
        /// </summary>
        public float ColdingTime
        {
            get { return HeroSkill.CoolDown; }
        }
    }
}
