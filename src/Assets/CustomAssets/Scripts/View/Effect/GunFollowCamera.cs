/*
 * Aims a particle gun every frame. It pins ParticleRoot to the screen's bottom-right corner on the
 * near plane, raycasts from the screen centre to find a target, and tilts the root so a bullet at
 * the particle start speed and gravity lands there. GetHorizontalDistance supplies the hit point,
 * ground distance and drop; LateUpdate turns these into a flight time, then yaw and pitch. With no
 * hit, or an unreachable target, the previous orientation is kept.
 */
using System;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class GunFollowCamera : MonoBehaviour
    {
        [SerializeField]
        protected ParticleBulletView ParticleBulletView;

        [SerializeField]
        protected Transform ParticleRoot;

        [SerializeField]
        protected ParticleSystem ParticleSystem;

        [SerializeField]
        protected LayerMask HitLayer;

        [SerializeField]
        protected float MaxDistance = 2000f;

        protected void Start()
        {
            // Places the root once before the first frame; LateUpdate repeats this so the root
            // follows camera moves.
            ParticleRoot.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, Camera.main.nearClipPlane));
        }

        protected void LateUpdate()
        {
            ParticleRoot.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, Camera.main.nearClipPlane));
            float horizontalDistance, height;
            Vector3 hitPosition;
            if (!GetHorizontalDistance(out hitPosition, out horizontalDistance, out height)) return;
            var s = ParticleBulletView.BulletParticle.main.startSpeedMultiplier;
            var gravity = ParticleBulletView.BulletParticle.main.gravityModifierMultiplier * 9.8f;
            // Flight time solves (g²/4)t⁴ − (g·h + s²)t² + (d² + h²) = 0 as a quadratic in t²,
            // where h is the drop from the root to the target. With gravity, a1 is positive, so
            // the minus root is the smaller t², the quicker and flatter arc.
            var a1 = gravity * gravity * 0.25f;
            var b1 = -gravity * height - s * s;
            var c1 = horizontalDistance * horizontalDistance + height * height;
            // Without gravity, t = distance / s. For example, d 30 and h 40 at s 50 give t = 1. A
            // target out of range makes the inner Sqrt NaN, and the previous aim is kept.
            var t = Math.Abs(a1) < Mathf.Epsilon ? Mathf.Sqrt((horizontalDistance * horizontalDistance + height * height) / (s * s)) : Mathf.Sqrt((-b1 - Mathf.Sqrt(b1 * b1 - 4 * a1 * c1)) / (2 * a1));
            if (float.IsNaN(t)) return;
            var horizontalSpeed = horizontalDistance / t;
            // LookAt points the root straight at the hit point; only its pitch is replaced below.
            ParticleRoot.transform.LookAt(hitPosition);
            var angle = ParticleRoot.transform.localEulerAngles;
            // LookAt sets the yaw. Pitch is acos(horizontal speed / s), negated when the launch
            // rises: 30 / 50 gives acos(0.6) ≈ 53.13°.
            angle.x = -Mathf.Sign(gravity * t * 0.5f - height / t) * Mathf.Acos(horizontalSpeed / s) * Mathf.Rad2Deg;
            ParticleRoot.transform.localEulerAngles = angle;
        }

        /// <summary>
        /// 获得水平距离
        /// </summary>
        private bool GetHorizontalDistance(out Vector3 hitPosition, out float horizontalDistance, out float height)
        {
            RaycastHit hit;
            var ray = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
            if (!Physics.Raycast(Camera.main.ScreenPointToRay(ray), out hit, MaxDistance, HitLayer))
            {
                // Out parameters must be assigned even on a miss; the caller returns before
                // reading them.
                hitPosition = new Vector3();
                horizontalDistance = 0;
                height = 0;
                return false;
            }
            var startPosition = ParticleRoot.transform.position;
            hitPosition = hit.point;
            // Distance is measured on the XZ plane, and height is start minus hit, so a target
            // below the gun has positive height. Start (0,10,0) and hit (30,-30,40) give distance
            // 50 and height 40.
            horizontalDistance = Vector2.Distance(new Vector2(startPosition.x, startPosition.z), new Vector2(hitPosition.x, hitPosition.z));
            height = startPosition.y - hitPosition.y;
            return true;
        }
    }
}
