/*
 * Behaviour tree task that, on start, sets EventName to ENEMY_START and sends the shared
 * EnenmyName as a string under the ENEMY key. All fields are filled before TrackEventAction's
 * OnStart runs.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.TrackEvents
{
    [BehaviorDesigner.Runtime.Tasks.TaskCategory("Customization/TrackEvents")]
    public class TrackEnemyStart : TrackEventAction
    {
        [SerializeField]
        protected BehaviorDesigner.Runtime.SharedString EnenmyName;

        public override void OnStart()
        {
            EventName = TrackEvent.ENEMY_START;
            ParamName = TrackEventParam.ENEMY;
            ParamString = EnenmyName.Value;
            ParamType = TrackEventParamType.String;
            base.OnStart();
        }
    }
}
