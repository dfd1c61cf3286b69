/*
 * A behavior tree action that, when started, posts the inspector StringId to whatever has
 * subscribed to the static ShowFteTips event.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.Ui;
using BehaviorDesigner.Runtime.Tasks;

namespace Assets.CustomAssets.Scripts.View.Tree
{
    public class BattleFteTipsCon : Action
    {
        /// <summary>
        /// This is static, so one subscriber list serves every instance of the task.
        /// </summary>
        public static System.Action<int> ShowFteTips;
        [UnityEngine.SerializeField]
        protected int StringId;

        public override void OnStart()
        {
            base.OnStart();
            Utility.SafePostEvent(ShowFteTips, StringId);
        }
    }
}
