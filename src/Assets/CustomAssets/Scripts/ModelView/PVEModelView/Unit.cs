/*
 * Gives a scene unit, identified by a table Id, its death handling. On enable it registers for the
 * third-person controller's OnDeath and OnDeathDetails events on its own GameObject and joins
 * BattleData's protect list if ProtectUnit is set. A RagdollDeath unit also gathers its child
 * colliders and rigidbodies and keeps them frozen. On death it posts UnitDeathAction, hides its
 * AimTarget and HitTarget children, and can deactivate itself or BipRoot after two seconds. The
 * detailed death event switches the ragdoll on and pushes it with the hit force.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using Assets.CustomAssets.Scripts.Model.Gds;
using Opsive.ThirdPersonController;
using Assets.CustomAssets.Scripts.Model.Player;
using Utility = Assets.CustomAssets.Scripts.Foundation.Common.Utility;

namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    /// <summary>
    /// 单位
    /// </summary>
    public class Unit : ModelViewBase
    {
        /// <summary>
        /// Static, so a single subscription hears every unit's death.
        /// </summary>
        public static Action<Unit> UnitDeathAction;
        //对应的GDS表Id
        public int Id;
        [SerializeField]
        public GameObject AimTarget;//被锁定目标生成坐标

        [SerializeField]
        public GameObject BipRoot;

        [SerializeField]
        protected bool m_DisableColliders = true;
        /// <summary>
        /// When set, the whole GameObject is deactivated two seconds after death.
        /// </summary>
        public bool DeathDisable = false;
        //是否保护单位
        public bool ProtectUnit = false;
        //是否是布娃娃死亡
        public bool RagdollDeath = false;

        //初始化命中率
        public int InitedHitRate = 100000;//10W
        /// <summary>
        /// Reset to InitedHitRate on every enable.
        /// </summary>
        public int CurrentHitRate;

        /// <summary>
        /// Fetched on every access, so Health and MaxHealth need a Health component on the same
        /// object.
        /// </summary>
        protected Health HealthComponet { get { return GetComponent<Health>(); } }
        public float Health { get { return HealthComponet.CurrentHealth; } }
        public float MaxHealth { get { return HealthComponet.MaxHealth; } }

        private List<Transform> m_Transforms;
        private List<Collider> m_Colliders;
        private List<Rigidbody> m_Rigidbodies;
        /// <summary>
        /// Parallel to m_Transforms: entry i holds the world position of m_Transforms[i], captured
        /// at init and again whenever the ragdoll is enabled.
        /// </summary>
        private List<Vector3> m_PrevTransformPosition;

        private Animator _animator;


        /// <summary>
        /// Leaves out the root object, its own CapsuleCollider and trigger colliders, so these are
        /// never toggled with the ragdoll. Rigidbodies are collected only from the objects of the
        /// kept colliders.
        /// </summary>
        private void RagDollInit()
        {
            _animator = GetComponent<Animator>();
            m_Transforms = new List<Transform>();
            m_Colliders = new List<Collider>();
            m_Rigidbodies = new List<Rigidbody>();
            m_PrevTransformPosition = new List<Vector3>();
            var transforms = GetComponentsInChildren<Transform>();
            for (int i = 0; i < transforms.Length; ++i)
            {
                if (transforms[i].gameObject == gameObject)
                {
                    continue;
                }
                m_Transforms.Add(transforms[i]);
                m_PrevTransformPosition.Add(transforms[i].position);
            }

            var colliders = GetComponentsInChildren<Collider>();
            var collider = GetComponent<CapsuleCollider>();
            for (int i = 0; i < colliders.Length; ++i)
            {
                if (colliders[i].gameObject == gameObject || colliders[i] == collider || colliders[i].isTrigger)
                {
                    continue;
                }
                m_Colliders.Add(colliders[i]);
                var rigidbody = colliders[i].GetComponent<Rigidbody>();
                if (rigidbody != null)
                {
                    m_Rigidbodies.Add(rigidbody);
                }
            }
        }
        protected override void OnEnable()
        {
            Opsive.ThirdPersonController.EventHandler.RegisterEvent(gameObject, "OnDeath", OnDeath);
            //看门护军不死
            if (ProtectUnit)
            {
                BattleData.Instance.AddProtectUnit(gameObject);
            }
            Opsive.ThirdPersonController.EventHandler.RegisterEvent<Vector3, Vector3, GameObject>(gameObject, "OnDeathDetails", OnDeathDetail);

            // The lists are rebuilt on each enable, then the ragdoll is switched off until death.
            // OnDeathDetail depends on this, because the lists and _animator exist only after
            // RagDollInit.
            if (RagdollDeath)
            {
                RagDollInit();
                EnableRagdoll(false);
            }
            HeroList heroList = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(Id);
            CurrentHitRate = InitedHitRate;
        }
        protected virtual void OnDisable()
        {
            Opsive.ThirdPersonController.EventHandler.UnregisterEvent(gameObject, "OnDeath", OnDeath);
            Opsive.ThirdPersonController.EventHandler.UnregisterEvent<Vector3, Vector3, GameObject>(gameObject, "OnDeathDetails", OnDeathDetail);
        }

        protected virtual void OnDeath()
        {
            // Posted before the target children are hidden and before any deactivation is
            // scheduled.
            Utility.SafePostEvent(UnitDeathAction,this);
            DisableTargetCollider();
            if (DeathDisable)
            {
                DeathToDisable();
            }
            if (BipRoot != null)
            {
                // BeginInActive freezes this unit's own Rigidbody, if it has one, before
                // deactivating BipRoot.
                StartCoroutine(BeginInActive(2, BipRoot));
            }
        }

        private void OnDeathDetail(Vector3 force, Vector3 position, GameObject attacker)
        {
            if (RagdollDeath)
            {
                // The animator is turned off so it stops driving the bones and the physics take
                // over.
                _animator.enabled = false;
                EnableRagdoll(true);
                // Add a force to all of the rigidbodies based on the attacker's position.
                for (int i = 0; i < m_Rigidbodies.Count; ++i)
                {
                    // The same force and application point are used for every limb rigidbody.
                    m_Rigidbodies[i].AddForceAtPosition(force, position);
                }
            }
        }

        /// <summary>
        /// Passing true makes the limbs dynamic, with gravity, collisions and no constraints.
        /// Passing false makes them kinematic, gravity-free, fully frozen and non-colliding.
        /// Colliders are toggled only when m_DisableColliders is set.
        /// </summary>
        private void EnableRagdoll(bool enable)
        {
            // Store the previous position of all transforms.
            if (enable)
            {
                for (int i = 0; i < m_Transforms.Count; ++i)
                {
                    m_PrevTransformPosition[i] = m_Transforms[i].position;
                }
            }

            // Optionally disable the capsule, sphere, and box colliders.
            if (m_DisableColliders)
            {
                for (int i = 0; i < m_Colliders.Count; ++i)
                {
                    m_Colliders[i].enabled = enable;
                }
            }

            // Optionally disable all rigidbodies or make rigidbodies kinematic.
            for (int i = 0; i < m_Rigidbodies.Count; ++i)
            {
                m_Rigidbodies[i].useGravity = enable;
                m_Rigidbodies[i].isKinematic = !enable;
                m_Rigidbodies[i].constraints = enable ? RigidbodyConstraints.None : RigidbodyConstraints.FreezeAll;
                m_Rigidbodies[i].detectCollisions = enable;
            }
        }

        private void DisableTargetCollider()
        {
            // FindChild searches direct children only, so deeper objects with these names stay
            // active.
            if (transform.FindChild("AimTarget") != null)
            {
                var target = transform.FindChild("AimTarget");
                target.gameObject.SetActive(false);
            }
            if (transform.FindChild("HitTarget") != null)
            {
                var target = transform.FindChild("HitTarget");
                target.gameObject.SetActive(false);
            }
        }

        private void DeathToDisable()
        {
            StartCoroutine(BeginInActive(2, gameObject));
        }

        /// <summary>
        /// Waits time seconds. The Rigidbody frozen is always the one on this unit, whichever obj
        /// is deactivated.
        /// </summary>
        IEnumerator BeginInActive(float time, GameObject obj)
        {
            yield return new WaitForSeconds(time);

            Rigidbody rigidbodyObj = GetComponent<Rigidbody>();
            if (rigidbodyObj != null)
            {
                rigidbodyObj.useGravity = false;
                rigidbodyObj.isKinematic = true;
            }
            obj.SetActive(false);
        }
    }
}
