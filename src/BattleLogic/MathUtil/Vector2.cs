namespace BattleLogic.MathUtil
{
    /// <summary>
    /// The battle's own 2D vector; the battle uses it for ground-plane points (x, z of a position).
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
