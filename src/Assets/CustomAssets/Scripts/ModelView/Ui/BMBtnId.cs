/*
 * Ids for BuildingMenu's four buttons, which BuildingMenu maps to their Button objects.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui {
    public enum BMBtnId {
        Sign, Info, Attack, Detect
    }
}
