namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    /// <summary>
    /// EShop Tag
    /// </summary>
    public enum EShopTag
    {
        /// <summary>
        /// Adjournment of march
        /// </summary>
        MarchSpeedup = 16,
        /// <summary>
        /// Recall in march
        /// </summary>
        MarchCallBack = 17,
    }
}
