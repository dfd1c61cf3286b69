/*
 * Plain data holders for the battle model: per-army stats, a snapshot of one attack, buff and
 * skill definitions, formation layout, and parsed target/effect entries. ArmyData carries an
 * army's configured values, copied from another ArmyData or from a protocol message. RuntimeData
 * carries the values that change during a fight. AttackData freezes an attacker's numbers against
 * one target when it is built. Formation turns a unit count into a grid size and a starting
 * anchor.
 */
using System;
using System.Collections.Generic;
using BattleLogic.Entities;
using BattleLogic.Model;

namespace BattleLogic.Model
{
    /// <summary>
    /// Per-army stats read and changed during a battle; ArmyFightState lowers the target's ECount
    /// when a melee attacker starts fighting it.
    /// </summary>
    [Serializable]
    public sealed class RuntimeData
    {
        public int Hp;
        public int AtkToAir;
        public int AtkToGround;
        public int Def;
        public int Crit;
        public int AntiCrit;
        public int Hit;
        public int Dodge;
        public int Range;
        public int Speed;
        public float Heroic;
        public float Command;
        public int Size;
        public TargetRule TR;

        public int ECount;
    }

    [Serializable]
    public sealed class ArmyData
    {
        public int AntiCrit;
        public Arm Arm;
        public AttackType AT;
        public int AtkToAir;
        public int AtkToGround;
        public int Cd;
        public int Crit;
        public int Def;
        public int Dodge;
        public int ECount;
        public int Hit;
        public int HpPerUnit;
        public int Id;
        public string Name;
        public int Range;
        public int Size;
        public int Speed;
        public int HeroId;
        public float Heroic;
        public float Command;
        public List<int> SkillList;
        public int FormationId;
        public int PSpeed;
        public TargetRule TargetRule;
        public int DamageType;
        public int ArmorType;

        public ArmyData() { }

        /// <summary>
        /// Deep enough to clone an army: value fields are copied, and SkillList gets its own list
        /// so later skill edits do not leak between copies. The source's SkillList must not be
        /// null, since the List constructor throws on null.
        /// </summary>
        public ArmyData(ArmyData o)
        {
            Id = o.Id;
            Name = o.Name;
            Arm = o.Arm;
            AT = o.AT;
            AtkToGround = o.AtkToGround;
            AtkToAir = o.AtkToAir;
            Size = o.Size;
            HpPerUnit = o.HpPerUnit;
            ECount = o.ECount;
            Def = o.Def;
            Speed = o.Speed;
            Cd = o.Cd;
            Range = o.Range;
            Hit = o.Hit;
            Dodge = o.Dodge;
            Crit = o.Crit;
            AntiCrit = o.AntiCrit;
            HeroId = o.HeroId;
            Heroic = o.Heroic;
            Command = o.Command;
            SkillList = new List<int>(o.SkillList);
            FormationId = o.FormationId;
            PSpeed = o.PSpeed;
            TargetRule = o.TargetRule;
            DamageType = o.DamageType;
            ArmorType = o.ArmorType;
        }

        /// <summary>
        /// Maps a protocol army onto the model: integer codes are cast to the Arm, AttackType and
        /// TargetRule enums without range checks, and some fields change name (CritRate to Crit,
        /// AntiCritRate to AntiCrit, Brave to Heroic, TargetSelect to TargetRule).
        /// </summary>
        public ArmyData(Com.Albetro.Cod.Protocol.ProtoArmy data)
        {
            Id = data.Id;
            Name = data.Name;
            Arm = (Arm)data.Arm;
            AT = (AttackType)data.AT;
            AtkToGround = data.AtkToGround;
            AtkToAir = data.AtkToAir;
            Size = data.Size;
            HpPerUnit = data.HpPerUnit;
            ECount = data.ECount;
            Def = data.Def;
            Speed = data.Speed;
            Cd = data.Cd;
            Range = data.Range;
            Hit = data.Hit;
            Dodge = data.Dodge;
            Crit = data.CritRate;
            AntiCrit = data.AntiCritRate;
            HeroId = data.HeroId;
            Heroic = data.Brave;
            Command = data.Command;
            SkillList = new List<int>(data.HeroSkill);
            FormationId = data.FormationId;
            PSpeed = data.PSpeed;
            TargetRule = (TargetRule)data.TargetSelect;
            DamageType = data.DamageType;
            ArmorType = data.ArmorType;
        }
    }

    [Serializable]
    public class AttackData
    {
        public int Atk;
        public int Crit;
        public int Hit;
        public float Heroic;
        public int Size;
        public int DamageType;

        public ArmyEntity Source;
        public ArmyEntity Target;

        public AttackData() { }

        /// <summary>
        /// Takes the attack value from source.GetAtk for this target and the other stats from the
        /// source's runtime data, so later runtime changes do not alter this attack; DamageType
        /// comes from the configured Data instead.
        /// </summary>
        public AttackData(ArmyEntity source, ArmyEntity target)
        {
            Atk = source.GetAtk(target);
            Crit = source.RtData.Crit;
            Hit = source.RtData.Hit;
            Heroic = source.RtData.Heroic;
            Size = source.RtData.Size;
            DamageType = source.Data.DamageType;
            Source = source;
            Target = target;
        }
    }

    public sealed class BuffData
    {
        public int Id;
        public int Duration;
        public int Interval;
        public int Overlying;
        public List<TargetEffectData> TargetEffectList;
    }

    public sealed class Formation
    {
        public int Id;
        public float ColSpace = 3; //列间距
        public float RowSpace = 3; //行间距
        public int NumOfLine = 3; //每行单位数量
        public int MaxSize = 3; //队形容纳单位最大
        public int VSize; //有效单位数量
        public float Width;
        public float Height;
        public MathUtil.Vector2 Anchor;

        public Formation() { }

        /// <summary>
        /// Uses a fixed 30 by 27 area, so with the default 3 spacing the anchor is (-13.5, 12), the
        /// centre of the top-left cell measured from the formation centre.
        /// </summary>
        public Formation(int fId)
        {
            Id = fId;
            Width = 30f;
            Height = 27f;
            Anchor.x = -Width/2 + ColSpace/2;
            Anchor.y = Height/2 - RowSpace/2;
        }

        /// <summary>
        /// Copies only the spacing and capacity settings; Id, VSize, size and anchor are left for
        /// Init to fill.
        /// </summary>
        public Formation(Formation o)
        {
            ColSpace = o.ColSpace;
            RowSpace = o.RowSpace;
            NumOfLine = o.NumOfLine;
            MaxSize = o.MaxSize;
        }

        /// <summary>
        /// Builds the formation from the config entry looked up with the arm value minus one, then
        /// sizes it for the given unit count.
        /// </summary>
        public static Formation Create(Arm arm, int size)
        {
            var f = new Formation(Config.FormationConfig.GetById((int)arm - 1));
            f.Init(size);
            return f;
        }

        /// <summary>
        /// With the defaults and size 5, VSize is capped to 3, Width is 9, Height is 3 * ceil(3/3)
        /// = 3, and the anchor is (-3, 0).
        /// </summary>
        public void Init(int size)
        {
            VSize = MathUtil.Mathf.Min(size, MaxSize);
            Width = ColSpace * NumOfLine;
            // Multiplying by 1f forces float division so a partly filled last row still counts as
            // a full row.
            Height = RowSpace * MathUtil.Mathf.CeilToInt((VSize*1f) / NumOfLine);
            Anchor.x = -Width / 2f + ColSpace / 2;
            Anchor.y = Height / 2f - RowSpace / 2;
        }
    }

    public sealed class SkillData
    {
        public int Id;
        public int TypeId;
        public int Level;
        public int Cooldown;
        public AbilityTrigger Trigger;
        public int TriggerValue;
        public List<TargetEffectData> TargetEffectList;
    }

    public class TargetEffectData
    {
        public AbilityTarget Target;
        public int TargetValue;
        public AbilityEffect Effect;
        public int EffectValue;

        /// <summary>
        /// Expects four integer fields separated by '#', such as "1#2#3#4", read as target, target
        /// value, effect, effect value.
        /// </summary>
        public TargetEffectData(string rawData)
        {
            // Empty pieces are dropped, so "1##2#3#4" still yields four fields.
            var arr = rawData.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
            // Any other field count leaves every member at its default; a non-numeric field makes
            // Convert.ToInt32 throw.
            if (arr.Length != 4) return;
            Target = (AbilityTarget) Convert.ToInt32(arr[0]);
            TargetValue = Convert.ToInt32(arr[1]);
            Effect = (AbilityEffect) Convert.ToInt32(arr[2]);
            EffectValue = Convert.ToInt32(arr[3]);
        }
    }
}
