// Stand-in for Opsive Third Person Controller: Health and CharacterHealth (damage, shield, death events).
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    // Damage takes the shield first, then health; it sends "OnHealthAmountChange"(current health) and, on reaching
    // zero, "OnDeathDetails"(force, position, attacker) and "OnDeath" through the EventHandler of this GameObject.
    public class Health : MonoBehaviour
    {
        [SerializeField] protected float m_MaxHealth = 100;
        [SerializeField] protected bool m_Invincible;
        protected float m_CurrentHealth;
        bool initialized;

        public float MaxHealth => m_MaxHealth;
        public float CurrentHealth { get { Init(); return m_CurrentHealth; } }

        protected virtual void Awake() => Init();
        protected void Init() { if (!initialized) { initialized = true; Fill(); } }
        protected virtual void Fill() => m_CurrentHealth = m_MaxHealth;

        public bool IsAlive() => CurrentHealth > 0;

        public void Damage(float amount, Vector3 position, Vector3 force) => Damage(amount, position, force, null, null);
        public virtual void Damage(float amount, Vector3 position, Vector3 force, GameObject attacker, GameObject hitGameObject)
        {
            if (!IsAlive() || m_Invincible || amount <= 0) return;
            amount = AbsorbShield(amount);
            m_CurrentHealth = Mathf.Max(0, m_CurrentHealth - amount);
            EventHandler.ExecuteEvent(gameObject, "OnHealthAmountChange", m_CurrentHealth);
            if (m_CurrentHealth > 0) return;
            EventHandler.ExecuteEvent(gameObject, "OnDeathDetails", force, position, attacker);
            EventHandler.ExecuteEvent(gameObject, "OnDeath");
        }

        protected virtual float AbsorbShield(float amount) => amount;
    }

    public class CharacterHealth : Health
    {
        [SerializeField] protected float m_MaxShield;
        protected float m_CurrentShield;

        public float CurrentShield { get { Init(); return m_CurrentShield; } }

        protected override void Fill() { base.Fill(); m_CurrentShield = m_MaxShield; }

        /// <summary>
        /// The shield never regenerates in this stub, whereas Opsive's refills it over time after a
        /// wait.
        /// </summary>
        protected override float AbsorbShield(float amount)
        {
            var taken = Mathf.Min(m_CurrentShield, amount);
            m_CurrentShield -= taken;
            return amount - taken;
        }
    }
}

namespace Opsive.ThirdPersonController.Wrappers
{
    public class Health : Opsive.ThirdPersonController.Health { }
    public class CharacterHealth : Opsive.ThirdPersonController.CharacterHealth { }
}
