/*
 * On start, destroys every GameObject in DisappearPlayers. Unity performs the destruction at the
 * end of the frame, so later tasks see those entries as destroyed objects.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    /// <summary>
    /// 支援角色消失
    /// </summary>
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStepRemovePlayers: Action
    {
        [SerializeField] public SharedGameObjectList DisappearPlayers;

        public override void OnStart()
        {
            base.OnStart();

            foreach (var item in DisappearPlayers.Value)
            {
                Object.Destroy(item.gameObject);
            }
        }
    }
}
