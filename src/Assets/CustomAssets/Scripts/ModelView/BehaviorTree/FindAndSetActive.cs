/*
 * Behavior tree action that, when it starts, sets a named child of Common/NonStatic active or
 * inactive.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class FindAndSetActive : Action
    {
        [SerializeField]
        protected SharedString ObjetName;

        [SerializeField]
        protected SharedBool Active;

        public override void OnStart()
        {
            base.OnStart();
            Transform parent = GameObject.Find("Common/NonStatic").transform;
            // Transform.Find also searches inactive children, so this can turn a hidden object
            // back on. A missing parent or child throws.
            parent.Find(ObjetName.Value).gameObject.SetActive(Active.Value);
        }
    }
}
