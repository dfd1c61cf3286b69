/*
 * Shows one running build or upgrade queue as a countdown row and offers to speed it up. SetQueue
 * stores the QueueInfo and activates the object. Each frame, Update then refreshes the remaining
 * time, the progress slider and the build or upgrade caption from the player's building and the
 * building tables. Once the queue is gone or finished, the row destroys itself and posts
 * BuildQueueFinishedAction with the queue id. The speed-up button sends a free speed-up for short
 * remainders and opens the diamond dialog otherwise.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui.UseDiamondModelView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView
{
    public class BuildQueue : MonoBehaviour
    {
        [SerializeField]
        protected Text ContentText;
        [SerializeField]
        protected Text TimeText;
        [SerializeField]
        protected Button SpeedUpButton;
        [SerializeField]
        protected Image TypeIcon;
        [SerializeField]
        protected Slider TimeSlider;

        /// <summary>
        /// Set through SetQueue; while it is null or finished, Update only tears the row down.
        /// </summary>
        public QueueInfo CurrentQueue;

        /// <summary>
        /// Raised with the finished queue's Qid when a row removes itself, so listeners can react
        /// to that queue.
        /// </summary>
        public static Action<string> BuildQueueFinishedAction;

        void Update()
        {
            if (CurrentQueue == null || CurrentQueue.IsFinish())
            {
                // Destroy takes effect at the end of the frame, so the event below still fires
                // from this call.
                Destroy(gameObject);
                if (CurrentQueue != null)
                {
                    Utility.SafePostEvent(BuildQueueFinishedAction, CurrentQueue.Qid);
                }
                return;
            }

            // FinishTime minus server time is truncated to an int and then to whole seconds; for
            // example, 95,500 ms left gives 95.
            int totalSecond = (int)(CurrentQueue.FinishTime - Utility.GetServerTime()) / 1000;
            TimeText.text = CommonUtils.SecondToString(totalSecond);
            // TotalTime is used in milliseconds; for example, TotalTime 100,000 with 95 s left
            // gives (100,000 - 95,000) / 100,000 = 0.05 filled.
            float value = (CurrentQueue.TotalTime - totalSecond * 1000f) / CurrentQueue.TotalTime;
            TimeSlider.value = value;

            BuildingMsg msg = NoObjSingleton<PlayerData>.Instance.GetBuildDataByUid(long.Parse(CurrentQueue.ItemId));
            BuildingData buildData = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(msg.BuildingId);
            BuildingList buildingList = Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(buildData.TypeId);
            // Level 0 means the building is still being built, so the caption shows the level it
            // will reach (1); otherwise it shows the upgrade caption with the current level.
            if (buildData.Level == 0)
            {
                ContentText.text = LangUtil.GetString("UI_Queue_Text_Build",
                    LangUtil.GetString(buildingList.Name), (buildData.Level + 1).ToString());
            }
            else
            {
                ContentText.text = LangUtil.GetString("UI_Queue_Text_Upgrade", LangUtil.GetString(buildingList.Name),
                    buildData.Level.ToString());
            }
        }

        /// <summary>
        /// Activating the object lets Update start driving the row from this queue.
        /// </summary>
        public void SetQueue(QueueInfo queue)
        {
            CurrentQueue = queue;

            gameObject.SetActive(true);
        }

        /// <summary>
        /// Adding on enable and removing on disable keeps exactly one click listener across
        /// repeated enable and disable cycles.
        /// </summary>
        protected void OnEnable()
        {
            SpeedUpButton.onClick.AddListener(SpeedUpClick);
        }

        protected void OnDisable()
        {
            SpeedUpButton.onClick.RemoveListener(SpeedUpClick);
        }

        private void SpeedUpClick()
        {
            int totalSecond = (int)(CurrentQueue.FinishTime - Utility.GetServerTime()) / 1000;
            // Up to 300 seconds left is sped up for free; anything longer costs diamonds.
            if (totalSecond > 300)
            {
                int needDiamond = 0;
                Exchange exchange = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(5);
                if (exchange != null)
                {
                    // The cost is the remaining seconds divided by the exchange rate of table
                    // entry 5, rounded up; for example, 1,000 s at a rate of 60 gives ceil(16.67)
                    // = 17. With no such entry the cost stays 0.
                    needDiamond = Mathf.CeilToInt(totalSecond * 1f / exchange.Exchange_ * 1f);
                }

                UseDiamondModelView.UseDiamondParam requestParam = new UseDiamondModelView.UseDiamondParam();
                // If the player cannot pay, the dialog only warns and has no YesAction, so
                // confirming does nothing more.
                if (NoObjSingleton<PlayerData>.Instance.RechargeCurrency < needDiamond)
                {
                    requestParam.ContentText = LangUtil.GetString("UI_Warning_Text_ShortofHC");
                    requestParam.YesText = LangUtil.GetString("UI_Common_Confrim");
                }
                else
                {
                    requestParam.ContentText = LangUtil.GetString("UI_Message_Text_Hcbuyqueue");
                    requestParam.YesAction = InstantBuild;
                    requestParam.EndTime = CurrentQueue.FinishTime;
                    requestParam.YesText = LangUtil.GetString("UI_Button_Speedup");
                }
                requestParam.Diamond = needDiamond;
                CODWindowManager.Instance.Open(UiViewEnum.UseDiamondView, requestParam, WindowLayer.Popup, WindowAni.DefaultOpen);
            }
            else
            {
                NotifySpeedQueue freeSpeed = new NotifySpeedQueue();
                freeSpeed.QueueId = long.Parse(CurrentQueue.Qid);
                freeSpeed.QueueType = (int)CurrentQueue.Type;
                // The free flag asks the server to finish this queue without charging diamonds.
                freeSpeed.IsFree = 1;
                NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifySpeedQueue, freeSpeed);
            }
        }

        /// <summary>
        /// Runs when the diamond dialog is confirmed: it resolves the queued building from ItemId,
        /// finds its region by building type and asks PlayerData to finish it instantly.
        /// </summary>
        private void InstantBuild()
        {
            BuildingMsg msgData = NoObjSingleton<PlayerData>.Instance.GetBuildDataByUid(long.Parse(CurrentQueue.ItemId));
            BuildingData buildData = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(msgData.BuildingId);
            int regionId = NoObjSingleton<PlayerData>.Instance.GetRegionIdByType(buildData.TypeId);
            NoObjSingleton<PlayerData>.Instance.InstantBuilding(regionId, msgData.BuildingId, long.Parse(CurrentQueue.ItemId));
        }
    }
}
