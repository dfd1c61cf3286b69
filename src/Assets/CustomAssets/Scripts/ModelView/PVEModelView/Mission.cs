using System;

namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    public class Mission
    {
        /// <summary>
        /// Static events shared by all missions. Subscribers receive the mission that finished or
        /// failed.
        /// </summary>
        public static Action<Mission> TargetCompleteEvent;
        public static Action<Mission> TargetFailedEvent;

        /// <summary>
        /// Set once the mission's target is reached.
        /// </summary>
        public bool Reached { get; set; }

        public Mission()
        {
        }
    }
}
