/*
 * Base view for a building on the world map. Init stores the point data, moves the object to its
 * tile's x and z while keeping its own height, and then calls the overridable SetName. When a name
 * prefab is assigned, Awake creates a 2D label under the PVE scene canvas that follows the
 * building. That label is shown and hidden along with the building and is hidden when the building
 * is destroyed.
 */
using Assets.CustomAssets.Scripts.Foundation;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.ModelView.World;
using Assets.CustomAssets.Scripts.View.Ui;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class BuildingView : ViewBase<BuildingModelView>
    {
        [SerializeField]
        protected GameObject NameViewPrefab;
        [SerializeField]
        protected Vector3 NameLabelOffset;

        protected MeshRenderer _renderer;
        protected BuildingNameView _buildingName;

        protected override void Awake()
        {
            base.Awake();
            _renderer = GetComponentInChildren<MeshRenderer>();

            // Without a prefab, _buildingName stays null and the enable, disable and destroy hooks
            // skip the label.
            if (NameViewPrefab != null)
            {
                // 暂放PVESceneCanvas下
                var go = Utility.AddChildGameObjectAsLastSibling(NameViewPrefab, Singleton<PVESceneCanvas>.Instance.transform);
                _buildingName = go.GetComponent<BuildingNameView>();

                // 显示2D name需要特殊偏移
                _buildingName.LabelOffset = NameLabelOffset;
                _buildingName.SetTarget(transform);
            }
        }

        public void OnEnable()
        {
            if (_buildingName != null)
            {
                _buildingName.gameObject.SetActive(true);
            }
        }

        public void OnDisable()
        {
            if (_buildingName != null)
            {
                _buildingName.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// SetName runs after PointData and the position are set, so overrides can use both.
        /// </summary>
        public virtual void Init(WorldPoint wp)
        {
            ModelView.PointData = wp;
            Vector3 pos = WorldMapHelper.GetPositionByCoord(wp.Coord);
            SetPosition(pos);

            SetName();
        }

        public virtual void SetName()
        {
        }

        /// <summary>
        /// Only x and z come from the map; the building keeps its existing y.
        /// </summary>
        public void SetPosition(Vector3 posWorld)
        {
            Vector3 pos = transform.position;
            pos.x = posWorld.x;
            pos.z = posWorld.z;

            transform.position = pos;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_buildingName != null)
            {
                // The label lives under the canvas rather than under this object, so destroying
                // the building does not destroy it. Calling Hide here keeps it from lingering on
                // screen.
                _buildingName.Hide();
            }
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
        }
    }
}
