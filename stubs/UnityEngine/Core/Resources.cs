// Stand-in for the Unity engine: Resources.Load from a folder (src/Assets/Resources); missing prefabs and sprites are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(byte[] bytes) => data = bytes ?? Array.Empty<byte>();
        public string text => System.Text.Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
        public override string ToString() => text;
    }

    public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    public static class Resources
    {
        static string folder;
        static readonly Dictionary<(string, Type), Object> loaded = new();
        // Host-facing: the folder that plays the part of Assets/Resources (default: the nearest src/Assets/Resources above the program).
        public static void SetFolder(string path) { folder = Path.GetFullPath(path); loaded.Clear(); }
        static string Folder => folder ??= FindDefault();
        static string FindDefault()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                var p = Path.Combine(d.FullName, "src", "Assets", "Resources");
                if (Directory.Exists(p)) return p;
            }
            return Path.Combine(AppContext.BaseDirectory, "Resources");
        }
        static readonly string[] textExt = { ".txt", ".json", ".bytes", ".xml", ".csv", ".yaml", ".html", ".htm", ".fnt" };

        static string FileFor(string path)
        {
            var full = Path.Combine(Folder, path.Replace('\\', '/'));
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var name = Path.GetFileName(full);
            return Directory.EnumerateFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta"));
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out var o) && o) return o;
            // A path with no matching file still gives a placeholder (a GameObject when no type is
            // asked for), and that placeholder is cached, whereas Unity's Resources.Load returns
            // null when nothing is found.
            return loaded[(path, type)] = Make(path, FileFor(path), type);
        }

        static Object Make(string path, string file, Type type)
        {
            var name = Path.GetFileName(path);
            bool text = file != null && textExt.Contains(Path.GetExtension(file).ToLowerInvariant());
            if (text && type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(File.ReadAllBytes(file)) { name = name };
            return Placeholder(name, type == typeof(Object) && file == null ? typeof(GameObject) : type);
        }

        internal static Object Placeholder(string name, Type type)
        {
            if (type == typeof(GameObject))
            {
                var go = new GameObject(name, typeof(RectTransform)) { asset = true }; // a RectTransform fits UI windows and 3D code alike
                GameObject.All.Remove(go);
                return go;
            }
            if (type == typeof(Sprite)) return Sprite.Blank(name);
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(Material)) return new Material((Shader)null) { name = name };
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path, Type type)
        {
            var dir = Path.Combine(Folder, path);
            if (!Directory.Exists(dir)) return Array.Empty<Object>();
            return Directory.EnumerateFiles(dir).Where(f => !f.EndsWith(".meta")).OrderBy(f => f)
                .Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/'), type)).Where(o => o != null).ToArray();
        }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The request is already finished when it is returned, unlike Unity, which loads over
            // later frames.
            var r = new ResourceRequest { asset = Load(path, type) };
            r.isDone = true;
            return r;
        }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.isDone = true; return op; }
        /// <summary>
        /// Does nothing here; Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }
}
