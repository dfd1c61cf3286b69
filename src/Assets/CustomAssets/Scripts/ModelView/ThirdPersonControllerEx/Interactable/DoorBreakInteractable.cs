/*
 * Makes a door that can be broken open only once: the first Interact marks it used and plays the
 * door's own animation.
 */
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.ThirdPersonControllerEx.Interactable
{
    public class DoorBreakInteractable: AnimatedInteractable
    {
        [Tooltip("The animator of the door")]
        [SerializeField]
        private Animator m_DoorAnimator;

        private bool m_HasInteracted = false;
        public override bool IsInteractionReady()
        {
            // Becomes false for good after the first Interact, as nothing resets the flag.
            return !m_HasInteracted;
        }

        public override void Interact()
        {
            base.Interact();
            m_HasInteracted = true;
            // Plays the door animator state with the same name as m_InteractionName.
            m_DoorAnimator.Play(m_InteractionName);
        }
    }
}
