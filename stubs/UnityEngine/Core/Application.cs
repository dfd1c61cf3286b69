// Stand-in for the Unity engine: Application (paths under a folder the host names), PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        static string root = Path.Combine(Path.GetTempPath(), "unity-standin");
        // Host-facing: every path below lives under this folder (created on demand).
        public static void SetRoot(string folder) { root = Path.GetFullPath(folder); PlayerPrefs.Reload(); }
        static string Dir(string sub) { var p = Path.Combine(root, sub); Directory.CreateDirectory(p); return p.Replace('\\', '/'); }
        public static string persistentDataPath => Dir("persistent");
        public static string temporaryCachePath => Dir("cache");
        public static string dataPath => Dir("data");

        public static RuntimePlatform platform => RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "com.game.client";
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// This only logs the URL here, whereas Unity opens it with the system's default handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        /// <summary>
        /// The process keeps running after this, whereas Unity's Quit ends the player.
        /// </summary>
        public static void Quit()
        {
            foreach (var mb in Object.FindObjectsOfType<MonoBehaviour>()) Messages.Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, JsonElement> Values => values ??= System.IO.File.Exists(File)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)) : new();
        internal static void Reload() => values = null;
        /// <summary>
        /// This writes the file on every set, whereas Unity keeps changes in memory until Save is
        /// called or the application quits.
        /// </summary>
        static void Set(string key, object v) { Values[key] = JsonSerializer.SerializeToElement(v); Save(); }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save() { if (values != null) System.IO.File.WriteAllText(File, JsonSerializer.Serialize(values)); }
    }
}
