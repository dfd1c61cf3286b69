/*
 * Behaviour tree task that, on start, sets EventName to DIALOGUE_END and sends the shared
 * DialogueId as an int under the DIALOGUE key. All fields are filled before TrackEventAction's
 * OnStart runs.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.TrackEvents
{
    [BehaviorDesigner.Runtime.Tasks.TaskCategory("Customization/TrackEvents")]
    public class TrackDialogueEnd : TrackEventAction
    {
        [SerializeField]
        protected BehaviorDesigner.Runtime.SharedInt DialogueId;

        public override void OnStart()
        {
            EventName = TrackEvent.DIALOGUE_END;
            ParamName = TrackEventParam.DIALOGUE;
            ParamInt = DialogueId.Value;
            ParamType = TrackEventParamType.Int;
            base.OnStart();
        }
    }
}
