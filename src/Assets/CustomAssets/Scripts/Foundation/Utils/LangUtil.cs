using System;

namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    /// <summary>
    /// Looks texts up by key through GetValueFunc, which the data tables set once loaded; until
    /// then a key reads as itself.
    /// </summary>
    public static class LangUtil
    {
        public static Func<string, string> GetValueFunc;

        /// <summary>
        /// The text for the key, with {0}, {1}... replaced by args when any are given.
        /// </summary>
        public static string GetString(this string key, params string[] args)
        {
            if (key == null) return string.Empty;
            var text = GetValueFunc != null ? GetValueFunc(key) ?? key : key;
            if (args == null || args.Length == 0) return text;
            try
            {
                return string.Format(text, args);
            }
            catch (FormatException)
            {
                return text;
            }
        }
    }
}
