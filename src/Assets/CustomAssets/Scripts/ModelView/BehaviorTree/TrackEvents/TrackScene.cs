/*
 * Behaviour tree task that, on start, sets EventName to SCENE and sends the shared SceneName as a
 * string under the SCENE key. All fields are filled before TrackEventAction's OnStart runs.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.TrackEvents
{
    [BehaviorDesigner.Runtime.Tasks.TaskCategory("Customization/TrackEvents")]
    public class TrackScene : TrackEventAction
    {
        [SerializeField]
        protected BehaviorDesigner.Runtime.SharedString SceneName;

        public override void OnStart()
        {
            EventName = TrackEvent.SCENE;
            ParamName = TrackEventParam.SCENE;
            ParamType = TrackEventParamType.String;
            ParamString = SceneName.Value;
            base.OnStart();
        }
    }
}
