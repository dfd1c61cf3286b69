using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildArea;
using Assets.CustomAssets.Scripts.View.World;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildArea
{
    /// <summary>
    /// The BuildAreaInfo window: one cell for each building of the region's building types the
    /// player owns, plus one unbuilt cell for each slot its limit entry still allows.
    /// </summary>
    public class BuildAreaView : Window<BuildAreaModelView>
    {
        /// <summary>
        /// Raised when the window goes away, by its back button or by whoever closes it.
        /// </summary>
        public static Action BuildAreaViewCloseAction;

        [SerializeField] protected Button BackButton;
        [SerializeField] protected BuildCellView CellPrefab;
        [SerializeField] protected ScrollRect Scroll;

        private readonly List<BuildCellView> _cells = new List<BuildCellView>();

        protected void OnEnable()
        {
            BackButton.onClick.AddListener(OnBackClick);
        }

        protected void OnDisable()
        {
            BackButton.onClick.RemoveListener(OnBackClick);
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
            foreach (var cell in _cells)
            {
                Destroy(cell.gameObject);
            }
            _cells.Clear();
            var region = ModelView.RegionGdsData;
            if (region == null)
            {
                return;
            }
            foreach (int typeId in region.BuildingID)
            {
                var buildings = NoObjSingleton<PlayerData>.Instance.GetBuildingsByTypeId(typeId);
                foreach (var building in buildings)
                {
                    AddCell(region.Id, typeId, building, 0);
                }
                // A type with no limit entry has one slot.
                var limit = Singleton<GdsManager>.Instance.GetGds<GdsBuildingLimit>().GetItemById(typeId);
                int slots = limit == null ? 1 : limit.Count;
                for (int i = buildings.Count; i < slots; i++)
                {
                    AddCell(region.Id, typeId, null, limit == null ? 0 : limit.Id);
                }
            }
        }

        private void AddCell(int regionId, int typeId, Com.Albetro.Cod.Protocol.BuildingMsg building, int limitId)
        {
            var cell = Utility.AddChildAsLastSibling(CellPrefab, Scroll.content);
            cell.SetCellInfo(regionId, typeId, building, limitId);
            _cells.Add(cell);
        }

        private void OnBackClick()
        {
            if (BuildingFocus.Instance != null)
            {
                // Moving the camera back also raises BuildAreaViewCloseAction.
                BuildingFocus.Instance.ResetCamera();
            }
            else
            {
                Utility.SafePostEvent(BuildAreaViewCloseAction);
            }
            Close(WindowAni.CloseAniNone);
        }
    }
}
