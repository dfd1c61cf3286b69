// Stand-in for the Unity engine: scenes (an empty scene of the asked name; unloading destroys its objects).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int handle;
        internal Scene(int handle) => this.handle = handle;
        internal SceneManager.Data data => SceneManager.Get(handle);
        public string name => data?.name;
        public bool isLoaded => data?.loaded ?? false;
        public GameObject[] GetRootGameObjects() { var h = handle; return GameObject.All.Where(g => g.transform.parent == null && g.scene.handle == h && !g.asset).ToArray(); }
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
        public override bool Equals(object o) => o is Scene s && s.handle == handle;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        internal sealed class Data { public string name; public bool loaded = true; }
        static readonly Dictionary<int, Data> scenes = new();
        static readonly List<int> loadedOrder = new();
        static int nextHandle, active;
        internal static readonly Scene DontDestroyScene = New("DontDestroyOnLoad", false);

        static Scene New(string name, bool listed)
        {
            var h = ++nextHandle; scenes[h] = new Data { name = name };
            if (listed) loadedOrder.Add(h);
            return new Scene(h);
        }
        internal static Data Get(int h) => scenes.TryGetValue(h, out var d) ? d : null;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene()
        {
            if (active == 0) { var s = New("Main", true); active = s.handle; }
            return new Scene(active);
        }
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded || scene == DontDestroyScene) return false;
            active = scene.handle;
            return true;
        }
        public static Scene GetSceneByName(string name) => new Scene(loadedOrder.FirstOrDefault(h => scenes[h].name == name));

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        /// <summary>
        /// Any name loads here, as a new empty scene; Unity logs an error and loads nothing when
        /// the scene is not in the build settings.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => EngineLoop.AtEndOfFrame(() => DoLoad(sceneName, mode));
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            EngineLoop.AtEndOfFrame(() => { DoLoad(sceneName, mode); op.isDone = true; });
            return op;
        }

        static void DoLoad(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var h in loadedOrder.ToArray()) Unload(h);
            var s = New(name, true);
            if (mode == LoadSceneMode.Single) { SetActiveScene(s); Time.LevelLoaded(); }
            sceneLoaded?.Invoke(s, mode);
        }
        static void Unload(int h)
        {
            var s = new Scene(h);
            foreach (var g in s.GetRootGameObjects()) Object.DestroyNow(g);
            scenes[h].loaded = false; loadedOrder.Remove(h);
            if (active == h) active = 0;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            // The last loaded scene can be unloaded here, after which GetActiveScene makes a new
            // Main scene; Unity refuses to unload the last loaded scene.
            if (!scene.isLoaded) return null;
            EngineLoop.AtEndOfFrame(() => { if (scene.isLoaded) Unload(scene.handle); if (active == 0 && loadedOrder.Count > 0) active = loadedOrder[0]; op.isDone = true; });
            return op;
        }
    }
}
