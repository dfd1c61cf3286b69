/*
 * Shows one owned arms entry as a selectable card. SetArmsData stores the info and loads its icon
 * from the arms table, and SetSelect toggles the highlight. A click broadcasts the stored info
 * through the static SelectSoldierAct.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

public class SelectSoldierCard : MonoBehaviour
{
    /// <summary>
    /// Shared by every card, so listeners can tell which card was clicked only from the
    /// ProtoArmsInfo passed.
    /// </summary>
    public static System.Action<ProtoArmsInfo> SelectSoldierAct;
    [SerializeField]
    protected Image SoldierImg;
    [SerializeField]
    protected GameObject SelectObj;
    [SerializeField]
    protected Button SelectBtn;

    private ProtoArmsInfo _ad;

    // Use this for initialization
    protected void Start()
    {
        SelectBtn.onClick.AddListener(OnSelectClick);
    }

    private void OnSelectClick()
    {
        Utility.SafePostEvent(SelectSoldierAct, _ad);
    }

    public void SetArmsData(ProtoArmsInfo add)
    {
        // Stored before the table lookup, so a click still posts this info when no table row
        // exists; in that case the sprite stays unchanged.
        _ad = add;
        var gds = GdsManager.Instance.GetGds<GdsArmsData>().GetItemById(_ad.ArmsId);
        if (gds == null)
        {
            return;
        }
        SoldierImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Soldier/" + gds.Icon);
        

    }

    public void SetSelect(bool value)
    {
        SelectObj.SetActive(value);
    }

}
