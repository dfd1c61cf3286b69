/*
 * Represents one army in a battle. Init builds its static stats, runtime stats, skills, buffs, a
 * four-state machine and an AI component, so it must run before any member that touches Fsm,
 * RtData or the lists. Base stats live in Data and are copied into RtData, which BeforeUpdate
 * restores each frame so skills and buffs can modify it again; Hp and Size are not restored and
 * only shrink through TakeDamage. Melee attacks resolve damage at once, while ranged attacks spawn
 * a Projectile registered with the battle manager. Movement follows TargetInfo, either toward a
 * target entity or toward a target position.
 */
using System.Collections.Generic;
using BattleLogic.AIComponents;
using BattleLogic.Abilities;
using BattleLogic.Config;
using BattleLogic.Model;
using BattleLogic.MathUtil;
using BattleLogic.StateMachine;

namespace BattleLogic.Entities
{
    public class ArmyEntity : Entity
    {
        public ArmyData Data;
        public RuntimeData RtData;

        private AIComponent _aiComponent;
        /// <summary>
        /// Set only in the constructor; it supplies EntranceId and ArmyConfigId to Init and backs
        /// ArmyId.
        /// </summary>
        private readonly InputArmy _input;

        public IEntityRenderer<ArmyEntity> ImplRenderer;
        
        public List<Skill> SkillList;
        public List<Buff> BuffList;
        
        public ArmyEntity(BattleSide side, InputArmy input)
        {
            Side = side;
            _input = input;
        }
        public Formation Formation { get; private set; }
     
        public TargetInfo TargetInfo = new TargetInfo();
        
        public BattleSide Side { get; private set; }
        public StateMachine<ArmyEntity> Fsm { get; private set; }
        public ArmyFrameState FrameState = new ArmyFrameState();

        public bool Init()
        {
            BattleConfig config = Context.Service.Config;
            // The mock branch reads positions and stats from static tables; the other branch reads
            // the proto dictionaries held in the config.
            if (config.IsMock)
            {
                BS_Transform trans = EntranceData.GetById(_input.EntranceId);
                Position = trans.Position;
                Forward = trans.Forward;
                
                // For non-negative ids the modulo folds the config id into 0 to 3 before the table
                // lookup.
                Data = new ArmyData(ArmyConfig.GetDataById(_input.ArmyConfigId % 4));
                
                Formation = Formation.Create(Data.Arm, Data.Size);
            }
            else
            {
                var ptrans = config.ProtoEntranceData[_input.EntranceId];
                // Height is fixed at 0.01, and facing depends only on side: Blue faces -x and
                // every other side faces +x.
                Position = new Vector3(ptrans.PosX, 0.01f, ptrans.PosZ);
                if (Side == BattleSide.Blue)
                {
                    Forward = new Vector3(-1, 0, 0);
                }
                else
                {
                    Forward = new Vector3(1, 0, 0);
                }
                
                Data = new ArmyData(config.ProtoArmyData[_input.ArmyConfigId]);
                
                Formation = new Formation(Data.FormationId);
            }
            
            // Hp starts as Size times HpPerUnit, so 10 units at 50 each give 500; TR and ECount
            // are copied only here and never restored later.
            RtData = new RuntimeData()
            {
                Hp = Data.Size* Data.HpPerUnit,
                AtkToAir = Data.AtkToAir,
                AtkToGround = Data.AtkToGround,
                Def = Data.Def,
                Crit = Data.Crit,
                AntiCrit = Data.AntiCrit,
                Hit = Data.Hit,
                Dodge = Data.Dodge,
                Range = Data.Range,
                Speed = Data.Speed,
                Heroic = Data.Heroic,
                Command = Data.Command,
                Size = Data.Size,
                TR = Data.TargetRule,
                ECount = Data.ECount
            };
            
            // 技能列表初始化
            SkillList = new List<Skill>();
            BuffList = new List<Buff>();
            InitSkillList();

            Fsm = new StateMachine<ArmyEntity>(this);

            // Idle, Chase and Fight each list "*" as a transferable state, while Die is registered
            // with no TransferableStates list.
            Fsm.Register(ArmyState.Idle.ToString(), new ArmyIdleState() {TransferableStates = new List<string>(){"*"}});
            Fsm.Register(ArmyState.Chase.ToString(), new ArmyChaseState() {TransferableStates = new List<string>(){"*"}});
            Fsm.Register(ArmyState.Fight.ToString(), new ArmyFightState() {TransferableStates = new List<string>(){"*"}});
            Fsm.Register(ArmyState.Die.ToString(), new ArmyDieState());

            // The army starts in Idle, with an empty string as the state argument.
            Fsm.ChangeState(ArmyState.Idle.ToString(), string.Empty);

            _aiComponent = new AIComponent(this);

            return true;
        }

        // 重置属性，用于每帧刷新属性
        public void ResetRtData()
        {
            // Hp, Size, TR and ECount are left untouched, so damage taken, target rule changes and
            // ECount changes carry over between frames.
            RtData.AtkToAir = Data.AtkToAir;
            RtData.AtkToGround = Data.AtkToGround;
            RtData.Def = Data.Def;
            RtData.Crit = Data.Crit;
            RtData.AntiCrit = Data.AntiCrit;
            RtData.Hit = Data.Hit;
            RtData.Dodge = Data.Dodge;
            RtData.Range = Data.Range;
            RtData.Speed = Data.Speed;
            RtData.Heroic = Data.Heroic;
            RtData.Command = Data.Command;
        }

        public void BeforeUpdate()
        {
            // Frame state is cleared and base stats restored before this frame's skills and buffs
            // apply their modifiers again.
            FrameState.ResetState();
            ResetRtData();
        }

        public void BeforeSkillTrigger()
        {
            // 应用上回合的作用在buff上的延迟效果
            FrameState.ApplyAndClearDelayEffect(this);
        }
        
        public void SkillTrigger(TriggerFramePosition tfp)
        {
            foreach (var sk in SkillList)
            {
                sk.TryToTrigger(tfp);
            }
        }

        public void BuffTrigger()
        {
            // Iterating over a copy means a trigger that adds or removes buffs through AddBuff or
            // RemoveBuff does not alter the list being enumerated.
            List<Buff> copyBuff = new List<Buff>(BuffList);
            foreach (var buff in copyBuff)
            {
                buff.TryToTrigger(TriggerFramePosition.FrameBuff);
            }
        }
        
        private void InitSkillList()
        {
            foreach (var skillId in Data.SkillList)
            {
                SkillList.Add(DataManager.GetSkill(skillId, this));
            }
        }

        public void AddBuff(int buffId, ArmyEntity from)
        {
            // Buffs are matched by Data.Id, so a repeated id stacks on the existing buff through
            // TryToAddOverlying instead of adding a second entry.
            Buff buff = BuffList.Find(item => item.Data.Id == buffId);
            if (buff != null)
            {
                buff.TryToAddOverlying();
            }
            else
            {
                BuffList.Add(DataManager.GetBuff(buffId, this, from));
            }
        }
        
        public void RemoveBuff(Buff buff)
        {
            BuffList.Remove(buff);
        }
        
        public long ArmyId => _input.ArmyConfigId;

        public void Update(float dt)
        {
            _aiComponent.Update(dt);
            Fsm.Update(dt);
        }

        public void ChangeState(ArmyState s)
        {
            // Listeners are notified only after the state machine has switched, and they receive
            // the new state.
            Fsm.ChangeState(s.ToString(), string.Empty);
            BattleHelper.Notify(OnChangeState, s);
        }

        // Damage是计算完成的伤害值
        public void TakeDamage(float damage)
        {
            // Damage is floored before it is subtracted, so 12.9 removes 12, and Hp is then
            // clamped at 0.
            RtData.Hp -= Mathf.FloorToInt(damage);
            RtData.Hp = Mathf.Max(0, RtData.Hp);
            // Surviving units round up, so 450 Hp at 100 per unit gives 5 units; a previous Size
            // of 6 then reports 1 death.
            int count = Mathf.CeilToInt(RtData.Hp * 1.0f / Data.HpPerUnit);
            int deathCount = RtData.Size - count;
            RtData.Size = count;
            BattleHelper.Notify(OnTakeDamage, deathCount, ArmyId);
            // Once Hp reaches 0, StopAttack runs right after the damage notification.
            if (IsDead)
            {
                StopAttack();
            }
        }

        public void SimpleMove(float dt)
        {
            // With a target entity, the army turns toward it every frame and steps Data.Speed * dt
            // straight at it.
            if (TargetInfo.Target != null)
            {
                Vector3 deltaPos = TargetInfo.Target.Position - Position;
                Forward = deltaPos.normalized;
                Position += Forward * Data.Speed * dt;
            }
            else
            {
                Vector3 deltaPos = TargetInfo.TargetPos - Position;
                Forward = deltaPos.normalized;
                Vector3 dtPos = Position + Forward * Data.Speed * dt;

                // Red advances along +x and Blue along -x. If the next step would pass
                // TargetPos.x, the army stays put and TR becomes Free; for example, Red at x=9
                // with target 10, speed 5 and dt 0.5 would reach 11.5, so it holds at 9.
                if (Side == BattleSide.Red)
                {
                    if (dtPos.x > TargetInfo.TargetPos.x)
                    {
                        RtData.TR = TargetRule.Free;
                    }
                    else
                    {
                        Position = dtPos;
                    }
                }
                else
                {
                    if (dtPos.x < TargetInfo.TargetPos.x)
                    {
                        RtData.TR = TargetRule.Free;
                    }
                    else
                    {
                        Position = dtPos;
                    }
                }
            }
        }

        public void ChangeTargetInFight(ref ArmyEntity t)
        {
            // TargetInfo.Target must be non-null; the army turns toward it and writes it into the
            // caller's variable.
            Forward = (TargetInfo.Target.Position - Position).normalized;
            t = TargetInfo.Target;
            BattleHelper.Notify(OnChangeAttackTarget);
        }

        public void CalculateAttackDamage(AttackData attack)
        {
            // Damage is skipped if the target is already dead, for example when a projectile lands
            // after the kill.
            if (!attack.Target.IsDead)
            {
                float damage = BattleHelper.CalculateDamage(attack);
                BattleHelper.ApplyDamage(damage, attack.Source, attack.Target);
            }
        }

        public bool DoAttack()
        {
            // Both attack paths return true, so the result never signals a failed attack.
            return IsRanged ? _DoRangeAttack() : _DoMeleeAttack();
        }

        private bool _DoRangeAttack()
        {
            Projectile projectile = new Projectile();
            projectile.Context = Context;
            // The shot starts from the army's current position at PSpeed, and its damage is
            // applied later when the projectile's Update detects a hit.
            projectile.Fire(this, TargetInfo.Target, Data.PSpeed);
            Context.Service.BattleManager.AddProjectile(projectile);
            return true;
        }

        private bool _DoMeleeAttack()
        {
            AttackData attack = new AttackData(this, TargetInfo.Target);
            CalculateAttackDamage(attack);
            return true;
        }

        public void StopAttack()
        {
            // Only melee armies with a live target reference increment that target's ECount.
            if (!IsRanged && TargetInfo != null && TargetInfo.Target != null)
            {
                TargetInfo.Target.RtData.ECount++;
            }
        }
        
        public bool IsDead => RtData.Hp <= 0;
        public bool IsState(ArmyState state)
        {
            // Compares the current state's name with the enum name, the same strings used when the
            // states were registered.
            return Fsm.CurState.Name.Equals(state.ToString());
        }
        
        public bool IsRanged => Data.AT == AttackType.Ranged;
        public bool IsAir => Data.Arm == Arm.Arm4;

        public int GetAtk(ArmyEntity target)
        {
            // The attack stat is chosen by the target's type, and IsAir is true only for Arm4.
            return target.IsAir ? RtData.AtkToAir : RtData.AtkToGround;
        }
    }
}
