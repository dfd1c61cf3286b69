/*
 * Positions one minimap icon for a tracked unit and shows the image that matches its type. Refresh
 * does nothing until the model view has a unit transform. After that it places the icon by scaling
 * the unit's world x and z into the parent rect. It then hides all type images and shows only the
 * matching one.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// 打开征服界面还没失败成功。征服界面显示地图，地图右下角显示任务物件会存在一个MiniMapIcon。icon上标识出目标和自己的位置。打开界面就显示。
    /// </summary> 
    public class MiniMapIconView : Window<MiniMapIconModelView>
    {
		#region Field

        #region Serialize
		[SerializeField] protected RectTransform rectTransform;

        //UGUI
        [SerializeField] protected GameObject MyTroopIcon;
        [SerializeField] protected GameObject ArrivedAreaIcon;
        [SerializeField] protected GameObject DestroyTargetIcon;
        [SerializeField] protected GameObject RescueTargetIcon;
        [SerializeField] protected GameObject EnemyIcon;

		#endregion

		#endregion

		#region Function

		#region LifeCircle
        protected override void Refresh(object dataChangedInfos = null){
            // No unit transform yet means nothing is updated.
            if (ModelView.UnitTransform == null) {
                return;
            }
            RefreshRotate(ModelView.UnitRot);
            RefreshPostion(ModelView.UnitPos);
            RefreshIconType(ModelView.MiniMapIconType);
        }
        #endregion

        #region Private

        private void RefreshRotate(Vector3 rotate) {
        }
        private void RefreshPostion(Vector3 position)
        {
            // Map extents are stored as strings and parsed with the invariant culture, so "12.5"
            // parses the same on any device locale; text that is not a number makes float.Parse
            // throw.
            var  minimapX = float.Parse(NoObjSingleton<BattleData>.Instance.CurrentMapInfo.CoordinateX, System.Globalization.CultureInfo.InvariantCulture);
            var  minimapY = float.Parse(NoObjSingleton<BattleData>.Instance.CurrentMapInfo.CoordinateY, System.Globalization.CultureInfo.InvariantCulture);
            // Pixels per world unit is half the parent size divided by the map extent, then
            // negated. With parent width 200 and CoordinateX 50 the factor is -2, so x = 10 lands
            // at -20. World z drives the icon's y.
            float x = -(ModelView.ParentTransform.sizeDelta.x / 2f / minimapX) *position.x;
            float y = -(ModelView.ParentTransform.sizeDelta.y / 2f / minimapY) *position.z;

            transform.localPosition = new Vector3(x, y, 0);

            // Scale is reset to one after each placement.
            transform.localScale = Vector3.one;
        }

        private void RefreshIconType(MiniMapIconType iconType) {
            // All images are hidden first so at most one shows; a type with no case leaves all of
            // them hidden.
            MyTroopIcon.SetActive(false);
            ArrivedAreaIcon.SetActive(false);
            DestroyTargetIcon.SetActive(false);
            RescueTargetIcon.SetActive(false);
            EnemyIcon.SetActive(false);
            switch (iconType) {
                case MiniMapIconType.MyTroop:
                    MyTroopIcon.SetActive(true);
                    break;
                case MiniMapIconType.Enemy:
                    EnemyIcon.SetActive(true);
                    break;
                case MiniMapIconType.ArrivedInArea:
                    ArrivedAreaIcon.SetActive(true);
                    break;
                case MiniMapIconType.DestroyTarget:
                    DestroyTargetIcon.SetActive(true);
                    break;
                case MiniMapIconType.RescueTarget:
                    RescueTargetIcon.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #endregion
    }
}
