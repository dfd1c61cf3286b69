/*
 * Shows the selected item's name and description and, depending on its table entry, a use control
 * and a resource readout. SetData must run before the slider moves, since OnValueChange reads the
 * stored item. For a dispensable item, the slider picks a count from 1 up to the item's Count, the
 * plus and minus buttons step it, and Use sends a NotifyUseItem with the item Id and that count.
 * For a resource item, StorageNum previews the stock after use against the stock cap.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using Foundation = Assets.CustomAssets.Scripts.Foundation;
using Model = Assets.CustomAssets.Scripts.Model;
using Gds = Assets.CustomAssets.Scripts.Model.Gds;
using Utils = Assets.CustomAssets.Scripts.Foundation.Utils;

public class ItemDetailRect : MonoBehaviour
{
    [SerializeField]protected Text NameTxt;
    [SerializeField]protected Text DetailTxt;
    [SerializeField]protected Text PercentTxt;
    [SerializeField]protected Button JianBtn;
    [SerializeField]protected Button JiaBtn;
    [SerializeField]protected Slider Bar;
    [SerializeField]protected Button UsdBtn;
    [SerializeField]protected Text StorageTxt;
    [SerializeField]protected Image StorageImg;
    [SerializeField]protected Text StorageNum;

    private ProtoItem _currentData;
    private UFramework.Item _currentItem;
    private int _currentresource;
    private int _currentmaxresource;

    void Start()
    {
        JianBtn.onClick.AddListener(OnJianClick);
        JiaBtn.onClick.AddListener(OnJiaClick);
        UsdBtn.onClick.AddListener(OnUseClick);
        // The slider minimum is 1, so the lowest count offered is one.
        Bar.minValue = 1f;
        Bar.onValueChanged.AddListener(OnValueChange);
    }

    private void OnValueChange(float arg0)
    {
        PercentTxt.text = "<color=#ff7800>"+arg0 + "/</color>"+_currentData.Count;
        if (_currentItem != null)
        {
            // Preview of the stock after use: current 1000, Param2 500 and slider 3 show 2,500
            // over the cap; n0 adds group separators.
            StorageNum.text = "<color=#ff7800>" + (_currentresource + _currentItem.Param2*arg0).ToString("n0") + "/</color>" + _currentmaxresource.ToString("n0");
        }
    }

    private void OnJiaClick()
    {
        // Unity's Slider clamps its value to its range, so the buttons cannot step past the
        // minimum or maximum.
        Bar.value = Bar.value + 1;
    }

    private void OnUseClick()
    {
        if (_currentData == null) return;

        NotifyUseItem nui = new NotifyUseItem();
        nui.Id = _currentData.Id;
        // The slider value is cast to int, dropping any fraction.
        nui.Count = (int) Bar.value;
        NoObjSingleton<Foundation.Network.Socket.PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifyUseItem, nui);
    }

    private void OnJianClick()
    {
        Bar.value = Bar.value - 1;
    }

    public void SetData(ProtoItem data)
    {
        _currentData = data;
        var gdsitem = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(_currentData.ItemId);
        NameTxt.text = Utils.LangUtil.GetString(gdsitem.Name);
        DetailTxt.text = Utils.LangUtil.GetString(gdsitem.Descript);
        // The table stores Behavior as text, and it is compared with the enum member's name.
        if (gdsitem.Behavior == Model.ItemBehavior.ResourceItem.ToString())
        {
            _currentItem = gdsitem;
            StorageImg.gameObject.SetActive(true);
            StorageTxt.gameObject.SetActive(true);
            StorageNum.gameObject.SetActive(true);
            StorageImg.sprite = Foundation.Res.Assets.Load<Sprite>(Model.CODUtil.GetResIconByType((ResourceType)gdsitem.Param1));

            // Param1 picks the player resource: 1 Can, 2 Steel, 3 Oil. The same value chooses the
            // storage icon above.
            switch (_currentItem.Param1)
            {
                case 1:
                    _currentresource = NoObjSingleton<PlayerData>.Instance.Can;
                    _currentmaxresource = NoObjSingleton<PlayerData>.Instance.CanMax;
                    break;
                case 2:
                    _currentresource = NoObjSingleton<PlayerData>.Instance.Steel;
                    _currentmaxresource = NoObjSingleton<PlayerData>.Instance.SteelMax;
                    break;
                case 3:
                    _currentresource = NoObjSingleton<PlayerData>.Instance.Oil;
                    _currentmaxresource = NoObjSingleton<PlayerData>.Instance.OilMax;
                    break;
            }
        }
        else
        {
            _currentItem = null;
            StorageImg.gameObject.SetActive(false);
            StorageTxt.gameObject.SetActive(false);
            StorageNum.gameObject.SetActive(false);
        }

        switch (gdsitem.Function)
        {
            case (int)ItemFunction.Dispensable:
                UsdBtn.gameObject.SetActive(true);
                Bar.gameObject.SetActive(true);
                JiaBtn.gameObject.SetActive(true);
                JianBtn.gameObject.SetActive(true);
                Bar.maxValue = _currentData.Count;
                // The slider starts at the whole stack, or at 1 when Count is 0. OnValueChange is
                // called directly because Slider fires onValueChanged only when the value changes,
                // and the text must refresh for each new item.
                Bar.value = _currentData.Count > 0 ? _currentData.Count : 1;
                OnValueChange(Bar.value);
                break;
            default:
                UsdBtn.gameObject.SetActive(false);
                Bar.gameObject.SetActive(false);
                JiaBtn.gameObject.SetActive(false);
                JianBtn.gameObject.SetActive(false);
                PercentTxt.text = string.Empty;
                break;
        }
    }
}
