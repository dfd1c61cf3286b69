/*
 * The ring is ordered counter-clockwise using the sign of the shoelace area, and then ears are
 * removed one at a time. An ear is a convex corner whose triangle contains no other ring point.
 * Each removal adds one triangle through AddTriangle, and the last three ring points make the
 * final triangle. If a whole pass finds no ear, the loop stops with more than three points left,
 * and fewer than n − 2 triangles are returned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    /// <summary>
    /// Splits a simple polygon (no holes, no crossing edges) into triangles by ear clipping. The
    /// indices are offset by baseIndex and wound clockwise seen with x right and y up.
    /// </summary>
    public class Triangulator
    {
        private readonly List<Vector2> _points;
        private readonly int _baseIndex;

        public Triangulator(List<Vector2> points, int baseIndex = 0)
        {
            _points = points;
            _baseIndex = baseIndex;
        }

        public int[] Triangulate()
        {
            int n = _points.Count;
            var result = new List<int>();
            if (n < 3) return result.ToArray();

            // Work on a counter-clockwise ring of indices.
            var ring = new List<int>(n);
            bool counterClockwise = SignedArea() > 0;
            // For example, a clockwise square 0,1,2,3 gives the ring 3,2,1,0.
            for (int i = 0; i < n; i++) ring.Add(counterClockwise ? i : n - 1 - i);

            bool clipped = true;
            while (ring.Count > 3 && clipped)
            {
                clipped = false;
                for (int i = 0; i < ring.Count && !clipped; i++)
                {
                    // Neighbours wrap around the ring: in a ring of 5, i = 0 has prev at position
                    // 4.
                    int prev = ring[(i + ring.Count - 1) % ring.Count], cur = ring[i], next = ring[(i + 1) % ring.Count];
                    if (!IsEar(ring, prev, cur, next)) continue;
                    AddTriangle(result, prev, cur, next);
                    ring.RemoveAt(i);
                    clipped = true;
                }
            }
            if (ring.Count == 3) AddTriangle(result, ring[0], ring[1], ring[2]);
            return result.ToArray();
        }

        private void AddTriangle(List<int> result, int a, int b, int c)
        {
            // Counter-clockwise a, b, c is clockwise as a, c, b.
            result.Add(_baseIndex + a);
            result.Add(_baseIndex + c);
            result.Add(_baseIndex + b);
        }

        private bool IsEar(List<int> ring, int prev, int cur, int next)
        {
            Vector2 a = _points[prev], b = _points[cur], c = _points[next];
            // In a counter-clockwise ring, a positive cross product means a left turn at cur,
            // which is a convex corner.
            if (Cross(a, b, c) <= 0) return false; // reflex or flat corner
            foreach (int index in ring)
            {
                if (index == prev || index == cur || index == next) continue;
                if (InTriangle(_points[index], a, b, c)) return false;
            }
            return true;
        }

        private float SignedArea()
        {
            float area = 0;
            for (int i = 0, j = _points.Count - 1; i < _points.Count; j = i++)
                area += _points[j].x * _points[i].y - _points[i].x * _points[j].y;
            return area / 2;
        }

        private static float Cross(Vector2 a, Vector2 b, Vector2 c)
        {
            return (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
        }

        private static bool InTriangle(Vector2 p, Vector2 a, Vector2 b, Vector2 c)
        {
            // A point lying on an edge counts as inside because the test uses >= 0, so a ring
            // point that only touches the candidate triangle also blocks the ear.
            return Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0;
        }
    }
}
