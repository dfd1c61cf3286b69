using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One kind of wounded soldier in the hospital: a slider picks how many of them to heal, and the
/// add button raises AddSoldierList with a new entry of that kind and count.
/// </summary>
public class WaitDetailBar : MonoBehaviour
{
    public static Action<ProtoArmsInfo> AddSoldierList;

    [SerializeField]
    protected Image Img;
    [SerializeField]
    protected Text NumTxt;
    [SerializeField]
    protected Slider CountSlider;
    [SerializeField]
    protected Button AddBtn;

    private ProtoArmsInfo _pai;

    void Start()
    {
        AddBtn.onClick.AddListener(OnAddClick);
        CountSlider.onValueChanged.AddListener(OnCountChanged);
    }

    /// <summary>
    /// The slider starts at the whole count.
    /// </summary>
    public void SetData(ProtoArmsInfo pai)
    {
        _pai = pai;
        CountSlider.minValue = 0;
        CountSlider.maxValue = pai.Count;
        CountSlider.value = pai.Count;
        OnCountChanged(pai.Count);
        var data = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(pai.ArmsId);
        if (data != null)
        {
            Img.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Soldier/" + data.Icon);
        }
    }

    private void OnCountChanged(float value)
    {
        NumTxt.text = Mathf.RoundToInt(value).ToString("n0") + "/" + _pai.Count.ToString("n0");
    }

    private void OnAddClick()
    {
        Utility.SafePostEvent(AddSoldierList, new ProtoArmsInfo { ArmsId = _pai.ArmsId, Count = Mathf.RoundToInt(CountSlider.value) });
    }
}
