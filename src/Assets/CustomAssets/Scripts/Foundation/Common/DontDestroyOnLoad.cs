/*
 * Keeps the root of its hierarchy alive across scene loads, then removes itself.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class DontDestroyOnLoad : MonoBehaviour
    {
        public void Awake()
        {
            // Calls Unity's inherited static DontDestroyOnLoad; it passes the root because that
            // call works only on root objects.
            DontDestroyOnLoad(transform.root.gameObject);

            // Removes only this component; the GameObject stays.
            Destroy(this);
        }
    }
}
