/*
 * One selected soldier entry showing its count and icon. The close button raises the static
 * CancleSelect event with this entry, and HospitalView handles it by moving the entry back to
 * waiting.
 */
using System;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;
using UnityEngine.UI;

public class SelectedCube : MonoBehaviour
{
    public static Action<ProtoArmsInfo> CancleSelect;
    [SerializeField]
    protected Image Img;
    [SerializeField]
    protected Text NumTxt;
    [SerializeField]
    protected Button CloseBtn;

    private ProtoArmsInfo _pai;
    void Start()
    {
        CloseBtn.onClick.AddListener(OnCloseClick);
    }

    private void OnCloseClick()
    {
        Utility.SafePostEvent(CancleSelect, _pai);
    }

    public void SetData(ProtoArmsInfo pai)
    {
        _pai = pai;
        NumTxt.text = _pai.Count.ToString("n0");
        var data = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(pai.ArmsId);
        // With no data for the ArmsId, the count is shown but the icon keeps its previous sprite.
        if (data == null)
        {
            return;
        }
        Img.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Soldier/" + data.Icon);
    }
}
