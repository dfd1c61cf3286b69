/*
 * Shows the soldiers selected for healing and what healing them costs. HospitalView calls SetList
 * with its selection list. SetList builds one SelectedCube per entry and sums the heal time plus
 * can, steel and oil costs from each soldier type's data. It fills the three resource boxes and
 * the time text, then prices the missing resources and the time in gold for the instant option.
 * The two buttons send the stored list to the server as a cure request, with IsGold 0 for a normal
 * heal and 1 for gold.
 */
using System.Collections.Generic;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;
using UnityEngine.UI;

public class SelectListRect : MonoBehaviour
{
    [SerializeField]
    protected ScrollRect Scroll;
    [SerializeField]
    protected SelectedCube Cube;
    [SerializeField]
    protected SelectedDragCube DragCube;

    [SerializeField]
    protected SelectResourceBox CanBox;
    [SerializeField]
    protected SelectResourceBox SteelBox;
    [SerializeField]
    protected SelectResourceBox OilBox;
    [SerializeField]
    protected Text TimeTxt;
    [SerializeField]
    protected Text GoldNum;

    readonly List<SelectedCube> _cubelist = new List<SelectedCube>();
    /// <summary>
    /// Holds the list reference passed to SetList, so SendHeal sends whatever that list contains at
    /// click time.
    /// </summary>
    private List<ProtoArmsInfo> _list;
    [SerializeField]
    protected Button NowBtn;
    [SerializeField]
    protected Button HealBtn;

    void Awake()
    {
        // Each box gets its type here, so SetValue, called from SetList, compares against the
        // right stock.
        CanBox.SetResourceType(ResourceType.Can);
        SteelBox.SetResourceType(ResourceType.Steel);
        OilBox.SetResourceType(ResourceType.Oil);
    }

    void Start()
    {
        HealBtn.onClick.AddListener(OnHealClick);
        NowBtn.onClick.AddListener(OnNowClick);
    }

    private void OnHealClick()
    {
        SendHeal(0);
    }

    private void OnNowClick()
    {
        SendHeal(1);
    }

    private void SendHeal(int isgold)
    {
        NotifyCureSoldierApply app = new NotifyCureSoldierApply();
        foreach (var info in _list)
        {
            app.ArmsInfo.Add(info);
        }
        app.IsGold = isgold;
        NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifyCureSoldierApply, app);
    }
    public void SetList(List<ProtoArmsInfo> list)
    {
        _list = list;
        foreach (var cube in _cubelist)
        {
            Destroy(cube.gameObject);
        }
        _cubelist.Clear();
        foreach (var info in _list)
        {
            SelectedCube o = Utility.AddChildAsLastSibling(Cube, Scroll.content);
            o.SetData(info);
            _cubelist.Add(o);
        }
        // Grows one 178.75 row per five cubes, e.g. 6 cubes give 6/5 = 1, so 357.5.
        Scroll.content.sizeDelta = new Vector2(0, 178.75f * (1 + _cubelist.Count / 5));

        int needoil = 0;
        int needcan = 0;
        int needsteel = 0;

        int needtime = 0;
        foreach (var info in _list)
        {
            var data = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(info.ArmsId);
            // Soldier types with no data add neither time nor cost, though their cube is still
            // shown.
            if (data == null)
            {
                continue;
            }
            // For example, HealTime 10 and Count 5 add 50 seconds.
            needtime += data.HealTime * info.Count;
            // HealConsumeValue and HealConsumeCount are read in parallel. Codes 1, 2 and 3 add to
            // can, steel and oil; other codes are ignored.
            for (int i = 0; i < data.HealConsumeValue.Count; i++)
            {
                switch (data.HealConsumeValue[i])
                {
                    case 1:
                        needcan += data.HealConsumeCount[i] * info.Count;
                        break;
                    case 2:
                        needsteel += data.HealConsumeCount[i] * info.Count;
                        break;
                    case 3:
                        needoil += data.HealConsumeCount[i] * info.Count;
                        break;
                }
            }
        }

        OilBox.gameObject.SetActive(needoil > 0);
        OilBox.SetValue(needoil);
        SteelBox.gameObject.SetActive(needsteel > 0);
        SteelBox.SetValue(needsteel);
        CanBox.gameObject.SetActive(needcan > 0);
        CanBox.SetValue(needcan);
        TimeTxt.text = Utility.FormatTimeFromSeconds(needtime);

        // Only the shortfall over current stock is paid in gold. Needing 500 oil with 300 held
        // leaves 200, and holding more leaves 0.
        needoil = needoil - NoObjSingleton<PlayerData>.Instance.Oil;
        needoil = needoil < 0 ? 0 : needoil;
        needcan = needcan - NoObjSingleton<PlayerData>.Instance.Can;
        needcan = needcan < 0 ? 0 : needcan;
        needsteel = needsteel - NoObjSingleton<PlayerData>.Instance.Steel;
        needsteel = needsteel < 0 ? 0 : needsteel;
        int gold = NoObjSingleton<PlayerData>.Instance.ResourceExchangeToGold(needcan, needsteel, needoil, 0);
        gold += NoObjSingleton<PlayerData>.Instance.TimeExchangeToGold(8, needtime);

        GoldNum.text = gold.ToString("n0");
    }


}
