/*
 * Shows one task row: Refresh copies the model view's TaskInfo into TaskText and its IsFinish flag
 * into the toggle.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class TaskItemView : Window<TaskItemModelView>
    {
        [SerializeField] protected Text TaskText;
        
        [SerializeField] protected Toggle IsTaskFinishToggle;

        protected override void Refresh(object dataChangedInfos = null)
        {
            TaskText.text = ModelView.TaskInfo;
            IsTaskFinishToggle.isOn = ModelView.IsFinish;
        }
    }
}
