/*
 * Declares a pool that hands out Transform instances from a prefab and takes them back.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.ObjectPool
{
    public interface IPool
    {
        Transform Spawn(Transform prefab);

        void Despawn(Transform gameObj);
    }
}
