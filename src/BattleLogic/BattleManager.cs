/*
 * Runs the battle frame by frame. Update advances the clock and runs each per-army phase on every
 * alive army before the next phase starts, then updates projectiles and ends with the FrameEnd
 * skill pass. Damage dealt during Update only piles up in a per-target map. LateUpdate must follow
 * each Update: it refreshes spatial data, applies the collected damage, moves dead armies from the
 * alive table to the dead table and drops projectiles that have hit.
 */
using System.Collections.Generic;
using System.Linq;
using BattleLogic.Abilities;
using BattleLogic.Config;
using BattleLogic.Entities;
using BattleLogic.MathUtil;
using BattleLogic.Model;

namespace BattleLogic
{
    public class BattleManager
    {
        public float Timestamp;

        public PlayerConfig RedPlayer;
        public PlayerConfig BluePlayer;
        public List<InputArmy> InputReds;
        public List<InputArmy> InputBlues;

        /// <summary>
        /// Keyed by ArmyId as a string. Armies leave it only in _ApplyRound, so the Update phase
        /// loops never see it change while they enumerate it.
        /// </summary>
        private readonly Dictionary<string, ArmyEntity> _aliveTroops = new Dictionary<string, ArmyEntity>();
        private readonly Dictionary<string, ArmyEntity> _deadTroops = new Dictionary<string, ArmyEntity>();
        private readonly GeoManager _geoManager = new GeoManager();
        private readonly List<Projectile> _projectiles = new List<Projectile>();
        /// <summary>
        /// Damage collected per target within a frame. An entry stays after it is applied, with its
        /// Damage set back to 0.
        /// </summary>
        private readonly Dictionary<ArmyEntity, RoundData> _wildRoundDataMap = new Dictionary<ArmyEntity, RoundData>();

        public Dictionary<string, ArmyEntity> AliveTroops
        {
            get { return _aliveTroops; }
        }

        public Dictionary<string, ArmyEntity> DeadTroops
        {
            get { return _deadTroops; }
        }

        /// <summary>
        /// Reds are added before blues, and a repeated ArmyId makes Dictionary.Add throw. Otherwise
        /// the method returns true.
        /// </summary>
        public bool Init(BattleContext context)
        {
            foreach (var input in InputReds)
            {
                var army = new ArmyEntity(BattleSide.Red, input)
                {
                    Context = context
                };
                army.Init();
                _aliveTroops.Add(army.ArmyId.ToString(), army);
            }
            foreach (var input in InputBlues)
            {
                var army = new ArmyEntity(BattleSide.Blue, input)
                {
                    Context = context
                };
                army.Init();
                _aliveTroops.Add(army.ArmyId.ToString(), army);
            }
            Timestamp = 0;
            // The spatial data is built from all armies after each has been created and
            // initialized.
            _geoManager.Init(_aliveTroops.Values.ToArray());
            return true;
        }

        public void Update(float dt)
        {
            // The clock moves before any phase, so FrameStart triggers already see this frame's
            // time.
            Timestamp += dt;
            foreach (var armyEntity in _aliveTroops)
            {
                armyEntity.Value.BeforeUpdate();
            }
            foreach (var armyEntity in _aliveTroops)
            {
                armyEntity.Value.BeforeSkillTrigger();
            }
            foreach (var armyEntity in _aliveTroops)
            {
                armyEntity.Value.SkillTrigger(TriggerFramePosition.FrameStart);
            }
            foreach (var armyEntity in _aliveTroops)
            {
                armyEntity.Value.BuffTrigger();
            }
            foreach (var armyEntity in _aliveTroops)
            {
                armyEntity.Value.Update(dt);
            }
            // Projectiles move after every army's Update and before the FrameEnd pass.
            foreach (var projectile in _projectiles)
            {
                projectile.Update(dt);
            }
            foreach (var armyEntity in _aliveTroops)
            {
                armyEntity.Value.SkillTrigger(TriggerFramePosition.FrameEnd);
            }
        }

        public void LateUpdate()
        {
            //计算Geo相关
            _geoManager.UpdateGeo();
            //应用伤害
            _ApplyRound();
            // Hit projectiles are removed only after this frame's damage has been applied.
            _projectiles.RemoveAll(p => p.IsHit);
        }

        private void _ApplyRound()
        {
            foreach (var roundPair in _wildRoundDataMap)
            {
                // For an army that is already dead, both the damage and the reset below are
                // skipped.
                if (roundPair.Key.IsDead)
                    continue;
                roundPair.Key.TakeDamage(roundPair.Value.Damage);
                // The entry is reset instead of removed, so the next frame adds onto the same
                // RoundData.
                roundPair.Value.Damage = 0;
            }

            // The keys are copied first because removing from a dictionary while enumerating it
            // throws.
            var aliveKeys = new List<string>(_aliveTroops.Keys);
            foreach (var key in aliveKeys)
            {
                if (!_aliveTroops[key].IsDead)
                    continue;
                var dead = _aliveTroops[key];
                _deadTroops.Add(key, dead);
                _aliveTroops.Remove(key);
                // OnRelease is called once per army, right after it moves to the dead table.
                BattleHelper.Notify(dead.OnRelease);
            }
        }

        public List<EntityAndDistance> GetNeighboursBy(Entity owner)
        {
            return _geoManager.GetNeighbours(owner);
        }

        public void SetWildRoundData(ArmyEntity target, RoundData data)
        {
            // The first RoundData for a target is stored as given; later ones only add their
            // damage, so 30 then 25 leaves 55.
            if (_wildRoundDataMap.ContainsKey(target))
            {
                _wildRoundDataMap[target].Damage += data.Damage;
            }
            else
                _wildRoundDataMap[target] = data;
        }

        public bool WillDeadThisFrame(ArmyEntity target)
        {
            if (_wildRoundDataMap.ContainsKey(target))
            {
                // The target dies when its HP is at most the floored total: HP 55 dies to 55.9 but
                // not to 54.9.
                return target.RtData.Hp <= Mathf.FloorToInt(_wildRoundDataMap[target].Damage);
            }
            return false;
        }

        public void AddProjectile(Projectile p)
        {
            _projectiles.Add(p);
        }

        /// <summary>
        /// Switches every surviving army to Idle once the battle has ended.
        /// </summary>
        public void OnStop()
        {
            foreach (var armyEntity in AliveTroops)
            {
                armyEntity.Value.ChangeState(ArmyState.Idle);
            }
        }
    }

    public class RoundData
    {
        public float Damage;
    }

    /// <summary>
    /// Per-frame scratch state for one army: whom it hit, who hit it, whether the damage collected
    /// so far is lethal, and effects queued to apply later.
    /// </summary>
    public class ArmyFrameState
    {
        private class EffectItem
        {
            public Abilities.Components.Effect effect;
            public ArmyEntity from;
        }

        public ArmyEntity HitTarget;

        public List<ArmyEntity> BeHitFrom = new List<ArmyEntity>();

        private List<EffectItem> _delayEffectList = new List<EffectItem>();
        public bool IsDead;

        /// <summary>
        /// Delayed effects are not cleared here; only ApplyAndClearDelayEffect empties that list.
        /// </summary>
        public void ResetState()
        {
            HitTarget = null;
            BeHitFrom.Clear();
            IsDead = false;
        }

        public void AddDelayEffect(Abilities.Components.Effect e, ArmyEntity f)
        {
            var item = new EffectItem() { effect = e, from = f };
            _delayEffectList.Add(item);
        }

        public void ApplyAndClearDelayEffect(ArmyEntity target)
        {
            // Effects are applied in queue order, each with the army that queued it as source. The
            // queue is then emptied so nothing applies twice.
            foreach (var effectItem in _delayEffectList)
            {
                effectItem.effect.DoApply(target, effectItem.from);
            }
            _delayEffectList.Clear();
        }
    }
}
