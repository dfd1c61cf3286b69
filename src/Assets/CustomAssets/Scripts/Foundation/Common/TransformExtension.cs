/*
 * Adds a recursive name lookup to Transform: it checks a node's direct children first, then
 * searches each child's subtree in order, returning the first match's GameObject.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public static class TransformExtension
    {
        /// <summary>
        /// 深度查找子节点
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static GameObject FindChildDeep(this Transform parent, string name)
        {
            //广度优先
            Transform tran = parent.Find(name);
            if (tran != null)
                return tran.gameObject;
            //深度优先
            foreach (Transform child in parent)
            {
                GameObject go = child.FindChildDeep(name);
                if (go != null) return go;
            }
            // Reached for a leaf, or when no subtree holds the name.
            return null;
        }

    }
}
