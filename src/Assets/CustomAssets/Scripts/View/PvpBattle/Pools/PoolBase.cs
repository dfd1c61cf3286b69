/*
 * Keeps per-key lists of prefab instances of component type T, parked under the pool object. Awake
 * creates the dictionaries. Start lets the subclass fill _registeredPrefabs through RegisterTypes,
 * then prewarms InitSize instances per key, one key per frame, and sets Initialized when done.
 * Fetch pops the newest idle instance, or creates a new one when the list is empty. Return
 * deactivates an instance and pushes it back onto its list.
 */
namespace Assets.CustomAssets.Scripts.View.PvpBattle.Pools
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Base class of pools.
    /// </summary>
    public abstract class PoolBase<T> : MonoBehaviour where T : Component
    {
        protected Dictionary<string, List<T>> _pool;
        protected Dictionary<string, GameObject> _registeredPrefabs;
        protected abstract void RegisterTypes();

        /// <summary>
        /// Because it is static on a generic class, there is one Current for each T.
        /// </summary>
        public static PoolBase<T> Current;

        public bool Initialized { get; protected set; }

        public int InitSize = 50;

        protected virtual void Awake()
        {
            _pool = new Dictionary<string, List<T>>();
            _registeredPrefabs = new Dictionary<string, GameObject>();
            Initialized = false;
        }

        protected virtual void Start()
        {
            RegisterTypes();

            StartCoroutine(StartInit());
        }

        protected virtual IEnumerator StartInit()
        {
            foreach (KeyValuePair<string, GameObject> kp in _registeredPrefabs)
            {
                List<T> poolUnit = new List<T>();
                for (int i = InitSize - 1; i >= 0; i--)
                {
                    GameObject go = Instantiate(kp.Value);
                    _InitObj(go);
                    go.SetActive(false);
                    poolUnit.Add(go.GetComponent<T>());
                }

                _pool.Add(kp.Key, poolUnit);
                yield return null;
            }

            Initialized = true;
        }

        public virtual T Fetch(string key)
        {
            // A key that is not registered, or not yet prewarmed, gives null.
            if (!_pool.ContainsKey(key))
            {
                return null;
            }

            var units = _pool[key];
            if (units.Count == 0)
            {
                // An instance created here on overflow is not tracked until it is handed to
                // Return.
                GameObject newGo = Instantiate(_registeredPrefabs[key]);
                _InitObj(newGo);
                return newGo.GetComponent<T>();
            }

            // Taking from the end makes the list a stack, so removing an item shifts nothing.
            var com = units[units.Count-1];
            units.RemoveAt(units.Count-1);
            com.gameObject.SetActive(true);
            return com;
        }

        public virtual void Return(string key, T com)
        {
            com.gameObject.SetActive(false);
            com.transform.position = new Vector3(0, -1000, 0);
            // For an unknown key the object is only deactivated and parked, not stored.
            if (!_pool.ContainsKey(key))
            {
                return;
            }

            var unit = _pool[key];
            unit.Add(com);
        }

        protected void _InitObj(GameObject go)
        {
            go.transform.SetParent(this.transform, false);
            go.transform.position = new Vector3(0, -1000, 0);
        }
    }
}
