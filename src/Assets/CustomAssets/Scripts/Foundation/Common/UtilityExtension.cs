/*
 * Puts a transform's GameObject on the named layer and then recurses into each child, so every
 * object in the hierarchy below ends up on that same layer.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public static class UtilityExtension
    {
        /// <summary>
        /// 更改物体及其子物体的layer
        /// </summary>
        /// <param name="trans">Trans.</param>
        /// <param name="name">Name.</param>
        public static void ChangeLayersRecursively(this Transform trans, string name)
        {
            trans.gameObject.layer = LayerMask.NameToLayer(name);
            foreach(Transform a in trans)
            {
                a.ChangeLayersRecursively(name);
            }
        }
    }
}
