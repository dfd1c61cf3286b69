/*
 * Popup for choosing how many units of ModelView.CurrentTrainData.CurrentTrain to train. Refresh
 * calls ShowTrain, which rebuilds the resource rows, sets the slider range from CanTrainNum and
 * starts the slider at its maximum. Every slider change then goes through OnTrainNumChange to
 * update the count, resource, time, gold and population texts. Train and gold-train send the same
 * production request, differing only in IsGold, and the response updates the player's arms queue
 * and closes the popup.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

public class SoldierProductionPopupView : Window<SoldierProductionPopupModelView>
{
    [SerializeField]
    protected ResourceItem ResItem;

    [SerializeField]
    protected Transform ResBox;
    [SerializeField]
    protected Text PeopleNum;

    [SerializeField]
    protected Button BackBtn;
    [SerializeField]
    protected Button JianBtn;
    [SerializeField]
    protected Button JiaBtn;
    [SerializeField]
    protected Button GoldTrainBtn;
    [SerializeField]
    protected Button TrainBtn;
    [SerializeField]
    protected Slider TrainBar;
    [SerializeField]
    protected Text TrainNum;
    [SerializeField]
    protected Text GoldTrainGoldNum;
    [SerializeField]
    protected Text TrainTime;

    /// <summary>
    /// Keyed by each cost's ConsumeValue, which is also cast to ResourceType. OnTrainNumChange
    /// reads keys 1 to 4 as Can, Steel, Oil and Tombarthite.
    /// </summary>
    readonly Dictionary<int, ResourceItem> ResList = new Dictionary<int, ResourceItem>();

    private int _canTrainTotleNum = 0;
    protected override void Refresh(object dataChangedInfos = null)
    {
        ShowTrain();
    }
    // Use this for initialization
    private void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        JianBtn.onClick.AddListener(OnJianClick);
        JiaBtn.onClick.AddListener(OnJiaClick);
        GoldTrainBtn.onClick.AddListener(OnGoldTrainClick);
        TrainBtn.onClick.AddListener(OnTrainClick);

        TrainBar.onValueChanged.AddListener(OnTrainNumChange);
    }

    private void OnBackClick()
    {
        Close(WindowAni.CloseAniNone);
    }

    private void OnJianClick()
    {
        TrainBar.value -= 1;
    }

    private void OnJiaClick()
    {
        TrainBar.value += 1;
    }
    private void OnGoldTrainClick()
    {
        TrainSoldier(true);
    }
    private void OnTrainClick()
    {
        TrainSoldier(false);
    }

    private void TrainSoldier(bool usegold)
    {
        // Nothing is sent for a zero count, which is the only value possible when CanTrainNum is
        // 0.
        if (TrainBar.value<=0)
        {
            return;
        }
        ReqArmsProductionApply re = new ReqArmsProductionApply();

        ProtoArmsInfo armsInfo = new ProtoArmsInfo();
        armsInfo.ArmsId = ModelView.CurrentTrainData.CurrentTrain.Id;
        armsInfo.Count = (int)TrainBar.value;
        re.ArmsInfo = armsInfo;
 
        re.IsGold = usegold?1:0;
        NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqArmsProductionApply, re, CallBack);
    }
    private void OnTrainNumChange(float value)
    {

        TrainNum.text = "<color=#ff7800>"+value + "/</color>" +_canTrainTotleNum;
        foreach (KeyValuePair<int, ResourceItem> keyValuePair in ResList)
        {
            keyValuePair.Value.SetCount((int)value);
        }
        // Total time is the per-unit Time multiplied by the count; for example, 30 seconds each
        // for 4 units gives 120.
        int trainseconds = ModelView.CurrentTrainData.CurrentTrain.Time * (int)value;
        TrainTime.text = Utility.FormatTimeFromSeconds(trainseconds);

        // Each shortfall is the row's Count minus what the player owns, or 0 when there is no row.
        // For example, 500 needed with 300 owned leaves 200.
        int resCan = ResList.ContainsKey(1)? ResList[1].Count-NoObjSingleton<PlayerData>.Instance.GetResourceByResourceType(ResourceType.Can):0;
        int resSteel = ResList.ContainsKey(2) ? ResList[2].Count - NoObjSingleton<PlayerData>.Instance.GetResourceByResourceType(ResourceType.Steel) : 0;
        int resOil = ResList.ContainsKey(3) ? ResList[3].Count - NoObjSingleton<PlayerData>.Instance.GetResourceByResourceType(ResourceType.Oil) : 0;
        int resTom = ResList.ContainsKey(4) ? ResList[4].Count - NoObjSingleton<PlayerData>.Instance.GetResourceByResourceType(ResourceType.Tombarthite) : 0;
        // A negative shortfall means enough is owned, so it adds no gold.
        if (resCan<0)
        {
            resCan = 0;
        }
        if (resSteel<0)
        {
            resSteel = 0;
        }
        if (resOil<0)
        {
            resOil = 0;
        }
        if (resTom<0)
        {
            resTom = 0;
        }
        // The gold price is the gold value of all shortfalls plus the gold value of the training
        // time.
        int resgold = NoObjSingleton<PlayerData>.Instance.ResourceExchangeToGold(resCan, resSteel, resOil, resTom);
        resgold += NoObjSingleton<PlayerData>.Instance.TimeExchangeToGold(7,trainseconds);
        GoldTrainGoldNum.text = resgold.ToString("n0");


        int populationCost = ModelView.CurrentTrainData.CurrentTrain.Cost*(int)value;
        PeopleNum.text = LangUtil.GetString("UI_Hero_Cost") + "<color=#ff7800>"+populationCost.ToString("n0")+"</color>";
        // When the cost exceeds the player's population, the count drops to Population / Cost
        // using integer division, so 25 population at cost 10 gives 2. Setting the value fires
        // onValueChanged again, so this method reruns with 2 and refreshes every text.
        if (populationCost > NoObjSingleton<PlayerData>.Instance.Population)
        {
            
            TrainBar.value = Mathf.FloorToInt(NoObjSingleton<PlayerData>.Instance.Population /
                                              ModelView.CurrentTrainData.CurrentTrain.Cost);
        }


    }
    private void ShowTrain()
    {
        _canTrainTotleNum = GetMinNum();
        foreach (KeyValuePair<int, ResourceItem> keyValuePair in ResList)
        {
           // Old rows are destroyed first, so switching to another arms type never keeps the
           // previous costs.
           Destroy(keyValuePair.Value.gameObject);
        }
        ResList.Clear();
        for (int i = 0; i < ModelView.CurrentTrainData.CurrentTrain.ConsumeType.Count; i++)
        {
            // Only consume type 1 entries become rows, and a ConsumeValue of 32 is skipped.
            // ConsumeType, ConsumeValue and ConsumeCount are read in step by index.
            if (ModelView.CurrentTrainData.CurrentTrain.ConsumeType[i]==1)
            {
                if (ModelView.CurrentTrainData.CurrentTrain.ConsumeValue[i] == 32)
                {
                    continue;
                }
                ResourceItem ri = ResItem.AddChildAsLastSibling<ResourceItem>(ResBox);
                ri.SetResourceType((ResourceType)ModelView.CurrentTrainData.CurrentTrain.ConsumeValue[i],ModelView.CurrentTrainData.CurrentTrain.ConsumeCount[i]);
                // Dictionary.Add throws on a repeated key, so each kept ConsumeValue has to be
                // unique.
                ResList.Add(ModelView.CurrentTrainData.CurrentTrain.ConsumeValue[i],ri);
            }
        }
        TrainBar.maxValue = _canTrainTotleNum;
        // The minimum is 1 when anything can be trained, so the slider can't reach 0 then. With 0
        // trainable, the range collapses to 0..0.
        TrainBar.minValue = _canTrainTotleNum == 0 ? 0 : 1;
        TrainBar.value = _canTrainTotleNum;
        // Called directly because assigning the slider value fires onValueChanged only when the
        // value changes, and the texts must be filled even when it doesn't.
        OnTrainNumChange(_canTrainTotleNum);
    }



    private int GetMinNum()
    {
        return ModelView.CurrentTrainData.CanTrainNum;
    }
    private void CallBack(byte[] data)
    {
        ResArmsProductionApply re = ResArmsProductionApply.Parser.ParseFrom(data);
        // The returned queue goes to PlayerData before the popup closes.
        NoObjSingleton<PlayerData>.Instance.UpdateArmsQueue(re.ArmsQueue);
        Close(WindowAni.CloseAniNone);
    }
}
