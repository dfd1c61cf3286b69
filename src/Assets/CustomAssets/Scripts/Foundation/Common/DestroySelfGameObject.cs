/*
 * Offers a public method that destroys the whole GameObject this component sits on, at the end of
 * the current frame.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class DestroySelfGameObject: MonoBehaviour
    {
        public void DestroySelf()
        {
            Destroy(gameObject);
        }
    }
}
