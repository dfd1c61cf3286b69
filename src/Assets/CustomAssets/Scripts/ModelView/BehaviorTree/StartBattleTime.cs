/*
 * Starts the battle timer held by the shared BattleData instance each time this task starts.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using BehaviorDesigner.Runtime.Tasks;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class StartBattleTime : BehaviorDesigner.Runtime.Tasks.Action
    {
        public override void OnStart()
        {
            base.OnStart();
            NoObjSingleton<BattleData>.Instance.TimeStart();
        }
    }
}
