/*
 * Base for MonoBehaviour singletons. Instance returns the cached component; failing that, the
 * first active T found in the loaded scenes; failing that, a new GameObject named after T with a
 * freshly added T. Awake marks the whole root hierarchy to survive scene loads, and OnDisable
 * clears the cache so the next Instance read searches again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected Singleton()
        {

        }

        protected static T InstanceField;
        public static T Instance
        {
            get
            {
                if (InstanceField == null)
                {
                    InstanceField = FindObjectOfType(typeof(T)) as T;
                }

                if (InstanceField != null)
                    return InstanceField;

                GameObject go = new GameObject(typeof(T).ToString());
                return InstanceField = go.AddComponent<T>();
            }
        }

        /// <summary>
        /// Overrides must call base.Awake, as SetTargetFrame does, or the object is unloaded with
        /// its scene.
        /// </summary>
        protected virtual void Awake()
        {
            DontDestroyOnLoad(transform.root.gameObject);
        }

        protected virtual void OnDestroy()
        {

        }

        protected virtual void OnDisable()
        {
            InstanceField = null;
        }
    }
}
