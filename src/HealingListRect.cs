/*
 * Shows the hospital healing queue as a row of HealingCube items, with one countdown bar for the
 * whole queue. HospitalQueueUpdate runs from Start, from OnEnable and whenever PlayerData raises
 * HospitalQueueUpdate. It destroys the old cubes, builds one cube per queue entry, sums the
 * remaining and total seconds, and starts the CountDown coroutine. CountDown calls UpdateTime once
 * a second until the remaining total reaches zero. The speed-up button passes these same totals
 * and the first queue id to the item speed-up window.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming

public class HealingListRect : MonoBehaviour
{
    [SerializeField]
    protected HealingCube Cube;
    [SerializeField]
    protected Text EmptyTxt;
    [SerializeField]
    protected ScrollRect Scroll;
    [SerializeField]
    protected Slider Bar;
    [SerializeField]
    protected Text TimeTxt;
    [SerializeField]
    protected GameObject DownBox;
    [SerializeField]
    protected Button AccBtn;

    /// <summary>
    /// Seconds left for the whole queue: the first entry's remaining time plus the full time of
    /// every later entry. UpdateTime counts it down.
    /// </summary>
    private int _totletime;
    /// <summary>
    /// Full seconds of the whole queue, used as the bar's denominator. For example, a first entry
    /// with total 100 and 30 left, plus a second entry of 50, gives _totletime 80 and _alltime 150.
    /// </summary>
    private int _alltime;

    readonly List<HealingCube> _list = new List<HealingCube>();
    private Coroutine _cor;
    protected void OnEnable()
    {
        PlayerData.HospitalQueueUpdate += HospitalQueueUpdate;
        // Rebuilds and restarts the countdown that was stopped when the list was last hidden.
        if (_cor != null)
        {
            HospitalQueueUpdate();
        }
    }

    protected void OnDisable()
    {
        PlayerData.HospitalQueueUpdate -= HospitalQueueUpdate;
        // _cor is stopped here but not cleared, so OnEnable can still see that a countdown had
        // been running.
        if (_cor != null)
        {
            Utility.UtilityStopCoroutine(_cor);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Stops the player from dragging the progress bar; only UpdateTime sets its value.
        Bar.interactable = false;
        HospitalQueueUpdate();
        AccBtn.onClick.AddListener(OnAccClick);
    }

    private void OnAccClick()
    {

        ItemSpeedOpen speedOpen = new ItemSpeedOpen();
        speedOpen.TotalTime = _alltime;
        // Elapsed seconds, e.g. 150 - 80 = 70 for the numbers in the field example.
        speedOpen.CurrentTime = _alltime - _totletime;
        // With no cubes the queue id falls back to 0.
        speedOpen.QueueId = _list.Count > 0 ? _list[0].GetQueue().Id : 0;
        speedOpen.Queuetype = QueueType.CureSolider;
        speedOpen.Speedtype = SpeedType.WoundedSoldier;
        CODWindowManager.Instance.Open(UiViewEnum.ItemSpeedUpView, speedOpen, WindowLayer.Screen, WindowAni.DefaultOpen);
    }
    private void HospitalQueueUpdate()
    {
        foreach (var cube in _list)
        {
            Destroy(cube.gameObject);
        }
        _list.Clear();
        if (_cor != null)
        {
            Utility.UtilityStopCoroutine(_cor);
        }
        if (NoObjSingleton<PlayerData>.Instance.HospitalQueueData != null && NoObjSingleton<PlayerData>.Instance.HospitalQueueData.Count > 0)
        {
            EmptyTxt.gameObject.SetActive(false);
            DownBox.SetActive(true);
            foreach (ProtoArmsQueue queue in NoObjSingleton<PlayerData>.Instance.HospitalQueueData)
            {
                HealingCube o = Utility.AddChildAsLastSibling(Cube, Scroll.content);
                o.SetQueue(queue);
                _list.Add(o);
            }
            // Integer division adds one 202.7 row per five cubes: 4 cubes give 202.7, and 7 cubes
            // give 7/5 = 1, so 405.4.
            Scroll.content.sizeDelta = new Vector2(0, 202.7f * (1 + _list.Count / 5));

            _totletime = 0;
            _alltime = 0;
            if (_list.Count > 0)
            {
                _list[0].StartCountDown();
                _totletime = (int)NoObjSingleton<PlayerData>.Instance.HospitalQueueData[0].RemainCalculateTime;
                _alltime = (int)NoObjSingleton<PlayerData>.Instance.HospitalQueueData[0].TotalTime;
            }

            // Starts at 1 because entry 0 has already added its remaining time instead of its
            // total.
            for (int i = 1; i < NoObjSingleton<PlayerData>.Instance.HospitalQueueData.Count; i++)
            {
                _totletime += (int)NoObjSingleton<PlayerData>.Instance.HospitalQueueData[i].TotalTime;
                _alltime += (int)NoObjSingleton<PlayerData>.Instance.HospitalQueueData[i].TotalTime;
            }

            // The handle is kept so rebuilds, OnDisable and UpdateTime can stop this countdown.
            _cor = Utility.UtilityStartCoroutine(CountDown());
        }
        else
        {
            EmptyTxt.gameObject.SetActive(true);
            DownBox.SetActive(false);
        }
    }

    IEnumerator CountDown()
    {
        while (true)
        {
            UpdateTime();
            yield return new WaitForSeconds(1);
        }
    }

    void UpdateTime()
    {
        // The decrement comes before display, so the first text shown is one second below the
        // computed sum.
        _totletime--;
        TimeTxt.text = Utility.FormatTimeFromSeconds(_totletime);
        // Fraction elapsed, e.g. 150 total with 79 left puts the bar at 71/150, about 0.47.
        Bar.value = (_alltime - _totletime) / (float)_alltime;
        if (_totletime <= 0 && _cor != null)
        {
            Utility.UtilityStopCoroutine(_cor);
        }
    }
}
