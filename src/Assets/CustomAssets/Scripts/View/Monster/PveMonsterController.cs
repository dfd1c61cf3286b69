/*
 * Drives a ranged monster that fires when it is told to. Actions for each object arrive through
 * the static MonsterCommonAction.MonsterAction event. Type 2 stores the aim target, shows the
 * attack mark and calls DoFire, and any other type only clears the attacking flag. DoFire is
 * limited by the CdTime cooldown. It runs a hitscan raycast that damages a CharacterHealth, then
 * activates the ProjectileLauncher, which Awake set up with this object as its ILauncherOwner. The
 * target is cleared and the launcher shut down when the targeted unit dies, or when this object's
 * own OnDeath event fires.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree;
using Assets.CustomAssets.Scripts.ModelView.Enemy;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Opsive.ThirdPersonController.Wrappers;
using Assets.CustomAssets.Scripts.View.BehaviorTree;
using Assets.CustomAssets.Scripts.View.PvpBattle;


namespace Assets.CustomAssets.Scripts.View.Monster
{
    public class PveMonsterController : MonoBehaviour, ILauncherOwner
    {
        [SerializeField] protected float CdTime;
        [SerializeField] protected int NPerFire;
        [SerializeField] protected Transform FirePoint;
        [SerializeField] protected MonsterAttackMark MonsterAttackMark;
        [SerializeField] protected float Speed;
        
        private NavMeshAgent _navMeshAgent;
        private Animator _animator;
        private ProjectileLauncher _pLauncher;
        private Transform _aimTargetTransform;
        private bool _isAttacking;
        private RaycastHit _raycastHit;
        /// <summary>
        /// Time of the last shot, in game seconds. Starting it at -CdTime lets the first DoFire
        /// shoot as soon as Time.time is above zero.
        /// </summary>
        private float _lastFireTime;
        
        
        /// <summary>
        /// Copied once from Speed in Awake, so later edits to Speed do not change it.
        /// </summary>
        public float ProjectileSpeed
        {
            get ; private set;
        }

        /// <summary>
        /// Returns the point struck by the hitscan raycast in DoFire. Each shot that passes the
        /// cooldown writes a new value.
        /// </summary>
        public Vector3 GetTarget()
        {
            return _raycastHit.point;
        }

        /// <summary>
        /// True only while a target transform is held and the last action was an attack (type 2).
        /// </summary>
        public bool IsAimed()
        {
            if (_aimTargetTransform == null || !_isAttacking)
            {
                return false;
            }
            return true;
        }

        public void OnHitCallback(long attackerId)
        {
        }


        #region monobehaviour

        private void Awake()
        {
            // NavMeshAgent, Animator and ProjectileLauncher must all sit on this same GameObject.
            // The launcher gets the cooldown and shots-per-fire values here, before anything can
            // call DoFire.
            _navMeshAgent = GetComponent<NavMeshAgent>();            
            _animator = GetComponent<Animator>();
            _pLauncher = GetComponent<ProjectileLauncher>();
            _pLauncher.Init(this, CdTime, NPerFire);
            ProjectileSpeed = Speed;
            _lastFireTime = -CdTime;
        }

        protected void OnEnable()
        {
            // The static events are subscribed here and removed in OnDisable, so a disabled
            // monster receives no actions, death notices or OnDeath events.
            MonsterCommonAction.MonsterAction += OnTankAction;
            Unit.UnitDeathAction += OnUnitDeathAction;
            Opsive.ThirdPersonController.EventHandler.RegisterEvent(gameObject, "OnDeath", OnDeath);

        }

        protected void OnDisable()
        {
            MonsterCommonAction.MonsterAction -= OnTankAction;
            Unit.UnitDeathAction -= OnUnitDeathAction;
            Opsive.ThirdPersonController.EventHandler.UnregisterEvent(gameObject, "OnDeath", OnDeath);

        }

        private void Update()
        {
            // Feeds the agent's current speed to the animator's Speed parameter every frame.
            _animator.SetFloat("Speed", _navMeshAgent.velocity.magnitude);
        }

        #endregion
        
        private void OnTankAction(GameObject gameObj, int type, Transform aimTarget)
        {
            // MonsterAction is shared by all monsters, so actions addressed to other GameObjects
            // are ignored.
            if (gameObj != gameObject)
            {
                return;
            }
            if (type == 2)
            {
                _aimTargetTransform = aimTarget;
                _isAttacking = true;

                if (MonsterAttackMark != null && !MonsterAttackMark.MarkVisible)
                {
                    MonsterAttackMark.SetMarkVisible(true);
                }
                
                DoFire();
            }
            else
            {
                _isAttacking = false;
            }
        }

        protected void OnUnitDeathAction(Unit unit)
        {
            // Only the death of the unit this monster is aiming at stops the attack; other deaths
            // are ignored.
            if (_aimTargetTransform != null && _aimTargetTransform.GetComponent<Unit>() == unit)
            {
                _aimTargetTransform = null;
                _isAttacking = false;
                _pLauncher.Activate(false);
                _pLauncher.StopAllCoroutines();
            }
        }

        public void DoFire()
        {
            // Cooldown gate: with CdTime 2 and a shot at Time.time 5, the next shot is allowed
            // once Time.time exceeds 7. Earlier calls do nothing.
            if (_lastFireTime + CdTime < Time.time)
            {
                _lastFireTime = Time.time;
                // The ray runs from the fire point toward the target's pivot. The direction is
                // normalised when the force is applied, so the impact force is m_HitscanImpactForce
                // at any distance.
                Vector3 direction = _aimTargetTransform.position - FirePoint.position;

                // Determine if the hitscan hit anything.
                if (Physics.Raycast(FirePoint.position, direction, out _raycastHit, m_HitscanFireRange, m_HitscanImpactLayers.value)) {
                    // Damage goes to the CharacterHealth on the hit object or one of its parents.
                    // A hit on anything else only updates the stored hit point.
                    var characterHealth = _raycastHit.transform.GetComponentInParent<CharacterHealth>();
                    if (characterHealth != null) {
                        characterHealth.Damage(m_HitscanDamageAmount, _raycastHit.point, direction.normalized * m_HitscanImpactForce, gameObject, _raycastHit.transform.gameObject);
                    }
                }

                // The launcher is activated on every shot that passes the cooldown, whether or not
                // the raycast hit.
                _pLauncher.Activate(true);
            }
        }


        private void OnDeath()
        {
            if (MonsterAttackMark != null)
            {
                MonsterAttackMark.SetMarkVisible(false);
            }
            // Plays the death animation and drops the target, so IsAimed turns false and the
            // launcher stops.
            _animator.SetTrigger("OnDie");
            _aimTargetTransform = null;
            _isAttacking = false;
            _pLauncher.Activate(false);
            _pLauncher.StopAllCoroutines();
        }


        /// <summary>
        /// Looks up the EnemyModelView on every call, so that component must be on the same
        /// GameObject.
        /// </summary>
        public long Id()
        {
            return GetComponent<EnemyModelView>().Id;
        }


        #region hitscan

        /// <summary>
        /// The default range of float.MaxValue means the raycast has no practical distance limit.
        /// </summary>
        [Tooltip("The distance in which the hitscan can reach")]
        [SerializeField] protected float m_HitscanFireRange = float.MaxValue;
        /// <summary>
        /// A LayerMask of -1 sets every bit, so by default all layers can be hit.
        /// </summary>
        [Tooltip("A LayerMask of the layers that can be hit when fired at. This only applies to weapons that do not have a projectile")]
        [SerializeField] protected LayerMask m_HitscanImpactLayers = -1;
        [Tooltip("The amount of damage done to the object hit. This only applies to weapons that do not have a projectile")]
        [SerializeField] protected float m_HitscanDamageAmount = 10;
        [Tooltip("How much force is applied to the object hit. This only applies to weapons that do not have a projectile")]
        [SerializeField] protected float m_HitscanImpactForce = 5;

        #endregion
    }
}
