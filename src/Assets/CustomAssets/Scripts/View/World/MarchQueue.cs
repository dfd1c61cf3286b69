/*
 * Shows one queue in the UI. Each frame it sets the remaining time, a progress slider and, for
 * march queues, the target coordinates. When the queue is null or finished, it posts
 * MarchQueueFinishedAction with the queue id and destroys its own GameObject. SetQueue binds a
 * queue and activates the row. The speed-up button is wired while the row is enabled. Clicking it
 * either shows a message box, when the player has no Battle speed-up items or the march has used
 * two already, or opens the item speed-up window with the elapsed and total seconds.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class MarchQueue : MonoBehaviour
    {
        [SerializeField] protected Text PosText;
        [SerializeField] protected Text TimeText;
        [SerializeField] protected Text SpeedUpText;
        [SerializeField] protected Button SpeedUpButton;
        [SerializeField] protected Image TypeIcon;
        [SerializeField] protected Slider TimeSlider;

        public QueueInfo CurrentQueue;

        /// <summary>
        /// Static hook that receives the Qid of every row whose queue finishes.
        /// </summary>
        public static System.Action<string> MarchQueueFinishedAction;

        void Start()
        {
        }

        void Update()
        {
            // A row with no queue also destroys itself, but the finished event is posted only when
            // a queue exists.
            if (CurrentQueue == null || CurrentQueue.IsFinish())
            {
                if (CurrentQueue != null)
                {
                    Utility.SafePostEvent(MarchQueueFinishedAction, CurrentQueue.Qid);
                }
                Destroy(gameObject);
            }
            else
            {
                // The cast applies to the millisecond difference and the division then truncates
                // to whole seconds, so 12,345 ms left shows 12.
                var second = (int) (CurrentQueue.FinishTime - Utility.GetServerTime())/1000;
                TimeText.text = CommonUtils.SecondToString(second);
                // TotalTime is in milliseconds, so the truncated seconds are scaled back before
                // taking the elapsed fraction. With TotalTime 60000 and 12 s left, progress is
                // 0.8.
                var progress = (CurrentQueue.TotalTime - second * 1000f) / CurrentQueue.TotalTime;
                TimeSlider.value = progress;
                   if (CurrentQueue.Type == QueueType.March)
                {
                    // The map's Z coordinate is shown as the Y label.
                    PosText.text = string.Format("To X:{0} Y:{1}",CurrentQueue.MarchQueue.To.X,CurrentQueue.MarchQueue.To.Z);
                }
            }
        }

        public void SetQueue(QueueInfo queue)
        {
            CurrentQueue = queue;
            gameObject.SetActive(true);
        }

        protected void OnEnable()
        {
            // Adding in OnEnable and removing in OnDisable keeps one listener however often the
            // row is toggled.
            SpeedUpButton.onClick.AddListener(SpeedUpClick);
        }

        protected void OnDisable()
        {
            SpeedUpButton.onClick.RemoveListener(SpeedUpClick);
        }

        private void SpeedUpClick()
        {
            Debug.Log("SpeedUpClick");

            if (PlayerData.Instance.GetItemBySpeedType(SpeedType.Battle).Count <= 0)
            {
                var tipInfo = new MessageBoxInfo();
                tipInfo.Contents = LangUtil.GetString("UI_Message_Text_Nospeedup");
                tipInfo.ConfirmText = LangUtil.GetString("UI_Common_Confirm");
                tipInfo.ConfirnAction = Empty;
                MessageBoxManager.Show(tipInfo);
            }
            else if (CurrentQueue.MarchQueue.UseSpeedItemCount >= 2)
            {
                var tipInfo = new MessageBoxInfo();
                // The 2 passed into the text is the same limit tested above.
                tipInfo.Contents = LangUtil.GetString("UI_Message_Text_Limitspeedup",2 + "");
                tipInfo.ConfirmText = LangUtil.GetString("UI_Common_Confirm");
                tipInfo.ConfirnAction = Empty;
                MessageBoxManager.Show(tipInfo);
            }
            else
            {
                ItemSpeedOpen open = new ItemSpeedOpen();
                // Elapsed and total time are passed in seconds, the unit the speed-up window counts in.
                open.CurrentTime = (int) CurrentQueue.TotalTime / 1000 - (int) (CurrentQueue.FinishTime - Utility.GetServerTime())/1000;
                open.TotalTime = (int) CurrentQueue.TotalTime / 1000;
                // long.Parse throws if Qid is not a plain integer string.
                open.QueueId = long.Parse(CurrentQueue.Qid);
                open.Queuetype = QueueType.March;
                open.Speedtype = SpeedType.Battle;
				
                CODWindowManager.Instance.Open(
                    UiViewEnum.ItemSpeedUpView,
                    open,
                    WindowLayer.Popup,
                    WindowAni.DefaultOpen
                    );
            }
        }

        /// <summary>
        /// No-op confirm callback for the message boxes.
        /// </summary>
        private void Empty()
        {

        }
    }
}
