/*
 * Converts a bullet hit on this hitbox into scaled damage and a push force, sends them to a
 * SniperDamage, then plays hit audio and lets the base class finish the hit.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Sniper {
    public class SniperHitbox : AS_BulletHiter {
        public SniperDamage Damage;
        public float DamageMultiplier = 1;
        private void Start ()
        {
            // A Damage reference assigned in the inspector wins; otherwise it is looked up on
            // RootObject.
            if (Damage == null)
            {
                Damage = RootObject.GetComponent<SniperDamage>();
            }
        }

        public override void OnHit(RaycastHit hit, AS_Bullet bullet) {

            if (Damage)
            {
                // For example, 40 bullet damage on a box with multiplier 2 gives 80.
                float finalDamage = bullet.Damage * DamageMultiplier;

                // The force is the bullet's forward direction scaled by its HitForce.
                Damage.ApplyDamage(finalDamage,hit.point,bullet.transform.forward*bullet.HitForce);
            }

            // Audio and base handling run even when no SniperDamage was found.
            AddAudio(hit.point);
            base.OnHit(hit, bullet);

        }
    }
}
