using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class TrackEventAction : BehaviorDesigner.Runtime.Tasks.Action
    {
        [SerializeField]
        protected string EventName = string.Empty;
        public override void OnStart()
        {
            base.OnStart();

            // An empty name is skipped so no blank event is tracked.
            if (string.IsNullOrEmpty(EventName))
            {
                return;
            }

            Foundation.TrackUtil.TrackController.TrackNewUser(EventName);
        }
    }
}
