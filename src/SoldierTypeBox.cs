/*
 * Section listing every arms-data entry of one type. SetShowType sets the localized title and adds
 * a SoldierCard under SolBox for each matching entry. It then resizes SolBox and this box from the
 * card count and calls UpdateHeight.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UFramework;
using UnityEngine;
using UnityEngine.UI;


public class SoldierTypeBox : MonoBehaviour
{
    [SerializeField] protected Text SoldierTitle;
    [SerializeField] protected SoldierCard Soldier;
    [SerializeField] protected RectTransform SolBox;

    /// <summary>
    /// Invoked after each resize so the containing layout can read the new MyHeight.
    /// </summary>
    public System.Action UpdateHeight;

    public int MyHeight = 81;

    public void SetShowType(ArmsType ty)
    {
        switch (ty)
        {
            case ArmsType.Soldier:
                {
                    SoldierTitle.text = LangUtil.GetString("IDS_Name_ArmyType_Soldier");
                    break;
                }
            case ArmsType.Tank:
                {
                    SoldierTitle.text = LangUtil.GetString("IDS_Name_ArmyType_Tank");
                    break;
                }
            case ArmsType.Machine:
                {
                    SoldierTitle.text = LangUtil.GetString("IDS_Name_ArmyType_Mecha");
                    break;
                }
            case ArmsType.Plane:
                {
                    SoldierTitle.text = LangUtil.GetString("IDS_Name_ArmyType_Plane");
                    break;
                }
        }

        var gdsdic = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetAllItem();
        List<ArmsData> itemlist = new List<ArmsData>();

        foreach (KeyValuePair<int, ArmsData> pair in gdsdic)
        {
            if (pair.Value.Type == (int) ty)
            {
                itemlist.Add(pair.Value);
            }
        }

        foreach (ArmsData data in itemlist)
        {
            SoldierCard card = Soldier.AddChildAsLastSibling<SoldierCard>(SolBox);
            card.SetArmsData(data);
            card.SetViewData();
        }

        int extraline = itemlist.Count > 0 ? 1 : 0;

        // 81 is the base height, and each row of up to five cards adds 408. Seven entries give 1 +
        // 7/5 = 2 rows, so MyHeight is 897, SolBox is 816 high and this box is 867 high. With no
        // entries only 81 remains, and SolBox gets zero height.
        MyHeight = 81 + 408*(extraline+itemlist.Count/5);
        SolBox.sizeDelta = new Vector2(SolBox.sizeDelta.x, MyHeight-81);

        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, MyHeight-30);

        if (UpdateHeight != null)
        {
            UpdateHeight();
        }
    }
}
