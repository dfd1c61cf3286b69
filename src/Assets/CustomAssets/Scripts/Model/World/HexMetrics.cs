/*
 * Geometry constants for pointy-top hexagons of circumradius 1 in the XZ plane, shared as static
 * arrays.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.World
{
    public static class HexMetrics
    {
        public const float OuterRadius = 1f;

        /// <summary>
        /// 0.866025404 is √3/2, so InnerRadius is the distance from the centre to an edge.
        /// </summary>
        public const float InnerRadius = OuterRadius * 0.866025404f;

        /// <summary>
        /// Corners run clockwise seen from above, starting at the +Z tip.
        /// </summary>
        public static Vector3[] Corners =
        {
            new Vector3(0f, 0f, OuterRadius),
            new Vector3(InnerRadius, 0f, 0.5f  * OuterRadius),
            new Vector3(InnerRadius, 0f, -0.5f * OuterRadius),
            new Vector3(0f, 0f, -OuterRadius),
            new Vector3(-InnerRadius, 0f, -0.5f * OuterRadius),
            new Vector3(-InnerRadius, 0f, 0.5f  * OuterRadius)
        };

        /// <summary>
        /// Neighbour centres lie 2 × InnerRadius ≈ 1.732 away, starting east and going clockwise;
        /// for example, (0.866, 0, -1.5) also has length √3.
        /// </summary>
        public static Vector3[] NeighbourCenters =
        {
            new Vector3(2 * InnerRadius, 0f, 0f),
            new Vector3(InnerRadius, 0f, -3.0f / 2.0f * OuterRadius),
            new Vector3(-InnerRadius, 0f, -3.0f / 2.0f * OuterRadius),
            new Vector3(-2 * InnerRadius, 0f, 0),
            new Vector3(-InnerRadius, 0f, 3.0f / 2.0f * OuterRadius),
            new Vector3(InnerRadius, 0f, 3.0f / 2.0f * OuterRadius)
        };
    }
}
