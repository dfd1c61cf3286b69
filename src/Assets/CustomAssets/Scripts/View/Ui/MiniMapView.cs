/*
 * Hosts the minimap. Init loads the map picture named by the current map info. While enabled, the
 * view listens to MiniMapModelView's static move and death events and to its own
 * TroopMapMoveAction. Move events create or update one icon per unit Transform, kept in a static
 * dictionary. Death events destroy and forget that unit's icon. TroopMapMoveAction pans the icon
 * layer, clamped so it stays within the mask.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// 打开征服界面还没失败成功。征服界面显示地图，地图右下角显示任务物件会存在一个MiniMapIcon。icon上标识出目标和自己的位置。打开界面就显示。
    /// </summary> 
    public class MiniMapView : Window<MiniMapModelView> {

        /// <summary>
        /// Static, so entries outlive this view; an icon destroyed by Unity compares equal to null,
        /// and OnUnitMoveAction then drops its entry.
        /// </summary>
        public static Dictionary<Transform, MiniMapIconModelView> MapIconItemsDic = new Dictionary<Transform, MiniMapIconModelView>();


        /// <summary>
        /// Static delegate that lets any code pan the map while a view is enabled.
        /// </summary>
        public static Action<Vector3> TroopMapMoveAction;

        /// <summary>
        /// Prefab cloned for each tracked unit; it must carry a MiniMapIconModelView component.
        /// </summary>
        [SerializeField] protected GameObject MiniMapIconModelView;
        [SerializeField] protected RectTransform IconParentTrans;
        [SerializeField] protected Image MinimapImage;
        [SerializeField] protected RectTransform MaskRectTransform;

        private const string MiniMapPath = "Prefabs/UI/Features/TaskScreenView/Sprites/";
        /// <summary>
        /// Nothing to redraw here; all updates arrive through the events.
        /// </summary>
        protected override void Refresh(object dataChangedInfos = null){}


        protected override void Init() {
            base.Init();
            InitMinmapImage(); 
        }

		#region LifeCircle
        protected void OnEnable(){
            // Subscribed only while enabled; OnDisable removes the same handlers so they are never
            // added twice.
            MiniMapModelView.UnitMoveAction += OnUnitMoveAction;
            MiniMapModelView.TransformDeath += OnDeleteIconAction;
            TroopMapMoveAction += RefreshMapPos;
        }

        protected void OnDisable(){
            MiniMapModelView.UnitMoveAction -= OnUnitMoveAction;
            MiniMapModelView.TransformDeath -= OnDeleteIconAction;
            TroopMapMoveAction -= RefreshMapPos;
        }
        #endregion

        #region Private

        private void InitMinmapImage() {
            MinimapImage.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(MiniMapPath + NoObjSingleton<BattleData>.Instance.CurrentMapInfo.PicName);
        }

        private void OnUnitMoveAction(Transform trans, MiniMapIconType iconType)
        {
            // Drops an entry whose icon was destroyed so that the branch below builds a new one.
            if (MapIconItemsDic.ContainsKey(trans) && (MapIconItemsDic[trans] == null))
            {
                MapIconItemsDic.Remove(trans);
            }
            if (MapIconItemsDic.ContainsKey(trans) && (MapIconItemsDic[trans] != null))
            {
                MapIconItemsDic[trans].SetData(trans, iconType, IconParentTrans);
            }
            else
            {
                GameObject MapIconItemGO = Instantiate(MiniMapIconModelView);
                MapIconItemGO.transform.SetParent(IconParentTrans);
                // SetParent keeps world scale by default, so local scale is reset to one.
                MapIconItemGO.transform.localScale = Vector3.one;
                MiniMapIconModelView MapIconItem = MapIconItemGO.GetComponent<MiniMapIconModelView>();
                MapIconItem.SetData(trans, iconType, IconParentTrans);
                MapIconItemsDic.Add(trans, MapIconItem);
            }
        }

        private void OnDeleteIconAction(Transform trans) {
            // The key is removed whether or not its icon still exists.
            if (MapIconItemsDic.ContainsKey(trans)) {
                if (MapIconItemsDic[trans] != null) {
                    Destroy(MapIconItemsDic[trans].gameObject);
                }
                MapIconItemsDic.Remove(trans);
            }
        }

        private void RefreshMapPos(Vector3 position) {
            // Same scale as the icons but not negated. With width 400 and CoordinateX 100 the
            // factor is 2, so x = 30 gives 60.
            float x = IconParentTrans.sizeDelta.x / 2f / float.Parse(NoObjSingleton<BattleData>.Instance.CurrentMapInfo.CoordinateX, System.Globalization.CultureInfo.InvariantCulture) * position.x;
            float y = IconParentTrans.sizeDelta.y / 2f / float.Parse(NoObjSingleton<BattleData>.Instance.CurrentMapInfo.CoordinateY, System.Globalization.CultureInfo.InvariantCulture) * position.z;
            // Allowed offset is half the size difference between mask and layer. A mask of 200 and
            // a layer of 400 give ±100, so x = 80 maps to 160 and is clamped to 100.
            float xGap = Mathf.Abs(MaskRectTransform.rect.width - IconParentTrans.rect.width) / 2;
            float yGap = Mathf.Abs(MaskRectTransform.rect.height - IconParentTrans.rect.height) / 2;
     
            IconParentTrans.localPosition = new Vector3(Mathf.Clamp(x, -xGap, xGap), Mathf.Clamp(y, -yGap, yGap), 0);

        }
        #endregion
    }
}
