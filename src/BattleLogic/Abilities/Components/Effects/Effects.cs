/*
 * Concrete effects. AddBuff, ChangeAtk and ChangeDef act at once, while both damage effects
 * declare delayed apply, so Effect.Apply queues them on the target's FrameState. Damage effects
 * roll hit, then crit, using the target context's RanGen, and pass the final amount to
 * BattleHelper.ApplyDamage.
 */
using BattleLogic.Entities;

namespace BattleLogic.Abilities.Components.Effects
{
    public class AddBuffEffect : Effect
    {
        public AddBuffEffect()
        {

        }

        public override void DoApply(ArmyEntity target, ArmyEntity from)
        {
            target.AddBuff(Value, from);
        }

        protected override bool IsDelayApply()
        {
            return false;
        }
    }

    public class ChangeAtkEffect : Effect
    {
        public ChangeAtkEffect()
        {

        }

        public override void DoApply(ArmyEntity target, ArmyEntity from)
        {
            // Value is a percentage of base attack: 120 gives +0.2 and 80 gives −0.2. With a base
            // of 33 the change is 6.6, cast to 6, because the cast truncates toward zero.
            var percent = (Value - 100.0f) / 100.0f;
            target.RtData.AtkToAir += (int) (percent * target.Data.AtkToAir);
            // The change is added to runtime stats and scaled from the unchanged base, so repeated
            // applications add up linearly; nothing here reverses them.
            target.RtData.AtkToGround += (int)(percent * target.Data.AtkToGround);
        }

        protected override bool IsDelayApply()
        {
            return false;
        }
    }

    public class ChangeDefEffect : Effect
    {
        public ChangeDefEffect()
        {

        }

        public override void DoApply(ArmyEntity target, ArmyEntity from)
        {
            var percent = (Value - 100.0f) / 100.0f;
            // The same percentage rule as ChangeAtkEffect, applied to defence.
            target.RtData.Def += (int)(percent * target.Data.Def);
        }

        protected override bool IsDelayApply()
        {
            return false;
        }
    }

    public class FixedDamageEffect : Effect
    {
        public FixedDamageEffect()
        {

        }

        public override void DoApply(ArmyEntity target, ArmyEntity from)
        {
            var ran = target.Context.RanGen;

            int fromCritChance = from.RtData.Crit;
            int fromHitChance = from.RtData.Hit;
            int targetAntiCritChance = target.RtData.AntiCrit;
            int targetDodgeChance = target.RtData.Dodge;

            // Miss chance in percentage points is dodge minus hit, compared with a roll in [0,
            // 100). Dodge 30 and hit 10 miss when the roll is below 20, about 20% of the time;
            // zero or less never misses.
            float hitProbability = targetDodgeChance - fromHitChance;
            double hitPick = ran.NextDouble() * 100.0f;
            if (hitProbability > hitPick)
            {
                //Missed
                return;
            }

            float criticalFactor = 1f;
            // Crit chance is crit minus anti-crit, rolled only after a hit, and a crit multiplies
            // damage by 1.5.
            float critProbability = fromCritChance - targetAntiCritChance;
            double critPick = ran.NextDouble() * 100.0f;
            if (critProbability > critPick)
            {
                criticalFactor = 1.5f;
            }

            // Fixed damage ignores attack, defence and armour; only the crit factor scales Value.
            float result = Value * criticalFactor;
            BattleHelper.ApplyDamage(result, from, target);
        }

        protected override bool IsDelayApply()
        {
            return true;
        }
    }

    public class RatioDamageEffect : Effect
    {
        public RatioDamageEffect()
        {

        }

        public override void DoApply(ArmyEntity target, ArmyEntity from)
        {
            var ran = target.Context.RanGen;

            int fromSize = from.RtData.Size;
            // Attack is taken from GetAtk against this target instead of read directly from
            // RtData.
            int fromAtk = from.GetAtk(target);
            int fromCritChance = from.RtData.Crit;
            int fromHitChance = from.RtData.Hit;
            float fromHeroic = from.RtData.Heroic;
            int fromDamageType = from.Data.DamageType;
            int targetDef = target.RtData.Def;
            int targetAntiCritChance = target.RtData.AntiCrit;
            int targetDodgeChance = target.RtData.Dodge;
            float targetCmd = target.RtData.Command;
            int targetArmorType = target.Data.ArmorType;

            float hitProbability = targetDodgeChance - fromHitChance;
            double hitPick = ran.NextDouble() * 100.0f;
            if (hitProbability > hitPick)
            {
                //Missed
                return;
            }

            float criticalFactor = 1f;
            float critProbability = fromCritChance - targetAntiCritChance;
            double critPick = ran.NextDouble() * 100.0f;
            if (critProbability > critPick)
            {
                criticalFactor = 1.5f;
            }

            float damageFactor = BattleHelper.GetDamageFactor(fromDamageType, targetArmorType);
            // Damage is atk² × size × damageFactor × crit × (1 + (heroic − command)/1000) / (atk +
            // def) × Value/100. With atk 100, def 100, size 10, factor 1, no crit, heroic equal to
            // command and Value 100, that gives 1,000,000/200 = 500.
            float result = fromAtk * fromAtk * fromSize * damageFactor * criticalFactor
                           * (1.0f + (fromHeroic - targetCmd) * 0.001f) / (fromAtk + targetDef) * Value / 100.0f;
            BattleHelper.ApplyDamage(result, from, target);
        }

        protected override bool IsDelayApply()
        {
            return true;
        }
    }
}
