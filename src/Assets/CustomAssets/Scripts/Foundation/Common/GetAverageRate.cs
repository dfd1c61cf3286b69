/*
 * Logs the Number-weighted average of the Point values; it runs from the component's inspector
 * context menu.
 */
using System;

using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    [Serializable]
    public class PointNumberInfo
    {
        public float Point;

        public float Number;
    }

    public class GetAverageRate : MonoBehaviour
    {
        public PointNumberInfo[] PointNumberInfos;

        [ContextMenu("Log Average Rate")]
        public void LogAverageRate()
        {
            var total = 0.0f;
            var num = 0.0f;
            foreach (var pointNumInfo in PointNumberInfos)
            {
                total += pointNumInfo.Point * pointNumInfo.Number;
                num += pointNumInfo.Number;
            }

            // Example: points 1 and 3 with numbers 1 and 3 give (1+9)/4 = 2.5. A total Number of
            // zero gives NaN or infinity.
            Debug.Log(total / num);
        }
    }
}
