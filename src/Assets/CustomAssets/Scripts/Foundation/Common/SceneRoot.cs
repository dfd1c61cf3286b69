/*
 * Component that only holds an Inspector-assigned Root GameObject and has no behaviour of its own.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class SceneRoot : MonoBehaviour
    {
        [SerializeField]
        protected GameObject Root;
    }
}
