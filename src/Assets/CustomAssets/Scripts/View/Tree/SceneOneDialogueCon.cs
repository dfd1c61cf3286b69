/*
 * A behavior tree action that shows the dialogue view, plays the dialogue named by Ids and
 * succeeds once the view reports that its animation is over.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.Ui;
using BehaviorDesigner.Runtime.Tasks;

namespace Assets.CustomAssets.Scripts.View.Tree
{
    public class SceneOneDialogueCon : Action
    {
        [UnityEngine.SerializeField]
        protected string Ids;

        public override void OnStart()
        {
            base.OnStart();
            // Nothing is shown or played when no dialogue view is stored.
            if (Singleton<ObjectWareHouse>.Instance.DialogueUiView != null)
            {
                Singleton<ObjectWareHouse>.Instance.DialogueUiView.gameObject.SetActive(true);
                Singleton<ObjectWareHouse>.Instance.DialogueUiView.Play(Ids);
            }
        }

        public override TaskStatus OnUpdate()
        {
            // If the view is missing, the task keeps returning Running.
            if (Singleton<ObjectWareHouse>.Instance.DialogueUiView != null &&
                Singleton<ObjectWareHouse>.Instance.DialogueUiView.IsAniOver())
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Running;
        }
    }
}
