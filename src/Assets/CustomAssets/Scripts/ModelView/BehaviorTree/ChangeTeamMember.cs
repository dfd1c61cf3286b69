/*
 * Behavior tree action that, when it starts, passes the SaveTeamNum value to ResetPeopleNum on the
 * shared BattleData instance.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class ChangeTeamMember : Action
    {
        //保存的人数

        [SerializeField]
        protected SharedInt SaveTeamNum;

        public override void OnStart()
        {
            base.OnStart();
            NoObjSingleton<BattleData>.Instance.ResetPeopleNum(SaveTeamNum.Value);
        }
    }
}
