/*
 * Behavior tree action that, when started, shows or hides the window manager's mask UI layer
 * according to the shared Active flag.
 */
using Assets.CustomAssets.Scripts.View.UiManager;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
    [TaskCategory("Customization")]
    public class SetUiMaskLayerActive : Action
    {

        [SerializeField]
        protected SharedBool Active;

        public override void OnStart()
        {
            base.OnStart();
            CODWindowManager.Instance.SetMaskUiLayerActive(Active.Value);
        }
    }
}
