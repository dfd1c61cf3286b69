namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    /// <summary>
    /// 坐标轴
    /// </summary>
    public enum AxisEnum
    {
        /// <summary>
        /// X轴
        /// </summary>
        X = 0,
        /// <summary>
        /// Y轴
        /// </summary>
        Y = 1,
        /// <summary>
        /// Z轴
        /// </summary>
        Z = 2,
    }
}
