/*
 * Moves a scene camera with a DOTween DOMove lasting Time seconds. The destination is either the
 * average position of TargetObjList plus the global "CameraFollowOffSet" vector, or TargetPosition
 * when the list is missing or empty. OnUpdate returns Running until the tween's OnComplete
 * callback sets _moveComplete, then returns Success.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using DG.Tweening;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    /// <summary>
    /// 相机移动任务
    /// </summary>
    [TaskCategoryAttribute("Customization")]
    public class MoveCameraAction : Action
    {
        [SerializeField] protected SharedGameObjectList TargetObjList;
        [SerializeField] protected Vector3 TargetPosition;
        /// <summary>
        /// Inside this class this field hides UnityEngine.Time; it is used as the tween duration.
        /// </summary>
        [SerializeField] protected float Time;


        private Transform _cameraTrans;
        private bool _moveComplete;

        public override void OnStart()
        {
            base.OnStart();
            // Reset on every start so a re-entered task waits for its new tween rather than an old
            // completion.
            _moveComplete = false;
            // Looked up by exact object name on each start; if no such object exists, the
            // .transform access throws.
            _cameraTrans = GameObject.Find("PVEScenes_art02_MainCamera").transform;
            Vector3 targetPos = Vector3.zero;
            if (TargetObjList != null && TargetObjList.Value != null&&TargetObjList.Value.Count>0)
            {
                for (int i = 0; i < TargetObjList.Value.Count; i++)
                {
                    targetPos = new Vector3(targetPos.x + TargetObjList.Value[i].transform.position.x, targetPos.y + TargetObjList.Value[i].transform.position.y, targetPos.z + TargetObjList.Value[i].transform.position.z);
                }
                // This averages the summed positions; for example, (0,0,0) and (4,0,2) give
                // (2,0,1) before the offset is added. The global variable must hold a Vector3 for
                // this cast.
                targetPos = targetPos / TargetObjList.Value.Count + (Vector3)GlobalVariables.Instance.GetVariable("CameraFollowOffSet").GetValue();
            }
            else
            {
                targetPos = TargetPosition;
            }
            var _tweener = _cameraTrans.DOMove(targetPos, Time);
            _tweener.OnComplete(OnMoveComplete);

        }

        void OnMoveComplete()
        {
            _moveComplete = true;
        }
        public override TaskStatus OnUpdate()
        {
            if (_moveComplete)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }
    }
}
