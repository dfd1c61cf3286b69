/*
 * Holds an Explosion prefab slot and a reusable list of particle collision events, and receives
 * Unity's particle collision callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class ParticleBulletHit : MonoBehaviour
    {
        public GameObject Explosion;
        private List<ParticleCollisionEvent> _collisionEvents = new List<ParticleCollisionEvent>();

        private void OnParticleCollision(GameObject other)
        {
        }
    }
}
