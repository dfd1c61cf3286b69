namespace Assets.CustomAssets.Scripts.View.PvpBattle.Pools
{
    using Model;
    using UnityEngine;
    using PathologicalGames;

    /// <summary>
    /// Auto recycle pooled object when gameobject is disabled.
    /// </summary>
    public class AutoRecycleEffect : MonoBehaviour
    {
        private SpawnPool _pool;
        private ParticleSystem _com;

        private void Start()
        {
            _pool = SpawnPoolReference.Current;
            _com = GetComponent<ParticleSystem>();
        }

        /// <summary>
        /// activeSelf still being true means this object was switched off through a parent, and in
        /// that case it is returned to the pool now.
        /// </summary>
        private void OnDisable()
        {
            // If the object is disabled by outside actor and it was spawned, make it despawn.
            if (_com && gameObject.activeSelf && _pool.IsSpawned(transform))
            {
                _pool.Despawn(transform);
            }
        }

        /// <summary>
        /// A particle effect goes back to the pool as soon as it stops playing, so effects have to
        /// stop on their own and must not loop.
        /// </summary>
        private void LateUpdate()
        {
            if (_com && (!_com.isPlaying) && _pool.IsSpawned(transform))
            {
                _pool.Despawn(transform);
            }
        }
    }
}
