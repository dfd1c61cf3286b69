using UnityEngine;
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Abilities;

namespace Assets.CustomAssets.Scripts.ModelView.ThirdPersonControllerEx.Abilities
{
    /// <summary>
    /// The character will break open a door.
    /// </summary>
    public class BreakDoor: Ability
    {
        /// <summary>
        /// Returns the destination state of the specified layer if the ability were to start. This can be used to prevent the character from entering
        /// into a state where another ability should be started instead.
        /// </summary>
        /// <param name="layer">The layer index that the ability is requesting the destination state from.</param>
        /// <returns>The destination state of the specified layer.</returns>
        public override string GetDestinationState(int layer)
        {
            // Only the base layer changes state; other layers return empty.
            if (layer != m_AnimatorMonitor.BaseLayerIndex) { return string.Empty; }

            return "BreakDoor.BreakDoor";
        }

        /// <summary>
        /// The ability has started.
        /// </summary>
        protected override void AbilityStarted()
        {
            base.AbilityStarted();

            // Registered per start and removed in OnEndBreakDoor, so each start has exactly one
            // listener.
            EventHandler.RegisterEvent(m_GameObject, "OnAnimatorEndBreakDoor", OnEndBreakDoor);
        }

        /// <summary>
        /// Called when the door break has completed.
        /// </summary>
        private void OnEndBreakDoor()
        {
            // The ability is stopped before the handler is unregistered. The animator event name
            // must match "OnAnimatorEndBreakDoor".
            StopAbility();

            EventHandler.UnregisterEvent(m_GameObject, "OnAnimatorEndBreakDoor", OnEndBreakDoor);
        }
    }
}
