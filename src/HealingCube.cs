/*
 * Displays one arms queue entry: its backlog count, the unit icon looked up in GdsArmsData and,
 * once StartCountDown is called, a progress bar that a coroutine started through Utility advances
 * once per second. SetQueue must run before StartCountDown, which reads the stored queue's
 * remaining and total times. The coroutine is stopped when the remaining count reaches zero, when
 * the countdown restarts and when the object is disabled.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using DG.Tweening;
using UFramework;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Tip;
using UnityEngine;
using UnityEngine.UI;


public class HealingCube : MonoBehaviour {
    

    
    [SerializeField]
    protected Image Img;
    [SerializeField]
    protected Text NumTxt;
    [SerializeField]
    protected Slider Bar;

    /// <summary>
    /// Queue set by SetQueue and read by StartCountDown and GetQueue.
    /// </summary>
    private ProtoArmsQueue _paq;

    private Coroutine _cor;
    /// <summary>
    /// Remaining time, decremented by one on each one-second tick.
    /// </summary>
    private int _total;
    /// <summary>
    /// The queue's total time, used as the denominator of the bar's fill.
    /// </summary>
    private int _all;

    private void OnDisable()
    {
        if (_cor != null)
        {
            Utility.UtilityStopCoroutine(_cor);
        }
    }

    public void SetQueue(ProtoArmsQueue paq)
    {
        _paq = paq;
        // The "n0" format adds group separators and no decimals, so 12345 shows as 12,345 under an
        // en-US culture.
        NumTxt.text = paq.BacklogCount.ToString("n0");

        var goData = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(paq.ArmyId);
        // If the army id has no data, the count is still updated but the previous sprite stays.
        if (goData == null)
        {
            return;
        }

        Img.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Soldier/" + goData.Icon);
    }

    public ProtoArmsQueue GetQueue()
    {
        return _paq;
    }

    public void StartCountDown()
    {
        Bar.gameObject.SetActive(true);
        Bar.interactable = false;
        _total = (int)_paq.RemainCalculateTime;
        _all = (int)_paq.TotalTime;
        // Stops any running countdown first, so a restart never leaves two coroutines ticking the
        // same bar.
        if (_cor != null)
        {
            Utility.UtilityStopCoroutine(_cor);
        }

        _cor = Utility.UtilityStartCoroutine(CountDown());

    }
    /// <summary>
    /// Loops forever; it ends only when UpdateTime, StartCountDown or OnDisable stops it.
    /// </summary>
    private IEnumerator CountDown() {

        while (true) {
            UpdateTime();
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Example: total 10 and remaining 5. The first tick makes remaining 4 and sets the bar to
    /// (10-4)/10 = 0.6; after four more ticks remaining is 0, the bar is 1 and the coroutine stops.
    /// </summary>
    private void UpdateTime()
    {
        _total--;
        Bar.value = (float) (_all - _total)/(float) _all;
        if (_total <= 0 && _cor!=null)
        {
            Utility.UtilityStopCoroutine(_cor);
        }
    }
}
