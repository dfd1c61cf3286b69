/*
 * Conditional that copies a character's current health, shield, and loaded and unloaded counts of
 * PrimaryItemType into shared variables. It fails when CharacterHealth or Inventory cannot be
 * found.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
	public class GetCurrentState : Conditional
	{
        private static Type itemType = typeof(PrimaryItemType);


        public SharedGameObject TargetGameObject;

        public SharedFloat CurrentHealth;

        public SharedFloat CurrentShield;
        public SharedInt LoadedAmmo;

        public SharedInt UnloadedAmmo;

		private GameObject prevTarget;
		private CharacterHealth health;
		private Inventory inventory;

		public override TaskStatus OnUpdate()
		{
			// A null TargetGameObject falls back to the task's own GameObject. Components are
			// fetched again, from the object and its parents, only when the target changes.
			var currentTarget = GetDefaultGameObject(TargetGameObject.Value);
			if (currentTarget != prevTarget) {
				health = currentTarget.GetComponentInParent<CharacterHealth>();
				inventory = currentTarget.GetComponentInParent<Inventory>();
				prevTarget = currentTarget;
			}

			if (health ==  null || inventory == null) {
				return TaskStatus.Failure;
			}

			CurrentHealth.Value = health.CurrentHealth;
			CurrentShield.Value = health.CurrentShield;
			// The flag true feeds LoadedAmmo and false feeds UnloadedAmmo.
			LoadedAmmo.Value = inventory.GetCurrentItemCount(itemType,true);
			UnloadedAmmo.Value = inventory.GetCurrentItemCount(itemType, false);

			return TaskStatus.Success;
		}

        public override void OnReset()
		{
			TargetGameObject = null;
			CurrentHealth =  0;
			CurrentShield = 0;
			LoadedAmmo = 0;
			UnloadedAmmo = 0;
			// Clearing the cached components and prevTarget makes the next update look them up
			// again.
			health = null;
			inventory = null;
			prevTarget = null;
		}
    }
}
