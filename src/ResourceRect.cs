/*
 * Fills one row with an item's icon, name and description, and opens ResourceUseView as a popup
 * for that item when its use button is clicked, the button being enabled only for items whose
 * Function is 1.
 */
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.View.UiManager;

public class ResourceRect : MonoBehaviour
{
    [SerializeField]
    protected ItemRect Rect;

    [SerializeField]
    protected Text NameTxt;

    [SerializeField]
    protected Text DetailTxt;

    [SerializeField]
    protected Button UseBtn;

    private ProtoItem _currentdata;

    private void Start()
    {
        UseBtn.onClick.AddListener(OnUseBtnClick);
    }

    private void OnUseBtnClick()
    {
        if (_currentdata == null)
        {
            return;
        }
        // Passes the stored ProtoItem on as the new window's data.
        CODWindowManager.Instance.Open(UiViewEnum.ResourceUseView, _currentdata, WindowLayer.Popup, WindowAni.DefaultOpen);
    }

    public void SetData(ProtoItem pi)
    {
        _currentdata = pi;
        Rect.SetData(_currentdata);
        // A null item still reaches Rect.SetData, but the name, description and button keep their
        // previous state.
        if (_currentdata != null)
        {
            UFramework.Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(_currentdata.ItemId);
            NameTxt.text = LangUtil.GetString(item.Name);
            DetailTxt.text = LangUtil.GetString(item.Descript);
            UseBtn.interactable = item.Function == 1;
        }
    }
}
