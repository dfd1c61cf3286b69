/*
 * A Unit for a destructible building. While enabled it turns every health change into a
 * data-change notice during which IsAttacked reads true. On death it shows an explosion object and
 * hides the intact model.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;

namespace Assets.CustomAssets.Scripts.ModelView.DestructibleBuilding
{
    public class DestructibleBuildingModelView : Unit
    {
        /// <summary>
        /// Both objects are optional; a null reference is skipped in OnDeath.
        /// </summary>
        [SerializeField] protected GameObject BuildingExplore;
        [SerializeField] protected GameObject Building;

        /// <summary>
        /// The building's health, from its Health component.
        /// </summary>
        public float Hp
        {
            get { return Health; }
        }

        /// <summary>
        /// True only while the change event of a hit is being posted.
        /// </summary>
        public bool IsAttacked { get; private set; }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Registered on this GameObject only, so the handler sees only health changes
            // addressed to this building.
            Opsive.ThirdPersonController.EventHandler.RegisterEvent<float>(gameObject, "OnHealthAmountChange", OnHealthAmountChange);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            Opsive.ThirdPersonController.EventHandler.UnregisterEvent<float>(gameObject, "OnHealthAmountChange", OnHealthAmountChange);
        }

        private void OnHealthAmountChange(float amount)
        {
            // The flag is reset right after posting, so it is true only for listeners that read it
            // synchronously during the notice.
            IsAttacked = true;
            SafePostDataChangeEvent();
            IsAttacked = false;
        }

        protected override void OnDeath()
        {
            base.OnDeath();
            // The explosion is activated before the intact model is hidden, after the base death
            // handling has run.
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
