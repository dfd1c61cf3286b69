namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    /// <summary>
    /// 语言枚举
    /// </summary>
    public enum LangEnum
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// English
        /// </summary>
        English = 1,

        /// <summary>
        /// French
        /// </summary>
        French = 2,

        /// <summary>
        /// Italian
        /// </summary>
        Italian = 3,

        /// <summary>
        /// German
        /// </summary>
        German = 4,

        /// <summary>
        /// Spanish
        /// </summary>
        Spanish = 5,

        /// <summary>
        /// Portuguese
        /// </summary>
        Portuguese = 6,

        /// <summary>
        /// Russian
        /// </summary>
        Russian = 7,

        /// <summary>
        /// Korean
        /// </summary>
        Korean = 8,

        /// <summary>
        /// Chinese(Simplified)
        /// </summary>
        ZhCn = 9,

        /// <summary>
        /// Chinese(Traditional)
        /// </summary>
        ZhTw = 10,

        /// <summary>
        /// Japanese
        /// </summary>
        Japanese = 11,

        /// <summary>
        /// Turkish
        /// </summary>
        Turkish = 12
    }
}
