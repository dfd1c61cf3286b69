// Stand-in for the Unity engine: ScriptableObject, Screen, Input (nothing pressed), SystemInfo, Network, Android bridge, GUI, Terrain, colour parsing.
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }

    public struct Resolution { public int width { get; set; } public int height { get; set; } }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here; Unity reports the actual screen or window size.
        /// </summary>
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }

    public enum TouchPhase { Began }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public enum KeyCode
    {
        A = 97, D = 100, F = 102, G = 103, Q = 113, S = 115, W = 119
    }
    public static class SystemInfo
    {
        /// <summary>
        /// A fixed string here; Unity reports the device's model name.
        /// </summary>
        public static string deviceModel => "PC";
        public static string operatingSystem => RuntimeInformation.OSDescription;
    }

    /// <summary>
    /// Both addresses are the loopback address here, not the machine's own.
    /// </summary>
    public struct NetworkPlayer { public string ipAddress => "127.0.0.1"; public string externalIP => "127.0.0.1"; }
    public static class Network { public static NetworkPlayer player => default; }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

    public static class ColorUtility
    {
        /// <summary>
        /// Only these eight names are recognised here; Unity's list is longer, including cyan and
        /// grey.
        /// </summary>
        static readonly (string, Color)[] named = { ("red", Color.red), ("green", Color.green), ("blue", Color.blue), ("white", Color.white), ("black", Color.black), ("yellow", Color.yellow), ("magenta", Color.magenta), ("clear", Color.clear) };
        public static bool TryParseHtmlString(string s, out Color color)
        {
            color = default;
            if (string.IsNullOrEmpty(s)) return false;
            foreach (var (n, c) in named) if (string.Equals(n, s, StringComparison.OrdinalIgnoreCase)) { color = c; return true; }
            if (s[0] != '#') return false;
            var h = s.Substring(1);
            if (h.Length == 3 || h.Length == 4) h = string.Concat(System.Linq.Enumerable.Select(h, ch => new string(ch, 2)));
            if (h.Length == 6) h += "FF";
            if (h.Length != 8 || !uint.TryParse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v)) return false;
            color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            return true;
        }
    }
    public class Terrain : Component
    {
        /// <summary>
        /// Gives the terrain object's own height with no ground shape, unlike Unity, which samples
        /// the heightmap under the point.
        /// </summary>
        public float SampleHeight(Vector3 worldPosition) => transform.position.y;
    }

    public class GUIStyle { public int fontSize { get; set; } }
    public class GUISkin : ScriptableObject { public GUIStyle label { get; set; } = new(); }
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static GUISkin skin { get; set; } = new();
        public static bool Button(Rect position, string text) => false;
        public static void Label(Rect position, string text) { }
    }
    public static class GUILayout
    {
        public static string TextField(string text, params object[] options) => text;
    }
}
