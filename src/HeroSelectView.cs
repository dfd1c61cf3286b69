/*
 * Lists the player's heroes as cards in a scroll view, filtered by arms type and sorted by a
 * dropdown choice. Start wires the toggles, back button and dropdown, then builds the first list.
 * A filter change refills _currentHeroList from PlayerData through ShowType, while a sort change
 * reuses the current list. Both go through UpdateHero, which sorts with SortPh, and then ShowHero
 * destroys the old cards and creates one card per hero. _currentShowType and _currentSortIndex are
 * the state that ShowType and SortPh read.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf.Collections;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

//
//这个cs文件是GenCs工具根据UI资源自动生成的。
//2018/1/26 21:21:39
//
public class HeroSelectView : Window<HeroSelectModelView>
{

    #region 自动绑定

    [SerializeField]
    protected Toggle AllTog;
    [SerializeField]
    protected Toggle MachineTog;
    [SerializeField]
    protected Toggle PlaneTog;
    [SerializeField]
    protected Toggle HumanTog;
    [SerializeField]
    protected Toggle TankTog;
    [SerializeField]
    protected Button BackBtn;
    [SerializeField]
    protected Dropdown SortDropDown;
    [SerializeField]
    protected HeroCard Card;
    [SerializeField]
    protected ScrollRect Scroll;

    #endregion

    /// <summary>
    /// wind Refresh
    /// </summary>
    /// <param name="dataChangedInfos"></param>
    protected override void Refresh(object dataChangedInfos = null)
    {

    }

    /// <summary>
    /// Cards created by the last ShowHero call, kept so the next rebuild can destroy them.
    /// </summary>
    private readonly List<HeroCard> _cardlist = new List<HeroCard>();
    private ArmsType _currentShowType;
    /// <summary>
    /// Dropdown index read by SortPh; it stays 0 until the dropdown first changes.
    /// </summary>
    private int _currentSortIndex;
    /// <summary>
    /// Heroes that pass the current filter; ShowType refills it and each sort reorders it in place.
    /// </summary>
    readonly List<ProtoHero> _currentHeroList = new List<ProtoHero>();

    private void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        AllTog.onValueChanged.AddListener(OnAllTogChange);
        MachineTog.onValueChanged.AddListener(OnAllTogChange);
        PlaneTog.onValueChanged.AddListener(OnAllTogChange);
        HumanTog.onValueChanged.AddListener(OnAllTogChange);
        TankTog.onValueChanged.AddListener(OnAllTogChange);
        SortDropDown.onValueChanged.AddListener(OnSortValueChange);
        // Builds the first list from whichever toggle is on at start.
        OnAllTogChange(true);
    }

    private void OnBackClick()
    {
        Close();
    }

    private void OnAllTogChange(bool value)
    {
        // Toggles also report being switched off, and only the switch-on event triggers a rebuild.
        if (!value) return;
        if (AllTog.isOn)
        {
            ShowType(ArmsType.All);
        }
        if (MachineTog.isOn)
        {
            ShowType(ArmsType.Machine);
        }
        if (PlaneTog.isOn)
        {
            ShowType(ArmsType.Plane);
        }
        if (HumanTog.isOn)
        {
            ShowType(ArmsType.Soldier);
        }
        // If more than one toggle is on, each one runs ShowType in turn, and the last match in
        // this order decides the list.
        if (TankTog.isOn)
        {
            ShowType(ArmsType.Tank);
        }
    }

    private void ShowType(ArmsType value)
    {
        _currentShowType = value;
        RepeatedField<ProtoHero> heros = PlayerData.Instance.HeroData;
        _currentHeroList.Clear();
        foreach (ProtoHero hero in heros)
        {
            HeroList heroCfg = GdsManager.Instance.GetGds<GdsHeroList>().GetItemById(hero.TypeId);
            // Heroes with no config entry are dropped, even under All.
            if (heroCfg == null) continue;
            if (_currentShowType == ArmsType.All || heroCfg.ArmsType == (int)_currentShowType)
            {
                _currentHeroList.Add(hero);
            }

        }
        UpdateHero();
    }

    private void OnSortValueChange(int value)
    {
        _currentSortIndex = value;
        UpdateHero();
    }

    private void UpdateHero()
    {
        _currentHeroList.Sort(SortPh);
        ShowHero();
    }

    /// <summary>
    /// Sorts in descending order, and -1 puts a first. Case 0 compares Level, case 1 the config
    /// StarMin and case 2 Rank. Ties, and any other index, fall back to the config Sort value, also
    /// descending. For example, with index 0 and levels 5 and 3 it returns -1, so the level-5 hero
    /// comes first.
    /// </summary>
    private int SortPh(ProtoHero a, ProtoHero b)
    {
        // A null a sorts before a non-null b, and two nulls count as equal.
        if (a == null)
        {
            if (b == null)
                return 0;
            else
                return -1;
        }
        switch (_currentSortIndex)
        {
            case 0:
                if (a.Level > b.Level)
                {
                    return -1;
                }
                if (a.Level < b.Level)
                {
                    return 1;
                }
                break;
            case 1:
                HeroList a1 = GdsManager.Instance.GetGds<GdsHeroList>().GetItemById(a.TypeId);
                HeroList b1 = GdsManager.Instance.GetGds<GdsHeroList>().GetItemById(b.TypeId);
                if (a1.StarMin > b1.StarMin)
                {
                    return -1;
                }
                if (a1.StarMin < b1.StarMin)
                {
                    return 1;
                }
                break;
            case 2:
                if (a.Rank > b.Rank)
                {
                    return -1;
                }
                if (a.Rank < b.Rank)
                {
                    return 1;
                }
                break;
        }
        HeroList a2 = GdsManager.Instance.GetGds<GdsHeroList>().GetItemById(a.TypeId);
        HeroList b2 = GdsManager.Instance.GetGds<GdsHeroList>().GetItemById(b.TypeId);
        if (a2.Sort > b2.Sort)
        {
            return -1;
        }
        if (a2.Sort < b2.Sort)
        {
            return 1;
        }
        return 0;
    }

    private void ShowHero()
    {

        foreach (HeroCard card in _cardlist)
        {
            Destroy(card.gameObject);
        }
        _cardlist.Clear();
        foreach (ProtoHero hero in _currentHeroList)
        {
            // Each card is a copy of the Card template.
            HeroCard card = Instantiate(Card);
            card.transform.SetParent(Scroll.content);
            // SetParent keeps the world transform by default, so the local scale is reset to one.
            card.transform.localScale = Vector3.one;
            card.SetData(hero);
            _cardlist.Add(card);
        }

        // The height is 463 times one plus the count divided by five, using integer division. So 4
        // cards give 463, 5 or 7 cards give 926, and an empty list still gets 463.
        Scroll.content.sizeDelta = new Vector2(0, 463 * (1 + _cardlist.Count / 5));
    }
}
