using ProtoBuf;

using UnityEngine;

using Newtonsoft.Json;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class EDebug : MonoBehaviour
    {
        public enum ELogPrority
        {
            Default,

            Warning,

            Error,

            ServerData,
        }

        private static string _messageTemplate = "<b>[{1}]</b>: {0}";

        public static void Log(ELogPrority prority, string message)
        {
            var data = string.Format(_messageTemplate, message, prority);

            Debug.Log(data);
        }

        //logServerData
        public static string Log(ELogPrority prority, IExtensible msg)
        {
            var data = JsonConvert.SerializeObject(msg);

#if NO_LOG_EVENT || UNITY_EDITOR
            Debug.Log(data);
#endif

            return data;
        }

        public static void LogError(string message)
        {
            if (!Setting.LogSetting.LogError)
            {
#if UNITY_EDITOR
                Debug.LogWarning("Log Error is banned please correct");
#endif
                return;
            }
#if NO_LOG_EVENT || UNITY_EDITOR
            var msg = string.Format(_messageTemplate, message, ELogPrority.Error);

            Debug.LogError(msg);
#endif
        }

        public static void LogWarning(string message)
        {
            if (!Setting.LogSetting.LogWarning)
            {
#if UNITY_EDITOR
                Debug.LogWarning("Log Warning is banned please correct");
#endif
                return;
            }
#if NO_LOG_EVENT || UNITY_EDITOR
            var msg = string.Format(_messageTemplate, message, ELogPrority.Warning);

            Debug.LogWarning(msg);
#endif
        }

        public static void Log(object message)
        {
            Log(message.ToString());
        }

        public static void Log(string message)
        {
            if (!Setting.LogSetting.LogDefault)
            {
#if UNITY_EDITOR
                Debug.LogWarning("Log Default is banned please correct");
#endif
                return;
            }
#if NO_LOG_EVENT || UNITY_EDITOR
            var data = string.Format(_messageTemplate, message, ELogPrority.Default);

            Debug.Log(data);
#endif
        }

        public static void LogFormat(string message, params object[] args)
        {
            if (!Setting.LogSetting.LogDefault)
            {
#if UNITY_EDITOR
                Debug.LogWarning("Log Default is banned please correct");
#endif
                return;
            }
#if NO_LOG_EVENT || UNITY_EDITOR
            var msg = string.Format(message, args);

            Debug.LogFormat(_messageTemplate, msg, ELogPrority.Default);
#endif
        }
    }
}
