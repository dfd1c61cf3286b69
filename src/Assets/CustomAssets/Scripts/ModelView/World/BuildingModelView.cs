/*
 * Scene component that holds the WorldPoint it displays in PointData, hidden from the Inspector;
 * its Start and Update are empty.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.World;

namespace Assets.CustomAssets.Scripts.ModelView.World
{
    public class BuildingModelView : ModelViewBase
    {
        private string _UUID;

        [HideInInspector]
        public WorldPoint PointData;

        #region Unity method
        void Start()
        {
        }

        void Update()
        {
        }
        #endregion
    }
}
