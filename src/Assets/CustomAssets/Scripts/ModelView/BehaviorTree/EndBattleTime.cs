/*
 * Behavior tree action that calls TimeEnd on the shared BattleData instance when it starts.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using BehaviorDesigner.Runtime.Tasks;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class EndBattleTime : Action
    {
        public override void OnStart()
        {
            base.OnStart();
            NoObjSingleton<BattleData>.Instance.TimeEnd();
        }
    }
}
