/*
 * Window listing the player's items for one resource type: Can, Steel or Oil. Start wires the back
 * button and the three toggles, then turns on the toggle for the model view's requested type. That
 * change runs OnValueChange, which rebuilds the item rows and fills in the resource counts,
 * storage cap, protection and production. While enabled, the view listens to PlayerData: item
 * updates rebuild the rows for the last shown type, and resource updates redraw everything.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

public class ResourceView : Window<ResourceModelView>
{
    #region Export Properties

    [SerializeField]
    protected Toggle CanTog;

    [SerializeField]
    protected Toggle SteelTog;

    [SerializeField]
    protected Toggle OilTog;

    [SerializeField]
    protected Text CanNum;

    [SerializeField]
    protected Text SteelNum;

    [SerializeField]
    protected Text OilNum;

    [SerializeField]
    protected ResourceRect Rect;

    [SerializeField]
    protected ScrollRect RectTrans;

    [SerializeField]
    protected Text StorageNum;

    [SerializeField]
    protected Image StorageImg;

    [SerializeField]
    protected Text ProtectionNum;

    [SerializeField]
    protected Text ProductionNum;

    [SerializeField]
    protected Button BackBtn;

    #endregion Export Properties

    #region Private & Protected Fields

    /// <summary>
    /// Type last passed to FillItem, which ItemUpdate reuses.
    /// </summary>
    private ResourceType _currenttype;

    /// <summary>
    /// Rows currently instantiated under the scroll content, kept so the next FillItem can destroy
    /// them.
    /// </summary>
    private readonly List<ResourceRect> _rectlist = new List<ResourceRect>();

    #endregion Private & Protected Fields

    #region Window Callbacks

    protected override void Refresh(object dataChangedInfos = null)
    {
    }

    #endregion Window Callbacks

    #region MonoBehaviour Callbacks

    /// <summary>
    /// Subscriptions are paired with OnDisable, so a hidden window receives no PlayerData events.
    /// </summary>
    protected void OnEnable()
    {
        PlayerData.ItemUpdate += ItemUpdate;
        PlayerData.ResourceUpdate += ResourceUpdate;
    }

    protected void OnDisable()
    {
        PlayerData.ItemUpdate -= ItemUpdate;
        PlayerData.ResourceUpdate -= ResourceUpdate;
    }


    /// <summary>
    /// Listeners are added before a toggle is switched on, so ShowSelectType triggers the first
    /// redraw through OnValueChange.
    /// </summary>
    private void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        FillToggle();
        ShowSelectType();
    }

    #endregion MonoBehaviour Callbacks

    #region Event Callbacks

    private void ItemUpdate()
    {
        FillItem(_currenttype);
    }

    /// <summary>
    /// Any type other than the three listed falls back to Can.
    /// </summary>
    private void ShowSelectType()
    {
        switch (ModelView.CurrentShowType)
        {
            case ResourceType.Can:
                CanTog.isOn = true;
                break;
            case ResourceType.Steel:
                SteelTog.isOn = true;
                break;
            case ResourceType.Oil:
                OilTog.isOn = true;
                break;
            default:
                CanTog.isOn = true;
                break;
        }
    }

    private void OnBackClick()
    {
        Close(WindowAni.CloseAniNone);
    }

    /// <summary>
    /// Passes true so that the early return in OnValueChange is skipped and the current selection
    /// redraws.
    /// </summary>
    private void ResourceUpdate()
    {
        OnValueChange(true);
    }

    private void FillToggle()
    {
        CanTog.onValueChanged.AddListener(OnValueChange);
        SteelTog.onValueChanged.AddListener(OnValueChange);
        OilTog.onValueChanged.AddListener(OnValueChange);

        CanNum.text = "<color=#000000>" + CommonUtils.Num_K(PlayerData.Instance.Can) + "</color>";
        SteelNum.text = CommonUtils.Num_K(PlayerData.Instance.Steel);
        OilNum.text = CommonUtils.Num_K(PlayerData.Instance.Oil);
    }

    /// <summary>
    /// Calls with false are ignored. Only a toggle turning on, or ResourceUpdate, redraws.
    /// </summary>
    private void OnValueChange(bool value)
    {
        if (!value)
        {
            return;
        }
        // Each branch writes its own resource's count inside a black colour tag and the other two
        // plain, so the selected type stands out. Counts are shortened by Num_K. The detail
        // figures use "n0", which adds group separators and no decimals, for example 12345 becomes
        // "12,345" in an English culture. If more than one toggle is on, every matching branch
        // runs and the last one wins.
        if (CanTog.isOn)
        {
            FillItem(ResourceType.Can);
            CanNum.text = "<color=#000000>" + CommonUtils.Num_K(PlayerData.Instance.Can) + "</color>";
            SteelNum.text = CommonUtils.Num_K(PlayerData.Instance.Steel);
            OilNum.text = CommonUtils.Num_K(PlayerData.Instance.Oil);

            StorageNum.text = PlayerData.Instance.CanMax.ToString("n0");
            StorageImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(ResourceType.Can));
            ProtectionNum.text = CODUtil.GetProtectionByResouceType(ResourceType.Can).ToString("n0");
            ProductionNum.text = CODUtil.GetProductionByResouceType(ResourceType.Can).ToString("n0");
        }
        if (SteelTog.isOn)
        {
            FillItem(ResourceType.Steel);
            CanNum.text = CommonUtils.Num_K(PlayerData.Instance.Can);
            SteelNum.text = "<color=#000000>" + CommonUtils.Num_K(PlayerData.Instance.Steel) + "</color>";
            OilNum.text = CommonUtils.Num_K(PlayerData.Instance.Oil);

            StorageNum.text = PlayerData.Instance.SteelMax.ToString("n0");
            StorageImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(ResourceType.Steel));
            ProtectionNum.text = CODUtil.GetProtectionByResouceType(ResourceType.Steel).ToString("n0");
            ProductionNum.text = CODUtil.GetProductionByResouceType(ResourceType.Steel).ToString("n0");
        }
        if (OilTog.isOn)
        {
            FillItem(ResourceType.Oil);
            CanNum.text = CommonUtils.Num_K(PlayerData.Instance.Can);
            SteelNum.text = CommonUtils.Num_K(PlayerData.Instance.Steel);
            OilNum.text = "<color=#000000>" + CommonUtils.Num_K(PlayerData.Instance.Oil) + "</color>";

            StorageNum.text = PlayerData.Instance.OilMax.ToString("n0");
            StorageImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(ResourceType.Oil));
            ProtectionNum.text = CODUtil.GetProtectionByResouceType(ResourceType.Oil).ToString("n0");
            ProductionNum.text = CODUtil.GetProductionByResouceType(ResourceType.Oil).ToString("n0");
        }
    }

    /// <summary>
    /// Rebuilds the scroll list for one resource type and records that type for ItemUpdate.
    /// </summary>
    private void FillItem(ResourceType rt)
    {
        _currenttype = rt;
        List<ProtoItem> itemlist = PlayerData.Instance.GetItemByResourceType(rt);
        // The old rows are destroyed and the list is emptied before any new row is added, so the
        // list holds only the new rows.
        foreach (ResourceRect e in _rectlist)
        {
            Destroy(e.gameObject);
        }
        _rectlist.Clear();
        foreach (ProtoItem e in itemlist)
        {
            // Each row is a copy of the Rect template added as the last child of the scroll
            // content.
            ResourceRect row = Rect.AddChildAsLastSibling(RectTrans.content);
            row.SetData(e);
            _rectlist.Add(row);
        }
        // Each row takes 235 units of height. For example, four items give a content height of
        // 940, and an empty list gives 0.
        RectTrans.content.sizeDelta = new Vector2(0, 235 * _rectlist.Count);
    }

    #endregion Event Callbacks
}
