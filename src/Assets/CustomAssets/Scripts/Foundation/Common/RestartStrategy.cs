/*
 * A process-wide restart hook built on NoObjSingleton. Other code registers callbacks, and Restart
 * runs them in registration order and then forgets them. It then calls Utility.DestroyAllInScene,
 * unloads unused assets and forces a garbage collection. Finally it runs the single UI action and
 * loads SplashScene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class RestartStrategy : NoObjSingleton<RestartStrategy>
    {
        private readonly List<Action> _restartCallbackActions = new List<Action>();
        private Action _uiAction;
        public void RegRestartCallback(Action callback)
        {
            this._restartCallbackActions.Add(callback);
        }

        public void RegRestartUiAction(Action act)
        {
            // Only one UI action is kept, so a later call replaces the earlier one.
            _uiAction = act;
        }

        public void Restart()
        {
            foreach (Action action in _restartCallbackActions)
            {
                action();
            }
            
            // Callbacks are one-shot and do not fire on the next restart unless they are
            // registered again after the reload.
            _restartCallbackActions.Clear();

            Utility.DestroyAllInScene();

            Resources.UnloadUnusedAssets();
            System.GC.Collect();

            //临时-结束UI
            if (_uiAction != null)
            {
                _uiAction();
            }
            SceneManager.LoadScene("SplashScene");
        }
    }
}
