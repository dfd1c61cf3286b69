/*
 * On start, sets PlayerFollowInput to true. Each update returns Running while any of
 * EnemyGameObjects has an Opsive Health that reports alive, and Success once none do. An empty
 * list succeeds immediately.
 */
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    /// <summary>
    /// 战斗结束，更改关卡状态
    /// </summary>
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStep8 : Action
    {
        [SerializeField] public SharedBool PlayerFollowInput;
        [SerializeField] public SharedGameObjectList EnemyGameObjects;

        public override void OnStart()
        {
            base.OnStart();
            
            PlayerFollowInput.Value = true;
        }

        public override TaskStatus OnUpdate()
        {
            base.OnUpdate();
            foreach (var item in EnemyGameObjects.Value)
            {
                // Every item must carry this Health component.
                var h=  item.GetComponent<Opsive.ThirdPersonController.Health>().IsAlive();
                if (h) return TaskStatus.Running;
            }
            
            return TaskStatus.Success;
        }
    }
}
