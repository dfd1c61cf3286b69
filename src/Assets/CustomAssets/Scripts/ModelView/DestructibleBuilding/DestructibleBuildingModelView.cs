using UnityEngine;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;

namespace Assets.CustomAssets.Scripts.ModelView.DestructibleBuilding
{
    public class DestructibleBuildingModelView : Unit
    {
        [SerializeField] protected GameObject BuildingExplore;
        [SerializeField] protected GameObject Building;

        /// <summary>
        /// On death, shows the ruined or exploding object and hides the intact building. Either
        /// object may be left unassigned.
        /// </summary>
        protected override void OnDeath()
        {
            base.OnDeath();
            if (BuildingExplore != null)
            {
                BuildingExplore.SetActive(true);
            }
            if (Building != null)
            {
                Building.SetActive(false);
            }
        }
    }
}
