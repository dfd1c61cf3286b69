/*
 * Adds no members of its own; all behaviour comes from WindowModelViewBase.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui {
    public class BackPackModelView : WindowModelViewBase {

    }
}
