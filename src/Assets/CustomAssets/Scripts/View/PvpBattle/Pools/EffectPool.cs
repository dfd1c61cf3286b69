/*
 * Prewarms pools of particle effects keyed by effect name, and otherwise uses the base Fetch and
 * Return.
 */
namespace Assets.CustomAssets.Scripts.View.PvpBattle.Pools
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Pool of effects.
    /// </summary>
    public class EffectPool : PoolBase<ParticleSystem>
    {
        public GameObject FireLightPrefab;
        public GameObject MissileHitPrefab;
        
        protected override void RegisterTypes()
        {
            _registeredPrefabs.Add(EffectType.FireLight.ToString(), FireLightPrefab);
            _registeredPrefabs.Add(EffectType.MissileHit.ToString(), MissileHitPrefab);
        }

        protected override IEnumerator StartInit()
        {
            // Unlike the base prewarm, instances stay active and are only stopped, children
            // included. They sit idle at the parked position rather than being deactivated.
            foreach (KeyValuePair<string, GameObject> kp in _registeredPrefabs)
            {
                List<ParticleSystem> poolUnit = new List<ParticleSystem>();
                for (int i = InitSize - 1; i >= 0; i--)
                {
                    GameObject go = Instantiate(kp.Value);
                    _InitObj(go);

                    ParticleSystem com = go.GetComponent<ParticleSystem>();
                    com.Stop(true);
                    poolUnit.Add(com);
                }

                _pool.Add(kp.Key, poolUnit);
                // One effect type is built per frame, which spreads the instantiation cost over
                // several frames.
                yield return null;
            }

            // Until a key's list has been added here, Fetch returns null for that key.
            Initialized = true;
        }

        public override ParticleSystem Fetch(string key)
        {
            // Adds nothing to the base behaviour.
            var ret = base.Fetch(key);

            return ret;
        }
    }
}
