/*
 * Drives a thrown grenade. ApplyThrowForce reads the aim point through the originator's shared
 * fields, solves a launch velocity with findInitialVelocity, applies it as an impulse and starts a
 * lifespan timer. A collision or that timer then runs Collide, which hands the object back to the
 * pool and either spawns an explosion or deals direct damage. A second path, armed by SetDistance,
 * flies the grenade along a scripted arc in FixedUpdate and makes its first contact bounce back
 * toward the start instead of exploding. OnEnable and OnDisable reset flight state and velocity so
 * a reused instance starts fresh.
 */
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Weapon
{
    /// <summary>
    /// A thrown grenade that flies toward the target look position and explodes on impact or when its lifespan has elapsed.
    /// </summary>
    public class GrenadeExtendsTpc : Destructable, IThrownObject
    {
        /// <summary>
        /// Seconds from ApplyThrowForce until LifespanElapsed detonates the grenade; an explosion
        /// caused by a collision cancels this timer.
        /// </summary>
        [SerializeField]
        [Tooltip("The length of time the grenade should exist before it destroys itself")]
        protected float m_Lifespan;

        /// <summary>
        /// Cached in Awake, so ApplyThrowForce, FixedUpdate and the collision handler must not run
        /// before Awake.
        /// </summary>
        private Rigidbody _mRigidbody;

        /// <summary>
        /// The starting up vector is overwritten in OnCollisionEnter before it is ever applied.
        /// </summary>
        private Vector3 _forceVec = new Vector3(0, 1, 0);
        
        public float speed = 10f;
        
        private GameObject _mOriginator;
        public GameObject Originator { get { return _mOriginator; } }

        /// <summary>
        /// Set by SetDistance; while true, the next collision bounces the grenade instead of
        /// exploding it, and that collision clears the flag.
        /// </summary>
        private bool _isAddForce;

        /// <summary>
        /// Full length of the SetDistance flight, used as the denominator of FixedUpdate's pitch
        /// ratio; reset to zero on enable and after an explosion.
        /// </summary>
        private float _distanceToTarget;
        private bool _move;
        private Vector3 _mFinalPosition;

        private Vector3 _mStartPosition;

        /// <summary>
        /// Invoked only when non-null after InitializeSharedFields; otherwise the aim point stays
        /// at the world origin.
        /// </summary>
        private SharedMethod<Vector3> m_TargetLookPosition;

        private ScheduledEvent m_ScheduledActivation;

        
        /// <summary>
        /// Size of the horizontal impulse applied on the first collision of a SetDistance flight.
        /// </summary>
        public float CollisionForce;

        /// <summary>
        /// Applies a force to the thrown object.
        /// </summary>
        /// <param name="originator">The original GameObject that is throwing the object.</param>
        /// <param name="force">The amount of force which should be applied to the object.</param>
        public void ApplyThrowForce(GameObject originator, Vector3 force, Vector3 torque)
        {
            _mOriginator = originator;

            SharedManager.InitializeSharedFields(_mOriginator, this);

            Vector3 targetLookPosition = Vector3.zero;

            if (null != m_TargetLookPosition)
            {
                targetLookPosition = m_TargetLookPosition.Invoke();
            }
            
            float distance = Vector3.Distance(m_Transform.position, targetLookPosition);

            // The apex is set a third of the straight-line distance above the aim point, so longer
            // throws arc higher: 12 units away gives an apex 4 units up.
            float maxHeightOffset = distance / 3;

            // The 0.1 lift comes after the distance was measured, so it shifts the landing point
            // but not the apex offset.
            targetLookPosition += Vector3.up * 0.1f;

            //暂时计算出一个力,并施加
            var addVec = findInitialVelocity(m_Transform.position, targetLookPosition, maxHeightOffset ,0.11f);

            // Impulse mode changes velocity by this vector divided by the Rigidbody's mass.
            _mRigidbody.AddForce(addVec ,ForceMode.Impulse);

            m_ScheduledActivation = Scheduler.Schedule(m_Lifespan, LifespanElapsed);
        }

        /// <summary>
        /// Caches the Component references.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            _mRigidbody = GetComponent<Rigidbody>();
        }
        
        /// <summary>
        /// 激活时初始化状态
        /// </summary>
        protected void OnEnable()
        {
            _move = false;
            _distanceToTarget = 0;
        }

        /// <summary>
        /// 禁用时，清空速度
        /// </summary>
        protected void OnDisable()
        {
            _mRigidbody.velocity = Vector3.zero;
        }
        
        /// <summary>
        /// Moves to the final position and direction over time.
        /// </summary>
        protected void FixedUpdate()
        {
            if (_move)
            {
                transform.LookAt(_mFinalPosition);

                // Remaining distance as a fraction of the whole flight, capped at 1 and scaled to
                // 45 degrees: 45 at the start, 22.5 halfway, near 0 at the end.
                var clamp = Mathf.Min(1,
                        (Vector3.Distance(transform.position, _mFinalPosition) / _distanceToTarget)) * 45;

                // A negative X rotation tilts the local forward axis upward, clamped to 42
                // degrees, so the grenade climbs early and levels off near the target; at the
                // start 45 becomes -42.
                transform.rotation *= Quaternion.Euler(Mathf.Clamp(-clamp, -42, 42), 0, 0);

                var distance = Vector3.Distance(transform.position, _mFinalPosition);
                // Arriving within 0.2 units ends the flight after this step, which still moves the
                // remaining distance.
                if (distance < 0.2f) _move = false;
                    
                // Min stops the step from overshooting the target.
                transform.Translate(Vector3.forward * (Mathf.Min(speed * Time.deltaTime, distance)));

                _mRigidbody.useGravity = false;
            }
        }
        
        /// <summary>
        /// 碰撞到物体时
        /// </summary>
        /// <param name="other"></param>
        protected void OnCollisionEnter(Collision other)
        {
            if (_isAddForce)
            {
                _mRigidbody.useGravity = true;

                // Both points are flattened to y = 0 so the bounce is purely horizontal.
                Vector3 atPosition = new Vector3(_mStartPosition.x, 0, _mStartPosition.z);
                Vector3 positionTo = new Vector3(_mFinalPosition.x, 0, _mFinalPosition.z);

                // Points from the target back toward the start; if both points share x and z,
                // Normalize gives a zero vector and no impulse results.
                Vector3 normalBouncingAgainst = Vector3.Normalize(atPosition - positionTo);

                //Default bounciness
                _forceVec = normalBouncingAgainst * CollisionForce;
                _mRigidbody.AddForce(_forceVec, ForceMode.Impulse);
                // With both flags cleared, the next collision takes the else branch and explodes.
                _isAddForce = false;
                _move = false;
            }
            else
            {
                // destroy is true, so the grenade goes back to the pool, and the timer is then
                // cancelled so it cannot run Collide a second time.
                Collide(_mOriginator, other.transform, m_Transform.position, m_Transform.up, true);
                Scheduler.Cancel(ref m_ScheduledActivation);
            }
        }
        
        /// <summary>
        /// 对collide的实现。
        /// </summary>
        /// <param name="originator"></param>
        /// <param name="collisionTransform"></param>
        /// <param name="collisionPoint"></param>
        /// <param name="collisionNormal"></param>
        /// <param name="destroy"></param>
        protected override void Collide(UnityEngine.GameObject originator, UnityEngine.Transform collisionTransform, UnityEngine.Vector3 collisionPoint, UnityEngine.Vector3 collisionNormal, bool destroy)
        {
            if (destroy)
            {
                ObjectPool.Destroy(m_GameObject);
            } else  {
                // Let the ObjectManager know that the rocket is destroyed. The ObjectManger will place it back at the ObjectPool's original position.
                // This will disable each component of rocket which means that this component will also be disabled - disabling the position update loop.
                ObjectManager.AddObject(m_GameObject);
            }

            // With an explosion prefab, damage comes only from the spawned Explosion and the
            // direct-hit branch is skipped.
            if (m_Explosion != null) {
                var explosion = Utility.GetComponentForType<Explosion>(ObjectPool.Spawn(m_Explosion, m_Transform.position, m_Transform.rotation));
                explosion.Explode(originator);
                _move = false;
                _distanceToTarget = 0;
            } else if (collisionTransform != null) {
                if (!string.IsNullOrEmpty(m_DamageEvent))
                    EventHandler.ExecuteEvent(collisionTransform.gameObject, m_DamageEvent, m_DamageAmount, m_Transform.position,
                        m_Transform.forward * -m_ImpactForce, originator);

                // Add damage if the collision object contains a health component.
                if (Utility.GetComponentForType<Item>(collisionTransform.gameObject) == null)
                {
                    Health health;
                    // Health is looked up the parent chain, so a hit on a child collider still
                    // damages its owner.
                    if ((health = collisionTransform.GetComponentInParent<Health>()) != null)
                    {
                        health.Damage(m_DamageAmount, collisionPoint, m_Transform.forward * -m_ImpactForce, originator,
                            collisionTransform.gameObject);
                    } else
                    {
                        // Without Health, only a non-kinematic rigidbody is pushed, and only when
                        // m_ImpactForce is positive.
                        Rigidbody rb = collisionTransform.GetComponent<Rigidbody>();
                        if (m_ImpactForce > 0 && (rb != null && !rb.isKinematic))
                        {
                            rb.AddForceAtPosition(m_Transform.forward * -m_ImpactForce, collisionPoint);
                        }
                    }
                }
            }

            // Runs on every call, including lifespan expiry where collisionTransform is null.
            AddCollisionEffects(collisionTransform, collisionPoint, collisionNormal);
        }

        /// <summary>
        /// The projectile has lived past its allowed lifespan.
        /// </summary>
        private void LifespanElapsed()
        {
            Collide(_mOriginator, null, m_Transform.position, m_Transform.up, true);
        }
        
        /// <summary>
        /// Arms the scripted flight: places the grenade at the start, records both ends for
        /// FixedUpdate and the bounce, and turns gravity off; start and end must differ or the
        /// pitch ratio divides by zero.
        /// </summary>
        private void SetDistance(Vector3 startPosition, Vector3 finalPosition)
        {
            _distanceToTarget = Vector3.Distance(startPosition, finalPosition);
            transform.position = startPosition;
            _mStartPosition = startPosition;
            _mFinalPosition = finalPosition;
            _move = true;
            _isAddForce = true;
            _mRigidbody.useGravity = false;
        }

        

        /// <summary>
        /// 计算抛到目标点的初速度
        /// </summary>
        /// <param name="startPosition">起点位置</param>
        /// <param name="finalPosition">终点位置</param>
        /// <param name="maxHeightOffset">目标最大高度偏值</param>
        /// <param name="rangeOffset">偏倚距离</param>
        /// <returns>所需初速度</returns>
        private Vector3 findInitialVelocity(Vector3 startPosition, Vector3 finalPosition, float maxHeightOffset = 0,
            float rangeOffset = 0.11f)
        {
            var result = new Vector3();

            //在xz平面上的距离
            var xzVec = (new Vector3(finalPosition.x, 0, finalPosition.z) - new Vector3(startPosition.x, 0, startPosition.z));

            //xz平面偏倚位置
            var range = xzVec.magnitude + rangeOffset;

            // Zero when start and target share x and z, which leaves only vertical speed.
            var xzVecNormal = xzVec.normalized;
            
            //目标位置高度
            var maxHeight = finalPosition.y + maxHeightOffset;

            // An apex never below the start keeps the rise term non-negative.
            if (maxHeight < startPosition.y)
            {
                maxHeight = startPosition.y;
            }

            //物体高于初始高度时
            var determine = -2 * Physics.gravity.y * (maxHeight - startPosition.y);

            // Physics.gravity.y is negative, so -2·g·h is positive and v_y = sqrt(2|g|h) just
            // reaches the apex; the clamp covers upward gravity.
            if (determine < 0)
            {
                determine = 0;
            }

            result.y = Mathf.Sqrt(determine);


            determine = -2 * (maxHeight - startPosition.y) / Physics.gravity.y;

            if (determine < 0)
            {
                determine = 0;
            }

            var time1 = Mathf.Sqrt(determine);

            // Fall time from the apex to the target height; a negative offset can put the apex
            // below the target, and the clamp turns that into zero.
            determine = -2 * (maxHeight - finalPosition.y) / Physics.gravity.y;

            if (determine < 0)
            {
                determine = 0;
            }

            var time2 = Mathf.Sqrt(determine);

            var tTime = time1 + time2;


            // Example with g = -9.81, both heights 0, xz distance 12, offset 4: v_y = 8.86, t1 =
            // t2 = 0.903, range 12.11, so xz speed = 12.11 / 1.806 = 6.71. When the apex equals
            // both heights the total time is zero and the speed is infinite.
            var xzForce = range / tTime;
            result.x = xzForce * xzVecNormal.x;
            result.z = xzForce * xzVecNormal.z;

            return result;
        }
    }
}
