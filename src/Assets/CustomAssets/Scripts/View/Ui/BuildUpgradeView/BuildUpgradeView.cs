/*
 * Drives the building build and upgrade window: Refresh reads the bound model view and picks one
 * of three layouts, which are the maximum-level notice, a pending build or upgrade with
 * requirements, costs and two build buttons, or a running job with a countdown and a speed-up
 * button. The shared field _nextBuildingId names the building-data row treated as the target
 * level, and the row at that ID minus one is treated as the level before it. The left and right
 * arrows step this field so AddEffectItems can rebuild the effect list for any neighbouring pair
 * of levels. Click handlers turn presses into PlayerData requests, window-manager opens or a
 * network notify, and Update ticks the countdown and closes the window when the queue reports
 * finished.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Com.Albetro.Cod.Protocol;
using UFramework;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui.UseDiamondModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using UnityEngine.UI;
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Res;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView
{
    /// <summary>
    /// 建築升級
    /// </summary>
    public class BuildUpgradeView : Window<BuildUpgradeModelView>
    {
        [SerializeField]
        protected Button BtnBack;

        [SerializeField]
        protected Text BuildingNameText;

        [SerializeField]
        protected Image BuildingIcon;

        [SerializeField]
        protected Button LeftButton;

        [SerializeField]
        protected Button RightButton;

        [SerializeField]
        protected Text NowLevelText;

        [SerializeField]
        protected Text NextLevelText;

        [SerializeField]
        protected Text MaxLevelText;

        [SerializeField]
        protected Image ArrowImage;

        [SerializeField]
        protected GameObject EffectScrollContent;

        /// <summary>
        /// Template item cloned under EffectScrollContent, once per effect entry, each time
        /// AddEffectItems runs.
        /// </summary>
        [SerializeField]
        protected BuildEffectItemView EffectItem;

        [SerializeField]
        protected GameObject GameObjRequirements;

        [SerializeField]
        protected Text RequireText;

        [SerializeField]
        protected GameObject ReqScrollContent;

        /// <summary>
        /// Template cloned under ReqScrollContent for each entry of the model view's
        /// RequireItemDatas.
        /// </summary>
        [SerializeField]
        protected BuildRequireItemView ReqItem;

        [SerializeField]
        protected Text ResourceText;

        [SerializeField]
        protected GameObject ResourceScrollContent;

        /// <summary>
        /// Template cloned under ResourceScrollContent for each resource cost; the content height
        /// assumes two of these per row.
        /// </summary>
        [SerializeField]
        protected BuildResourceItemView ResourceItem;

        [SerializeField]
        protected GameObject GameObjRewards;

        [SerializeField]
        protected Text RewardText;

        [SerializeField]
        protected GameObject RewardScrollContent;

        /// <summary>
        /// Template cloned under RewardScrollContent for each reward; the content height assumes
        /// two per row.
        /// </summary>
        [SerializeField]
        protected BuildRewardItemView RewardItem;

        [SerializeField]
        protected Text NeedGoldNum;

        [SerializeField]
        protected Button BtnImmediately;

        [SerializeField]
        protected Text ImmediatelyText;

        [SerializeField]
        protected Text NeedTime;

        [SerializeField]
        protected Button BtnNormal;

        [SerializeField]
        protected Text NormalText;

        /// <summary>
        /// Guide target renamed to "Building_Build" or "Building_Upgrade" by Refresh, so the login
        /// guide can find the normal build button for whichever action is pending.
        /// </summary>
        [SerializeField]
        protected GuideSetBtn Guidebtn;

        /// <summary>
        /// Guide target on the speed-up button, renamed every frame by Update between the paid and
        /// free speed-up names as the remaining time crosses 300 seconds.
        /// </summary>
        [SerializeField]
        protected GuideSetBtn SpeedGuidebtn;

        [SerializeField]
        protected GuideSetBtn EventGuidebtn;

        [SerializeField]
        protected Button BtnFunction;

        [SerializeField]
        protected GameObject GameObjSpeedUp;

        [SerializeField]
        protected Button BtnSpeedUp;

        [SerializeField]
        protected Slider QueueSlider;

        [SerializeField]
        protected Text QueueText;

        [SerializeField]
        protected GameObject GameObjUpgrading;

        [SerializeField]
        protected Text UpgradingTitleText;

        [SerializeField]
        protected Text UpgradingText;

        [SerializeField]
        protected GameObject GameObjMaxLevel;

        [SerializeField]
        protected Text MaxLevelTitleText;

        [SerializeField]
        protected Text MaxLevelContentText;

        /// <summary>
        /// ID of the building-data row shown as the "next" level in the effect list; AddEffectItems
        /// reads the row at this ID and the row at this ID minus one, so stepping it by one moves
        /// the view one level up or down.
        /// </summary>
        private int _nextBuildingId;

        /// <summary>
        /// Text colour used on the build buttons, gold cost and time when CheckImmediatelyBuilding
        /// passes.
        /// </summary>
        private Color _btnEnableColor = new Color((float)160 / 255f, (float)31 / 255f, (float)12 / 255f);

        /// <summary>
        /// Text colour used on the same labels when CheckImmediatelyBuilding fails, paired with the
        /// grayed button images.
        /// </summary>
        private Color _btnDisableColor = new Color((float)0x33 / 255f, (float)0x33 / 255f, (float)0x33 / 255f);

        private void OnClickBack()
        {
            Close(WindowAni.CloseAniNone);
        }

        private void OnFunctionClick()
        {
            // The building's Button value is both an event-data ID and an EventDataType; a value
            // that matches no case does nothing.
            switch ((EventDataType)ModelView.BuildingBasicInfo.Button)
            {
                case EventDataType.ButtonMission:
                    //开启剧情战斗界面
                    CODWindowManager.Instance.Open(UiViewEnum.PveMissionView);
                    break;
                case EventDataType.ButtonCollect:
                    //检测背包是否满
                    ViewUtil.CheckDepotFull(ModelView.UpgradeParams.BuildingUid);
                    // The depot check runs first, then the collect request is sent for the same
                    // building UID whatever the check found.
                    PlayerData.Instance.CollectBuildingResource(ModelView.UpgradeParams.BuildingUid);
                    break;
                case EventDataType.ButtonSummon:
                    CODWindowManager.Instance.Open(UiViewEnum.GaChaView);
                    break;
                case EventDataType.ButtonTrainSoldier:
                    {
                        //訓練士兵
                        SoldierOpenData data = new SoldierOpenData();
                        // The soldier window gets its queue count, build limit and arms type from
                        // the current level's row, so a level change alters what it offers.
                        data.OpenQueueCount = ModelView.BuildingCurLevelInfo.PlanCount;
                        data.CanBuildNum = ModelView.BuildingCurLevelInfo.QueueNumber;
                        data.CurrentArmsType = (ArmsType)ModelView.BuildingCurLevelInfo.TrainArmy;
                        CODWindowManager.Instance.Open(UiViewEnum.SoldierProductionView, data);
                    }
                    break;
                case EventDataType.ButtonSoldierList:
                    CODWindowManager.Instance.Open(UiViewEnum.SoldierListView);
                    break;
                case EventDataType.ButtonResourceFieldList:
                    // The camera is reset and the build-area close event is posted before both
                    // windows close, so the resource field list opens as a popup over the world
                    // view.
                    BuildingFocus.Instance.ResetCamera();
                    Utility.SafePostEvent(BuildArea.BuildAreaView.BuildAreaViewCloseAction);
                    CODWindowManager.Instance.CloseWindow(UiViewEnum.BuildUpgradeView);
                    CODWindowManager.Instance.CloseWindow(UiViewEnum.BuildAreaInfo);
                    CODWindowManager.Instance.Open(UiViewEnum.ResFieldList, null,
                            WindowLayer.Popup);
                    break;
                case EventDataType.ButtonHospital:
                    CODWindowManager.Instance.Open(UiViewEnum.HospitalView);
                    break;
            }
        }

        /// <summary>
        /// 點擊加速秒CD
        /// </summary>
        private void OnSpeedUp()
        {
            // Remaining time in whole seconds: the millisecond difference is cast to int, then
            // divided by 1000, so 301,500 ms left gives 301.
            int restSeconds = (int)(ModelView.BuildingQueueInfo.FinishTime - Utility.GetServerTime()) / 1000;
            // Above 300 seconds the item speed-up window opens; at 300 or less a free speed-up
            // notify is sent straight to the server.
            if (restSeconds > 300)
            {
                ItemSpeedOpen data = new ItemSpeedOpen();
                // Elapsed seconds are the total in seconds minus the remaining seconds; with
                // TotalTime 600,000 ms and 301 s left, CurrentTime is 600 - 301 = 299 and
                // TotalTime is 600.
                data.CurrentTime = (int)ModelView.BuildingQueueInfo.TotalTime / 1000 - restSeconds;
                data.TotalTime = (int)ModelView.BuildingQueueInfo.TotalTime / 1000;
                // Qid is a string in the queue info and is parsed to a long here, so a non-numeric
                // Qid makes long.Parse throw.
                data.QueueId = long.Parse(ModelView.BuildingQueueInfo.Qid);
                data.Queuetype = Com.Albetro.Cod.Protocol.QueueType.Build;
                data.Speedtype = SpeedType.Building;
                CODWindowManager.Instance.Open(UiViewEnum.ItemSpeedUpView, data, WindowLayer.Popup);
            }
            else
            {
                NotifySpeedQueue data = new NotifySpeedQueue();
                data.QueueId = long.Parse(ModelView.BuildingQueueInfo.Qid);
                data.QueueType = (int)ModelView.BuildingQueueInfo.Type;
                // IsFree = 1 marks the free speed-up that applies only when 300 seconds or less
                // remain.
                data.IsFree = 1;
                NoObjSingleton<PomeloClient>.Instance.Notify(Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType.NotifySpeedQueue, data);
            }
        }

        private void InstantBuild()
        {
            // Instant build request sent with region, building row and building UID;
            // OnImmediatelyBuild uses this as the confirm action.
            NoObjSingleton<PlayerData>.Instance.InstantBuilding(ModelView.UpgradeParams.RegionId, ModelView.UpgradeParams.BuildingId, ModelView.UpgradeParams.BuildingUid);
        }

        private void OnImmediatelyBuild()
        {
            // The instant option needs the building requirements met; otherwise only a tip is
            // shown and no diamond dialog opens.
            if (ModelView.CheckImmediatelyBuilding())
            {
                UseDiamondModelView.UseDiamondParam data = new UseDiamondModelView.UseDiamondParam();
                // The price is the resource gold cost plus the time gold cost, compared with the
                // player's recharge currency.
                if (NoObjSingleton<PlayerData>.Instance.RechargeCurrency < (ModelView.BuildingResCostGold + ModelView.BuildingTimeCostGold))
                {
                    // When the player cannot pay, the dialog shows the shortage text and gets no
                    // YesAction, so confirming triggers no build.
                    data.ContentText = LangUtil.GetString("UI_Warning_Text_ShortofHC");
                }
                else
                {
                    data.ContentText = LangUtil.GetString("UI_Warning_Text_Upgradenow", ModelView.BuildingName);
                    data.YesAction = InstantBuild;
                }
                // The diamond price is set in both branches, so the dialog shows the cost even
                // when the player is short.
                data.Diamond = ModelView.BuildingResCostGold + ModelView.BuildingTimeCostGold;
                data.YesText = LangUtil.GetString("UI_Common_Confrim");
                CODWindowManager.Instance.Open(UiViewEnum.UseDiamondView, data, WindowLayer.Popup);
            }
            else
            {
                MessageBoxManager.ShowFloatTip(LangUtil.GetString("UI_Message_Text_Buildrequirelow"));
            }
        }

        private void OnNormalBuild()
        {
            // CheckAllCondition gates the normal build; Build creates a new building in a region
            // slot, while Upgrade acts on an existing building by UID.
            if (ModelView.CheckAllCondition())
            {
                if (ModelView.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Build)
                {
                    NoObjSingleton<PlayerData>.Instance.BuildBuilding(ModelView.UpgradeParams.RegionId, ModelView.UpgradeParams.BuildingId);
                }
                else if (ModelView.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Upgrade)
                {
                    NoObjSingleton<PlayerData>.Instance.UpgradeBuilding(ModelView.UpgradeParams.BuildingUid);
                }
            }
            else
            {
                // On failure, one tip is shown for the first failing check in this order: a busy
                // build queue, then unmet requirements, then the remaining case.
                if (!ModelView.CheckQueueIdle())
                {
                    MessageBoxManager.ShowFloatTip(LangUtil.GetString("UI_Message_Text_Buildqueuelow"));
                }
                else if (!ModelView.CheckImmediatelyBuilding())
                {
                    MessageBoxManager.ShowFloatTip(LangUtil.GetString("UI_Message_Text_Buildrequirelow"));
                }
                else
                {
                    MessageBoxManager.ShowFloatTip(LangUtil.GetString("UI_Message_Text_Buildreslow"));
                }
            }
        }

        private void OnLeftButton()
        {
            // No bound is checked here; AddEffectItems disables the arrow that would step past the
            // first or last row.
            _nextBuildingId--;
            AddEffectItems();
        }

        private void OnRightButton()
        {
            _nextBuildingId++;
            AddEffectItems();
        }

        /// <summary>
        /// Each refresh first hides the speed-up, upgrading, max-level and function elements, and
        /// every later branch turns back on only what its layout needs.
        /// </summary>
        protected override void Refresh(object dataChangedInfos = null)
        {
            BuildingNameText.text = ModelView.BuildingName;

            // The icon name from the building's basic info is appended to a fixed sprite folder
            // path; if nothing loads, the previous sprite stays.
            Sprite sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Features/BuildAreaInfo/Sprites/" + ModelView.BuildingBasicInfo.Icon);
            if (sprite != null)
            {
                BuildingIcon.sprite = sprite;
            }

            BtnSpeedUp.gameObject.SetActive(false);
            GameObjSpeedUp.SetActive(false);

            GameObjUpgrading.SetActive(false);
            GameObjMaxLevel.SetActive(false);
            BtnFunction.gameObject.SetActive(false);
            MaxLevelText.text = string.Empty;

            // The function button is looked up in the event data by the building's Button ID;
            // without a matching row it stays hidden.
            EventData eventData = (Singleton<GdsManager>.Instance).GetGds<GdsEventData>().GetItemById(ModelView.BuildingBasicInfo.Button);
            if (eventData != null)
            {
                bool bShowFunctionButton = true;
                // For event ID 20001 the button shows only when the building's message exists and
                // at least one resource entry has a value above zero.
                if (ModelView.BuildingBasicInfo.Button == 20001)
                {    //農田檢測裡面沒有資源的話，不顯示按鈕
                    BuildingMsg msg = NoObjSingleton<PlayerData>.Instance.GetBuildDataByUid(ModelView.UpgradeParams.BuildingUid);
                    if (msg == null || msg.BuildingResource.Count <= 0)
                    {
                        bShowFunctionButton = false;
                    }
                    else
                    {
                        bool findResource = false;
                        foreach (var tmp in msg.BuildingResource)
                        {
                            if (tmp.ResourceValue > 0)
                            {
                                findResource = true;
                                break;
                            }
                        }
                        if (!findResource)
                        {
                            bShowFunctionButton = false;
                        }
                    }
                }

                // The function button also needs current-level info, and while a job runs
                // (Upgrading) it shows only if the current level is above 0.
                if (bShowFunctionButton && ModelView.BuildingCurLevelInfo != null)
                {  //1級以上才開啟這個按鈕
                    if (ModelView.BuildingCurLevelInfo.Level > 0 || ModelView.UpgradeType != BuildUpgradeModelView.BuildingUpgradeType.Upgrading)
                    {
                        BtnFunction.GetComponentInChildren<Text>(true).text = LangUtil.GetString(eventData.Descript);
                        BtnFunction.gameObject.SetActive(true);
                        //登入後的新手指引 - 是否有按到按鈕
                        EventGuidebtn.SetName("Building_" + eventData.Id);
                    }
                }
            }

            // No next-level info means the building is at its top level, so the build buttons,
            // requirements and rewards are hidden.
            if (ModelView.BuildingNextLevelInfo == null)
            {
                //最大等級，不顯示下方建造按鈕等
                BtnImmediately.gameObject.SetActive(false);
                BtnNormal.gameObject.SetActive(false);
                GameObjMaxLevel.SetActive(true);

                MaxLevelTitleText.text = LangUtil.GetString("UI_Build_Titel_Lvlimit");
                MaxLevelContentText.text = LangUtil.GetString("UI_Build_Text_Lvlimit");
                if (ModelView.BuildingCurLevelInfo != null)
                {
                    NowLevelText.text = LangUtil.GetString("UI_Common_Lv") + ModelView.BuildingCurLevelInfo.Level;
                }
                NextLevelText.text = string.Empty;
                // At the top level the field is set to the current row's own ID, so AddEffectItems
                // shows the step from the row below into the current level.
                _nextBuildingId = ModelView.BuildingCurLevelInfo.Id;
                // A false result means the effect content holds no children, and the limit text is
                // written into MaxLevelText instead.
                bool canAdd = AddEffectItems();
                if (!canAdd)
                {
                    MaxLevelText.text = LangUtil.GetString("UI_Build_Text_Lvlimit");
                }

                ArrowImage.gameObject.SetActive(false);
                GameObjRequirements.SetActive(false);
                GameObjRewards.SetActive(false);

                // Right is forced off after AddEffectItems, which would otherwise leave it enabled
                // because the current row itself exists.
                RightButton.interactable = false;  //最大等級，右按鈕不開啟
                // If no row sits below the current one, there is no earlier level to step back to,
                // so left is disabled too.
                BuildingData nextBuildingData = (Singleton<GdsManager>.Instance).GetGds<GdsBuildingData>().GetItemById(_nextBuildingId - 1);
                if (nextBuildingData == null)
                {
                    LeftButton.interactable = false;  //最小等級，左按鈕不開啟
                }
            }
            else
            {
                // Outside the top level, the effect list starts on the model view's real next
                // level, which AddEffectItems highlights in yellow.
                _nextBuildingId = ModelView.BuildingNextLevelInfo.Id;

                AddEffectItems();

                // Build and Upgrade show the requirement list, resource costs, time, gold and both
                // build buttons; any other type gets the running-job layout.
                if (ModelView.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Build || ModelView.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Upgrade)
                {
                    AddRequireItems();
                    AddResourceItems();

                    NeedTime.text = ModelView.NeedTimeText;
                    // The gold figure is written only when one of the two costs is above zero.
                    if (ModelView.BuildingResCostGold > 0 || ModelView.BuildingTimeCostGold > 0)
                    {
                        NeedGoldNum.text = CommonUtils.Num_CMD(ModelView.BuildingResCostGold + ModelView.BuildingTimeCostGold);
                    }

                    if (ModelView.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Build)
                    {
                        ImmediatelyText.text = LangUtil.GetString("UI_Button_Buildnow");
                        NormalText.text = LangUtil.GetString("UI_Button_Build");
                        Guidebtn.SetName("Building_Build");
                    }
                    else if (ModelView.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Upgrade)
                    {
                        ImmediatelyText.text = LangUtil.GetString("UI_Button_Upgradenow");
                        NormalText.text = LangUtil.GetString("UI_Button_Upgrade");
                        Guidebtn.SetName("Building_Upgrade");
                    }

                    BtnImmediately.gameObject.SetActive(true);
                    BtnNormal.gameObject.SetActive(true);
                    // Both buttons gray out together on the requirement check alone; a busy queue
                    // or missing resources do not gray them and are reported on click instead.
                    UiEffectTool.SetImageGray(BtnNormal.image, !ModelView.CheckImmediatelyBuilding());
                    UiEffectTool.SetImageGray(BtnImmediately.image, !ModelView.CheckImmediatelyBuilding());

                    if (ModelView.CheckImmediatelyBuilding())
                    {
                        ImmediatelyText.color = _btnEnableColor;
                        NeedGoldNum.color = _btnEnableColor;
                        NormalText.color = _btnEnableColor;
                        NeedTime.color = _btnEnableColor;
                    }
                    else
                    {
                        ImmediatelyText.color = _btnDisableColor;
                        NeedGoldNum.color = _btnDisableColor;
                        NormalText.color = _btnDisableColor;
                        NeedTime.color = _btnDisableColor;
                    }
                }
                else
                {
                    // A running job shows the countdown slider and speed-up button; Update fills
                    // in their text and value every frame.
                    GameObjSpeedUp.SetActive(true);
                    BtnSpeedUp.gameObject.SetActive(true);
                    GameObjUpgrading.SetActive(true);

                    // If the row at ID minus 1 is missing or is the level-0 row a building under
                    // construction stands at, the running job is the first construction rather than
                    // an upgrade, and the text changes to match.
                    BuildingData nextBuildingData = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(_nextBuildingId - 1);
                    if (nextBuildingData == null || nextBuildingData.Level == 0)
                    {
                        UpgradingTitleText.text = LangUtil.GetString("UI_Build_Titel_Buildingnow", ModelView.BuildingName);
                        UpgradingText.text = LangUtil.GetString("UI_Build_Text_Buildingnow");
                    }
                    else
                    {
                        UpgradingTitleText.text = LangUtil.GetString("UI_Build_Title_Upgradingnow", ModelView.BuildingName);
                        UpgradingText.text = LangUtil.GetString("UI_Build_Text_Upgradingnow");
                    }
                    GameObjRequirements.SetActive(false);
                    BtnImmediately.gameObject.SetActive(false);
                    BtnNormal.gameObject.SetActive(false);
                }

                // Rewards are listed for every non-top-level layout, both for a pending action and
                // for a running job.
                AddRewardItems();
            }
        }

        /// <summary>
        /// Clears and refills the effect list for rows _nextBuildingId - 1 and _nextBuildingId,
        /// updates the level labels and arrows, and returns whether the content has any children.
        /// </summary>
        private bool AddEffectItems()
        {
            for (int i = 0; i < EffectScrollContent.transform.childCount; i++)
            {
                // Every existing child is destroyed before the new items are added.
                Destroy(EffectScrollContent.transform.GetChild(i).gameObject);
            }

            // The code treats building-data IDs as consecutive levels, so the row one below is
            // taken as the current level of the pair.
            BuildingData curBuildingData = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(_nextBuildingId - 1);
            BuildingData nextBuildingData = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(_nextBuildingId);
            // Both arrows start enabled on each call, and the branches below turn off the one that
            // would step past an end.
            RightButton.interactable = LeftButton.interactable = true;
            // Yellow marks the pair matching the model view's real next level; any other pair
            // browsed with the arrows is white.
            if (ModelView.BuildingNextLevelInfo != null && _nextBuildingId == ModelView.BuildingNextLevelInfo.Id)
            {
                NowLevelText.color = Color.yellow;
                NextLevelText.color = Color.yellow;
            }
            else
            {
                NowLevelText.color = Color.white;
                NextLevelText.color = Color.white;
            }

            List<BuildUpgradeModelView.BuildingEffectItemData> effectItemDatas = new List<BuildUpgradeModelView.BuildingEffectItemData>();
            // With no row at _nextBuildingId, the row below is the last level, and its effects are
            // listed alone with no comparison.
            if (nextBuildingData == null)
            {  //最大等級
                RightButton.interactable = false;
                NowLevelText.text = LangUtil.GetString("UI_Common_Lv") + curBuildingData.Level;
                NextLevelText.text = string.Empty;
                ArrowImage.gameObject.SetActive(false);
                RightButton.interactable = false;
                // The arguments are passed as (null, last row), so GetEffectItemDatas treats the
                // last row as its "next" and has no previous row to subtract from.
                effectItemDatas = GetEffectItemDatas(null, curBuildingData);
            }
            else
            {
                // A missing lower row or a level-0 row means the pair starts a new building, so
                // only "Lv1" is shown and left is disabled.
                if (curBuildingData == null || curBuildingData.Level == 0)
                {
                    NowLevelText.text = LangUtil.GetString("UI_Common_Lv") + "1";
                    NextLevelText.text = string.Empty;
                    ArrowImage.gameObject.SetActive(false);
                    LeftButton.interactable = false;  //最小等級
                }
                else
                {
                    NowLevelText.text = LangUtil.GetString("UI_Common_Lv") + curBuildingData.Level;
                    // The next label gets only the bare level number, while the current label has
                    // the level prefix.
                    NextLevelText.text = nextBuildingData.Level.ToString();
                    ArrowImage.gameObject.SetActive(true);
                }
                effectItemDatas = GetEffectItemDatas(curBuildingData, nextBuildingData);
            }

            foreach (BuildUpgradeModelView.BuildingEffectItemData curItemData in effectItemDatas)
            {
                BuildEffectItemView scrollItem = Utility.AddChildAsLastSibling(EffectItem, EffectScrollContent.transform, null);
                BuildEffectItemView scrollItemView = scrollItem.gameObject.GetComponent<BuildEffectItemView>();
                scrollItemView.SetData(curItemData);
            }

            // The content height is 80 per effect item; for example 4 items give 320.
            EffectScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 80 * effectItemDatas.Count);

            if (EffectScrollContent.transform.childCount > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds one unlock entry per UnlockId, then one function entry per BuildingFunction ID
        /// that exists in the event data, comparing each against the previous row where it has the
        /// same ID.
        /// </summary>
        private List<BuildUpgradeModelView.BuildingEffectItemData> GetEffectItemDatas(BuildingData curBuildingData, BuildingData nextBuildingData)
        {
            List<BuildUpgradeModelView.BuildingEffectItemData> effectItemDatas = new List<BuildUpgradeModelView.BuildingEffectItemData>();

            // UnlockType 0 means no unlocks; otherwise every ID in UnlockId gets an entry of that
            // same unlock type.
            if (nextBuildingData.UnlockType != 0)
            {
                foreach (int unlockId in nextBuildingData.UnlockId)
                {
                    BuildUpgradeModelView.BuildingEffectItemData data = new BuildUpgradeModelView.BuildingEffectItemData();
                    data.EffectType = BuildUpgradeModelView.UpgradeEffectType.Unlock;
                    data.UnLockType = (BuildUpgradeModelView.UnLockType)nextBuildingData.UnlockType;
                    data.UnlockId = unlockId;
                    // At level 1 the unlock text takes the level number as its argument; every
                    // other level uses the next-level unlock text with no argument.
                    if (nextBuildingData.Level == 1)
                    {
                        data.UnlockText = LangUtil.GetString("UI_Build_Text_Unlock", nextBuildingData.Level.ToString());
                    }
                    else
                    {
                        data.UnlockText = LangUtil.GetString("UI_Build_Text_Unlocknextlv");
                    }
                    effectItemDatas.Add(data);
                }
            }
            if (nextBuildingData.BuildingFunction.Count > 0)
            {
                for (int i = 0; i < nextBuildingData.BuildingFunction.Count; i++)
                {
                    // Function IDs with no event-data row are skipped, so this list can be shorter
                    // than BuildingFunction.
                    EventData funcData = Singleton<GdsManager>.Instance.GetGds<GdsEventData>().GetItemById(nextBuildingData.BuildingFunction[i]);
                    if (funcData == null)
                    {
                        continue;
                    }
                    BuildUpgradeModelView.BuildingEffectItemData data = new BuildUpgradeModelView.BuildingEffectItemData();
                    data.EffectType = BuildUpgradeModelView.UpgradeEffectType.Function;
                    data.FunctionId = nextBuildingData.BuildingFunction[i];
                    // At level 1 there is nothing before, so the base is 0 and the whole value is
                    // the gain; a value of 10 shows as 0 plus 10.
                    if (nextBuildingData.Level == 1)
                    {
                        data.FunctionValue = 0;
                        data.FunctionAdditionValue = nextBuildingData.FunctionValue[i];
                    }
                    else if (curBuildingData != null && curBuildingData.BuildingFunction.Contains(nextBuildingData.BuildingFunction[i]))
                    {
                        // The previous value is found by function ID, not by index; if the old row
                        // has the same ID at index 0 with value 10 and the new row has it at index
                        // 1 with value 15, FunctionValue is 10 and the gain is 5.
                        data.FunctionValue = curBuildingData.FunctionValue[curBuildingData.BuildingFunction.IndexOf(nextBuildingData.BuildingFunction[i])];
                        data.FunctionAdditionValue = nextBuildingData.FunctionValue[i] - data.FunctionValue;
                    }
                    else
                    {
                        // A function the previous row lacks, or any function when there is no
                        // previous row, shows its full value with the gain left at its default.
                        data.FunctionValue = nextBuildingData.FunctionValue[i];
                    }
                    effectItemDatas.Add(data);
                }
            }
            return effectItemDatas;
        }

        /// <summary>
        /// Rebuilds the requirement list from the model view's RequireItemDatas and shows its
        /// panel; only the Build and Upgrade layouts call it.
        /// </summary>
        private void AddRequireItems()
        {
            GameObjRequirements.SetActive(true);
            RequireText.text = LangUtil.GetString("UI_Build_Text_Buildrequire");

            for (int i = 0; i < ReqScrollContent.transform.childCount; i++)
            {
                Destroy(ReqScrollContent.transform.GetChild(i).gameObject);
            }

            foreach (BuildUpgradeModelView.UpgradeRequireItemData curItemData in ModelView.RequireItemDatas)
            {
                BuildRequireItemView scrollItem = Utility.AddChildAsLastSibling(ReqItem, ReqScrollContent.transform, null);
                BuildRequireItemView scrollItemView = scrollItem.gameObject.GetComponent<BuildRequireItemView>();
                scrollItemView.SetData(curItemData);
            }

            // Requirements stack one per row at 100 units each, so 3 items give a height of 300.
            ReqScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 100 * ModelView.RequireItemDatas.Count);
        }

        /// <summary>
        /// Rebuilds the resource cost list from the model view's ResourceItemDatas.
        /// </summary>
        private void AddResourceItems()
        {
            ResourceText.text = LangUtil.GetString("UI_Build_Text_Resourcerequire");

            for (int i = 0; i < ResourceScrollContent.transform.childCount; i++)
            {
                Destroy(ResourceScrollContent.transform.GetChild(i).gameObject);
            }

            foreach (BuildUpgradeModelView.UpgradeResourceItemData curItemData in ModelView.ResourceItemDatas)
            {
                BuildResourceItemView scrollItem = Utility.AddChildAsLastSibling(ResourceItem, ResourceScrollContent.transform, null);
                BuildResourceItemView scrollItemView = scrollItem.gameObject.GetComponent<BuildResourceItemView>();
                scrollItemView.SetData(curItemData);
            }

            // Resource items sit two per row at 80 units, rounded up, so 5 items give ceil(2.5) =
            // 3 rows, a height of 240.
            ResourceScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 80 * Mathf.CeilToInt(ModelView.ResourceItemDatas.Count / 2f));
        }

        /// <summary>
        /// Rebuilds the reward list from the model view's RewardItemDatas.
        /// </summary>
        private void AddRewardItems()
        {
            RewardText.text = LangUtil.GetString("UI_Build_Text_Reward");

            for (int i = 0; i < RewardScrollContent.transform.childCount; i++)
            {
                Destroy(RewardScrollContent.transform.GetChild(i).gameObject);
            }

            foreach (BuildUpgradeModelView.UpgradeRewardItemData curItemData in ModelView.RewardItemDatas)
            {
                BuildRewardItemView scrollItem = Utility.AddChildAsLastSibling(RewardItem, RewardScrollContent.transform, null);
                BuildRewardItemView scrollItemView = scrollItem.gameObject.GetComponent<BuildRewardItemView>();
                scrollItemView.SetData(curItemData);
            }

            // Rewards sit two per row at 100 units, so 3 rewards give 2 rows, a height of 200.
            RewardScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 100* Mathf.CeilToInt(ModelView.RewardItemDatas.Count / 2f));
        }

        /// <summary>
        /// Listeners are added on every enable and removed in OnDisable, so reopening the window
        /// never leaves a handler attached twice.
        /// </summary>
        protected void OnEnable()
        {
            BtnBack.onClick.AddListener(OnClickBack);
            BtnNormal.onClick.AddListener(OnNormalBuild);
            BtnImmediately.onClick.AddListener(OnImmediatelyBuild);
            BtnFunction.onClick.AddListener(OnFunctionClick);
            BtnSpeedUp.onClick.AddListener(OnSpeedUp);
            LeftButton.onClick.AddListener(OnLeftButton);
            RightButton.onClick.AddListener(OnRightButton);
        }

        /// <summary>
        /// Removes exactly the handlers OnEnable added, in the same pairing.
        /// </summary>
        protected void OnDisable()
        {
            BtnBack.onClick.RemoveListener(OnClickBack);
            BtnNormal.onClick.RemoveListener(OnNormalBuild);
            BtnImmediately.onClick.RemoveListener(OnImmediatelyBuild);
            BtnFunction.onClick.RemoveListener(OnFunctionClick);
            BtnSpeedUp.onClick.RemoveListener(OnSpeedUp);
            LeftButton.onClick.RemoveListener(OnLeftButton);
            RightButton.onClick.RemoveListener(OnRightButton);
        }

        protected void Update()
        {
            //刷新CD時間
            if (ModelView.BuildingQueueInfo != null && ModelView.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Upgrading)
            {
                // Same whole-second remainder as OnSpeedUp, recomputed each frame from server
                // time.
                int restSeconds = (int)(ModelView.BuildingQueueInfo.FinishTime - Utility.GetServerTime()) / 1000;
                QueueText.text = CommonUtils.SecondToString(restSeconds);
                // Progress is the elapsed share of the total; with TotalTime 600,000 ms and 150 s
                // left, it is (600,000 - 150,000) / 600,000 = 0.75.
                float queueSliderValue = (ModelView.BuildingQueueInfo.TotalTime - (restSeconds * 1000f)) / ModelView.BuildingQueueInfo.TotalTime;
                QueueSlider.value = queueSliderValue;

                // The 300-second threshold matches OnSpeedUp, so the label and guide name always
                // match the action a click will take.
                if (restSeconds > 300)
                {
                    BtnSpeedUp.GetComponentInChildren<Text>(true).text = LangUtil.GetString("UI_Speed_Title_Speed");
                    SpeedGuidebtn.SetName("Building_Speed");
                }
                else
                {
                    BtnSpeedUp.GetComponentInChildren<Text>(true).text = LangUtil.GetString("UI_Lucky_Button_Free");
                    SpeedGuidebtn.SetName("Building_Free");
                }

                //倒數結束，關閉介面
                if (ModelView.BuildingQueueInfo.IsFinish())
                {
                    // Once the queue reports finished, the window closes without animation rather
                    // than redrawing itself into the next state.
                    Close(WindowAni.CloseAniNone);
                }
            }
        }
    }
}
