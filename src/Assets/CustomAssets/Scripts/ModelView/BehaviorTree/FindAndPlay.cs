/*
 * Behavior tree action that finds a scene object by name when it starts and plays an Animator
 * state on it. The Animator is looked up again only when the found object differs from the
 * previous one. The update fails with a warning when no Animator was found.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class FindAndPlay : Action
    {
        [SerializeField]
		protected SharedString ObjectName;

		private GameObject _targetGameObject;

        [Tooltip("The name of the state")]
		public SharedString stateName; 
		[Tooltip("The layer where the state is")]
		public int layer = -1; 
		/// <summary>
		/// A layer of -1 and a time of NegativeInfinity are the same defaults Animator.Play uses.
		/// </summary>
		[Tooltip("The normalized time at which the state will play")]
		public float normalizedTime = float.NegativeInfinity; 

		private Animator animator;
		private GameObject prevGameObject;

		public override void OnStart()
		{
            // GameObject.Find returns only active objects, so an inactive or missing target leaves
            // animator null.
            _targetGameObject = GameObject.Find(ObjectName.Value);
            var currentGameObject =  _targetGameObject;
			if (currentGameObject != prevGameObject) {
				animator = currentGameObject != null ? currentGameObject.GetComponent<Animator>() : null;
				prevGameObject = currentGameObject;
			}
		}

        public override TaskStatus OnUpdate() {
			if (animator == null) {
				Debug.LogWarning("Animator is null");
				return TaskStatus.Failure;
			}

			animator.Play(stateName.Value, layer, normalizedTime);
			return TaskStatus.Success;
		}

        public override void OnReset() {
            _targetGameObject = null;
			stateName = string.Empty;
			layer = -1;
			normalizedTime = float.NegativeInfinity;
		}


    }
}
