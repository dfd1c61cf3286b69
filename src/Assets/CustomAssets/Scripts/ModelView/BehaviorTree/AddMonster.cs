/*
 * Behavior tree action that spawns the monster for ObjId. It reads the model name from the monster
 * data table, loads the prefab from Prefabs/MonsterModel/, places and names the new object, and
 * stores it in a shared variable for later tasks.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Gds;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class AddMonster : Action
    {
        [SerializeField]
        protected SharedTransform IniTransform;

        [SerializeField]
        protected SharedVector3 InitPosition;

        [SerializeField]
        protected SharedInt ObjId;

        //目标

        [SerializeField]
        protected SharedGameObject StoreMonsterGameObject;

        public override void OnStart()
        {
            base.OnStart();
            GdsMonster gds = Singleton<GdsManager>.Instance.GetGds<GdsMonster>();
            UFramework.Monster monster = gds.GetItemById(ObjId.Value);
            string prefabsName = monster.Model;
            GameObject prefabs = Foundation.Res.Assets.Load<GameObject>("Prefabs/MonsterModel/" + prefabsName);
            GameObject monsterObj = UnityEngine.Object.Instantiate(prefabs);
            // IniTransform's localPosition wins whenever both the shared variable and its value
            // are set; otherwise InitPosition is used.
            if (IniTransform != null && IniTransform.Value != null)
            {
                monsterObj.transform.localPosition = IniTransform.Value.localPosition;
            }
            else
            {
                monsterObj.transform.localPosition = InitPosition.Value;
            }
            // GetDefaultGameObject(null) returns the tree's own GameObject, whose rotation is
            // copied.
            monsterObj.transform.localRotation = GetDefaultGameObject(null).transform.localRotation;
            // 加ID号, 为了第二次是进入服务器能找到对应的状态机
            monsterObj.name += ObjId.Value;
            StoreMonsterGameObject.Value = monsterObj;

            // The agent is enabled only after placement, so an agent on the prefab starts from the
            // placed position.
            var comp = monsterObj.GetComponent<NavMeshAgent>();
            if (comp != null)
            {
                comp.enabled = true;
            }
        }
    }
}
