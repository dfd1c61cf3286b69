/*
 * Draws one grid cell for an inventory item and reports clicks on it. SetIndex stores the cell's
 * row and column; SetData shows the count, new badge, rarity colors, icon and a caption chosen by
 * the item's behavior, or hides the cell when given null. A click on a filled cell clears its new
 * flag, redraws it and raises the static ItemClick with row, column and item.
 */
using System;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Foundation = Assets.CustomAssets.Scripts.Foundation;
using Model = Assets.CustomAssets.Scripts.Model;
using Gds = Assets.CustomAssets.Scripts.Model.Gds;

public class ItemRect : MonoBehaviour
{
    [SerializeField]protected Image RareBoard;
    [SerializeField]protected Image RareTextBoard;
    [SerializeField]protected Image SelectImg;
    [SerializeField]protected Image NewImg;
    [SerializeField]protected Image GoodsImg;
    [SerializeField]protected Text NumText;
    [SerializeField]protected Text CountText;
    [SerializeField]protected Button Btn;
    [SerializeField]protected GameObject Box;

    /// <summary>
    /// Static and shared by every cell; listeners tell cells apart by the row and column passed.
    /// </summary>
    public static Action<int, int, ProtoItem> ItemClick;

    private int _line;
    private int _index;
    private ProtoItem _currentdata;

    void Start()
    {
        Btn.onClick.AddListener(OnBtnClick);
    }

    void OnBtnClick()
    {
        if (_currentdata == null) return;

        if (_currentdata.IsNew == 1)
        {
            // Clears the flag on the ProtoItem object itself, which BackPackView took straight
            // from PlayerData.ItemData, before raising the event, so listeners already see it
            // cleared.
            _currentdata.IsNew = 0;
            SetData(_currentdata);
        }

        Foundation.Common.Utility.SafePostEvent(ItemClick, _line, _index, _currentdata);
    }

    public void SetIndex(int line, int index)
    {
        _line = line;
        _index = index;
    }

    public void SetData(ProtoItem item)
    {
        _currentdata = item;
        if (_currentdata == null)
        {
            // Null is how ItemBar marks the unused cells in a short last row.
            Box.SetActive(false);
        }
        else
        {
            Box.SetActive(true);
            NumText.text = _currentdata.Count.ToString("n0");
            NewImg.gameObject.SetActive(_currentdata.IsNew == 1);
            var gdsitem = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(_currentdata.ItemId);
            // An item with no table entry shows only its count.
            if (gdsitem == null)
            {
                return;
            }

            RareBoard.color = Model.CODUtil.GetColorByRare(gdsitem.Rare);
            RareTextBoard.color = Model.CODUtil.GetColorByRare(gdsitem.Rare);

            if (!string.IsNullOrEmpty(gdsitem.Behavior))
            {
                // Behavior must be an exact ItemBehavior member name, or Enum.Parse throws.
                var behavior =
                    (Model.ItemBehavior)
                        Enum.Parse(typeof (Model.ItemBehavior), gdsitem.Behavior);
                switch (behavior)
                {
                    case Model.ItemBehavior.SpeedItem:
                        // Param2 of 1 means Param3 is a duration, formatted by SpeedTimeToString;
                        // otherwise Param3 is shown as a percentage.
                        if (gdsitem.Param2 == 1)
                        {
                            CountText.text = Model.CODUtil.SpeedTimeToString(gdsitem.Param3);
                        }
                        else
                        {
                            CountText.text = gdsitem.Param3 + "%";
                        }
                        break;
                    case Model.ItemBehavior.ResourceItem:
                        CountText.text = Model.CODUtil.ResourceCountToString(gdsitem.Param2);
                        break;
                    default:
                        CountText.text = string.Empty;
                        break;
                }
            }
            else
            {
                CountText.text = string.Empty;
            }

            // Icons load from Prefabs/UI/Items by the table's Icon name.
            GoodsImg.sprite = Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Items/" + gdsitem.Icon);
        }
    }

    public ProtoItem GetData()
    {
        return _currentdata;
    }

    public int GetIndex()
    {
        return _index;
    }

    public void SetSelect(bool value)
    {
        SelectImg.gameObject.SetActive(value);
    }
}
