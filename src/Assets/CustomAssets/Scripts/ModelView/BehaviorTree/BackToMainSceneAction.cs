/*
 * Behavior-tree action that loads the PveComplete scene state through SceneLoadManager and reports
 * Running until the load callback fires. OnStart starts the load, and the callback sets
 * _completed, which OnUpdate checks on each tick before returning Success. When BattleData.SceneId
 * is 0, the callback also posts the static LoadSceneCompleteAction with SceneName, and
 * SceneAudioManager picks background music from that name.
 */
using System;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using Random = UnityEngine.Random;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
	[TaskCategory("Customization")]
	public class BackToMainSceneAction : BehaviorDesigner.Runtime.Tasks.Action
	{
	    /// <summary>
	    /// This value is only sent as the argument of LoadSceneCompleteAction. LoadScene itself
	    /// receives string.Empty.
	    /// </summary>
	    private string SceneName = "WorldMapScene";
        [SerializeField] protected SharedString UnloadSceneName;
		bool _completed = false;
        public static Action<string> LoadSceneCompleteAction;

        public override void OnStart()
		{
		    // Both branches pass a completion callback that sets _completed; only the
		    // SceneId 0 callback posts LoadSceneCompleteAction.
		    if (NoObjSingleton<BattleData>.Instance.SceneId == 0)
		    {
                Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.PveComplete, _ =>
                {
                    _completed = true;
                    Utility.SafePostEvent<string>(LoadSceneCompleteAction, SceneName);
                }, string.Empty);

		    }
		    else
		    {
                Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.PveComplete, _ =>
                {
                    _completed = true;
                }, string.Empty);
            }


        }

	    public override TaskStatus OnUpdate()
	    {
		   if (_completed)
		    {
			    return TaskStatus.Success;
		    }

		    return TaskStatus.Running;
	    }
    }
}
