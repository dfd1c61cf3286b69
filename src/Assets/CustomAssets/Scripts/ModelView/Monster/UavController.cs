/*
 * Drives a UAV enemy from outside commands. A MonsterCommonAction.MonsterAction message addressed
 * to this GameObject picks an animation state by AtcionType; an Attack message also sets the aim
 * target and tries one shot. A shot fires only after the cooldown, when the target is within
 * TargetYDifference vertically and within FireRange. The projectile comes from the object pool and
 * ignores the UAV's own colliders. A health change to zero or below plays the Die state, and the
 * OnDeath event shows the explosion, hides the model and deactivates the object three seconds
 * later.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree;
using Assets.CustomAssets.Scripts.ModelView.Weapon;
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Monster
{
    public class UavController : MonoBehaviour
    {
        [Tooltip("The speed at which the head rotates")]
        [SerializeField]
        protected float RotationSpeed = 5;
        [Tooltip("The point at which to do the actual firing")]
        [SerializeField]
        protected Transform FirePoint;
        [Tooltip("The projectile that is actually fired")]
        [SerializeField]
        protected GameObject Projectile;
        [Tooltip("Optionally specify a sound that should play when the weapon is fired")]
        [SerializeField]
        protected AudioClip FireSound;
        [Tooltip("If Fire Sound is specified, play the sound after the specified delay")]
        [SerializeField]
        protected float FireSoundDelay;

        [Tooltip("Start firing when the difference between the UAV and target's y position is less than this threshold")]
        [SerializeField]
        protected float TargetYDifference = 4;

        [Tooltip("The distance in which the turret can start firing its projectile")]
        [SerializeField]
        protected float FireRange = 20;
        [Tooltip("The number of shots per second")]
        [SerializeField]
        protected float FireRate = 10;
        [Tooltip("Explosion Effect After Death")]
        [SerializeField]
        protected GameObject Explosion;
        [SerializeField]
        protected GameObject UavGameObject;

        private GameObject _gameObject;
        private Transform _transform;
        private Animator _animator;
        private AudioSource _audioSource;
        private Collider[] _colliders;

        private float _fireDelay;
        private float _lastFireTime;
        private float _sqrFireRange;
        private Transform _aimTargetTransform;
        private bool _isAttacking;
        /// <summary>
        /// The name of the last crossfaded state, kept so the same state is not crossfaded again.
        /// </summary>
        private string _currentState;

        private void Awake()
        {
            _gameObject = gameObject;
            _animator = GetComponent<Animator>();
            _transform = transform;
            _audioSource = GetComponent<AudioSource>();
            // Includes colliders on this object and its children; DoFire uses them so a shot does
            // not hit its own UAV.
            _colliders = GetComponentsInChildren<Collider>();

            _fireDelay = 1 / FireRate;
            // Starting one delay in the past makes the first cooldown sum 0, so a shot is allowed
            // once Time.time is above zero.
            _lastFireTime = -_fireDelay;
            _sqrFireRange = FireRange * FireRange;
            _currentState = AtcionType.Idle.ToString();
        }

        protected void OnEnable()
        {
            MonsterCommonAction.MonsterAction += OnUavAction;
            // Uses the GameObject cached in Awake, so Awake must run before this component is
            // enabled.
            EventHandler.RegisterEvent(_gameObject, "OnDeath", OnDeath);
            EventHandler.RegisterEvent<float>(gameObject, "OnHealthAmountChange", OnBloodChange);
        }

        protected void OnDisable()
        {
            MonsterCommonAction.MonsterAction -= OnUavAction;
            EventHandler.UnregisterEvent(_gameObject, "OnDeath", OnDeath);
            EventHandler.UnregisterEvent<float>(gameObject, "OnHealthAmountChange", OnBloodChange);
        }

        private void OnBloodChange(float f)
        {
            // A health change that leaves no health plays the Die animation state once. Later changes
            // will not replay it until another action changes the state.
            var hurt = AtcionType.Die.ToString();
            if (_currentState != hurt && f <= 0)
            {
                _animator.CrossFade(hurt, 0.1f);
                _currentState = hurt;
            }
        }

        private void OnUavAction(GameObject gameObj,int type, Transform aimTarget)
        {
            // MonsterAction is static and shared by all monsters, so each instance handles only
            // messages sent to its own GameObject.
            if (gameObj!=gameObject)
            {
                return;
            }
            var nextAction = "";
            // The enum name is used as the animator state name, so the animator's state names must
            // match the AtcionType names.
            nextAction = ((AtcionType)type).ToString();
            if (type == (int)AtcionType.Attack)
            {
                // Fires at most once per Attack message, not once per frame, so the firing pace is
                // also bounded by how often attack messages arrive. During an attack the animation
                // shows Move.
                _aimTargetTransform = aimTarget;
                CheckForAttack();
                _isAttacking = true;
                nextAction = AtcionType.Move.ToString();
            }
            else
            {
                _isAttacking = false;
            }
            if (_currentState != nextAction)
            {
                _animator.CrossFade(nextAction, 0.1f);
                _currentState = nextAction;
            }
        }

        /// <summary>
        /// Check to see whether the AI should attack
        /// </summary>
        private void CheckForAttack()
        {
            // Ensure enough time has elapsed before the AI can fire again.
            if (_lastFireTime + _fireDelay < Time.time)
            {
                // The AI should not fire if they are not within the same vertical position as the target.
                if (Mathf.Abs(_transform.position.y - _aimTargetTransform.position.y) < TargetYDifference)
                {
                    // The AI can fire if they are within range.
                    if ((_transform.position - _aimTargetTransform.position).sqrMagnitude < _sqrFireRange)
                    {
                        // For example, a UAV at y 10 with a target at y 7 gives a difference of 3,
                        // under the default 4; at a distance of 15 the squared distance is 225,
                        // under 400, so the shot fires.
                        DoFire();
                    }
                }
            }
        }

        /// <summary>
        /// Attack the enemy.
        /// </summary>
        public void DoFire()
        {
            // Stamped before spawning, so the cooldown starts even if a later step throws.
            _lastFireTime = Time.time;
            var projectile =
                ObjectPool.Instantiate(Projectile, FirePoint.position, _transform.rotation).GetComponent<UavProjectile>();
            // The raw offset from the fire point to the target, not normalized, with this UAV
            // passed as the owner.
            var positionDiff = _aimTargetTransform.position - FirePoint.position;
            projectile.Initialize(positionDiff, Vector3.zero, _gameObject);
            var collider = projectile.GetComponent<Collider>();
            if (collider != null)
            {
                for (int i = 0; i < _colliders.Length; i++)
                {
                    // Makes the projectile ignore collisions with every collider of this UAV.
                    LayerManager.IgnoreCollision(collider, _colliders[i]);
                }
            }
            // Play the attack sound if it exists.
            if (FireSound)
            {
                // Every shot reuses one AudioSource, so a new shot restarts the clip and cuts off
                // a sound that is still playing.
                _audioSource.clip = FireSound;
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
        
        private void OnDeath()
        {
            // Explosion and UavGameObject must both be assigned, or this throws.
            Explosion.SetActive(true);
            UavGameObject.SetActive(false);
            // Runs on this component, so deactivating the object before the wait ends stops the
            // coroutine.
            StartCoroutine(DeactivateSelf());
        }

        private IEnumerator DeactivateSelf()
        {
            yield return new WaitForSeconds(3f);
            // Deactivation also runs OnDisable, which removes all three event subscriptions.
            _gameObject.SetActive(false);
        }

    }
}
