/*
 * Model view for one task row. SetData copies the description text and finished flag from a
 * TaskItemParam into read-only properties and posts a data-change event. Later changes to that
 * TaskItemParam are not seen.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class TaskItemParam
	{
		public string TaskInfo;
		public bool IsFinish;
	}

	public class TaskItemModelView : WindowModelViewBase
	{
		private string _taskInfo;
		public string TaskInfo
		{
			get
			{
				return _taskInfo;
			}
		}

		private bool _isFinish;
		public bool IsFinish
		{
			get
			{
				return _isFinish;
			}
		}

		public void SetData(TaskItemParam taskItemParam)
		{
			_taskInfo = taskItemParam.TaskInfo;
			_isFinish = taskItemParam.IsFinish;
			SafePostDataChangeEvent();
		}
	}
}
