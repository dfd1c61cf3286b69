/*
 * Holds log-output switches persisted in PlayerPrefs. Each flag is stored as 1 for on and -1 for
 * off, and a missing key reads as 0, which counts as on. LogSetting loads the three stored values
 * when Setting's static fields are initialized. Because it goes through the setters, that load
 * also writes every key back to PlayerPrefs.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class Setting
    {
        private const string LogSettingDefault = "LogSetting.Log";
        private const string LogSettingWarning = "LogSetting.LogWarning";
        private const string LogSettingError = "LogSetting.LogError";

        public class Log
        {
            /// <summary>
            /// Backing values start at 0, which the getters read as enabled because they test &gt;=
            /// 0.
            /// </summary>
            private int _logDefault;
            private int _logWarning;
            private int _logError;
            public bool LogDefault
            {
                get { return _logDefault >= 0; }
                set
                {
                    _logDefault = value ? 1 : -1;
                    PlayerPrefs.SetInt(LogSettingDefault, value ? 1 : -1);
                }
            }

            public bool LogWarning
            {
                get { return _logWarning >= 0; }
                set
                {
                    _logWarning = value ? 1 : -1;
                    PlayerPrefs.SetInt(LogSettingWarning, value ? 1 : -1);
                }
            }

            public bool LogError
            {
                get { return _logError >= 0; }
                set
                {
                    _logError = value ? 1 : -1;
                    PlayerPrefs.SetInt(LogSettingError, value ? 1 : -1);
                }
            }
        }

        public static readonly Log LogSetting = new Log()
        {
            LogDefault = PlayerPrefs.GetInt(LogSettingDefault, 0) >= 0,
            LogError = PlayerPrefs.GetInt(LogSettingError, 0) >= 0,
            LogWarning = PlayerPrefs.GetInt(LogSettingWarning, 0) >= 0,
        };
    }
}
