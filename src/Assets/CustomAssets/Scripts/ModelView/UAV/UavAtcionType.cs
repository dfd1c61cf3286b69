/*
 * UAV action kinds with explicit values 0 to 3; Idle is the default.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.UAV {
    public enum UavAtcionType
    {
        Idle = 0,
        Move = 1,
        Attack =2,
        Die = 3,
    }
}
