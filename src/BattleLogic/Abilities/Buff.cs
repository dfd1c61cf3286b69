/*
 * A timed, stackable ability held by an army. Its effects fire only at the FrameBuff position, at
 * most once per Interval, until Duration has passed since the start time; after that the next
 * check removes it from the owner. TryToAddOverlying adds a stack up to Data.Overlying and
 * restarts both the duration and the interval.
 */
using BattleLogic.Entities;
using BattleLogic.Model;

namespace BattleLogic.Abilities
{
    public sealed class Buff : Ability
    {
        /// <summary>
        /// Uses the Buff trigger, which passes on every FrameBuff; timing is handled here.
        /// _lastTime 0 lets the first check fire as soon as the timestamp is at least Interval.
        /// </summary>
        public Buff(BuffData data, ArmyEntity owner, ArmyEntity from)
        {
            Init(owner, AbilityTrigger.Buff, 0, data.TargetEffectList);
            this.Data = data;
            this.From = from;
            this.OverlyingCount = 1;
            this._lastTime = 0.0f;
            this._startTime = owner.Context.Service.BattleManager.Timestamp;
            this._duration = data.Duration;
            this._interval = data.Interval;
        }

        private float _duration;
        private float _interval;
        private float _lastTime;
        private float _startTime;
        public BuffData Data { private set; get; }
        public int OverlyingCount { private set; get; }
        public ArmyEntity From { private set; get; }

        public bool IsInterval {
            // Example: last fire at 4.0 with Interval 1.0 allows the next fire at timestamp 5.0 or
            // later.
            get { return Owner.Context.Service.BattleManager.Timestamp - _lastTime >= _interval; }
        }

        public bool IsExpired {
            // Example: start 10 with Duration 5 is expired from timestamp 15 on, inclusive.
            get { return (Owner.Context.Service.BattleManager.Timestamp - _startTime) >= _duration; }
        }

        public override bool TryToTrigger(TriggerFramePosition tfp)
        {
            if (tfp != TriggerFramePosition.FrameBuff)
            {
                return false;
            }

            // Expiry is checked before the interval, so a buff never fires on the frame it
            // expires.
            if (IsExpired)
            {
                Remove();
                return false;
            }

            if (!IsInterval)
            {
                return false;
            }

            if (!base.TryToTrigger(tfp))
            {
                return false;
            }

            // The fire time is stored only when effects reached targets, so a frame with no
            // targets is retried on the next FrameBuff.
            _lastTime = Owner.Context.Service.BattleManager.Timestamp;
            return true;
        }

        public bool TryToAddOverlying()
        {
            // OverlyingCount starts at 1, so Overlying 3 allows two more stacks; at the limit
            // nothing is refreshed.
            if (OverlyingCount >= Data.Overlying)
            {
                return false;
            }

            // Resetting _lastTime to 0 lets the refreshed buff fire again on the next FrameBuff
            // once the timestamp is at least Interval.
            this._lastTime = 0.0f;
            this._startTime = Owner.Context.Service.BattleManager.Timestamp;
            OverlyingCount++;
            return true;
        }

        public void Remove()
        {
            Owner.RemoveBuff(this);
        }
    }
}
