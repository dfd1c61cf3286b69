using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;

using System.Collections.Generic;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class TaskScreenModelView : WindowModelViewBase
	{
        List<TaskItemParam> _taskItemList = new List<TaskItemParam>();
        public List<TaskItemParam> TaskItemList
        {
            get
            {
                return _taskItemList;
            }
        }

        /// <summary>
        /// Each call clears the existing list before filling it again. A parameter that is not a Dictionary&lt;int, TargetInfo&gt;
        /// becomes null and makes the loop throw.
        /// </summary>
        public override void SetData(object param)
        {
            base.SetData(param);
            var targetInfoList=param as Dictionary<int,TargetInfo>;
            _taskItemList.Clear();

            foreach (var targetInfo in targetInfoList)
            {
                TaskItemParam taskItemParam = new TaskItemParam();
                taskItemParam.IsFinish = targetInfo.Value.IsFinish;
                taskItemParam.TaskInfo = targetInfo.Value.Description();
                _taskItemList.Add(taskItemParam);
            }
            SafePostDataChangeEvent();
        }
	}
}
