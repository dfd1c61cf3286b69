/*
 * Writes one animator parameter from state callbacks, gated by an optional bool parameter. With
 * EnterSet it writes the parsed ResetValue on entry, otherwise on exit. With Tick it also adds
 * each frame's delta time to ParameterName as a float during update. The gate passes when
 * ConditionParameterName is empty or that bool equals ConditionParameterValue.
 */
using UnityEngine;

namespace  Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    public class SetAnimatorParameter : StateMachineBehaviour
    {
        protected enum Type
        {
            Int,
            Float,
            Bool,
            Trigger
        }

        [SerializeField]
        protected string ConditionParameterName;

        [SerializeField]
        protected bool ConditionParameterValue;

        [SerializeField]
        protected string ParameterName;

        [SerializeField]
        protected Type ValueType;
        /// <summary>
        /// Parsed on every write: "true" or "false" for Bool, invariant culture for Float (such as
        /// "1.5"), int.Parse for Int, ignored for Trigger. Text that does not parse throws
        /// FormatException.
        /// </summary>
        [SerializeField]
        protected string ResetValue;
        [SerializeField]
        protected bool EnterSet;
        [SerializeField]
        protected bool Tick;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            if (EnterSet && ConditionIsTrue(animator))
            {
                SetParameter(animator);
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);
            if (!EnterSet && ConditionIsTrue(animator))
            {
                SetParameter(animator);
            }
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateUpdate(animator, stateInfo, layerIndex);
            if (Tick && ConditionIsTrue(animator))
            {
                // Reads the parameter as a float whatever ValueType says. Example: 0.2 plus a
                // 0.016 frame gives 0.216.
                var time = animator.GetFloat(ParameterName);
                time += Time.deltaTime;
                animator.SetFloat(ParameterName, time);
            }
        }

        private void SetParameter(Animator animator)
        {
            switch (ValueType)
            {
                case Type.Bool:
                    animator.SetBool(ParameterName, bool.Parse(ResetValue));
                    break;
                case Type.Float:
                    animator.SetFloat(ParameterName, float.Parse(ResetValue, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case Type.Int:
                    animator.SetInteger(ParameterName, int.Parse(ResetValue));
                    break;
                case Type.Trigger:
                    animator.SetTrigger(ParameterName);
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        private bool ConditionIsTrue(Animator animator)
        {
            return string.IsNullOrEmpty(ConditionParameterName) ||
                animator.GetBool(ConditionParameterName) == ConditionParameterValue;
        }
    }
}
