/*
 * Conditional that returns Running until MoveGameObject's local position is within TargetDistance
 * of TargetPosition, and then returns Success.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class CheckPositionCondition : Conditional
    {
        [SerializeField]
        protected SharedGameObject MoveGameObject;

        [SerializeField]
        protected SharedVector3 TargetPosition;

        /// <summary>
        ///目标区域范围
        /// </summary>
        [SerializeField]
        protected SharedFloat TargetDistance;

        public override TaskStatus OnUpdate()
        {
            if (CheckDistance())
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }

        /// <summary>
        /// 检查距离
        /// </summary>
        /// <returns></returns>
        private bool CheckDistance()
        {
            //只是转移一下位置 不用消息下去
            if (MoveGameObject.Value == null)
            {
                // With no object to move, the task counts as arrived and succeeds at once.
                return true;
            }
            // The local position is compared, so TargetPosition is read in the parent's space. The
            // bound is inclusive: an offset of (3, 0, 4) against a distance of 5 succeeds.
            return Vector3.Distance(MoveGameObject.Value.transform.localPosition, TargetPosition.Value) <= TargetDistance.Value;
        }
    }
}
