/*
 * Picks the target an army should attack or chase. A current target is kept while the army is in
 * Fight state, the target is alive and still within 1.1 times attack range. Otherwise the
 * neighbours from BattleManager.GetNeighboursBy are scanned for living enemies, and each one is
 * sorted into chase candidates (matching the TargetRule) and attackable targets (within range);
 * one enemy can land in both lists. The order of preference is: an attackable target with ECount
 * above 0, then a candidate with ECount above 0, then the first attackable, then the first
 * candidate, and otherwise null.
 */
using System.Collections.Generic;
using System.Linq;
using BattleLogic.Entities;
using BattleLogic.MathUtil;
using BattleLogic.Model;

namespace BattleLogic.AIComponents
{
    public class TargetSelector
    {
        private readonly ArmyEntity _owner;

        public TargetSelector(ArmyEntity owner)
        {
            _owner = owner;
        }

        public TargetInfo Select(TargetRule rule)
        {
            if (_owner.IsState(ArmyState.Fight) && !_owner.TargetInfo.Target.IsDead)
            {
                float sqrDis = (_owner.TargetInfo.Target.Position - _owner.Position).sqrMagnitude;
                // 1.21 is 1.1 squared, so a target in a fight is dropped only beyond 110% of
                // range; with Range 10 the limit is sqrDis 121, a distance of 11, while new
                // targets must be within 10.
                float vesselSqrDis = 1.21f * _owner.Data.Range * _owner.Data.Range;
                if (sqrDis <= vesselSqrDis)
                {
                    return _owner.TargetInfo;
                }
            }

            // Every "first" pick below follows the order of this list, because entries are
            // appended in iteration order.
            List<EntityAndDistance> entityDisAsc = _owner.Context.Service.BattleManager.GetNeighboursBy(_owner);
            List<ArmyEntity> chaseCandidates = new List<ArmyEntity>();
            List<ArmyEntity> attackable = new List<ArmyEntity>();
            foreach (EntityAndDistance entityDis in entityDisAsc)
            {
                ArmyEntity target = entityDis.To as ArmyEntity;
                //不属于士兵对象或者是友军或者目标已经死亡
                if (target == null || target.Side == _owner.Side || target.IsDead)
                {
                    continue;
                }

                //选择满足目标优先规则的目标
                if (_CheckWithRule(rule, target))
                {
                    chaseCandidates.Add(target);
                }

                //选择处于攻击范围内的目标
                if (entityDis.DistanceSqr <= (_owner.Data.Range * _owner.Data.Range))
                {
                    attackable.Add(target);
                }
            }

            ArmyEntity targetForAttack = _SelectTargetByStrategy(attackable);
            ArmyEntity targetForChase = _SelectChaseTarget(chaseCandidates);

            TargetInfo info = new TargetInfo();
            if (targetForAttack != null)
            {
                info.Hint = TargetHint.Attack;
                info.Target = targetForAttack;
            }
            else if (targetForChase != null)
            {
                info.Hint = TargetHint.Chase;
                info.Target = targetForChase;
            }
            else if (attackable.Count > 0)
            {
                info.Hint = TargetHint.Attack;
                info.Target = attackable[0];
            }
            else if (chaseCandidates.Count > 0)
            {
                info.Hint = TargetHint.Chase;
                info.Target = chaseCandidates[0];
            }
            else
            {
                info = null;
            }

            return info;
        }

        /// <summary>
        /// Returns the first attackable with ECount above 0, or null when none has any, which
        /// includes an empty list.
        /// </summary>
        private ArmyEntity _SelectTargetByStrategy(List<ArmyEntity> attackable)
        {
            var noWeakPoint = attackable.Where(a => a.RtData.ECount > 0).ToList();
            if (noWeakPoint.Count == 0)
            {
                return null;
            }
            return noWeakPoint[0];
        }

        /// <summary>
        /// The same test as _SelectTargetByStrategy, done for chase candidates with a loop instead
        /// of LINQ.
        /// </summary>
        private ArmyEntity _SelectChaseTarget(List<ArmyEntity> candidates)
        {
            foreach (ArmyEntity candidate in candidates)
            {
                if (candidate.RtData.ECount > 0)
                {
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// Free accepts every enemy. Front and Charge accept only enemies inside a box on the x–z
        /// plane that reaches 500 units ahead of the owner and 30 units to each side.
        /// </summary>
        private bool _CheckWithRule(TargetRule rule, ArmyEntity t)
        {
            //Do no target rule
            if (rule == TargetRule.Free)
            {
                return true;
            }

            //Front or charge target rule
            if (rule == TargetRule.Front || rule == TargetRule.Charge)
            {
                Rect bounds;
                // Red looks toward +x and the other side toward −x, which matches the charge
                // destinations in AIComponent.
                if (_owner.Side == BattleSide.Red)
                {
                    bounds = new Rect
                    {
                        xMin = _owner.Position.x,
                        xMax = 500f + _owner.Position.x
                    };
                }
                else
                {
                    bounds = new Rect
                    {
                        xMin = _owner.Position.x - 500f,
                        xMax = _owner.Position.x
                    };
                }
                // The rect's y axis holds world z, so the depth band is ±30 around the owner's z.
                bounds.yMin = _owner.Position.z - 30f;
                bounds.yMax = _owner.Position.z + 30f;

                Vector2 targetPos2D = new Vector2(t.Position.x, t.Position.z);
                return bounds.Contains(targetPos2D);
            }

            // Any other rule yields no chase candidates, so only attackable targets can be chosen.
            return false;
        }
    }
}
