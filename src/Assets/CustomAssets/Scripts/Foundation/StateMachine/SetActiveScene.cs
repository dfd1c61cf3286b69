/*
 * On entering its state, makes the scene named ActiveSceneName the active scene and then passes
 * that name to OnSceneChanged, if set. The scene must already be loaded.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace  Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    public class SetActiveScene : StateMachineBehaviour
    {
        public static Action<string> OnSceneChanged;

        [SerializeField]
        protected string ActiveSceneName;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(ActiveSceneName));
            if (OnSceneChanged != null)
            {
                OnSceneChanged(ActiveSceneName);
            }
        }
    }
}
