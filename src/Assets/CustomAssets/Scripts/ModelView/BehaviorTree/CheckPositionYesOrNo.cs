/*
 * Conditional that checks once per update whether MoveGameObject's local position lies within
 * TargetDistance of TargetPosition. It gives Success or Failure rather than waiting with Running.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class CheckPositionYesOrNo : Conditional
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
            return TaskStatus.Failure;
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
                // No object counts as within range.
                return true;
            }
            // Comparison is in local space with an inclusive bound; an offset of (3, 0, 4) against
            // 5 succeeds.
            return Vector3.Distance(MoveGameObject.Value.transform.localPosition, TargetPosition.Value) <= TargetDistance.Value;
        }
    }
}
