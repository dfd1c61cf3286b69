/*
 * Gives a scene's singleton root a static switch that shows or hides its serialized root
 * GameObject.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class SceneRoot<T> : Singleton<T> where T : SceneRoot<T>
    {
        [SerializeField]
        protected GameObject Root;

        public static void SetRootActive(bool active)
        {
            Instance.Root.SetActive(active);
        }
    }

}
