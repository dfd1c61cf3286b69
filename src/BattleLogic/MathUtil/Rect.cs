namespace BattleLogic.MathUtil
{
    /// <summary>
    /// Axis-aligned rectangle kept as its minimum corner and size. Setting a minimum edge keeps
    /// the maximum edge where it was, so the edges can be set in any order.
    /// </summary>
    public struct Rect
    {
        private float _x;
        private float _y;
        private float _width;
        private float _height;

        public float xMin
        {
            get { return _x; }
            set { var oldMax = xMax; _x = value; _width = oldMax - _x; }
        }

        public float xMax
        {
            get { return _x + _width; }
            set { _width = value - _x; }
        }

        public float yMin
        {
            get { return _y; }
            set { var oldMax = yMax; _y = value; _height = oldMax - _y; }
        }

        public float yMax
        {
            get { return _y + _height; }
            set { _height = value - _y; }
        }

        /// <summary>
        /// The minimum edges are inside, the maximum edges outside.
        /// </summary>
        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }
    }
}
