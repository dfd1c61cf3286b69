namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    /// <summary>
    /// 本地化字符串状态
    /// </summary>
    public enum LocStatus
    {
        /// <summary>
        /// 该字符串在目标语言版本下未找到
        /// </summary>
        Missing = 0,

        /// <summary>
        /// 该字符串的值是语言源版本的值
        /// </summary>
        Source = 1,

        /// <summary>
        /// 该字符串为占位符状态，在目标语言版本中无效
        /// </summary>
        Placeholder = 2,

        /// <summary>
        /// 该字符串需要翻译
        /// </summary>
        For_Translation = 3,

        /// <summary>
        /// 该字符串已经被翻译
        /// </summary>
        Translated = 4
    }
}
