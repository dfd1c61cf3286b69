// Stand-in for the Unity engine's value types: Random (one shared generator).
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random _rng = new System.Random();

        // [0, 1], both ends included.
        public static float value => (float)(_rng.Next(0, 0x1000001) / (double)0x1000000);

        public static float Range(float min, float max) => min + (max - min) * value;

        // min included, max excluded; equal bounds give min.
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? _rng.Next(min, max) : max + 1 + _rng.Next(min - max);
        }
    }
}
