/*
 * On start, raises the static PveCompleteEvent with ChapterId and IsPass. A listener then reports
 * the level result; the task itself does not wait.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class PveCompleteAction : Action
    {
        public static System.Action<int,bool> PveCompleteEvent;
        [SerializeField] protected SharedInt ChapterId;//服务器那边要的值
        [SerializeField] protected SharedBool IsPass=true;

        public override void OnStart()
        {
            base.OnStart();
            //客户端传入ChapterId为关卡号。服务器需要的是对应的章节号。这一步客户端没有处理，留作给服务器自身处理
            Utility.SafePostEvent(PveCompleteEvent, ChapterId.Value,IsPass.Value);
        }
    }
}
