/*
 * Caches the object's CharacterHealth in Start, then forwards each ApplyDamage call to it.
 */
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Sniper
{
    public class SniperDamage: MonoBehaviour
    {
        private CharacterHealth CharacterHealth;

        private void Start()
        {
            CharacterHealth = gameObject.GetComponent<CharacterHealth>();
        }

        public void ApplyDamage(float damage,Vector3 hitPosition,Vector3 hitForce)
        {

            // Damage is silently dropped when the object has no CharacterHealth, or when
            // ApplyDamage runs before Start has cached it.
            if (CharacterHealth != null)
            {
                CharacterHealth.Damage(damage,hitPosition,hitForce);
            }
            
        }

    }
}
