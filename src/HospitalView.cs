/*
 * Runs the hospital window, where wounded soldiers are moved between a waiting list and a
 * selection to heal. ModelView holds three lists. AllList is a snapshot of PlayerData.HospitalData
 * used to detect changes, WaitList holds the soldiers still waiting, and SelectList holds the
 * soldiers chosen. Events from SoldierListRect, WaitDetailBar and SelectedCube move entries
 * between WaitList and SelectList. Each handler then pushes the lists to SoldierList and
 * SelectList and calls SwitchRect to choose which panels show. PlayerData events reset the lists
 * only when the hospital data has changed.
 */
using System.Collections.Generic;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;
using UnityEngine.UI;

public class HospitalView : Window<HospitalModelView>
{
    [SerializeField]
    protected GameObject NotHealObj;
    [SerializeField]
    protected SoldierListRect SoldierList;
    [SerializeField]
    protected HealingListRect HealingList;
    [SerializeField]
    protected SelectListRect SelectList;
    [SerializeField]
    protected Button CloseBtn;



    protected override void Refresh(object dataChangedInfos = null)
    {
    }

    protected void OnEnable()
    {
        // Every handler added here is removed in OnDisable, so a hidden window does not react to
        // these static events.
        SoldierListRect.SelectAll += SelectAll;
        WaitDetailBar.AddSoldierList += AddSoldierList;

        PlayerData.HospitalUpdate += HospitalUpdate;
        PlayerData.HospitalQueueUpdate += HospitalQueueUpdate;
        SelectedCube.CancleSelect += CancleSelect;
    }



    protected void OnDisable()
    {
        SoldierListRect.SelectAll -= SelectAll;
        WaitDetailBar.AddSoldierList -= AddSoldierList;

        PlayerData.HospitalUpdate -= HospitalUpdate;
        PlayerData.HospitalQueueUpdate -= HospitalQueueUpdate;

        SelectedCube.CancleSelect -= CancleSelect;
    }


    private void HospitalUpdate()
    {
        if (!CheckNewDataAndOldData())
        {
            // AllList and WaitList each get their own Clone() result, so WaitList can be cut down
            // while AllList still matches the player data for CheckNewDataAndOldData.
            ModelView.AllList = NoObjSingleton<PlayerData>.Instance.HospitalData == null ? null : NoObjSingleton<PlayerData>.Instance.HospitalData.Clone();
            ModelView.WaitList = NoObjSingleton<PlayerData>.Instance.HospitalData == null ? null : NoObjSingleton<PlayerData>.Instance.HospitalData.Clone();
            // A real change drops the current selection and puts every soldier back into waiting.
            ModelView.SelectList.Clear();
            SoldierList.SetList(ModelView.WaitList);
            SelectList.SetList(ModelView.SelectList);
            SwitchRect();
        }

    }

    private void HospitalQueueUpdate()
    {

        // Here the queue only affects which panels show; HealingListRect rebuilds the queue
        // display itself.
        SwitchRect();
    }


    /// <summary>
    /// 校验死亡士兵数据是否改变
    /// </summary>
    private bool CheckNewDataAndOldData()
    {
        // A true result means unchanged, and two null lists count as unchanged.
        if (NoObjSingleton<PlayerData>.Instance.HospitalData == null && ModelView.AllList == null)
        {
            return true;
        }

        // Exactly one side null, or a different entry count, means changed.
        if (NoObjSingleton<PlayerData>.Instance.HospitalData == null || ModelView.AllList == null ||
            NoObjSingleton<PlayerData>.Instance.HospitalData.Count != ModelView.AllList.Count)
        {
            return false;
        }

        // Each new entry only needs some old entry with the same ArmsId and Count, so order does
        // not matter: [A×5, B×3] against [B×3, A×5] is unchanged.
        foreach (var newdata in NoObjSingleton<PlayerData>.Instance.HospitalData)
        {
            bool flag = false;
            foreach (var olddata in ModelView.AllList)
            {
                if (newdata.ArmsId == olddata.ArmsId && newdata.Count == olddata.Count)
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                return false;
            }
        }

        return true;
    }

    void Start()
    {
        CloseBtn.onClick.AddListener(OnCloseClick);
        ModelView.AllList = NoObjSingleton<PlayerData>.Instance.HospitalData == null ? null : NoObjSingleton<PlayerData>.Instance.HospitalData.Clone();
        ModelView.WaitList = NoObjSingleton<PlayerData>.Instance.HospitalData==null?null: NoObjSingleton<PlayerData>.Instance.HospitalData.Clone();
        SwitchRect();
        SoldierList.SetList(ModelView.WaitList);
    }

    private void OnCloseClick()
    {
        Close(WindowAni.CloseAniNone);
    }

    private void SwitchRect()
    {

        // The "nothing to heal" panel shows only when there is neither a healing queue nor any
        // wounded soldier in AllList.
        if ((NoObjSingleton<PlayerData>.Instance.HospitalQueueData == null ||
            NoObjSingleton<PlayerData>.Instance.HospitalQueueData.Count <= 0) &&
            (ModelView.AllList == null || ModelView.AllList.Count <= 0))
        {
            NotHealObj.SetActive(true);
            SoldierList.gameObject.SetActive(false);
            HealingList.gameObject.SetActive(false);
            SelectList.gameObject.SetActive(false);
        }
        else
        {


            NotHealObj.SetActive(false);
            SoldierList.gameObject.SetActive(true);
            // The healing queue and the selection share one spot. The queue shows while nothing is
            // selected, and the selection replaces it once any entry is picked.
            if (ModelView.SelectList == null || ModelView.SelectList.Count <= 0)
            {
                HealingList.gameObject.SetActive(true);
                SelectList.gameObject.SetActive(false);
            }
            else
            {
                HealingList.gameObject.SetActive(false);
                SelectList.gameObject.SetActive(true);
            }
        }



    }

    private void SelectAll(List<ProtoArmsInfo> list)
    {
        // Moves every waiting entry into the selection, then empties WaitList.
        foreach (var info in ModelView.WaitList)
        {
            ModelView.SelectList.Add(info);
        }
        ModelView.WaitList.Clear();
        SwitchRect();
        SoldierList.SetList(ModelView.WaitList);
        SelectList.SetList(ModelView.SelectList);
    }

    private void AddSoldierList(ProtoArmsInfo pai)
    {
        // Zero or negative amounts are ignored.
        if (pai.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < ModelView.WaitList.Count; i++)
        {
            if (ModelView.WaitList[i].ArmsId == pai.ArmsId)
            {
                // Partial pick: with 10 waiting and 4 chosen, the 4-count entry is added to
                // SelectList and 6 stay waiting.
                if (ModelView.WaitList[i].Count > pai.Count)
                {
                    ModelView.SelectList.Add(pai);
                    ModelView.WaitList[i].Count -= pai.Count;

                }
                else
                {
                    // Choosing all or more than waits moves the waiting entry itself. With 3
                    // waiting and 5 chosen, 3 are selected and that ArmsId leaves WaitList.
                    ModelView.SelectList.Add(ModelView.WaitList[i]);
                    ProtoArmsInfo info = null;
                    foreach (var protoArmsInfo in ModelView.WaitList)
                    {
                        if (protoArmsInfo.ArmsId == pai.ArmsId)
                        {
                            info = protoArmsInfo;
                            break;
                        }
                    }
                    if (info != null)
                    {
                        ModelView.WaitList.Remove(info);
                    }

                }
                SwitchRect();
                SoldierList.SetList(ModelView.WaitList);
                SelectList.SetList(ModelView.SelectList);
                // Stops after the first matching ArmsId; with no match nothing changes.
                break;
            }
        }

    }

    private void CancleSelect(ProtoArmsInfo pai)
    {
        // Moves the entry back to waiting. Cancelling 4 when 6 of that ArmsId still wait gives 10
        // waiting; if none wait, the entry itself is added back.
        ModelView.SelectList.Remove(pai);
        bool flag = false;
        for (int i = 0; i < ModelView.WaitList.Count; i++)
        {
            if (ModelView.WaitList[i].ArmsId == pai.ArmsId)
            {
                ModelView.WaitList[i].Count += pai.Count;
                flag = true;
                break;
            }
        }
        if (!flag)
        {
            ModelView.WaitList.Add(pai);
        }
        SoldierList.SetList(ModelView.WaitList);
        SelectList.SetList(ModelView.SelectList);
        SwitchRect();
    }

}
