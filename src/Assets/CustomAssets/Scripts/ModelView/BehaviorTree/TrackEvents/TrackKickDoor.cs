/*
 * Behaviour tree task, listed under Customization/TrackEvents, that sets EventName to the
 * kick-door event before TrackEventAction's OnStart runs.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.TrackEvents
{
    [BehaviorDesigner.Runtime.Tasks.TaskCategory("Customization/TrackEvents")]
    public class TrackKickDoor : TrackEventAction
    {
        public override void OnStart()
        {
            EventName = TrackEvent.KICK_DOOR;
            base.OnStart();
        }
    }
}
