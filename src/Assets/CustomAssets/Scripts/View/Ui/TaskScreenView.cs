/*
 * Task list screen whose Init creates one row from the TaskItem prefab for each entry in the model
 * view's TaskItemList and passes that entry to the row's TaskItemModelView; closing restores
 * normal time scale.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class TaskScreenView : Window<TaskScreenModelView>
    {
        [SerializeField] protected GameObject TaskItem;

        [SerializeField] protected Transform TaskItemParent;

        [SerializeField] protected Button CloseButton;

        /// <summary>
        /// Holds the model view of every row created by InitTaskItem.
        /// </summary>
        private List<TaskItemModelView> _taskItemList = new List<TaskItemModelView>();
        
        protected override void Refresh(object dataChangedInfos = null)
        {
            
        }

        protected override void Init()
        {
            base.Init();

            InitTaskItem();
        }

        protected void OnEnable()
        {
            // Added on enable and removed on disable, so the handler is registered once per
            // enabled period.
            CloseButton.onClick.AddListener(OnCloseButton);
        }

        protected void OnDisable()
        {
            CloseButton.onClick.RemoveListener(OnCloseButton);
        }

        private void InitTaskItem()
        {
            foreach (var param in ModelView.TaskItemList)
            {
                var go = Instantiate(TaskItem);
                go.transform.SetParent(TaskItemParent);
                // SetParent keeps world scale by default, so the local scale is reset to 1 under
                // the new parent.
                go.transform.localScale = Vector3.one;
                
                var taskModelView = go.GetComponent<TaskItemModelView>();
                taskModelView.SetData(param);
                
                _taskItemList.Add(taskModelView);
            }
        }

        private void OnCloseButton()
        {
            // Restores Time.timeScale to 1 so game time runs normally after the screen closes.
            Time.timeScale = 1f;
            Close(WindowAni.CloseAniNone);
        }
    }
}
