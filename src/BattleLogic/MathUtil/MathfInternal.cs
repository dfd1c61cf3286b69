/*
 * Float limits for math helpers; IsFlushToZeroEnabled is true only if the smallest denormal reads
 * back as zero.
 */
using System;
using System.Runtime.CompilerServices;

namespace BattleLogic.MathUtil
{
    public struct MathfInternal
    {
        public static volatile float FloatMinNormal = 1.175494351E-38F;
        public static volatile float FloatMinDenormal = Single.Epsilon;
        public static bool IsFlushToZeroEnabled = (FloatMinDenormal == 0.0f);
}
}
