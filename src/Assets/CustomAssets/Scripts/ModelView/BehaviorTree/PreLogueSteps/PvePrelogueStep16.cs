/*
 * Waits for every enemy to die. It returns Running while any object in EnemyList has a living
 * CharacterHealth, and Success once none do. An object without that component counts as dead, and
 * an empty list succeeds at once. If the shared variable itself is null, the task fails.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    /// <summary>
    /// 怪物死亡检测
    /// </summary>
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStep16 : Action
    {
        public SharedGameObjectList EnemyList;
        
        public override void OnStart()
        {
            if (EnemyList == null)
                return;
        }

        public override TaskStatus OnUpdate()
        {
            if (EnemyList == null)
                return TaskStatus.Failure;

            bool isDead = true;
            // The count is read once per update; each entry must be a non-null GameObject.
            for (int i = 0, count = EnemyList.Value.Count; i < count; i++)
            {
                GameObject enemy = EnemyList.Value[i];
                CharacterHealth characterHealth = enemy.GetComponent<CharacterHealth>();
                // Stops at the first living enemy, since one survivor is enough to keep the task
                // Running.
                if (characterHealth != null && characterHealth.IsAlive())
                {
                    isDead = false;
                    break;
                }
            }
            
            if(isDead)
                return TaskStatus.Success;
            return TaskStatus.Running;
        }
    }
}
