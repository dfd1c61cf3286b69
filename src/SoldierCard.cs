/*
 * Renders one arms type as a card showing its localised name, cost, card image, lock state and
 * owned count. The Info button opens the info window with that arms data. SetTrainData and
 * SetViewData choose the mode before a click, and only train mode lets the Train button open the
 * production popup, passing the arms data and CanTrainCom. SetArmsData must run before any click,
 * because both handlers pass _ad.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class SoldierCard : MonoBehaviour
{
    [SerializeField]
    protected Image SoldierImg;
    [SerializeField]
    protected Text CountNum;
    [SerializeField]
    protected Text SoldierName;
    [SerializeField]
    protected Text CostTxt;
    [SerializeField]
    protected Button InfoBtn;
    [SerializeField]
    protected Button TrainBtn;
    [SerializeField]
    protected GameObject Lock;

    private ArmsData _ad;

    private bool _isTrain;

    /// <summary>
    /// Passed to the production popup as CanTrainNum, which becomes that popup's slider maximum.
    /// </summary>
    public int CanTrainCom = 10;


    // Use this for initialization
    private void Start()
    {
        InfoBtn.onClick.AddListener(OnInfoClick);
        TrainBtn.onClick.AddListener(OnTrainClick);
    }

    private void OnInfoClick()
    {
        CODWindowManager.Instance.Open(UiViewEnum.SoldierInfoView, _ad, WindowLayer.Popup, WindowAni.DefaultOpen);
    }

    private void OnTrainClick()
    {
        // In view mode a Train click does nothing.
        if (_isTrain)
        {
            SoldierTrainOpenData sotd = new SoldierTrainOpenData();
            sotd.CurrentTrain = _ad;
            sotd.CanTrainNum = CanTrainCom;
            CODWindowManager.Instance.Open(UiViewEnum.SoldierProductionPopupView, sotd, WindowLayer.Popup, WindowAni.DefaultOpen);
        }
    }

    public void SetTrainData()
    {
        _isTrain = true;
    }

    public void SetViewData()
    {
        _isTrain = false;
    }

    public void SetArmsData(ArmsData ad)
    {
        _ad = ad;
        SoldierName.text = LangUtil.GetString(ad.Name);

        CostTxt.text = LangUtil.GetString("UI_Hero_Cost") + "<color=#ff7800>" + _ad.Cost + "</color>";
        SoldierImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Soldier/" + _ad.Icon + "_Card");
        // A locked card shows 0 without looking up the player's count.
        if (CheckLock())
        {
            Lock.gameObject.SetActive(true);
            CountNum.text =  0+ string.Empty ;
        }
        else
        {
            Lock.gameObject.SetActive(false);
            ProtoArmsInfo pai =NoObjSingleton<PlayerData>.Instance.GetArmsDataById(_ad.Id);
            // No player record for this arms id means none are owned.
            if (pai==null)
            {
                CountNum.text = 0+string.Empty;
            }
            else
            {
                // n0 adds group separators and no decimals, so 12345 becomes 12,345 under an
                // English culture.
                CountNum.text = pai.Count.ToString("n0");
            }

        }
    }

    /// <summary>
    /// Returns true at the first unmet condition. UnlockCondition and UnlockValue are read in step
    /// by index, so UnlockValue needs at least as many entries.
    /// </summary>
    private bool CheckLock()
    {
        for (int i = 0; i < _ad.UnlockCondition.Count; i++)
        {
            switch (_ad.UnlockCondition[i])
            {
                case 1:
                    int value = _ad.UnlockValue[i];
                    // Condition 1 packs an id and a level as id*100+level. For example, 1205 gives
                    // bid 12 and buildLevel 5, and the card stays locked while the player's
                    // highest level for id 12 is below 5.
                    int bid = value/100;
                    int buildLevel = value%100;
                    int herelevel = NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(bid);
                    if (herelevel<buildLevel)
                    {
                        return true;
                    }
                    break;
                // Conditions 2 and 3, and any value with no case, never lock.
                case 2:
                    break;
                case 3:
                    break;

            }
        }
        return false;
    }

}
