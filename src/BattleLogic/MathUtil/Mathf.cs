/*
 * Integer helpers for the battle logic, built on System.Math so they need no engine.
 */
using System;

namespace BattleLogic.MathUtil
{
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int Min(int a, int b)
        {
            return a < b ? a : b;
        }

        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }

        /// <summary>
        /// Rounds down: -1.5 gives -2, 1.5 gives 1.
        /// </summary>
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        /// <summary>
        /// Rounds up: -1.5 gives -1, 1.5 gives 2.
        /// </summary>
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }
}
