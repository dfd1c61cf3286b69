/*
 * Behavior tree actions that open or close UI when they start. SceneUiOptAction manages a single
 * follow UI attached to a target, tracked in the global variable "CurSceneUi". UiOptAction opens
 * or closes a window by enum through CODWindowManager. Both choose the operation with UiOptType.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.View.CameraView.CameraFollow;
using Assets.CustomAssets.Scripts.View.UiManager;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
    [TaskCategory("Customization")]
    public class SceneUiOptAction : Action
    {

        [SerializeField]
        protected UiOptType UiOptType;
        [SerializeField]
        protected SharedString UiName;
        [SerializeField]
        protected SharedGameObject TargetGameObject;
        [SerializeField]
        protected SharedVector2 OffSet;

        public override void OnStart()
        {
            base.OnStart();
            // "CurSceneUi" holds the one follow UI this action may have open; null means none is
            // open.
            var ui = GlobalVariables.Instance.GetVariable("CurSceneUi").GetValue();
            switch (UiOptType)
            {
                case UiOptType.Open:
                    // Open does nothing if a follow UI is already recorded, even one with a
                    // different name.
                    if (ui == null)
                    {
                        var param = new FollowParam { Target = TargetGameObject.Value, uiViewName = UiName.Value, FollowCamera = Singleton<CameraFollow>.Instance.GetCurrentCamera(),Offset = OffSet.Value};
                        GlobalVariables.Instance.SetVariableValue("CurSceneUi", SceneUIManager.Instance.AddFollowUI(param));
                    }
                    break;
                case UiOptType.Close:
                    // Strips the "(Clone)" suffix Unity adds to instances, so "Tip(Clone)" matches
                    // a UiName of "Tip"; any other name leaves the UI open and recorded.
                    if (ui!=null&&((GameObject)ui).name.Replace("(Clone)",string.Empty) == UiName.Value)
                    {
                        SceneUIManager.Instance.RemoveFollowUI((GameObject)ui);
                        GlobalVariables.Instance.SetVariableValue("CurSceneUi", null);
                    }
                    break;
               
            }
        }
    }

    [TaskCategory("Customization")]
    public class UiOptAction : Action
    {

        [SerializeField]
        protected UiOptType UiOptType;
        [SerializeField] 
        protected UiViewEnum UiName;

        public override void OnStart()
        {
            base.OnStart();
            switch (UiOptType)
            {
                case UiOptType.Open:
                    CODWindowManager.Instance.Open(UiName);
                    break;
                case UiOptType.Close:
                    CODWindowManager.Instance.CloseWindow(UiName);
                    break;
                
            }
        }
    }

    /// <summary>
    /// Operation selector shared by both actions.
    /// </summary>
    public enum UiOptType
    {
        Open,
        Close
    }
}
