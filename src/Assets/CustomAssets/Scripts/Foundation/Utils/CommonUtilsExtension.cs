namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    /// <summary>
    /// The extension forms of CommonUtils.
    /// </summary>
    public static class CommonUtilsExtension
    {
        public static string Num_CMD(this int num) { return CommonUtils.Num_CMD(num); }
        public static string Num_CMD(this long num) { return CommonUtils.Num_CMD(num); }
    }
}
