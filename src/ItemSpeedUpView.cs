/*
 * Shows a countdown for one queue taken from ModelView.CurrentData and lets the player pick an
 * item to shorten it, then sends that choice to the server. Refresh calls ShowType, which rebuilds
 * the scrolling row of ItemRect entries, selects one through FillData and restarts a
 * once-per-second CountDown coroutine. FillData and SecondEvent both compute _dragMaxCount, the
 * most units worth spending on the remaining time, and the DragBar slider is pulled back to it
 * whenever it goes higher. Entry clicks arrive through a static ItemRect event that is subscribed
 * only while the window is enabled, and OnUseClick sends NotifySpeedQueue and then closes the
 * window.
 */
using Com.Albetro.Cod.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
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
using Assets.CustomAssets.Scripts.View.UiManager;

public class ItemSpeedUpView : Window<ItemSpeedUpModelView>
{
    [SerializeField]
    protected Button BackBtn;

    [SerializeField]
    protected Slider TimeBar;

    [SerializeField]
    protected Text TimeTxt;

    [SerializeField]
    protected ScrollRect Scroll;

    [SerializeField]
    protected Button RightBtn;

    [SerializeField]
    protected Button LeftBtn;

    [SerializeField]
    protected ItemRect Rec;

    [SerializeField]
    protected Text NameTxt;

    [SerializeField]
    protected Text DetailTxt;

    [SerializeField]
    protected Text StorageTxt;

    [SerializeField]
    protected Image StorageImg;

    [SerializeField]
    protected Slider DragBar;

    [SerializeField]
    protected Text PercentTxt;

    [SerializeField]
    protected Button JiaBtn;

    [SerializeField]
    protected Button JianBtn;

    [SerializeField]
    protected Button UseBtn;

    /// <summary>
    /// ItemRect instances built by ShowType, in display order; each entry's position equals the
    /// index passed to SetIndex, which ItemClick uses to find the entry to highlight.
    /// </summary>
    private readonly List<ItemRect> _currentlist = new List<ItemRect>();

    /// <summary>
    /// Handle of the running CountDown coroutine, stopped on close and before ShowType starts a new
    /// one, so a rebuild does not leave a second one ticking.
    /// </summary>
    private Coroutine _countEvent;

    /// <summary>
    /// Cap for the slider: remaining seconds divided by the item's Param3, or the
    /// TimeExchangeToGold result for the currency entry (ItemId 1), raised to 1 when it comes out
    /// at 0 or less.
    /// </summary>
    private int _dragMaxCount;

    private int _index = 0;

    private ProtoItem _currentSelectData;

    /// <summary>
    /// Any data change rebuilds the whole item row and resets the selection.
    /// </summary>
    protected override void Refresh(object dataChangedInfos = null)
    {
        ShowType();
    }

    protected void OnEnable()
    {
        // ItemClick is static on ItemRect, so unsubscribing in OnDisable keeps clicks from
        // reaching a hidden window.
        ItemRect.ItemClick += ItemClick;
    }

    protected void OnDisable()
    {
        ItemRect.ItemClick -= ItemClick;
    }

    private void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        RightBtn.onClick.AddListener(OnRightClick);
        LeftBtn.onClick.AddListener(OnLeftClick);
        JiaBtn.onClick.AddListener(OnJiaClick);
        JianBtn.onClick.AddListener(OnJianClick);
        UseBtn.onClick.AddListener(OnUseClick);
        StorageImg.gameObject.SetActive(false);
        DragBar.onValueChanged.AddListener(OnDragDrag);
    }

    private void OnBackClick()
    {
        // Stopping the coroutine first keeps it from advancing CurrentTime after the window has
        // closed.
        if (_countEvent != null)
        {
            Utility.UtilityStopCoroutine(_countEvent);
        }
        Close(WindowAni.CloseAniNone, null);
    }

    private void OnJiaClick()
    {
        DragBar.value = DragBar.value + 1;
    }

    private void OnJianClick()
    {
        DragBar.value = DragBar.value - 1;
    }

    private void OnLeftClick()
    {

    }

    private void OnRightClick()
    {

    }

    private void OnUseClick()
    {
        if (_currentSelectData == null)
        {
            return;
        }
        NotifySpeedQueue noti = new NotifySpeedQueue();
        noti.QueueId = ModelView.CurrentData.QueueId;
        noti.QueueType = (int)ModelView.CurrentData.Queuetype;
        noti.ItemId = _currentSelectData.Id;
        // ItemId 1 is the currency entry that ShowType builds from RechargeCurrency rather than a
        // stacked item, so the server is told to charge currency.
        if (_currentSelectData.ItemId == 1)
        {
            noti.IsUseCurrency = 1;
        }
        else
        {
            noti.IsUseCurrency = 0;
        }
        // The slider value is the number of units to spend; the slider is kept at or below
        // _dragMaxCount.
        noti.Num = (int)DragBar.value;
        NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifySpeedQueue, noti);
        OnBackClick();
    }

    private void ItemClick(int line, int index, ProtoItem pi)
    {
        // The old highlight is cleared before _index moves, so only one entry shows as selected.
        _currentlist[_index].SetSelect(false);
        _index = index;
        _currentlist[_index].SetSelect(true);
        FillData(pi);
    }


    private void ShowType()
    {
        TimeBar.maxValue = ModelView.CurrentData.TotalTime;
        TimeBar.minValue = 0;

        // Entries from an earlier rebuild are destroyed before new ones are added.
        foreach (ItemRect k in _currentlist)
        {
            Destroy(k.gameObject);
        }
        _currentlist.Clear();

        int index = 0;

        // Outside battle the row holds general items, then items of this queue's speed type, then
        // the currency entry; battle queues get only their own type.
        if (ModelView.CurrentData.Speedtype != SpeedType.Battle)
        {
            //通用
            List<ProtoItem> list = NoObjSingleton<PlayerData>.Instance.GetItemBySpeedType(SpeedType.Normal);
            list.Sort(ProtoItemSort);
            foreach (ProtoItem i in list)
            {
                ItemRect rec = Utility.AddChildAsLastSibling(Rec, Scroll.content);
                rec.SetData(i);
                rec.SetIndex(0, index);
                index++;
                _currentlist.Add(rec);
            }

            list = NoObjSingleton<PlayerData>.Instance.GetItemBySpeedType(ModelView.CurrentData.Speedtype);
            list.Sort(ProtoItemSort);
            foreach (ProtoItem i in list)
            {
                ItemRect rec = Utility.AddChildAsLastSibling(Rec, Scroll.content);
                rec.SetData(i);
                rec.SetIndex(0, index);
                index++;
                _currentlist.Add(rec);
            }

            //钻石
            ItemRect recgold = Utility.AddChildAsLastSibling(Rec, Scroll.content);
            // A synthetic entry whose Count is the player's RechargeCurrency; its Id is left
            // unset.
            ProtoItem pi = new ProtoItem();
            pi.ItemId = 1;
            pi.Count = NoObjSingleton<PlayerData>.Instance.RechargeCurrency;
            recgold.SetData(pi);
            recgold.SetIndex(0, index);
            index++;
            _currentlist.Add(recgold);
        }
        else
        {
            List<ProtoItem> list = NoObjSingleton<PlayerData>.Instance.GetItemBySpeedType(ModelView.CurrentData.Speedtype);
            list.Sort(ProtoItemSort);
            foreach (ProtoItem i in list)
            {
                ItemRect rec = Utility.AddChildAsLastSibling(Rec, Scroll.content);
                rec.SetData(i);
                rec.SetIndex(0, index);
                index++;
                _currentlist.Add(rec);
            }
        }

        // Each entry takes 240 units of width, e.g. 5 entries give a content width of 1200.
        Scroll.content.sizeDelta = new Vector2(_currentlist.Count * 240, 0);

        // With no entries, FillData(null) clears the labels and disables the use button.
        if (_currentlist.Count <= 0)
        {
            FillData(null);
        }
        else if (_currentlist.Count == 1)
        {
            _index = 0;
            _currentlist[0].SetSelect(true);
            FillData(_currentlist[0].GetData());
        }
        else
        {
            // Remaining seconds, clamped at 0 once CurrentTime has passed TotalTime.
            int surplus = ModelView.CurrentData.TotalTime - ModelView.CurrentData.CurrentTime;
            if (surplus < 0)
            {
                surplus = 0;
            }
            int currentindex = 0;
            int surplus2 = 0;
            for (int k = 0; k < _currentlist.Count; k++)
            {
                UFramework.Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(_currentlist[k].GetData().ItemId);
                // The currency entry has no Param3 time value, so it is skipped here.
                if (item.Id == 1)
                {
                    continue;
                }
                if (item.Param3 <= surplus)
                {
                    int total = surplus / item.Param3;
                    if (total < surplus2)
                    {
                        currentindex = _currentlist[k].GetIndex();
                    }
                }
            }
            _index = currentindex;
            _currentlist[currentindex].SetSelect(true);
            FillData(_currentlist[currentindex].GetData());
        }

        if (_countEvent != null)
        {
            Utility.UtilityStopCoroutine(_countEvent);
        }
        // The countdown starts only after the first selection, so SecondEvent has its data.
        _countEvent = Utility.UtilityStartCoroutine(CountDown());
    }

    /// <summary>
    /// Orders entries by ascending ItemId; items with equal ItemId compare as 0.
    /// </summary>
    private int ProtoItemSort(ProtoItem a, ProtoItem b)
    {
        if (a.ItemId > b.ItemId)
        {
            return 1;
        }
        else if (a.ItemId < b.ItemId)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    private IEnumerator CountDown()
    {
        while (true)
        {
            // Ticks are skipped while no coroutine handle is stored.
            if (_countEvent != null)
            {
                SecondEvent();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Advances the local copy of elapsed time by one second, redraws the bar and text, and
    /// recomputes the slider cap as the remaining time shrinks.
    /// </summary>
    private void SecondEvent()
    {
        ModelView.CurrentData.CurrentTime++;
        TimeBar.value = ModelView.CurrentData.CurrentTime;
        int surplus = ModelView.CurrentData.TotalTime - ModelView.CurrentData.CurrentTime;
        TimeTxt.text = Utility.FormatTimeFromSeconds(surplus);
        // When the queue finishes, the window closes and nothing further is computed.
        if (ModelView.CurrentData.CurrentTime >= ModelView.CurrentData.TotalTime)
        {
            OnBackClick();
            return;
        }
        if (_currentSelectData == null)
        {
            return;
        }
        if (_currentSelectData.ItemId == 1)
        {
            _dragMaxCount = NoObjSingleton<PlayerData>.Instance.TimeExchangeToGold(ModelView.CurrentData.Speedtype, surplus);
        }
        else
        {
            UFramework.Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(_currentSelectData.ItemId);
            _dragMaxCount = surplus / item.Param3;
        }
        if(_dragMaxCount <= 0)
        {
            _dragMaxCount = 1;
        }
        // Pulls the slider down if the cap fell below the current choice, e.g. 3 units chosen when
        // only 2 are still needed.
        if (DragBar.value > _dragMaxCount)
        {
            DragBar.value = _dragMaxCount;
        }
    }

    /// <summary>
    /// Shows the name and description of the selected entry and configures the slider; null clears
    /// everything and disables the use button.
    /// </summary>
    private void FillData(ProtoItem pi)
    {
        _currentSelectData = pi;
        if (_currentSelectData == null)
        {
            NameTxt.text = string.Empty;
            DetailTxt.text = string.Empty;
            PercentTxt.text = string.Empty;
            StorageTxt.text = string.Empty;
            DragBar.gameObject.SetActive(false);
            JianBtn.gameObject.SetActive(false);
            JiaBtn.gameObject.SetActive(false);
            UseBtn.interactable = false;
            return;
        }
        UseBtn.interactable = true;
        UFramework.Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(pi.ItemId);
        NameTxt.text = LangUtil.GetString(item.Name);
        DetailTxt.text = LangUtil.GetString(item.Descript);
        // Items with Param2 of 2 are used one at a time: the slider is pinned to 1 when any are
        // owned, else to 0.
        if (item.Param2 == 2)
        {
            DragBar.maxValue = pi.Count > 0 ? 1 : 0;
            DragBar.minValue = pi.Count > 0 ? 1 : 0;
            DragBar.value = pi.Count > 0 ? 1 : 0;
            PercentTxt.text = "<color=#ff7800>" + DragBar.value + "/</color>" + pi.Count;
            StorageTxt.text = string.Empty;
        }
        else
        {
            DragBar.gameObject.SetActive(true);
            JianBtn.gameObject.SetActive(true);
            JiaBtn.gameObject.SetActive(true);
            // Range is 1 to the owned count; setting value below clamps the cap into it, e.g. cap
            // 12 with 5 owned gives 5.
            DragBar.maxValue = pi.Count;
            DragBar.minValue = 1;
            int surplus = ModelView.CurrentData.TotalTime - ModelView.CurrentData.CurrentTime;
            if (_currentSelectData.ItemId == 1)
            {
                _dragMaxCount = NoObjSingleton<PlayerData>.Instance.TimeExchangeToGold(ModelView.CurrentData.Speedtype, surplus);
            }
            else
            {
                // E.g. 3600 seconds left and Param3 of 300 gives 12 units; with under 300 seconds
                // left this is 0 and is raised to 1.
                _dragMaxCount = surplus / item.Param3;
            }
            if (_dragMaxCount <= 0)
            {
                _dragMaxCount = 1;
            }
            DragBar.value = _dragMaxCount;
            // Called directly because a Unity Slider fires onValueChanged only when the value
            // actually changes, and the labels must still refresh.
            OnDragDrag(DragBar.value);
        }
    }

    /// <summary>
    /// Updates the "chosen/owned" label and the time the chosen amount buys, then pulls the slider
    /// back to _dragMaxCount if dragged past it.
    /// </summary>
    private void OnDragDrag(float arg0)
    {
        if (_currentSelectData != null)
        {
            PercentTxt.text = "<color=#ff7800>" + arg0 + "/</color>" + _currentSelectData.Count;
        }
        else
        {
            PercentTxt.text = "0/0";
        }
        if(_currentSelectData.ItemId == 1)
        {
            StorageTxt.text = Utility.FormatTimeFromSeconds(ModelView.CurrentData.TotalTime - ModelView.CurrentData.CurrentTime);
        }
        else
        {
            UFramework.Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(_currentSelectData.ItemId);
            // Time gained is Param3 per unit, e.g. 300 × 4 = 1200 seconds.
            StorageTxt.text = Utility.FormatTimeFromSeconds(item.Param3 * (int)arg0);
        }
        if (arg0 > _dragMaxCount)
        {
            DragBar.value = _dragMaxCount;
        }
    }
}
