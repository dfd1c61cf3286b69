/*
 * Holds a position and a forward direction, either empty or copied from a Unity Transform's
 * world-space values at construction.
 */
using UnityEngine;

namespace BattleLogic
{
    public class BS_Transform
    {
        public Vector3 Position;
        public Vector3 Forward;

        public BS_Transform() { }
        public BS_Transform(Transform t)
        {
            Position = t.position;
            Forward = t.forward;
        }
    }
}
