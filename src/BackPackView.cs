/*
 * Shows the player's inventory as a scrolling grid of six-item rows, with tab toggles for all
 * items, recently gained items and four table labels, plus one shared detail panel. ShowType
 * rebuilds every row from PlayerData.ItemData for the chosen tab, and PlayerData.ItemUpdate reruns
 * it for the tab stored in _currenttype. Clicking a cell raises ItemRect.ItemClick, and ItemClick
 * then moves the detail panel in sibling order to just below that cell's row, opens or closes it,
 * and resizes the scroll content. UpdateNew lights the new-item markers on each tab from the IsNew
 * flags; it runs at Start and whenever the detail panel opens.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;
using Foundation = Assets.CustomAssets.Scripts.Foundation;
using Gds = Assets.CustomAssets.Scripts.Model.Gds;
using Utils = Assets.CustomAssets.Scripts.Foundation.Utils;

public class BackPackView : Window<Assets.CustomAssets.Scripts.ModelView.Ui.BackPackModelView>
{
    [SerializeField]protected Button BackBtn;
    [SerializeField]protected ScrollRect BagScroll;
    [SerializeField]protected ItemDetailRect Detail;
    [SerializeField]protected ItemBar Bar;
    [SerializeField]protected Text TipsTxt;

    [SerializeField]protected Toggle AllTog;
    [SerializeField]protected Toggle NewGetTog;
    [SerializeField]protected Toggle ItemTog;
    [SerializeField]protected Toggle EquipTog;
    [SerializeField]protected Toggle CaiLiaoTog;
    [SerializeField]protected Toggle EventTog;

    [SerializeField]protected ItemToggle AllTogForNew;
    [SerializeField]protected ItemToggle NewGetTogForNew;
    [SerializeField]protected ItemToggle ItemTogForNew;
    [SerializeField]protected ItemToggle EquipTogForNew;
    [SerializeField]protected ItemToggle CaiLiaoTogForNew;
    [SerializeField]protected ItemToggle EventTogForNew;

    /// <summary>
    /// Maps row index to the row built for it; ItemClick looks rows up by the clicked cell's line,
    /// so the keys run from 0 to the row count minus one.
    /// </summary>
    private readonly Dictionary<int, ItemBar> _bardic = new Dictionary<int, ItemBar>();
    private int _maxLine;
    /// <summary>
    /// Row and column of the last clicked cell, used to deselect it and to detect a second click on
    /// the same cell.
    /// </summary>
    private int _currentselectline;
    private int _currentselectindex;
    /// <summary>
    /// Content height for the rows alone, 272 per row; ItemClick adds the detail panel's height on
    /// top of it.
    /// </summary>
    private float _currentBagHeight;
    private int _currenttype;

    /// <summary>
    /// Left empty: the view reads PlayerData itself and rebuilds through ShowType.
    /// </summary>
    protected override void Refresh(object dataChangedInfos = null)
    {
    }

    protected void OnEnable()
    {
        // Both events are static, so they are removed in OnDisable to keep a hidden window from
        // handling clicks or rebuilding.
        ItemRect.ItemClick += ItemClick;
        PlayerData.ItemUpdate += ItemUpdate;
    }

    protected void OnDisable()
    {
        ItemRect.ItemClick -= ItemClick;
        PlayerData.ItemUpdate -= ItemUpdate;
    }

    void ItemUpdate()
    {
        // Rebuilds the tab shown last, which also hides the detail panel.
        ShowType(_currenttype);
    }

    void Start()
    {
        AllTog.onValueChanged.AddListener(OnToggleChange);
        NewGetTog.onValueChanged.AddListener(OnToggleChange);
        ItemTog.onValueChanged.AddListener(OnToggleChange);
        EquipTog.onValueChanged.AddListener(OnToggleChange);
        CaiLiaoTog.onValueChanged.AddListener(OnToggleChange);
        EventTog.onValueChanged.AddListener(OnToggleChange);
        BackBtn.onClick.AddListener(OnBackClick);

        // Builds the all-items tab (type 0) before any toggle fires.
        ShowType();
        UpdateNew();
    }

    void OnBackClick()
    {
        Close(Foundation.UI.WindowAni.CloseAniNone);
    }

    void OnToggleChange(bool value)
    {
        // Every toggle shares this handler; the off notification is ignored, so a tab switch
        // builds the grid from the toggle that turned on.
        if (!value) return;

        // -1 and 0 are this view's own codes for newly gained items and all items; the other tabs
        // pass the ItemType value that ShowType matches against a table label.
        if (AllTog.isOn) ShowType(0);
        if (NewGetTog.isOn) ShowType(-1);
        if (ItemTog.isOn) ShowType((int)ItemType.ItemProp);
        if (EquipTog.isOn) ShowType((int)ItemType.Equipment);
        if (CaiLiaoTog.isOn) ShowType((int)ItemType.Preciousstuff);
        if (EventTog.isOn) ShowType((int)ItemType.Task);
    }

    private void ShowType(int type = 0)
    {
        _currenttype = type;

        // Old rows are destroyed and the dictionary cleared before rebuilding, so the row keys
        // restart at 0 and match the line numbers given to the new bars.
        foreach (var v in _bardic)
        {
            Destroy(v.Value.gameObject);
        }
        _bardic.Clear();
        Detail.gameObject.SetActive(false);
        List<ProtoItem> items = new List<ProtoItem>();

        switch (type)
        {
            // The newly gained tab keeps items whose GainTime passes CheckItemGainTime, whether or
            // not they have a table entry.
            case -1:
                if (NoObjSingleton<PlayerData>.Instance.ItemData != null)
                {
                    for (int i = 0; i < NoObjSingleton<PlayerData>.Instance.ItemData.Count; i++)
                    {
                        ProtoItem pi = NoObjSingleton<PlayerData>.Instance.ItemData[i];
                        if (CheckItemGainTime(pi))
                        {
                            items.Add(pi);
                        }
                    }
                }
                break;
            case 0:
                if (NoObjSingleton<PlayerData>.Instance.ItemData != null)
                {
                    foreach (var v in NoObjSingleton<PlayerData>.Instance.ItemData)
                    {
                        items.Add(v);
                    }
                }

                break;
            // Each category tab keeps items whose table entry has the matching Label, 1 to 4;
            // items without an entry appear only in the all and newly gained tabs.
            case (int)ItemType.ItemProp:
                if (NoObjSingleton<PlayerData>.Instance.ItemData != null)
                {
                    foreach (var v in NoObjSingleton<PlayerData>.Instance.ItemData)
                    {
                        var gds = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(v.ItemId);

                        if (gds != null && gds.Label == 1)
                        {
                            items.Add(v);
                        }
                    }
                }
                break;
            case (int)ItemType.Equipment:
                if (NoObjSingleton<PlayerData>.Instance.ItemData != null)
                {
                    foreach (var v in NoObjSingleton<PlayerData>.Instance.ItemData)
                    {
                        var gds = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(v.ItemId);
                        if (gds != null && gds.Label == 2)
                        {
                            items.Add(v);
                        }
                    }
                }
                break;
            case (int)ItemType.Preciousstuff:
                if (NoObjSingleton<PlayerData>.Instance.ItemData != null)
                {
                    foreach (var v in NoObjSingleton<PlayerData>.Instance.ItemData)
                    {
                        var gds = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(v.ItemId);
                        if (gds != null && gds.Label == 3)
                        {
                            items.Add(v);
                        }
                    }
                }
                break;
            case (int)ItemType.Task:
                if (NoObjSingleton<PlayerData>.Instance.ItemData != null)
                {
                    foreach (var v in NoObjSingleton<PlayerData>.Instance.ItemData)
                    {
                        var gds = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(v.ItemId);
                        if (gds != null && gds.Label == 4)
                        {
                            items.Add(v);
                        }
                    }
                }
                break;

        }

        // ProtoSort places items with no table entry after those that have one.
        items.Sort(ProtoSort);
        // An empty result shows a tip instead of rows, with one text for the newly gained tab, one
        // for the all tab and one shared by every category tab.
        if (items.Count <= 0)
        {
            TipsTxt.gameObject.SetActive(true);
            switch (type)
            {
                case -1:
                    TipsTxt.text = Utils.LangUtil.GetString("UI_Bag_Text_Empty2");
                    break;
                case 0:
                    TipsTxt.text = Utils.LangUtil.GetString("UI_Bag_Text_Empty1");
                    break;
                default:
                    TipsTxt.text = Utils.LangUtil.GetString("UI_Bag_Text_Empty3");
                    break;
            }
        }
        else
        {
            TipsTxt.gameObject.SetActive(false);
            int datacount = items.Count;
            // Six cells per row: 14 items give CeilToInt(14/6f) = 3 rows holding 6, 6 and 2 items,
            // and ItemBar.SetDatas blanks the last four cells.
            int bancount = Mathf.CeilToInt(datacount / 6f);
            for (int i = 0; i < bancount; i++)
            {
                List<ProtoItem> ids = new List<ProtoItem>();
                for (int j = i * 6; j < (i + 1) * 6; j++)
                {
                    if (j < items.Count)
                        ids.Add(items[j]);
                }
                // Each row is a copy of the Bar template appended to the scroll content, so rows
                // appear in line order.
                var bar = Utility.AddChildAsLastSibling(Bar, BagScroll.content);
                bar.SetLine(i);
                bar.SetDatas(ids);
                _bardic.Add(i, bar);
            }
        }

        _maxLine = _bardic.Count;
        // With 3 rows the content is 816 high; an empty tab sets it to 0.
        _currentBagHeight = 272f * _maxLine;
        BagScroll.content.sizeDelta = new Vector2(0f, _currentBagHeight);
    }


    /// <summary>
    /// An item counts as newly gained when the server time divided by 1000, minus its GainTime, is
    /// under 86400. With GainTime 50000 and server time 100000000, the offset is 50000 and the
    /// check passes. A GainTime ahead of the server time gives a negative offset and also passes.
    /// </summary>
    bool CheckItemGainTime(ProtoItem pi)
    {
        int outofdate = 86400;
        int offset = (int)(Utility.GetServerTime() / 1000d) - (int) pi.GainTime;
        if (offset < outofdate) return true;
        return false;
    }

    /// <summary>
    /// Comparer for List.Sort: higher table Sort values come first, so Sort 5 goes before Sort 3.
    /// Equal values return 0, and List.Sort does not keep their earlier order.
    /// </summary>
    int ProtoSort(ProtoItem a, ProtoItem b)
    {
        var gdsA = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(a.ItemId);
        var gdsB = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(b.ItemId);
        if (gdsA == null || gdsB == null) return (gdsA == null ? 1 : 0) - (gdsB == null ? 1 : 0);

        if (gdsA.Sort > gdsB.Sort) return -1;
        if (gdsA.Sort < gdsB.Sort) return 1;
        return 0;
    }

    void ItemClick(int line, int index, ProtoItem data)
    {
        for (int i = _maxLine - 1; i >= 0; i--)
        {
            if (i < line)
            {
                _bardic[i].transform.SetSiblingIndex(i);
            }
            else if (i == line)
            {
                _bardic[i].transform.SetSiblingIndex(i);

                // A second click on the same cell while the panel is open closes it. Any other
                // click opens it with the new data and refreshes the tab markers, because the cell
                // cleared its IsNew flag before raising the event.
                if (_currentselectindex == index && _currentselectline == line && Detail.gameObject.active)
                {
                    Detail.gameObject.SetActive(false);
                }
                else
                {
                    Detail.gameObject.SetActive(true);
                    Detail.SetData(data);
                    UpdateNew();
                }

                Detail.transform.SetSiblingIndex(i + 1);
            }
            else if (i > line)
            {
                _bardic[i].transform.SetSiblingIndex(i + 1);
            }
        }
        // ContainsKey guards the previous selection, whose row may be gone after a rebuild with
        // fewer rows.
        if (_bardic.ContainsKey(_currentselectline))
            _bardic[_currentselectline].GetItemByIndex(_currentselectindex).SetSelect(false);

        if (Detail.gameObject.active)
        {
            // 390.5 is added for the open detail panel so the scroll range covers it.
            BagScroll.content.sizeDelta = new Vector2(0f, _currentBagHeight + 390.5f);
            _bardic[line].GetItemByIndex(index).SetSelect(true);
        }
        else
        {
            BagScroll.content.sizeDelta = new Vector2(0f, _currentBagHeight);
            _bardic[line].GetItemByIndex(index).SetSelect(false);
        }

        // Stored after the deselect above, so the next click compares against this cell.
        _currentselectindex = index;
        _currentselectline = line;
    }

    void UpdateNew()
    {
        // Keys -1 to 4 are seeded false so every tab marker is reset on each call, not only those
        // with new items.
        Dictionary<int, bool> dic = new Dictionary<int, bool>();
        dic.Add(-1, false);
        dic.Add(0, false);
        dic.Add(1, false);
        dic.Add(2, false);
        dic.Add(3, false);
        dic.Add(4, false);

        if (NoObjSingleton<PlayerData>.Instance.ItemData != null)
        {
            foreach (var v in NoObjSingleton<PlayerData>.Instance.ItemData)
            {
                var gds = Singleton<Gds.GdsManager>.Instance.GetGds<Gds.GdsItem>().GetItemById(v.ItemId);

                // Only items with a table entry and IsNew set mark their label's tab and the all
                // tab; the newly gained tab is marked only when such an item also passes
                // CheckItemGainTime.
                if (gds != null && v.IsNew == 1)
                {
                    if (dic.ContainsKey(gds.Label))
                    {
                        dic[gds.Label] = true;
                    }
                    else
                    {
                        // Labels outside 1 to 4 are added here but match no case below, so such
                        // items light only the all tab.
                        dic.Add(gds.Label, true);
                    }

                    dic[0] = true;

                    if (CheckItemGainTime(v))
                    {
                        dic[-1] = true;
                    }
                }
                
            }
        }

        foreach (var v in dic)
        {
            switch (v.Key)
            {
                case -1:
                    NewGetTogForNew.SetNew(v.Value);
                    break;
                case 0:
                    AllTogForNew.SetNew(v.Value);
                    break;
                case 1:
                    ItemTogForNew.SetNew(v.Value);
                    break;
                case 2:
                    EquipTogForNew.SetNew(v.Value);
                    break;
                case 3:
                    CaiLiaoTogForNew.SetNew(v.Value);
                    break;
                case 4:
                    EventTogForNew.SetNew(v.Value);
                    break;
            }
        }
    }
}
