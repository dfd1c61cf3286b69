using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Weapon
{
	/// <summary>
	/// Controls the movement of the projectile.
	/// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class UavProjectile : Destructable
    {
        [SerializeField]
        [Tooltip("How quickly the projectile should move")]
        protected float m_Speed = 5;
        [SerializeField]
        [Tooltip("The initial speed of the projectile")]
        protected float m_InitialSpeed;
        [SerializeField]
        [Tooltip("The length of time the projectile should exist before it activates if no collision occurs")]
        protected float m_Lifespan = 10;
        [SerializeField]
        [Tooltip("Should the projectile be destroy when it collides with another object?")]
        protected bool m_DestroyOnCollision = true;
        [SerializeField]
        [Tooltip("Ignore Collider tag")]
        protected string IgnoreColliderTag;

        private ScheduledEvent m_ScheduledActivation;
        private Vector3 m_MovementForce;
        private Rigidbody m_Rigidbody;
        private TrailRenderer m_TrailRenderer;
        private GameObject m_Originator;

        /// <summary>
        /// Caches the Component references.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            m_Rigidbody = GetComponent<Rigidbody>();
            m_TrailRenderer = GetComponent<TrailRenderer>();
        }

		/// <summary>
		/// This method will initialize the Projectile.
		/// </summary>
		/// <param name="direction">The direction that the projectile should move.</param>
		/// <param name="torque">The initial rotation force of the projectile.</param>
		/// <param name="originator">The object which originated the Projectile. This variable can be used to prevent the projectile from damaging the character which shot it.</param>
		public void Initialize(Vector3 direction, Vector3 torque, GameObject originator)
        {
            enabled = true;
            m_Originator = originator;
            // This is the target velocity; FixedUpdate pushes the rigidbody toward it every
            // physics step.
            m_MovementForce = direction * m_Speed;
            m_Rigidbody.isKinematic = false;
            if (m_Collider != null) {
                m_Collider.enabled = true;
            }
            // The initial speed is applied once as a velocity change, whatever the mass; if
            // m_Speed is non-zero, the next FixedUpdate overrides it.
            if (m_InitialSpeed != 0) {
                m_Rigidbody.AddForce(m_InitialSpeed * direction, ForceMode.VelocityChange);
            }
            m_Rigidbody.AddRelativeTorque(torque);
        }

        /// <summary>
        /// Resets the trails and schedules the lifespan timer.
        /// </summary>
        private void OnEnable()
        {
            // TrailRenderers will take over a second to reenable if the time is greater than 0.
			if (m_TrailRenderer && m_TrailRenderer.time < 0) {
                Scheduler.Schedule(0.001f, ResetTrails);
            }
            // Every enable restarts the lifespan countdown; OnDisable cancels it, so a pooled
            // projectile never keeps an old timer.
            m_ScheduledActivation = Scheduler.Schedule(m_Lifespan, LifespanElapsed);
        }

        /// <summary>
        /// Deactivate the collider.
        /// </summary>
        public void WaitForInitialization()
        {
            // While waiting, the projectile neither moves, nor simulates, nor collides; Initialize
            // turns all three back on.
            enabled = false;
            m_Rigidbody.isKinematic = true;
            if (m_Collider != null) {
                m_Collider.enabled = false;
            }
        }

        /// <summary>
        /// The trail renderers need to be reset after enabling the object from the ObjectPool.
        /// </summary>
        private void ResetTrails()
        {
            // Flips the sign that OnDisable set, turning the trail back on.
            m_TrailRenderer.time = -m_TrailRenderer.time;
        }

        /// <summary>
        /// Reset the variables to their initialized values.
        /// </summary>
        private void OnDisable()
        {
            Scheduler.Cancel(ref m_ScheduledActivation);

            m_Rigidbody.velocity = Vector3.zero;
            m_Rigidbody.angularVelocity = Vector3.zero;
            if (m_TrailRenderer) {
                // Negating the time hides the trail while the projectile sits in the pool;
                // ResetTrails reverses it.
                m_TrailRenderer.time = -m_TrailRenderer.time;
            }
        }

        /// <summary>
        /// Update is called once per frame when the character is alive.
        /// </summary>
        protected virtual void FixedUpdate()
        {
            if (m_Speed != 0)
            {
                // Applies exactly the velocity change needed to reach m_MovementForce, so the
                // projectile keeps a constant speed whatever gravity or collisions do.
                m_Rigidbody.AddForce(m_MovementForce - m_Rigidbody.velocity, ForceMode.VelocityChange);
            }
        }
        
        /// <summary>
        /// Whatever the projectile has collided does not matter. If EnableDestruction is enabled in the inspector then Damage will be called on the collided object.
        /// </summary>
        /// <param name="originator">The character that originated the save.</param>
        /// <param name="collisionTransform">The Transform that the projectile has collided with.</param>
        /// <param name="collisionPoint">The point in world space where the collision occurred.</param>
        /// <param name="collisionNormal">The normal of the collider at the collision point.</param>
        /// <param name="destroy">Should the projectile be destroyed after it collides with the object?</param>
        protected override void Collide(GameObject originator, Transform collisionTransform, Vector3 collisionPoint, Vector3 collisionNormal, bool destroy)
        {
            base.Collide(originator, collisionTransform, collisionPoint, collisionNormal, destroy);

            // Disable the projectile to allow it to be initialized later when it is reenabled.
            enabled = false;

            // A projectile that is not destroyed sticks to what it hit and must not fire its
            // lifespan later.
            if (!destroy)
            {
                // Parent the projectile to the object it collides with.
                m_Transform.parent = collisionTransform;

                m_Rigidbody.isKinematic = true;

                // Disable the collider so other objects no longer interact with it.
                m_Collider.enabled = false;

                // Cancel the scheduledEvent so it doesn't explode when the lifespan has elapsed.
                Scheduler.Cancel(ref m_ScheduledActivation);
            }
        }

		/// <summary>
		/// The projectile has lived past its allowed lifespan.
		/// </summary>
		private void LifespanElapsed()
        {
            Collide(m_Originator, null, m_Transform.position, m_Transform.up, true);
        }

		/// <summary>
		/// A collision has occurred.
		/// </summary>
		/// <param name="collision">Information of the collision.</param>
		private void OnCollisionEnter(Collision collision)
        {
            // Triggers and hits after the first, or before Initialize, are ignored.
            if (!enabled || collision.collider.isTrigger)
            {
                return;
            }

            if (!string.IsNullOrEmpty(IgnoreColliderTag) && collision.collider.tag == IgnoreColliderTag)
            {
                return;
            }

            // Only the first contact point is used.
            Collide(m_Originator, collision.transform, collision.contacts[0].point, collision.contacts[0].normal, m_DestroyOnCollision);
        }
    }
}
