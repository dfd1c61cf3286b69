/*
 * Popup that lets the player choose how many units of one item to use and sends NotifyUseItem with
 * that count. Start wires the buttons and fills the view once through RefleshData; Refresh does
 * nothing, so later data changes are not shown. For resource items it also shows the player's
 * stock of that resource and what it would become after using the chosen amount, which
 * OnValueChange recomputes on every slider move.
 */
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;

public class ResourceUseView : Window<ResourceUseModelView>
{
    [SerializeField]
    protected Button BackBtn;

    [SerializeField]
    protected Text TitleText;

    [SerializeField]
    protected ItemRect Rect;

    [SerializeField]
    protected Text NameText;

    [SerializeField]
    protected Text DetailText;

    [SerializeField]
    protected Text TimeText;

    [SerializeField]
    protected Text StorageText;

    [SerializeField]
    protected Image StorageImg;

    [SerializeField]
    protected Text StorageNumText;

    [SerializeField]
    protected Text StageText;

    [SerializeField]
    protected Text PercentText;

    [SerializeField]
    protected Slider Bar;

    [SerializeField]
    protected Button JianBtn;

    [SerializeField]
    protected Button JiaBtn;

    [SerializeField]
    protected Button CancleBtn;

    [SerializeField]
    protected Button UseBtn;

    /// <summary>
    /// Set only for resource items; null hides the stock preview.
    /// </summary>
    private UFramework.Item _currentItem;
    /// <summary>
    /// Player's current amount and cap of the resource the item adds, read once in RefleshData.
    /// </summary>
    private int _currentresource;
    private int _currentmaxresource;
    protected override void Refresh(object dataChangedInfos = null)
    {

    }

    private void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        CancleBtn.onClick.AddListener(OnBackClick);
        JiaBtn.onClick.AddListener(OnJiaClick);
        JianBtn.onClick.AddListener(OnJianClick);
        UseBtn.onClick.AddListener(OnUseClick);
        Bar.onValueChanged.AddListener(OnValueChange);
        // Set before RefleshData so the slider's range starts at 1 when its value is first
        // assigned.
        Bar.minValue = 1;
        RefleshData();
    }

    private void OnValueChange(float arg0)
    {
        PercentText.text = "<color=#ff7800>" + arg0 + "/</color>" + ModelView.CurrentItem.Count;
        if (_currentItem != null)
        {
            // Projected stock is current plus Param2 per unit, e.g. 5000 + 1000 × 3 = 8000,
            // printed with "n0" digit grouping against the cap.
            StorageNumText.text = "<color=#ff7800>" + (_currentresource + _currentItem.Param2 * arg0).ToString("n0") + "/</color>" + _currentmaxresource.ToString("n0");
        }
    }

    private void OnUseClick()
    {
        if (ModelView.CurrentItem == null)
        {
            return;
        }
        NotifyUseItem noti = new NotifyUseItem();
        noti.Id = ModelView.CurrentItem.Id;
        noti.Count = (int)Bar.value;
        NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifyUseItem, noti);
        OnBackClick();
    }

    private void OnJianClick()
    {
        Bar.value = Bar.value - 1;
    }

    private void OnJiaClick()
    {
        Bar.value = Bar.value + 1;
    }

    private void OnBackClick()
    {
        Close(WindowAni.CloseAniNone, null);
    }

    private void RefleshData()
    {
        TimeText.text = string.Empty;
        StageText.text = string.Empty;
        Rect.SetData(ModelView.CurrentItem);
        UFramework.Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(ModelView.CurrentItem.ItemId);
        NameText.text = LangUtil.GetString(item.Name);
        DetailText.text = LangUtil.GetString(item.Descript);
        // For resource items Param1 selects the resource type and Param2 the amount each unit
        // adds.
        if (item.Behavior == ItemBehavior.ResourceItem.ToString())
        {
            _currentItem = item;
            StorageImg.gameObject.SetActive(true);
            StorageText.gameObject.SetActive(true);
            StorageNumText.gameObject.SetActive(true);
            StorageImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType((ResourceType)item.Param1));
            // Other resource types leave the stock fields at their previous values.
            switch (_currentItem.Param1)
            {
                case (int)ResourceType.Can:
                    _currentresource = NoObjSingleton<PlayerData>.Instance.Can;
                    _currentmaxresource = NoObjSingleton<PlayerData>.Instance.CanMax;
                    break;
                case (int)ResourceType.Steel:
                    _currentresource = NoObjSingleton<PlayerData>.Instance.Steel;
                    _currentmaxresource = NoObjSingleton<PlayerData>.Instance.SteelMax;
                    break;
                case (int)ResourceType.Oil:
                    _currentresource = NoObjSingleton<PlayerData>.Instance.Oil;
                    _currentmaxresource = NoObjSingleton<PlayerData>.Instance.OilMax;
                    break;
                default:
                    break;
            }
        }
        else
        {
            _currentItem = null;
            StorageImg.gameObject.SetActive(false);
            StorageText.gameObject.SetActive(false);
            StorageNumText.gameObject.SetActive(false);
        }
        // Maximum is set before the value so the value is not clamped to an older range; the
        // slider starts at the full owned count, or 1 when none are owned.
        Bar.maxValue = ModelView.CurrentItem.Count;
        Bar.value = ModelView.CurrentItem.Count > 0? ModelView.CurrentItem.Count:1;
        // Called directly because the slider raises onValueChanged only when its value changes.
        OnValueChange(Bar.value);
    }
}
