/*
 * Concrete target selectors. The nearest, farthest and range selectors scan
 * BattleManager.GetNeighboursBy(caller) and cast each entry's To to ArmyEntity, so every neighbour
 * must be an ArmyEntity or the cast throws. The least-Hp and most-attack selectors scan the values
 * of BattleManager.AliveTroops. Single-pick selectors return zero or one entry, while Attack and
 * Self always return exactly one, which Ability counts as a hit.
 */
using System.Collections.Generic;
using BattleLogic.Entities;
using BattleLogic.MathUtil;

namespace BattleLogic.Abilities.Components.Targets
{
    public class AttackTarget : Target
    {
        public AttackTarget()
        {

        }

        public override List<ArmyEntity> Get(ArmyEntity caller)
        {
            // Wraps whatever the caller's TargetInfo currently holds as its target, with no side
            // or distance test.
            return new List<ArmyEntity>() { caller.TargetInfo.Target };
        }
    }

    public class FarthestEnemyTarget : Target
    {
        public FarthestEnemyTarget()
        {

        }

        public override List<ArmyEntity> Get(ArmyEntity caller)
        {
            List<ArmyEntity> result = new List<ArmyEntity>();
            List<EntityAndDistance> neighbours = caller.Context.Service.BattleManager.GetNeighboursBy(caller);
            EntityAndDistance farthestEenemy = null;
            foreach (EntityAndDistance entityAndDistance in neighbours)
            {
                ArmyEntity target = (ArmyEntity)entityAndDistance.To;
                if (target.Side != caller.Side)
                {
                    // The pick is replaced only when CompareTo returns exactly 1, so among entries
                    // that compare equal the earliest in the neighbour list is kept.
                    if ((farthestEenemy == null) || (entityAndDistance.CompareTo(farthestEenemy) == 1))
                    {
                        farthestEenemy = entityAndDistance;
                    }
                }
            }
            if (farthestEenemy != null)
            {
                result.Add((ArmyEntity) farthestEenemy.To);
            }
            return result;
        }
    }

    public class LeastHpEnemyTarget : Target
    {
        public LeastHpEnemyTarget()
        {

        }

        public override List<ArmyEntity> Get(ArmyEntity caller)
        {
            List<ArmyEntity> result = new List<ArmyEntity>();
            var aliveTroops = caller.Context.Service.BattleManager.AliveTroops;
            ArmyEntity entity = null;
            foreach (var item in aliveTroops)
            {
                if (item.Value.Side != caller.Side)
                {
                    // Uses runtime Hp; strict < keeps the first of equal values in AliveTroops
                    // order, so Hp 50, 30, 30 yields the first 30.
                    if ((entity == null) || (item.Value.RtData.Hp < entity.RtData.Hp))
                    {
                        entity = item.Value;
                    }
                }
            }
            if (entity != null)
            {
                result.Add(entity);
            }
            return result;
        }
    }

    public class MostAtkEnemyTarget : Target
    {
        public MostAtkEnemyTarget()
        {

        }

        public override List<ArmyEntity> Get(ArmyEntity caller)
        {
            List<ArmyEntity> result = new List<ArmyEntity>();
            var aliveTroops = caller.Context.Service.BattleManager.AliveTroops;
            ArmyEntity armyWithMostAtk = null;
            int tempAtk = 0;
            foreach (var item in aliveTroops)
            {
                if (item.Value.Side != caller.Side)
                {
                    if (armyWithMostAtk == null)
                    {
                        armyWithMostAtk = item.Value;
                        // The first enemy seeds the best value. Its own comparison below then
                        // fails on the strict >, so it is never counted twice.
                        tempAtk = Mathf.Max(armyWithMostAtk.Data.AtkToAir, armyWithMostAtk.Data.AtkToGround);
                    }

                    // Compares the larger of base AtkToAir and AtkToGround from Data, not RtData,
                    // so ChangeAtkEffect changes do not affect the choice. (40, 70) scores 70 and
                    // loses to (90, 10), which scores 90.
                    var atk = Mathf.Max(item.Value.Data.AtkToAir, item.Value.Data.AtkToGround);
                    if (atk > tempAtk)
                    {
                        armyWithMostAtk = item.Value;
                        tempAtk = atk;
                    }
                }
            }
            if (armyWithMostAtk != null)
            {
                result.Add(armyWithMostAtk);
            }
            return result;
        }
    }

    public class NearestEenemyTarget : Target
    {
        public NearestEenemyTarget()
        {

        }

        public override List<ArmyEntity> Get(ArmyEntity caller)
        {
            List<ArmyEntity> result = new List<ArmyEntity>();
            List<EntityAndDistance> neighbours = caller.Context.Service.BattleManager.GetNeighboursBy(caller);
            EntityAndDistance nearestEntity = null;
            foreach (EntityAndDistance entityAndDistance in neighbours)
            {
                ArmyEntity target = (ArmyEntity)entityAndDistance.To;
                if (target.Side != caller.Side)
                {
                    // The mirror of the farthest search: the pick is replaced only on CompareTo
                    // returning exactly −1, and the earliest of equal entries is kept.
                    if ((nearestEntity == null) || (entityAndDistance.CompareTo(nearestEntity) == -1))
                    {
                        nearestEntity = entityAndDistance;
                    }
                }
            }
            if (nearestEntity != null)
            {
                result.Add((ArmyEntity)nearestEntity.To);
            }
            return result;
        }
    }

    public class RangeAlleyTarget : Target
    {
        public RangeAlleyTarget()
        {

        }

        public override List<ArmyEntity> Get(ArmyEntity caller)
        {
            List<ArmyEntity> result = new List<ArmyEntity>();
            List<EntityAndDistance> neighbours = caller.Context.Service.BattleManager.GetNeighboursBy(caller);
            foreach (EntityAndDistance entityAndDistance in neighbours)
            {
                ArmyEntity target = (ArmyEntity)entityAndDistance.To;
                if (target.Side == caller.Side)
                {
                    // Value * Value is integer math and the bound is inclusive, so Value 10 keeps
                    // allies with DistanceSqr up to 100.
                    if (entityAndDistance.DistanceSqr <= Value * Value)
                    {
                        result.Add(target);
                    }
                }
            }
            return result;
        }
    }

    public class RangeEnemyTarget : Target
    {
        public RangeEnemyTarget()
        {

        }

        public override List<ArmyEntity> Get(ArmyEntity caller)
        {
            List<ArmyEntity> result = new List<ArmyEntity>();
            List<EntityAndDistance> neighbours = caller.Context.Service.BattleManager.GetNeighboursBy(caller);
            foreach (EntityAndDistance entityAndDistance in neighbours)
            {
                ArmyEntity target = (ArmyEntity)entityAndDistance.To;
                if (target.Side != caller.Side)
                {
                    // The same radius test as RangeAlleyTarget, applied to the other side.
                    if (entityAndDistance.DistanceSqr <= Value * Value)
                    {
                        result.Add(target);
                    }
                }
            }
            return result;
        }
    }


    public class SelfTarget : Target
    {
        public SelfTarget()
        {

        }

        public override List<ArmyEntity> Get(ArmyEntity caller)
        {
            return new List<ArmyEntity>() { caller };
        }
    }
}
