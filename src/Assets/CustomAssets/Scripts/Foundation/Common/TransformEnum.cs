namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    /// <summary>
    /// transform类型
    /// </summary>
    public enum TransformEnum
    {
        /// <summary>
        /// 位移
        /// </summary>
        Position = 0,
        /// <summary>
        /// 旋转
        /// </summary>
        Rotation = 1,
        /// <summary>
        /// 缩放
        /// </summary>
        Scale = 2,
    }
}
