/*
 * Lists the modes for how a pooled object is spawned and despawned.
 */
namespace Assets.CustomAssets.Scripts.Foundation.ObjectPool
{
    public enum ESpawnDespawnMode
    {
        None,
        Enable,
        Layer,
        Position,
        Scale,
    }
}
