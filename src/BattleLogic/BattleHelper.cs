/*
 * Static combat helpers. CalculateDamage rolls dodge and crit and turns attack stats into a float
 * damage value. ApplyDamage records that value against the target for the frame instead of
 * lowering HP at once, links attacker and target, and fires the death event when the collected
 * damage first becomes lethal. The Notify overloads invoke a delegate only when it is not null.
 */
using System;
using BattleLogic.Entities;
using BattleLogic.MathUtil;
using BattleLogic.Model;
using UFramework;

namespace BattleLogic
{
    public class BattleHelper
    {
        public static int GetUnitCountByTroopSize(int size)
        {
            return 28;
        }

        /// <summary>
        /// Static, so one subscriber list serves every battle in the process. It is invoked with
        /// the attacker first and the dying army second.
        /// </summary>
        public static Action<ArmyEntity, ArmyEntity> OnDeadArmyEvent;

        public static void Notify(Action action)
        {
            if (action != null)
                action();
        }

        public static void Notify<T>(Action<T> action, T data)
        {
            if (action != null)
                action(data);
        }

        public static void Notify<T1, T2>(Action<T1, T2> action, T1 p1, T2 p2)
        {
            if (action != null)
                action(p1, p2);
        }

        public static void ApplyDamage(float damage, ArmyEntity from, ArmyEntity target)
        {
            // Damage under 1 floors to 0 and is dropped entirely, so it records no hit for
            // hit-based triggers; for example, 0.9 is ignored.
            var realAtk = Mathf.FloorToInt(damage);
            if (realAtk <= 0)
                return;
            var manager = target.Context.Service.BattleManager;
            // The unfloored damage is what accumulates; it is floored again when death is tested.
            var round = new RoundData() { Damage = damage };
            manager.SetWildRoundData(target, round);
            // HitTarget holds a single army, so the last target hit in a frame replaces any
            // earlier one.
            from.FrameState.HitTarget = target;
            target.FrameState.BeHitFrom.Add(from);
            // Comparing with the previous flag makes the death event fire once, on the hit that
            // first makes the collected damage lethal.
            var wasDead = target.FrameState.IsDead;
            target.FrameState.IsDead = manager.WillDeadThisFrame(target);
            if (!wasDead && target.FrameState.IsDead && OnDeadArmyEvent != null)
                OnDeadArmyEvent(from, target);
        }

        /// <summary>
        /// 伤害计算公式：W=Int[A*A*n/(D+A)]
        /// </summary>
        public static float CalculateDamage(AttackData data)
        {
            var rand = data.Target.Context.RanGen;
            var n = data.Size;
            var A = data.Atk;
            var C = data.Crit;
            var H = data.Hit;
            var P = data.Heroic;
            var dType = data.DamageType;
            var D = data.Target.RtData.Def;
            var DC = data.Target.RtData.AntiCrit;
            var X = data.Target.RtData.Dodge;
            var Co = data.Target.RtData.Command;
            var armorType = data.Target.Data.ArmorType;
            //先用命中扣闪避，得到的闪避要考虑为负的情况。
            var dodge = X - H;
            // Both rolls are in [0, 100). X 30 and H 10 give a 20% miss, and any H at or above X
            // never misses. Each call draws one or two values from the shared generator, always in
            // this order.
            var hitRate = rand.NextDouble() * 100;
            if (dodge > hitRate)
                return 0;
            //闪避没过，需要进一步计算是否暴击
            var critFactor = 1f; //暴击系数
            var ct = C - DC;
            var critChance = rand.NextDouble() * 100;
            if (ct > critChance)
                critFactor = 1.5f;
            //取j值，进一步计算伤害，减伤暂不考虑
            var dFactor = GetDamageFactor(dType, armorType);
            // Example: A 10, D 5, n 12, factor 1, no crit and P equal to Co give 10*10*12/15 = 80.
            // Each point of P over Co adds 0.1%. The float is returned without rounding.
            var w = (A * A * n * dFactor * critFactor * (1 + (P - Co) * 0.001f) / (A + D));

            return w;
        }

        public static float GetDamageFactor(int damageType, int armorType)
        {
            // The decimal digits are joined: damage type 2 and armor type 3 give restraint id 23.
            // A stored Value of 150 becomes 1.5, and a missing row means 1.
            var offset = int.Parse(damageType + "" + armorType);
            var restraint = DataManager.GetRestraint().GetItemById(offset);
            if (restraint == null)
                return 1;
            return restraint.Value / 100f;
        }
    }
}
