using UnityEngine;

/// <summary>
/// Builds simple meshes.
/// </summary>
public static class MeshUtil
{
    /// <summary>
    /// A GameObject showing a flat regular polygon with the given number of sides on the XZ plane,
    /// centred on its origin, corners at the given radius, facing up.
    /// </summary>
    public static GameObject CreateMul(int sides, float radius)
    {
        var vertices = new Vector3[sides + 1];
        var triangles = new int[sides * 3];
        for (int i = 0; i < sides; i++)
        {
            float angle = 360f * Mathf.Deg2Rad * i / sides;
            vertices[i + 1] = new Vector3(Mathf.Cos(angle) * radius, 0, Mathf.Sin(angle) * radius);
            // Clockwise seen from above, so the face points up.
            triangles[i * 3] = 0;
            triangles[i * 3 + 1] = (i + 1) % sides + 1;
            triangles[i * 3 + 2] = i + 1;
        }
        var mesh = new Mesh { name = "Polygon" + sides, vertices = vertices, triangles = triangles };
        mesh.RecalculateBounds();
        mesh.RecalculateNormals();

        var go = new GameObject(mesh.name);
        go.AddComponent<MeshFilter>().mesh = mesh;
        go.AddComponent<MeshRenderer>();
        return go;
    }
}
