/*
 * Samples a quadratic Bézier curve, defined by a start point, one control point and an end point,
 * into a fixed number of points.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    public class BezierUtils
    {

        static Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
        {
            // Evaluates (1-t)²·p0 + 2(1-t)t·p1 + t²·p2.
            float a = 1 - t;
            float tt = t * t;
            float aa = a * a;
            Vector3 r = aa * p0;
            r += 2f * a * t * p1;
            r += tt * p2;
            return r;
        }

        public static Vector3[] GetBeizerList(Vector3 startPoint, Vector3 controlPoint, Vector3 endPoint, int segmentNum)
        {
            // t runs from 1/n to 1, so the start point is left out and the last element equals
            // endPoint; for example, n = 4 gives t = 0.25, 0.5, 0.75, 1. Zero segments give an
            // empty array.
            Vector3[] path = new Vector3[segmentNum];
            for (int i = 1; i <= segmentNum; i++)
            {
                float t = ((float)i) / ((float)segmentNum);
                Vector3 pixel = CalculateCubicBezierPoint(t, startPoint, controlPoint, endPoint);
                path[i - 1] = pixel;
            }
            return path;
        }
    }
}
