// Stand-in for PathologicalGames PoolManager: SpawnPool, a pool of instances per prefab.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    // Spawn reuses a despawned instance of the prefab (else instantiates one) and activates it, under the given
    // parent or under the pool; Despawn deactivates it and keeps it under the pool for the next Spawn.
    public class SpawnPool : MonoBehaviour
    {
        readonly Dictionary<Transform, Stack<Transform>> despawned = new(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Transform, Transform> spawned = new(ReferenceEqualityComparer.Instance);

        public Transform Spawn(Transform prefab) => Spawn(prefab, prefab.position, prefab.rotation, transform);
        public Transform Spawn(Transform prefab, Transform parent) => Spawn(prefab, prefab.position, prefab.rotation, parent);
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) => Spawn(prefab, pos, rot, transform);

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            Transform inst = null;
            if (despawned.TryGetValue(prefab, out var stack))
                while (stack.Count > 0 && inst == null) inst = stack.Pop();
            if (inst == null) inst = Instantiate(prefab, pos, rot);
            inst.SetParent(parent);
            inst.position = pos;
            inst.rotation = rot;
            spawned[inst] = prefab;
            // No OnSpawned message is sent here, whereas PoolManager broadcasts OnSpawned to the
            // instance when it is spawned.
            inst.gameObject.SetActive(true);
            return inst;
        }

        public bool IsSpawned(Transform instance) => instance != null && spawned.ContainsKey(instance);

        public void Despawn(Transform instance)
        {
            if (!IsSpawned(instance)) { Debug.LogWarning($"SpawnPool {name}: {(instance ? instance.name : "null")} is not spawned by this pool"); return; }
            var prefab = spawned[instance];
            spawned.Remove(instance);
            // Likewise, no OnDespawned message is sent, whereas PoolManager broadcasts it to the
            // instance on despawn.
            instance.gameObject.SetActive(false);
            instance.SetParent(transform);
            if (!despawned.TryGetValue(prefab, out var stack)) despawned[prefab] = stack = new Stack<Transform>();
            stack.Push(instance);
        }

        public void Despawn(Transform instance, float seconds) => StartCoroutine(DespawnLater(instance, seconds));

        IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (IsSpawned(instance)) Despawn(instance);
        }
    }
}
