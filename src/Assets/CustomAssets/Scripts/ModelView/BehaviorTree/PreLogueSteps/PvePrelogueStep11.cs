/*
 * Returns Running while any object in Uavs has a Health component that reports alive. It returns
 * Success once none do, which is immediate for an empty list. Every item needs a Health component.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    /// <summary>
    /// 第四层开始战斗的条件，无人机都死亡
    /// </summary>
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStep11 : Action
    {
        public SharedGameObjectList Uavs;
        public override TaskStatus OnUpdate()
        {
            base.OnUpdate();
            foreach (var item in Uavs.Value)
            {
                var h = item.GetComponent<Health>().IsAlive();
                if (h) return TaskStatus.Running;
            }
            
            return TaskStatus.Success;
        }
    }
}
