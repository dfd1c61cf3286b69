/*
 * Training screen for the arms type in ModelView.CurrentOpenData. Start wires the buttons, opens
 * the first OpenQueueCount waiting slots, sets the title and fills the view. FillCardByType
 * rebuilds one SoldierCard for each arms-data entry of that type. It then passes the player's
 * queues for the type to FillQueueData. The first queue becomes the current training shown by
 * SetCurrentTrain, and the rest fill the waiting slots. A one-second coroutine counts the current
 * training down. While the window is enabled, PlayerData.ArmsQueueUpdate triggers a full refill.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class SoldierProductionView : Window<SoldierProductionModelView>
{
    #region 序列化的组件
    [SerializeField] protected Button BackBtn;
    [SerializeField] protected Button CancleTrainBtn;
    [SerializeField] protected Button FastTrainBtn;
    [SerializeField] protected Text TrainNameTxt;
    [SerializeField] protected Text TrainTimeTxt;
    [SerializeField] protected Text TitleTxt;
    [SerializeField] protected Text TraintypeTxt;
    [SerializeField] protected SoldierTrainCard TranCard; //正在的队列
    [SerializeField] protected Slider TrainPercentBar;

    [SerializeField] protected SoldierListCard[] TrainList; //多余队列
    [SerializeField] protected ScrollRect Scroll;
    #endregion

    [SerializeField] protected SoldierCard Soldier;

    private readonly List<SoldierCard> _cardlist = new List<SoldierCard>();

    /// <summary>
    /// The queue in front, or null when nothing is queued; speed-up and cancel act on it.
    /// </summary>
    private ProtoArmsQueue _currentTrainQueue;

    /// <summary>
    /// Remaining seconds of the current queue, decremented by TimeCountDown and used by OnFastClick
    /// to derive elapsed time.
    /// </summary>
    private int _countdownTime;

    private Coroutine _timecoroutine;

    /// <summary>
    /// Set at the end of Start. OnEnable runs before Start on first activation, so this flag stops
    /// that first enable from filling the view ahead of Start.
    /// </summary>
    private bool _started;

    #region UGUI回调
    private void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        CancleTrainBtn.onClick.AddListener(OnCancleClick);
        FastTrainBtn.onClick.AddListener(OnFastClick);

        // TrainList must hold at least OpenQueueCount cards; slots past that count keep their
        // prefab state.
        for (int i = 0; i < ModelView.CurrentOpenData.OpenQueueCount; i++)
        {
            TrainList[i].SetOpen(true);
        }

        switch (ModelView.CurrentOpenData.CurrentArmsType)
        {
            case ArmsType.Soldier:
                {
                    TitleTxt.text = LangUtil.GetString("IDS_Name_Build_Barracks");
                    break;
                }
            case ArmsType.Tank:
                {
                    TitleTxt.text = LangUtil.GetString("IDS_Name_Build_TankFactory");
                    break;
                }
            case ArmsType.Machine:
                {
                    TitleTxt.text = LangUtil.GetString("IDS_Name_Build_MechaFactory");
                    break;
                }
            case ArmsType.Plane:
                {
                    TitleTxt.text = LangUtil.GetString("IDS_Name_Build_Airport");
                    break;
                }
        }


        FillCardByType();
        _started = true;
    }

    protected override void Refresh(object dataChangedInfos = null)
    {
    }

    protected void OnEnable()
    {
        // Subscribed only while enabled, so updates received while hidden are covered by the
        // refill below when the window is enabled again.
        PlayerData.ArmsQueueUpdate += ArmsQueueUpdate;

        if (_started)
        {
            FillCardByType();
        }
    }

    private void ArmsQueueUpdate()
    {
        FillCardByType();
    }

    protected void OnDisable()
    {
        PlayerData.ArmsQueueUpdate -= ArmsQueueUpdate;

        // Stops the countdown so it does not keep running on a hidden window.
        if (_timecoroutine != null)
        {
            Utility.UtilityStopCoroutine(_timecoroutine);
        }
    }
    
    #endregion

    #region 界面填充

    private void FillCardByType()
    {
        var gdsdic = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetAllItem();
        List<ArmsData> itemlist = new List<ArmsData>();

        foreach (KeyValuePair<int, ArmsData> pair in gdsdic)
        {
            // The gds type is stored as an int, so the enum is cast for comparison.
            if (pair.Value.Type == (int)ModelView.CurrentOpenData.CurrentArmsType)
            {
                itemlist.Add(pair.Value);
            }
        }

        // Cards from the previous fill are destroyed first, so each refill shows exactly one card
        // per matching entry.
        foreach (var card in _cardlist)
        {
            Destroy(card.gameObject);
        }

        _cardlist.Clear();

        foreach (ArmsData data in itemlist)
        {
            SoldierCard card = Soldier.AddChildAsLastSibling<SoldierCard>(Scroll.content);

            card.SetArmsData(data);
            card.CanTrainCom = ModelView.CurrentOpenData.CanBuildNum;
            card.SetTrainData();

            _cardlist.Add(card);
        }

        // Each card takes 444 units of width, so five cards give a content 2220 wide.
        Scroll.content.sizeDelta = new Vector2(444 * itemlist.Count, 0);

        FillQueueData(NoObjSingleton<PlayerData>.Instance.GetArmsQueueByArmsType(ModelView.CurrentOpenData.CurrentArmsType));
    }

    /// <summary>
    /// 列表填充
    /// </summary>
    /// <param name="list"></param>
    private void FillQueueData(List<ProtoArmsQueue> list)
    {
        if (list.Count > 0)
        {
            SetCurrentTrain(list[0]);
        }
        else
        {
            SetCurrentTrain(null);
        }

        // Because list[0] is the current training, slot i-1 gets list[i]. With three queues and
        // four open slots, slots 0 and 1 get list[1] and list[2], and slots 2 and 3 are cleared.
        // An empty list clears the current card and every open slot.
        for (int i = 1; i <= ModelView.CurrentOpenData.OpenQueueCount; i++)
        {
            if (i < list.Count)
            {
                TrainList[i - 1].SetArmsQueue(list[i]);
            }
            else
            {
                TrainList[i - 1].SetArmsQueue(null);
            }
        }
    }

    /// <summary>
    /// 当前队列填充
    /// </summary>
    /// <param name="info"></param>
    private void SetCurrentTrain(ProtoArmsQueue info)
    {
        _currentTrainQueue = info;
        TranCard.SetQueue(_currentTrainQueue);

        // Any running countdown is stopped before the new queue is applied, so only one timer
        // writes the texts.
        if (_timecoroutine != null)
        {
            Utility.UtilityStopCoroutine(_timecoroutine);
        }

        if (_currentTrainQueue == null)
        {
            TrainNameTxt.text = string.Empty;
            TrainTimeTxt.text = string.Empty;
            TraintypeTxt.text = string.Empty;
            TrainPercentBar.value = 0;
            FastTrainBtn.interactable = false;
        }
        else
        {
            ArmsData data = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(_currentTrainQueue.ArmyId);

            // With no gds entry the method returns after updating TranCard, leaving the name,
            // time, bar and button state from before.
            if (data == null)
            {
                Debug.Log("不存在ID:" + _currentTrainQueue.ArmyId + "的gds数据");
                return;
            }

            TrainNameTxt.text = LangUtil.GetString(data.Name);
            TrainPercentBar.maxValue = _currentTrainQueue.TotalTime;
            TrainPercentBar.minValue = 0;
            TrainPercentBar.value = _currentTrainQueue.RemainCalculateTime;
            TrainTimeTxt.text = Utility.FormatTimeFromSeconds((int)_currentTrainQueue.RemainCalculateTime);

            _countdownTime = (int)_currentTrainQueue.RemainCalculateTime;

            // Only type 1 starts the countdown and allows speeding up. Types 2, 3 and any other
            // value only show a status text with the button disabled.
            switch (_currentTrainQueue.Traintype)
            {
                case 1:
                    TraintypeTxt.text = LangUtil.GetString("UI_Army_Text_Training");
                    _timecoroutine = Utility.UtilityStartCoroutine(TimeCountDown());
                    FastTrainBtn.interactable = true;
                    break;
                case 2:
                    TraintypeTxt.text = LangUtil.GetString("UI_Army_Text_Reslow");
                    FastTrainBtn.interactable = false;
                    break;
                case 3:
                    TraintypeTxt.text = LangUtil.GetString("UI_Army_Text_Costlow");
                    FastTrainBtn.interactable = false;
                    break;
                default:
                    TraintypeTxt.text = LangUtil.GetString("UI_Army_Text_Preparing");
                    FastTrainBtn.interactable = false;
                    break;
            }
        }
    }

    /// <summary>
    /// 计时器
    /// </summary>
    /// <returns></returns>
    private IEnumerator TimeCountDown()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // Counts down locally once a second. At zero it calls PlayerData.SendArmsTime and
            // stops this coroutine.
            _countdownTime--;
            TrainTimeTxt.text = Utility.FormatTimeFromSeconds(_countdownTime);
            TrainPercentBar.value = _countdownTime;

            if (_countdownTime <= 0)
            {
                //强制刷新
                NoObjSingleton<PlayerData>.Instance.SendArmsTime();
                Utility.UtilityStopCoroutine(_timecoroutine);
            }
        }
    }
    #endregion

    #region 按键响应

    private void OnFastClick()
    {
        ItemSpeedOpen speed = new ItemSpeedOpen();
        // Elapsed time is total minus remaining: a 600-second queue with 150 seconds left sends
        // CurrentTime 450.
        speed.CurrentTime = (int)(_currentTrainQueue.TotalTime - _countdownTime);
        speed.TotalTime = (int)_currentTrainQueue.TotalTime;
        speed.QueueId = _currentTrainQueue.Id;
        speed.Queuetype = QueueType.ArmsBuild;
        speed.Speedtype = SpeedType.TrainSoldier;
        CODWindowManager.Instance.Open(UiViewEnum.ItemSpeedUpView, speed, WindowLayer.Popup, WindowAni.DefaultOpen);
    }

    private void OnCancleClick()
    {
        // Nothing is sent when no queue is in front.
        if (_currentTrainQueue == null)
        {
            return;
        }

        NotifyArmsQueueCancel cancle = new NotifyArmsQueueCancel();
        cancle.QueueId = _currentTrainQueue.Id;
        NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifyArmsQueueCancel, cancle);
    }

    private void OnBackClick()
    {
        Close(WindowAni.CloseAniNone);
    }

    #endregion //按键响应
}
