/*
 * Sends an analytics event named EventName under the new-user category when the task starts. With
 * a string or int parameter type, the event carries that one parameter and is sent only during the
 * first play of the game. With any other type, it goes through TrackNewUser with the name alone.
 * An empty name sends nothing.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class TrackEventAction : BehaviorDesigner.Runtime.Tasks.Action
    {
        [SerializeField]
        protected string EventName = string.Empty;
        /// <summary>
        /// These fields are not serialized, so they keep their defaults unless code sets them; with
        /// ParamType None the plain TrackNewUser call is used.
        /// </summary>
        protected string ParamName = string.Empty;
        protected TrackEventParamType ParamType = TrackEventParamType.None;
        protected string ParamString = string.Empty;
        protected int ParamInt;
        public override void OnStart()
        {
            base.OnStart();

            if (string.IsNullOrEmpty(EventName))
            {
                return;
            }

            // A new user's event carries its one parameter when a subclass set one.
            if (ParamType == TrackEventParamType.String || ParamType == TrackEventParamType.Int)
            {
                if (!Foundation.LoadingProgress.LoadingSceneFirstPlayItem.IsFirstPlayGame())
                    return;
                if (ParamType == TrackEventParamType.String)
                    Foundation.TrackUtil.TrackController.Track(Foundation.TrackUtil.TrackCategory.NEW_USER, EventName, ParamName, ParamString);
                else
                    Foundation.TrackUtil.TrackController.Track(Foundation.TrackUtil.TrackCategory.NEW_USER, EventName, ParamName, ParamInt);
                return;
            }

            Foundation.TrackUtil.TrackController.TrackNewUser(EventName);
        }
    }
}
