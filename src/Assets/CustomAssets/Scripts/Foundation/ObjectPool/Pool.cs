/*
 * Keeps reusable instances of prefabs so objects can be shown and hidden instead of created and
 * destroyed. Init runs from Awake, or from the first access to PrefabInstanceDictionary. It
 * instantiates the configured counts as inactive children and records them in two maps: one from
 * each prefab to its free instances, and one from each instance back to its prefab. Spawn takes a
 * free instance, or instantiates a new one when none is left. Despawn deactivates an instance and
 * uses the reverse map to return it to its prefab's list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.ObjectPool
{
    public class Pool : MonoBehaviour
    {
        [System.Serializable]
        public class PrefabPreloadAmountInfo
        {
            public Transform Prefab;
            public int Number = 1;
        }

        [SerializeField]
        public List<PrefabPreloadAmountInfo> PrefabPreloadAmountInfoList;
        
        /// <summary>
        /// Free instances for each prefab; an instance is in a list only while it is despawned.
        /// </summary>
        private Dictionary<Transform, LinkedList<Transform>> _prefabInstanceDictionary;
        /// <summary>
        /// Every instance the pool created, spawned or not, mapped to its prefab. Despawn looks its
        /// argument up here, so an object not made by Spawn or Init throws KeyNotFoundException.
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

        public Transform Spawn(Transform prefabTransform)
        {
            // A prefab that is absent from PrefabPreloadAmountInfoList has no list, so this lookup
            // throws.
            var instanceLinkedList = PrefabInstanceDictionary[prefabTransform];
            if (instanceLinkedList.Count == 0)
            {
                var obj = Instantiate(prefabTransform);
                _instancePrefabDictionary.Add(obj, prefabTransform);
                return obj;
            }

            var returnObj = instanceLinkedList.First.Value;
            instanceLinkedList.RemoveFirst();
            returnObj.gameObject.SetActive(true);
            return returnObj;
        }

        public void Despawn(Transform instanceTransform)
        {
            instanceTransform.gameObject.SetActive(false);
            // AddFirst makes the most recently despawned instance the next one Spawn returns.
            PrefabInstanceDictionary[_instancePrefabDictionary[instanceTransform]].AddFirst(instanceTransform);
        }

        protected void Awake()
        {
            Init();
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
                    instanceObj.gameObject.SetActive(false);
                    instanceObj.SetParent(transform);
                    instanceLinkedList.AddLast(instanceObj);
                    _instancePrefabDictionary.Add(instanceObj, prefab);
                }
            }
        }
    }
}
