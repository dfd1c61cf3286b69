/*
 * Bit flags for a resource field's states, so values can be combined with |.
 */
using System;

namespace Assets.CustomAssets.Scripts.Model.World
{
    [Flags]
    public enum ResFieldStatusFlag
    {
        None = 0, Occupying = 1, Gather = 2, Garrison = 4, Protect = 8, Own = 16, Enemy = 32
    }
}
