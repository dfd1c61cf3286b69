// Stand-in for Firebase Analytics: logs what it is sent with Debug.Log and nothing else.
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string Name;
        internal readonly object Value;
        public Parameter(string name, string value) { Name = name; Value = value; }
        public Parameter(string name, long value) { Name = name; Value = value; }
        public Parameter(string name, double value) { Name = name; Value = value; }
        public override string ToString() => $"{Name}={Value}";
    }

    public static class FirebaseAnalytics
    {
        public const string ParameterValue = "value";

        public static void LogEvent(string name) => Debug.Log($"[Firebase] event {name}");
        public static void LogEvent(string name, string parameterName, string value) => Debug.Log($"[Firebase] event {name} {parameterName}={value}");
        public static void LogEvent(string name, string parameterName, long value) => Debug.Log($"[Firebase] event {name} {parameterName}={value}");
        public static void LogEvent(string name, string parameterName, double value) => Debug.Log($"[Firebase] event {name} {parameterName}={value}");
        public static void LogEvent(string name, params Parameter[] parameters) => Debug.Log($"[Firebase] event {name} {string.Join(" ", parameters.Select(p => p.ToString()))}");
        public static void SetUserProperty(string name, string property) => Debug.Log($"[Firebase] user property {name}={property}");
    }
}
