/*
 * Loads skill and buff definitions from a data source into static lookup maps, once per source,
 * and hands out new Skill and Buff objects built from them. Restraint rows for damage factors are
 * read from the same source on demand. Every lookup depends on Init having run, which the
 * BattleService constructor does.
 */
using System.Collections.Generic;
using BattleLogic.Entities;
using BattleLogic.Model;
using UnityEngine;

namespace BattleLogic
{
    public class DataManager
    {
        /// <summary>
        /// Keyed by skill Id. It is null until Init runs, so calling GetSkill before then throws
        /// NullReferenceException.
        /// </summary>
        private static Dictionary<int, SkillData> SkillMap = null;
        private static Dictionary<int, BuffData> BuffMap;

        /// <summary>
        /// Only the first call with a source loads anything, so the tables are shared by every battle;
        /// another source (the one a restarted game builds) is loaded afresh.
        /// </summary>
        public static void Init(global::Assets.CustomAssets.Scripts.Model.Gds.IDataSource source)
        {
            if (_dataSource == source)
                return;
            _dataSource = source;
            SkillMap = new Dictionary<int, SkillData>();
            // Each skill row becomes one SkillData. Its trigger condition is cast to
            // AbilityTrigger, and each effect entry is decoded as UTF-8 text and parsed by
            // TargetEffectData.
            var skillGds = _dataSource.GetGds<global::Assets.CustomAssets.Scripts.Model.Gds.GdsPVPSkill>().GetAllItem();
            foreach (var skill in skillGds)
            {
                var data = new SkillData()
                {
                    Id = skill.Value.Id,
                    TypeId = skill.Value.TypeId,
                    Level = skill.Value.Level,
                    Cooldown = skill.Value.CoolDown,
                    Trigger = (AbilityTrigger) skill.Value.TriggerCondition,
                    TriggerValue = skill.Value.TriggerValue,
                    TargetEffectList = new List<TargetEffectData>(),
                };
                foreach (var targetEffect in skill.Value.SkillValue)
                {
                    data.TargetEffectList.Add(new TargetEffectData(targetEffect.ToStringUtf8()));
                }

                // A repeated Id makes Dictionary.Add throw and leaves the map partly filled.
                // Because _dataSource is already set, a second Init with the same source then
                // returns early.
                SkillMap.Add(data.Id, data);
            }
            BuffMap = new Dictionary<int, BuffData>();
            var buffGds = _dataSource.GetGds<global::Assets.CustomAssets.Scripts.Model.Gds.GdsBuff>().GetAllItem();
            foreach (var buff in buffGds)
            {
                var data = new BuffData()
                {
                    Id = buff.Value.Id,
                    Duration = buff.Value.Duration,
                    Interval = buff.Value.Interval,
                    Overlying = buff.Value.Overlying,
                    TargetEffectList = new List<TargetEffectData>()
                };
                foreach (var targetEffect in buff.Value.BuffValue)
                {
                    data.TargetEffectList.Add(new TargetEffectData(targetEffect.ToStringUtf8()));
                }

                BuffMap.Add(data.Id, data);
            }
        }

        public static Abilities.Skill GetSkill(int id, ArmyEntity owner)
        {
            // Each call builds a new Skill, so cooldown and use count belong to that owner alone.
            // An unknown id throws KeyNotFoundException.
            return new Abilities.Skill(SkillMap[id], owner);
        }

        public static Abilities.Buff GetBuff(int id, ArmyEntity owner, ArmyEntity from)
        {
            // Each call builds a new Buff for this owner and source; an unknown id throws
            // KeyNotFoundException.
            return new Abilities.Buff(BuffMap[id], owner, from);
        }

        public static global::Assets.CustomAssets.Scripts.Model.Gds.GdsRestraint GetRestraint()
        {
            // Fetched from the source on every call rather than cached.
            return _dataSource.GetGds<global::Assets.CustomAssets.Scripts.Model.Gds.GdsRestraint>();
        }
        private static global::Assets.CustomAssets.Scripts.Model.Gds.IDataSource _dataSource;
    }
}
