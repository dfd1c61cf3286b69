/*
 * Each Update asks TargetSelector for a target under the army's current TargetRule and stores the
 * result on the owner's TargetInfo. When nothing is found, the Front rule falls back to Free for
 * good, and the Charge rule sends the army toward a fixed x position with no target entity. Under
 * any other rule an empty result leaves TargetInfo null.
 */
using BattleLogic.Entities;
using BattleLogic.MathUtil;
using BattleLogic.Model;

namespace BattleLogic.AIComponents
{
    public class AIComponent
    {
        private readonly ArmyEntity _owner;
        private readonly TargetSelector _targetSelector;

        public AIComponent(ArmyEntity owner)
        {
            _owner = owner;
            _targetSelector = new TargetSelector(owner);
        }

        public void Update(float dt)
        {
            TargetInfo info = _targetSelector.Select(_owner.RtData.TR);
            if (info == null)
            {
                if (_owner.RtData.TR == TargetRule.Front)
                {
                    info = _targetSelector.Select(TargetRule.Free);
                    // The rule change is written back, so later updates select under Free directly
                    // and never try Front again.
                    _owner.RtData.TR = TargetRule.Free;
                }
                else if (_owner.RtData.TR == TargetRule.Charge)
                {
                    info = new TargetInfo
                    {
                        Target = null,
                        TargetPos = GetChargeTarget(),
                        Hint = TargetHint.Chase
                    };
                }
            }
            // This may be null, for example when Free (including the fallback from Front) finds no
            // enemy.
            _owner.TargetInfo = info;
        }

        /// <summary>
        /// Keeps the army's own y and z and moves only x: 520 for Red, 157 for any other side.
        /// </summary>
        private Vector3 GetChargeTarget()
        {
            if (_owner.Side == BattleSide.Red)
            {
                return new Vector3(520f, _owner.Position.y, _owner.Position.z);
            }
            return new Vector3(157f, _owner.Position.y, _owner.Position.z);
        }
    }

    public class TargetInfo
    {
        public ArmyEntity Target;
        public Vector3 TargetPos;
        public TargetHint Hint;
    }
}
