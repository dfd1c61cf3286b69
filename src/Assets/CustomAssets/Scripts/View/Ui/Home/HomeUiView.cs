/*
 * Drives the home screen menu: its buttons open other windows or a scene, two badges show unread
 * mail and new backpack items, and two maps mirror the player's collect and build queues as
 * instantiated row prefabs. OnEnable subscribes click handlers and static events from
 * QueueManager, MailManager, BuildQueue, MarchQueue and PlayerData, and OnDisable removes them, so
 * the handlers only run while the window is active. Refresh re-runs every updater at once. The
 * maps are created in Init, and the queue updaters return early while they are still null. Both
 * queue updaters and both finish handlers write the same combined count into QueueCountText.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Mail;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.ModelView.Ui.Home;
using Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using UnityEngine;
using UnityEngine.UI;
using Com.Albetro.Cod.Protocol;
using UFramework;

namespace Assets.CustomAssets.Scripts.View.Ui.Home
{
    public class HomeUiView : Window<HomeUiModelView>
    {
        [SerializeField]
        protected Button TabButton;
        [SerializeField]
        protected Button HealButton;
        [SerializeField]
        protected Animator TabButtonAnimator;
        [SerializeField]
        protected Button BuildingButton;
        [SerializeField]
        protected Button MissionButton;
        [SerializeField]
        protected Button EmbattleButton;
        [SerializeField]
        protected Button MailButton;
        [SerializeField]
        protected Button HeroButton;
        [SerializeField]
        protected Button SoldierButton;
        [SerializeField]
        protected Button PackButton;
        [SerializeField]
        protected Button SettingsButton;
        [SerializeField]
        protected Transform MarchQueueContent;
        [SerializeField]
        protected GameObject QueuePrefab;
        [SerializeField]
        protected GameObject UnReadMail;
        [SerializeField]
        protected Text UnReadText;

        [SerializeField] protected GameObject UnReadAll;
        [SerializeField] protected Text UnReadAllText;

        [SerializeField] protected Button BuildQueueBtn;
        [SerializeField]
        protected Transform BuildQueueContent;
        [SerializeField]
        protected GameObject BuildQueuePrefab;
        [SerializeField]
        protected GameObject QueueContent;
        [SerializeField]
        protected Text QueueCountText;

        [SerializeField]
        protected Text BackPackNewText;
        [SerializeField]
        protected GameObject BackPackNewTag;

        /// <summary>
        /// Build rows keyed by queue id (Qid). Only queues whose Type is Build are added; its Count
        /// is one half of the total in QueueCountText.
        /// </summary>
        private Dictionary<string, BuildQueue> _buildQueueMap;
        /// <summary>
        /// Rows keyed by Qid for queues whose Type is Collect, each shown by a MarchQueue
        /// component; its Count is the other half of the QueueCountText total.
        /// </summary>
        private Dictionary<string, MarchQueue> _queueMap;
        /// <summary>
        /// Cached by UpdateMailNum so UpdateAllNumm can add it to _newCount without asking
        /// MailManager again.
        /// </summary>
        private int _unReadMailNum;
        /// <summary>
        /// Cached by UpdateBackpackNewTag; the other term of the folded-menu badge total.
        /// </summary>
        private int _newCount;

        /// <summary>
        /// Menu fold state. The tab button toggles it and it is mirrored to the animator's Fold
        /// bool; it starts false, and as a field it keeps its value across disable and enable.
        /// </summary>
        private bool _fold;

        /// <summary>
        /// The maps are built here, which is why UpdateMarchQueue and UpdateBuildQueue check for
        /// null in case a queue event arrives before Init has run.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _queueMap = new Dictionary<string, MarchQueue>();
            _buildQueueMap = new Dictionary<string, BuildQueue>();
        }

        /// <summary>
        /// Listeners and event subscriptions added here are paired with removals in OnDisable, so
        /// re-enabling the window does not stack duplicate handlers on the static events.
        /// </summary>
        protected void OnEnable()
        {
            TabButton.onClick.AddListener(OnTabButtonClick);
            HealButton.onClick.AddListener(OnHealBtnClick);
            BuildingButton.onClick.AddListener(OnBuildingButtonClick);
            MissionButton.onClick.AddListener(OnMissionButtonClick);
            EmbattleButton.onClick.AddListener(OnEmbattleButtonClick);
            MailButton.onClick.AddListener(OnMailButtonClick);
            HeroButton.onClick.AddListener(OnHeroClick);
            SoldierButton.onClick.AddListener(OnSoldierClick);
            SettingsButton.onClick.AddListener(OnSettingsButtonClick);
            SettingsButton.onClick.RemoveListener(OnSettingsButtonClick);
            PackButton.onClick.AddListener(OnPackButtonClick);

            // Both updaters hang off the same event; each filters the shared queue list by its own
            // queue type.
            QueueManager.OnQueueInfoChanged += UpdateMarchQueue;
            QueueManager.OnQueueInfoChanged += UpdateBuildQueue;
            MailManager.OnMailChanged += UpdateMailNum;

            BuildQueueBtn.onClick.AddListener(OnQueueBtnClick);
            BuildQueue.BuildQueueFinishedAction += OnBuildQueueFinished;
            MarchQueue.MarchQueueFinishedAction += OnMarchQueueFinished;
            PlayerData.ItemUpdate += UpdateBackpackNewTag;
            PlayerData.HospitalUpdate += UpdateHealBtn;

            // Pushes the stored fold state to the animator and refreshes both badges so they are
            // current as soon as the menu appears; queue rows wait for Refresh or a queue event.
            TabButtonAnimator.SetBool("Fold", _fold);
            UpdateMailNum();
            UpdateBackpackNewTag();
        }

        protected void OnDisable()
        {
            TabButton.onClick.RemoveListener(OnTabButtonClick);
            HealButton.onClick.RemoveListener(OnHealBtnClick);
            BuildingButton.onClick.RemoveListener(OnBuildingButtonClick);
            MissionButton.onClick.RemoveListener(OnMissionButtonClick);
            EmbattleButton.onClick.RemoveListener(OnEmbattleButtonClick);
            MailButton.onClick.RemoveListener(OnMailButtonClick);
            HeroButton.onClick.RemoveListener(OnHeroClick);
            SoldierButton.onClick.RemoveListener(OnSoldierClick);
            PackButton.onClick.RemoveListener(OnPackButtonClick);

            QueueManager.OnQueueInfoChanged -= UpdateMarchQueue;
            QueueManager.OnQueueInfoChanged -= UpdateBuildQueue;
            MailManager.OnMailChanged -= UpdateMailNum;
            BuildQueueBtn.onClick.RemoveListener(OnQueueBtnClick);
            BuildQueue.BuildQueueFinishedAction -= OnBuildQueueFinished;
            MarchQueue.MarchQueueFinishedAction -= OnMarchQueueFinished;
            PlayerData.ItemUpdate -= UpdateBackpackNewTag;
            PlayerData.HospitalUpdate -= UpdateHealBtn;
        }

        /// <summary>
        /// Full redraw; unlike OnEnable it also rebuilds both queue lists and the heal button.
        /// </summary>
        protected override void Refresh(object dataChangedInfos = null)
        {
            UpdateMarchQueue();
            UpdateMailNum();
            UpdateBuildQueue();
            UpdateBackpackNewTag();
            UpdateHealBtn();
        }

        /// <summary>
        /// Toggling fold re-evaluates the combined badge, because that badge is only visible while
        /// the menu is folded.
        /// </summary>
        private void OnTabButtonClick()
        {
            _fold = !_fold;
            TabButtonAnimator.SetBool("Fold", _fold);
            UpdateAllNumm();
        }

        private void OnHealBtnClick()
        {
            CODWindowManager.Instance.Open(UiViewEnum.HospitalView,null,WindowLayer.Screen,WindowAni.DefaultOpen);
        }

        #region 背包
        private void OnPackButtonClick() {
            CODWindowManager.Instance.Open(UiViewEnum.BackPackView, null, WindowLayer.Screen, WindowAni.DefaultOpen);
        }
        #endregion

        #region 队列
        /// <summary>
        /// Shows or hides the queue panel by flipping its current active state.
        /// </summary>
        private void OnQueueBtnClick()
        {
            QueueContent.gameObject.SetActive(!QueueContent.gameObject.activeSelf);
        }

        /// <summary>
        /// Runs with a queue id when a build row finishes. Ids not in the map, for example ones
        /// UpdateBuildQueue has already dropped, are ignored and the count is left as it is.
        /// </summary>
        private void OnBuildQueueFinished(string qid)
        {
            if (_buildQueueMap.ContainsKey(qid))
            {
                _buildQueueMap.Remove(qid);
                QueueCountText.text = (_buildQueueMap.Count + _queueMap.Count).ToString();
            }
        }

        /// <summary>
        /// Same as OnBuildQueueFinished, for collect rows in _queueMap.
        /// </summary>
        private void OnMarchQueueFinished(string qid)
        {
            if (_queueMap.ContainsKey(qid))
            {
                _queueMap.Remove(qid);
                QueueCountText.text = (_buildQueueMap.Count + _queueMap.Count).ToString();
            }
        }
        #endregion

        /// <summary>
        /// Reads the unread count from MailManager, shows the mail badge only when it is above
        /// zero, then recomputes the combined badge.
        /// </summary>
        private void UpdateMailNum()
        {
            _unReadMailNum = NoObjSingleton<MailManager>.Instance.GetUnReadNum();
            UnReadMail.SetActive(_unReadMailNum > 0);
            UnReadText.text = _unReadMailNum.ToString();
            UpdateAllNumm();
        }

        /// <summary>
        /// Example: 3 unread mails and 2 new items give 5, which shows only while _fold is true;
        /// with both counts at 0 the badge is hidden in either fold state.
        /// </summary>
        private void UpdateAllNumm()
        {
            int allNum = _unReadMailNum + _newCount;
            UnReadAll.SetActive(allNum > 0 && _fold);
            UnReadAllText.text = allNum.ToString();
        }

        /// <summary>
        /// Syncs _queueMap with the Collect queues from QueueManager in two passes: first update or
        /// create a row for each one, then drop entries whose current queue reports finished.
        /// </summary>
        private void UpdateMarchQueue()
        {
            if (_queueMap == null)
            {
                return;
            }

            List<QueueInfo> listQueue = NoObjSingleton<QueueManager>.Instance.GetAllMyQueue();
            foreach (var nq in listQueue)
            {
                // Build queues from the same list are skipped here and handled by
                // UpdateBuildQueue.
                if (nq.Type == QueueType.Collect)
                {
                    // An existing row is updated in place, so repeated events do not instantiate
                    // duplicates.
                    if (_queueMap.ContainsKey(nq.Qid))
                    {
                        _queueMap[nq.Qid].SetQueue(nq);
                    }
                    else
                    {
                        GameObject queueGo = Instantiate(QueuePrefab);
                        // Parenting and then resetting local position and scale puts the new row
                        // at the container's origin with unit scale, whatever the prefab's own
                        // transform.
                        queueGo.transform.SetParent(MarchQueueContent.transform);
                        queueGo.transform.localPosition = Vector3.zero;
                        queueGo.transform.localScale = new Vector3(1, 1, 1);
                        var queue = queueGo.GetComponent<MarchQueue>();
                        queue.SetQueue(nq);
                        _queueMap[nq.Qid] = queue;
                    }
                }
            }

            // Ids are collected first and removed after the loop, because removing from a
            // Dictionary while enumerating its Keys throws InvalidOperationException.
            List<string> removeQid = new List<string>();
            foreach (string qid in _queueMap.Keys)
            {
                MarchQueue marchQueue = _queueMap[qid];
                // Rows with no current queue are kept.
                if (marchQueue.CurrentQueue != null)
                {
                    if (marchQueue.CurrentQueue.IsFinish())
                    {
                        removeQid.Add(qid);
                    }
                }
            }
            foreach (string qid in removeQid)
            {
                _queueMap.Remove(qid);
            }

            // The displayed total is build rows plus collect rows; for example, 2 build and 1
            // collect show 3.
            QueueCountText.text = (_buildQueueMap.Count + _queueMap.Count).ToString();
        }

        /// <summary>
        /// Same two-pass sync as UpdateMarchQueue, but for Build queues, using BuildQueue rows
        /// under BuildQueueContent.
        /// </summary>
        private void UpdateBuildQueue()
        {
            if (_buildQueueMap == null)
            {
                return;
            }

            List<QueueInfo> listQueue = NoObjSingleton<QueueManager>.Instance.GetAllMyQueue();
            foreach (var nq in listQueue)
            {
                if (nq.Type == QueueType.Build)
                {
                    if (_buildQueueMap.ContainsKey(nq.Qid))
                    {
                        _buildQueueMap[nq.Qid].SetQueue(nq);
                    }
                    else
                    {
                        GameObject queueGo = Instantiate(BuildQueuePrefab);
                        queueGo.transform.SetParent(BuildQueueContent.transform);
                        queueGo.transform.localPosition = Vector3.zero;
                        queueGo.transform.localScale = new Vector3(1, 1, 1);
                        var queue = queueGo.GetComponent<BuildQueue>();
                        queue.SetQueue(nq);
                        _buildQueueMap[nq.Qid] = queue;
                    }
                }
            }

            List<string> removeQid = new List<string>();
            foreach (string qid in _buildQueueMap.Keys)
            {
                var buildQueue = _buildQueueMap[qid];
                if (buildQueue.CurrentQueue != null)
                {
                    if (buildQueue.CurrentQueue.IsFinish())
                    {
                        removeQid.Add(qid);
                    }
                }
            }
            foreach (string qid in removeQid)
            {
                _buildQueueMap.Remove(qid);
            }

            QueueCountText.text = (_buildQueueMap.Count + _queueMap.Count).ToString();
        }

        /// <summary>
        /// Opens no window; it logs and hands off to BuildingFocus with WorldPointType.User.
        /// </summary>
        private static void OnBuildingButtonClick()
        {
            Debug.Log("OnBuildingButtonClick");
            BuildingFocus.Instance.SetPlayerBuildingFocus(WorldPointType.User,true);
        }

        /// <summary>
        /// Closes every window, sets Formationtype to Setting on WorldMapData, and only then
        /// requests the PvpFormationEnter scene load.
        /// </summary>
        private static void OnEmbattleButtonClick()
        {
            CODWindowManager.Instance.CloseAll();
            NoObjSingleton<WorldMapData>.Instance.Formationtype = FormationType.Setting;
            Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.PvpFormationEnter);
        }

        private static void OnMissionButtonClick()
        {
            Debug.Log("OnMissionButtonClick");
            CODWindowManager.Instance.Open(UiViewEnum.PveMissionView,null,WindowLayer.Screen, WindowAni.DefaultOpen);
        }

        /// <summary>
        /// Opens the mail list only when MailManager reports at least one mail, first closing the
        /// window for WorldMapData's CurrentMenuType; with zero mail it shows a localized floating
        /// tip instead.
        /// </summary>
        private static void OnMailButtonClick()
        {
            var mailNum = NoObjSingleton<MailManager>.Instance.GetAllMailNum();
            if (mailNum > 0)
            {
                CODWindowManager.Instance.CloseWindow(NoObjSingleton<WorldMapData>.Instance.CurrentMenuType);
                CODWindowManager.Instance.Open(UiViewEnum.BattleMailList, null, WindowLayer.Screen,WindowAni.DefaultOpen);
            }
            else
            {
                MessageBoxManager.ShowFloatTip(LangUtil.GetString("UI_Mail_Detail_Nomail"));
            }
        }

        private void OnHeroClick()
        {
            CODWindowManager.Instance.Open(UiViewEnum.HeroSelectView,null,WindowLayer.Screen, WindowAni.DefaultOpen);
        }

        private void OnSoldierClick()
        {
            CODWindowManager.Instance.Open(UiViewEnum.GaChaView,null,WindowLayer.Screen, WindowAni.DefaultOpen);

        }
        private static void OnSettingsButtonClick()
        {
            Debug.Log("OnSettingsButtonClick");
        }

        /// <summary>
        /// Caches the new-item count, shows the backpack tag only when it is above zero, then
        /// recomputes the combined badge.
        /// </summary>
        private void UpdateBackpackNewTag()
        {
            _newCount = NoObjSingleton<PlayerData>.Instance.GetNewItemCount();
            BackPackNewTag.gameObject.SetActive(_newCount > 0);
            BackPackNewText.text = _newCount.ToString();
            UpdateAllNumm();
        }

        /// <summary>
        /// The heal button shows only when HospitalData is non-null and non-empty and the player's
        /// maximum level for type id 307 is above zero; every other case hides it.
        /// </summary>
        private void UpdateHealBtn()
        {
            if (NoObjSingleton<PlayerData>.Instance.HospitalData != null && NoObjSingleton<PlayerData>.Instance.HospitalData.Count > 0)
            {
                int level = NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(307);
                if (level > 0)
                {
                    HealButton.gameObject.SetActive(true);
                }
                else
                {
                    HealButton.gameObject.SetActive(false);
                }
            }
            else
            {
                HealButton.gameObject.SetActive(false);
            }
        }
    }
}
