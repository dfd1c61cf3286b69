/*
 * Judges each tick whether the battle is lost, won or still going. A loss is when TargetChaHealth
 * is dead. A win is when BattleData's total time has run out, the player did not quit and the
 * target is still alive. The result goes to IsPass, to BattleData.IsPass and to Victory. The loss
 * check runs first, so a death on the same tick the timer expires counts as a loss.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    /// <summary>
    /// 战斗结果的判断条件
    /// </summary>
    [TaskCategory("Customization")]
    public class Level2ResultCondition : Conditional
    {
        [SerializeField] protected CharacterHealth TargetChaHealth;
        [SerializeField] protected SharedFloat TargetTotalTime;
        [SerializeField] protected SharedBool IsPass=true;
        /// <summary>
        /// Set to 1 on a loss and 2 on a win; it is left unchanged while the task is Running.
        /// </summary>
        [SerializeField] protected SharedInt Victory;

        public override TaskStatus OnUpdate()
        {
            if (CheckFailer())
            {
                IsPass.Value = false;
                NoObjSingleton<BattleData>.Instance.IsPass = false;
                Victory.Value = 1;
                return TaskStatus.Failure;
            }
            else if (CheckVictory())
            {
                IsPass.Value = true;
                NoObjSingleton<BattleData>.Instance.IsPass = true;
                Victory.Value = 2;
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }

        /// <summary>
        /// All three conditions must hold together: time at or below zero, no quit, and a living
        /// assigned target.
        /// </summary>
        private bool CheckVictory()
        {
            //不是强制退出，且没有机会可以继续尝试，需要用到配置表
            if(NoObjSingleton<BattleData>.Instance.BattleTotalTime <= 0 && !NoObjSingleton<BattleData>.Instance.IsQuit)
            {
                if(TargetChaHealth != null && TargetChaHealth.IsAlive())
                    return true;
                return false;
            }

            return false;
        }

        /// <summary>
        /// TargetChaHealth is called here without a null check, and this check runs first on every
        /// update, so the field must be assigned.
        /// </summary>
        private bool CheckFailer()
        {
            return !TargetChaHealth.IsAlive();
        }
    }
}
