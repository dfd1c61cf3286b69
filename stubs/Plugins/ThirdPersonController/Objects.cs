// Stand-in for Opsive Third Person Controller: Destructable, Explosion, Ability, AnimatedInteractable, Inventory and items.
using System;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public interface IThrownObject
    {
        void ApplyThrowForce(GameObject originator, Vector3 force, Vector3 torque);
    }

    // An object that damages what it hits: an explosion if it has one, else the hit object's Health.
    public abstract class Destructable : MonoBehaviour
    {
        [SerializeField] protected float m_DamageAmount = 10;
        [SerializeField] protected float m_ImpactForce = 5;
        [SerializeField] protected string m_DamageEvent;
        [SerializeField] protected GameObject m_Explosion;
        protected Transform m_Transform;
        protected GameObject m_GameObject;
        protected Collider m_Collider;

        protected virtual void Awake()
        {
            m_Transform = transform;
            m_GameObject = gameObject;
            m_Collider = GetComponent<Collider>();
        }

        protected virtual void Collide(GameObject originator, Transform collisionTransform, Vector3 collisionPoint, Vector3 collisionNormal, bool destroy)
        {
            if (m_Explosion != null)
                ObjectPool.Spawn(m_Explosion, m_Transform.position, m_Transform.rotation).GetComponent<Explosion>()?.Explode(originator);
            else if (collisionTransform != null)
            {
                if (!string.IsNullOrEmpty(m_DamageEvent))
                    EventHandler.ExecuteEvent(collisionTransform.gameObject, m_DamageEvent, m_DamageAmount, collisionPoint, m_Transform.forward * m_ImpactForce, originator);
                var health = collisionTransform.GetComponentInParent<Health>();
                if (health != null) health.Damage(m_DamageAmount, collisionPoint, m_Transform.forward * m_ImpactForce, originator, collisionTransform.gameObject);
            }
            AddCollisionEffects(collisionTransform, collisionPoint, collisionNormal);
            if (destroy) ObjectPool.Destroy(m_GameObject);
        }

        // Decals, dust and sound at the hit point: nothing to show here.
        protected void AddCollisionEffects(Transform collisionTransform, Vector3 collisionPoint, Vector3 collisionNormal) { }
    }

    // Damages every Health within m_Radius, less with distance.
    public class Explosion : MonoBehaviour
    {
        [SerializeField] protected float m_Radius = 5;
        [SerializeField] protected float m_DamageAmount = 100;
        [SerializeField] protected LayerMask m_ImpactLayers = -1;

        public void Explode(GameObject originator)
        {
            var center = transform.position;
            foreach (var c in Physics.OverlapSphere(center, m_Radius, m_ImpactLayers))
            {
                var health = c.GetComponentInParent<Health>();
                if (health == null) continue;
                var closest = c.ClosestPoint(center);
                var scale = 1 - Mathf.Clamp01(Vector3.Distance(center, closest) / m_Radius);
                // No force is applied here, whereas Opsive's Explosion also pushes the rigidbodies
                // it hits outward.
                health.Damage(m_DamageAmount * scale, closest, Vector3.zero, originator, c.gameObject);
            }
        }
    }

    public class AnimatorMonitor : MonoBehaviour
    {
        public int BaseLayerIndex => 0;
    }

    public class Item : MonoBehaviour { }
    public class ItemType : ScriptableObject { }
    public class PrimaryItemType : ItemType { }
    public class ItemPlacement : MonoBehaviour { }

    // Holds the character's current primary item and its ammo counts (read by SharedManager under these names).
    public class Inventory : MonoBehaviour
    {
        public Item CurrentPrimaryItem { get; set; }
        public int PrimaryLoadedCount { get; set; }
        public int PrimaryUnloadedCount { get; set; }
        public int SecondaryItemCount { get; set; }

        public int GetCurrentItemCount(Type itemType, bool loadedCount) =>
            typeof(PrimaryItemType).IsAssignableFrom(itemType) ? (loadedCount ? PrimaryLoadedCount : PrimaryUnloadedCount) : SecondaryItemCount;
    }

    public abstract class AnimatedInteractable : MonoBehaviour
    {
        [SerializeField] protected string m_InteractionName;
        public virtual bool IsInteractionReady() => true;
        public virtual void Interact() { }
    }
}

namespace Opsive.ThirdPersonController.Abilities
{
    public abstract class Ability : MonoBehaviour
    {
        protected GameObject m_GameObject;
        protected AnimatorMonitor m_AnimatorMonitor;

        protected virtual void Awake()
        {
            m_GameObject = gameObject;
            m_AnimatorMonitor = GetComponent<AnimatorMonitor>();
        }

        public virtual string GetDestinationState(int layer) => string.Empty;
        // The controller starts abilities on the player's input, which doesn't arrive here.
        protected virtual void AbilityStarted() { }
        /// <summary>
        /// This does nothing in the stub, whereas in Opsive's controller it ends the running
        /// ability.
        /// </summary>
        public void StopAbility() { }
    }
}

namespace Opsive.ThirdPersonController.Wrappers
{
    public class Inventory : Opsive.ThirdPersonController.Inventory { }
    public class PrimaryItemType : Opsive.ThirdPersonController.PrimaryItemType { }
    public class ItemPlacement : Opsive.ThirdPersonController.ItemPlacement { }
}
