/*
 * A skill is an ability with its own cooldown and use count. TryToTrigger rejects buff-frame calls
 * and calls made during the cooldown, then defers to the base trigger logic. On success it counts
 * the use and records the battle time.
 */
using BattleLogic.Model;

namespace BattleLogic.Abilities
{
    public sealed class Skill : Ability
    {
        private float _cooldown;

        /// <summary>
        /// Starts at 0, so a skill with cooldown 5 first becomes ready once Timestamp exceeds 5.
        /// </summary>
        private float _lastTime;

        public Skill(SkillData data, Entities.ArmyEntity owner)
        {
            Init(owner, data.Trigger, data.TriggerValue, data.TargetEffectList);
            Data = data;
            Count = 0;
            _lastTime = 0;
            _cooldown = data.Cooldown;
        }

        public SkillData Data { get; private set; }

        public int Count { get; private set; }

        public bool IsCD
        {
            // The comparison is strict: with cooldown 5 and a last use at 10, the skill is ready
            // only after 15, not at 15.
            get { return Owner.Context.Service.BattleManager.Timestamp - _lastTime > _cooldown; }
        }

        public override bool TryToTrigger(TriggerFramePosition tfp)
        {
            if (tfp == TriggerFramePosition.FrameBuff)
                return false;
            // Checked before base.TryToTrigger, so that call is not made during the cooldown.
            if (!IsCD)
                return false;
            if (!base.TryToTrigger(tfp))
                return false;
            ++Count;
            _lastTime = Owner.Context.Service.BattleManager.Timestamp;
            return true;
        }
    }
}
