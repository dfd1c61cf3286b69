/*
 * Pools prefab instances like Pool, but hides them by position instead of deactivating them. Free
 * instances sit at DespawnPosition and spawned ones are moved to SpawnPosition, so their
 * GameObjects stay active. Init fills the prefab-to-free-list and instance-to-prefab maps from two
 * sources: per-entry counts in PrefabPreloadAmountInfoList, and CacheCount copies of each
 * Transform in PrefabPreloadTrans. Init runs from Awake, or lazily through
 * PrefabInstanceDictionary.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.ObjectPool
{
    public class PoolWithLayer : MonoBehaviour,IPool
    {
        public static System.Action<Transform> OnSpawn;
        public static System.Action<Transform> OnDespawn;

        [SerializeField] protected int DespawnLayer;
        [SerializeField] protected int SpawnLayer;
        [SerializeField] protected Vector3 DespawnPosition;
        [SerializeField] protected Vector3 SpawnPosition;
        [SerializeField] protected ESpawnDespawnMode Mode;
        [SerializeField]
        public List<Pool.PrefabPreloadAmountInfo> PrefabPreloadAmountInfoList;

        /// <summary>
        /// Prefabs preloaded with CacheCount copies each, instead of a per-prefab number.
        /// </summary>
        [SerializeField] public List<Transform> PrefabPreloadTrans;
        [SerializeField] protected int CacheCount = 10;


        /// <summary>
        /// Free instances for each prefab. A prefab listed in both preload sources shares one list,
        /// so Number 3 plus CacheCount 10 leaves 13 free instances.
        /// </summary>
        protected Dictionary<Transform, LinkedList<Transform>> _prefabInstanceDictionary;
        /// <summary>
        /// Reverse map from every created instance to its prefab, which Despawn uses to find the
        /// list to return an instance to.
        /// </summary>
        private readonly Dictionary<Transform, Transform> _instancePrefabDictionary = new Dictionary<Transform, Transform>();

        private Dictionary<Transform, LinkedList<Transform>> PrefabInstanceDictionary
        {
            get
            {
                if (_prefabInstanceDictionary != null)
                {
                    return _prefabInstanceDictionary;
                }
                Init();
                return _prefabInstanceDictionary;
            }
        }

        private void Init()
        {
            _prefabInstanceDictionary = new Dictionary<Transform, LinkedList<Transform>>();
            foreach (var prefabPreloadAmountInfo in PrefabPreloadAmountInfoList)
            {
                var prefab = prefabPreloadAmountInfo.Prefab;
                if (!_prefabInstanceDictionary.ContainsKey(prefab))
                {
                    _prefabInstanceDictionary.Add(prefab, new LinkedList<Transform>());
                }
                var instanceLinkedList = _prefabInstanceDictionary[prefab];
                for (var i = 0; i != prefabPreloadAmountInfo.Number; i++)
                {
                    var instanceObj = Instantiate(prefab);
                    instanceObj.localPosition = DespawnPosition;
                    instanceObj.SetParent(transform);
                    instanceLinkedList.AddLast(instanceObj);
                    _instancePrefabDictionary.Add(instanceObj, prefab);
                }
            }


            foreach (var prefab in PrefabPreloadTrans)
            {
                if (!_prefabInstanceDictionary.ContainsKey(prefab))
                {
                    _prefabInstanceDictionary.Add(prefab, new LinkedList<Transform>());
                }

                var instanceLinkedList = _prefabInstanceDictionary[prefab];
                // A CacheCount of 0 adds a list for the prefab but no instances, so its first
                // Spawn instantiates.
                for (var i = 0; i != CacheCount; i++)
                {
                    var instanceObj = Instantiate(prefab);
                    instanceObj.localPosition = DespawnPosition;
                    instanceObj.SetParent(transform);
                    instanceLinkedList.AddLast(instanceObj);
                    _instancePrefabDictionary.Add(instanceObj, prefab);
                }
            }
        }

        protected void Awake()
        {
            Init();
        }


        public Transform Spawn(Transform prefab)
        {
            // An unknown prefab is only logged here; the lookup on the next line still throws
            // KeyNotFoundException.
            if (!PrefabInstanceDictionary.ContainsKey(prefab))
            {
                EDebug.LogError("PoolWithLayer > Spawn prefab: " + prefab);
            }
            var instanceLinkedList = PrefabInstanceDictionary[prefab];
            if (instanceLinkedList.Count == 0)
            {
                // New instances are registered in the reverse map so they can be despawned later,
                // but they are not parented under the pool.
                var obj = Instantiate(prefab);
                _instancePrefabDictionary.Add(obj, prefab);
                obj.localPosition = SpawnPosition;
                return obj;
            }

            var returnObj = instanceLinkedList.First.Value;
            instanceLinkedList.RemoveFirst();
            returnObj.localPosition = SpawnPosition;
            return returnObj;
        }

        public void Despawn(Transform trans)
        {
            trans.localPosition = DespawnPosition;
            // The instance goes to the front of its prefab's list so it is reused first, and
            // OnDespawn is posted only after it is back in the list.
            PrefabInstanceDictionary[_instancePrefabDictionary[trans]].AddFirst(trans);
            Utility.SafePostEvent(OnDespawn, trans);
        }
    }
}
