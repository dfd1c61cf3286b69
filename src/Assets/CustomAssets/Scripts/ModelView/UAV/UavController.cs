/*
 * Drives a UAV from the static UavAction broadcast. A Move action stores the aim target, may fire
 * a pooled projectile and crossfades the animator to Move; any other id crossfades to the state
 * named by that UavAtcionType value. Shots are limited by _lastFireTime and _fireDelay and by
 * height and squared-distance checks. Health and death arrive through EventHandler events bound to
 * this gameObject in OnEnable, which relies on _gameObject being set in Awake, and Unity runs
 * Awake first.
 */
using System.Collections;
using Opsive.ThirdPersonController;
using Assets.CustomAssets.Scripts.ModelView.Weapon;
using Assets.CustomAssets.Scripts.Foundation.Common;

namespace Assets.CustomAssets.Scripts.ModelView.UAV
{
    using UnityEngine;

    public class UavController : MonoBehaviour
    {
        /// <summary>
        /// Used both as the spawn point and as the origin of the aim vector in DoFire.
        /// </summary>
        [SerializeField, Tooltip("The point at which to do the actual firing")]
        protected Transform FirePoint;
        [SerializeField, Tooltip("The projectile that is actually fired")]
        protected GameObject Projectile;
        [SerializeField, Tooltip("Optionally specify a sound that should play when the weapon is fired")]
        protected AudioClip FireSound;
        [SerializeField, Tooltip("If Fire Sound is specified, play the sound after the specified delay")]
        protected float FireSoundDelay;
        [SerializeField, Tooltip("The speed at which the head rotates")]
        protected float RotationSpeed = 5f;
        [SerializeField, Tooltip("Start firing when the difference between the UAV and target's y position is less than this threshold")]
        protected float TargetYDifference = 4f;
        [SerializeField, Tooltip("The distance in which the turret can start firing its projectile")]
        protected float FireRange = 20f;
        [SerializeField, Tooltip("The number of shots per second")]
        protected float FireRate = 10f;
        [SerializeField, Tooltip("Explosion Effect After Death")]
        protected GameObject Explosion;
        [SerializeField]
        protected GameObject UavGameObject;

        private GameObject _gameObject;
        private Transform _transform;
        private Animator _animator;
        private AudioSource _audioSource;
        /// <summary>
        /// Every collider on this object and its children, gathered once in Awake; each fired
        /// projectile is told to ignore all of them.
        /// </summary>
        private Collider[] _colliders;
        /// <summary>
        /// Seconds between shots, derived once in Awake: FireRate 10 gives 0.1 s. Changing FireRate
        /// later has no effect.
        /// </summary>
        private float _fireDelay;
        /// <summary>
        /// Starts at minus the delay, so the first rate check reduces to 0 &lt; Time.time and
        /// passes as soon as the game clock is above zero.
        /// </summary>
        private float _lastFireTime;
        /// <summary>
        /// Squared so CheckForAttack can compare sqrMagnitude without a square root: FireRange 20
        /// gives 400.
        /// </summary>
        private float _sqrFireRange;
        private Transform _aimTargetTransform;

        /// <summary>
        /// Static, so every enabled UavController receives every broadcast; the int is cast to
        /// UavAtcionType.
        /// </summary>
        public static System.Action<int, Transform> UavAction;

        private void Awake()
        {
            _gameObject = gameObject;
            _animator = GetComponent<Animator>();
            _transform = transform;
            _audioSource = GetComponent<AudioSource>();
            _colliders = GetComponentsInChildren<Collider>();
            _fireDelay = 1f / FireRate;
            _lastFireTime = -_fireDelay;
            _sqrFireRange = FireRange * FireRange;
            _currentState = UavAtcionType.Idle.ToString();
        }

        protected void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable keeps inactive UAVs out of the
            // static delegate, including ones turned off by DeactivateSelf.
            UavAction += OnUavAction;
            EventHandler.RegisterEvent(_gameObject, "OnDeath", OnDeath);
            EventHandler.RegisterEvent<float>(gameObject, "OnHealthAmountChange", OnBloodChange);
        }

        protected void OnDisable()
        {
            UavAction -= OnUavAction;
            EventHandler.UnregisterEvent(_gameObject, "OnDeath", OnDeath);
            EventHandler.UnregisterEvent<float>(gameObject, "OnHealthAmountChange", OnBloodChange);
        }

        /// <summary>
        /// A health change that leaves no health switches the animator to the Die state. The state
        /// check only keeps the crossfade from restarting.
        /// </summary>
        private void OnBloodChange(float f)
        {
            var newState = UavAtcionType.Die.ToString();
            if (_currentState != newState && f <= 0)
            {
                _animator.CrossFade(newState, 0.1f);
                _currentState = newState;
            }
        }

        private void OnUavAction(int type,Transform aimTarget)
        {
            var newState = ((UavAtcionType) type).ToString();
            if (type == (int) UavAtcionType.Move)
            {
                _aimTargetTransform = aimTarget;
                // Runs on each Move broadcast, and when the rate check passes it reads aimTarget's
                // position, so a Move must carry a non-null target.
                CheckForAttack();
                _isAttacking = true;
                newState = UavAtcionType.Move.ToString();
            }
            else
            {
                _isAttacking = false;
            }
            // Crossfading only on a change keeps repeated broadcasts of the same action from
            // restarting the 0.1 s blend.
            if (_currentState != newState)
            {
                _animator.CrossFade(newState, 0.1f);
                _currentState = newState;
            }
        }
        private bool _isAttacking;
        private string _currentState;

        /// <summary>
        /// Fires only when the delay has passed, the height gap is under TargetYDifference and the
        /// squared distance is under _sqrFireRange. Example: UAV y 10 and target y 7 gives 3 &lt;
        /// 4, and a 15 m gap gives 225 &lt; 400, so DoFire runs.
        /// </summary>
        private void CheckForAttack()
        {
            // The turret can only fire so fast in succession based upon its fire rate.
            if (_lastFireTime + _fireDelay < Time.time)
            {
                // Only fire if the y difference between the target and the turret is small.
                if (Mathf.Abs(_transform.position.y - _aimTargetTransform.position.y) < TargetYDifference)
                {
                    // Only fire if the target is within firing range.                  
                    if ((_transform.position - _aimTargetTransform.position).sqrMagnitude < _sqrFireRange)
                    {
                        // Both of the checks pass - the turret can fire the projectile.
                        DoFire();
                    }
                }
            }
        }

        /// <summary>
        /// Instantiate the projectiles at the correct time.
        /// </summary>

        public void DoFire()
        {
            // Stamped before spawning so the next CheckForAttack waits a full _fireDelay from this
            // shot.
            _lastFireTime = Time.time;

            var projectile = ObjectPool.Instantiate(Projectile, FirePoint.position, _transform.rotation).GetComponent<UavProjectile>();

            // Raw vector from the fire point to the target; it is not normalized here.
            var direction = _aimTargetTransform.position - FirePoint.position;
            projectile.Initialize(direction, Vector3.zero, _gameObject);

            // Ignore the collisions of the projectile with this turret.
            var projectileCollider = projectile.GetComponent<Collider>();
            if (projectileCollider != null)
            {
                for (int i = 0; i < _colliders.Length; ++i)
                {
                    LayerManager.IgnoreCollision(projectileCollider, _colliders[i]);
                }
            }

            if (FireSound)
            {
                _audioSource.clip = FireSound;
                // Delay before playing the fire sound if specified.
                if (FireSoundDelay > 0)
                {
                    _audioSource.PlayDelayed(FireSoundDelay);
                }
                else
                {
                    _audioSource.Play();
                }
            }
        }

        /// <summary>
        /// The turret has died.
        /// </summary>
        private void OnDeath()
        {
            // StartCoroutine needs this component's object to stay active, so its deactivation is
            // deferred to DeactivateSelf.
            Explosion.SetActive(true);
            UavGameObject.SetActive(false);
            StartCoroutine(DeactivateSelf());
        }

        private IEnumerator DeactivateSelf()
        {
            // Leaves the explosion showing for three seconds; disabling the object then runs
            // OnDisable, which removes the handlers.
            yield return new WaitForSeconds(3);
            _gameObject.SetActive(false);
        }
    }
}
