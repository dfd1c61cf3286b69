/*
 * Lists arms by type in a scroll view. Start clones the Rect template four times under the scroll
 * content, one box each for Soldier, Tank, Machine and Plane, in that order. Every box reports
 * size changes through the UpdateHeight callback, which resizes the content. Refresh does nothing.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class SoldierListView : Window<SoldierListModelView> {

    [SerializeField]
    protected Button BackBtn;
    [SerializeField]
    protected ScrollRect Scroll;
    [SerializeField]
    protected SoldierTypeBox Rect;
    private SoldierTypeBox SoldierBox;
    private SoldierTypeBox TankBox;
    private SoldierTypeBox MachineBox;
    private SoldierTypeBox PlaneBox;
    protected override void Refresh(object dataChangedInfos = null)
    {
    }
    // Use this for initialization
    private void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        // All four boxes are created and given the callback before any SetShowType call, so a
        // callback raised during setup finds no box still null.
        SoldierBox = Rect.AddChildAsLastSibling<SoldierTypeBox>(Scroll.content);
        SoldierBox.UpdateHeight = UpdateHeight;
        TankBox = Rect.AddChildAsLastSibling<SoldierTypeBox>(Scroll.content);
        TankBox.UpdateHeight = UpdateHeight;
        MachineBox = Rect.AddChildAsLastSibling<SoldierTypeBox>(Scroll.content);
        MachineBox.UpdateHeight = UpdateHeight;
        PlaneBox = Rect.AddChildAsLastSibling<SoldierTypeBox>(Scroll.content);
        PlaneBox.UpdateHeight = UpdateHeight;
        SoldierBox.SetShowType(ArmsType.Soldier);
        TankBox.SetShowType(ArmsType.Tank);
        MachineBox.SetShowType(ArmsType.Machine);
        PlaneBox.SetShowType(ArmsType.Plane);
    }

    private void UpdateHeight()
    {
        int i = 0;
        i += SoldierBox.MyHeight;
        i += TankBox.MyHeight;
        i += MachineBox.MyHeight;
        i += PlaneBox.MyHeight;
        // Content height is the sum of the box heights; for example, 300+200+0+150 gives 650. An x
        // of 0 makes the width follow the content's anchors.
        Scroll.content.sizeDelta = new Vector2(0, i);

    }

    private void OnBackClick()
    {
        Close(WindowAni.CloseAniNone);
    }
}
