/*
 * Plain data record for one ScrollCore row: its position, prefab transform, size and optional
 * extra value.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class ScrollBase
    {
        public int Index;
        public int DataIndex;
        public int Width;
        public int Height;
        public int SpecialData;
        public Transform Trans;
    }
}
