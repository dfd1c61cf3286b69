// Stand-in for Firebase Analytics: logs what it is sent with Debug.Log and nothing else.
using UnityEngine;

namespace Firebase.Analytics
{
    // The game passes Parameter arrays along but makes none.
    public class Parameter { }

    public static class FirebaseAnalytics
    {
        public const string ParameterValue = "value";

        public static void LogEvent(string name) => Debug.Log($"[Firebase] event {name}");
        public static void LogEvent(string name, string parameterName, string value) => Debug.Log($"[Firebase] event {name} {parameterName}={value}");
        public static void LogEvent(string name, string parameterName, long value) => Debug.Log($"[Firebase] event {name} {parameterName}={value}");
        public static void LogEvent(string name, string parameterName, double value) => Debug.Log($"[Firebase] event {name} {parameterName}={value}");
        public static void LogEvent(string name, params Parameter[] parameters) => Debug.Log($"[Firebase] event {name} ({parameters?.Length ?? 0} parameters)");
        public static void SetUserProperty(string name, string property) => Debug.Log($"[Firebase] user property {name}={property}");
    }
}
