/*
 * Hands the object to Opsive's ObjectPool.Destroy LeftTime seconds after every enable, so each
 * reuse from the pool restarts the countdown.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class ExplosionDeSpawn : MonoBehaviour
    {
        [SerializeField]
        protected float LeftTime;

        protected void OnEnable()
        {
            Invoke("Death", LeftTime);
        }

        private void Death()
        {
            Opsive.ThirdPersonController.ObjectPool.Destroy(gameObject);
        }
    }
}
