/*
 * Behavior-tree action that asks SceneLoadManager to load the scene state and scene name set in
 * the inspector. It reports Running until the load callback arrives and Success afterwards, and
 * the callback may spawn a level root before it signals completion.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using Random = UnityEngine.Random;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;
using System;
using Assets.CustomAssets.Scripts.Foundation.Res;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
	[TaskCategory("Customization")]
	public class ChangeSceneAction : BehaviorDesigner.Runtime.Tasks.Action
	{
		[SerializeField] protected SceneStateEnum SceneStateEnum;
		[SerializeField] protected string SceneName;
		[SerializeField] protected string ControllerName;
		bool _completed = false;
        public static Action<string> LoadSceneCompleteAction;

        public override void OnStart()
		{
		    // _completed is set by the load callback, so this task reports Running until the load is
		    // done.
		    _completed = false;
		    Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum, SceneName, SceneLoadComplete);
		}

	    public override TaskStatus OnUpdate()
	    {
		   if (_completed)
		    {
			    return TaskStatus.Success;
		    }

		    return TaskStatus.Running;
	    }

        /// <summary>
        /// SceneLoadManager calls this with the loaded scene's name. For PVEScenes_art02 the
        /// Level1Root prefab is loaded and instantiated first, so the tree only moves on once that
        /// root exists.
        /// </summary>
        private void SceneLoadComplete(string sceneName)
        {
            if (sceneName == "PVEScenes_art02")
            {
                var prefab = Foundation.Res.Assets.Load<GameObject>("Prefabs/PveLevels/Level1Root");
                var go = GameObject.Instantiate(prefab);
            }

            _completed = true;
        }
	}
}
