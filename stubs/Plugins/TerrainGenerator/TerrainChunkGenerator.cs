// Stand-in for the seamless terrain generator (TerrainGenerator namespace): which chunks around a point are built.
using System.Collections.Generic;
using UnityEngine;

namespace TerrainGenerator
{
    public readonly record struct Vector2i(int X, int Z);

    // Chunks are ChunkSize squares on the XZ plane; UpdateTerrain keeps those within radius of a point and drops the rest.
    // No mesh is made: a chunk is available as soon as it is requested.
    public class TerrainChunkGenerator : MonoBehaviour
    {
        public float ChunkSize = 100;
        readonly HashSet<Vector2i> chunks = new();

        public Vector2i GetChunkPosition(Vector3 worldPosition) =>
            new(Mathf.FloorToInt(worldPosition.x / ChunkSize), Mathf.FloorToInt(worldPosition.z / ChunkSize));

        public void UpdateTerrain(Vector3 worldPosition, int radius)
        {
            var c = GetChunkPosition(worldPosition);
            chunks.RemoveWhere(p => Mathf.Abs(p.X - c.X) > radius || Mathf.Abs(p.Z - c.Z) > radius);
            for (var x = -radius; x <= radius; x++)
                for (var z = -radius; z <= radius; z++)
                    chunks.Add(new Vector2i(c.X + x, c.Z + z));
        }

        public bool IsTerrainAvailable(Vector3 worldPosition) => chunks.Contains(GetChunkPosition(worldPosition));
    }
}
