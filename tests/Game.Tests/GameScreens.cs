using System.Reflection;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.View.UiManager;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests;

// The test classes that play the game started by the host share one start (StartFixture).
[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<StartFixture> { }

// The windows the game opens, built as their prefabs would hold them.
public static class Screens
{
    // A UI object with its components, their inspector fields filled as the host fills SplashScene's. Like an asset it
    // wakes nowhere: it lies under a switched-off holder, and its copies come out active at the root.
    public static GameObject Prefab(string name, params Type[] components)
    {
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(holder.transform, false);
        foreach (var type in components) HostProgram.Fill(go.AddComponent(type), 1);
        return go;
    }

    // The inspector's public references still empty (Prefab fills the [SerializeField] ones): a child holding each
    // component (a button with its label, a scroll view with its content), filled `depth` levels deep.
    public static void PublicParts(Component c, int depth)
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var t = f.FieldType;
            if (f.GetValue(c) is UnityEngine.Object o && o || t.IsAbstract || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) continue;
            var child = new GameObject(f.Name, typeof(RectTransform));
            child.transform.SetParent(c.transform, false);
            var part = t == typeof(GameObject) ? null : typeof(Transform).IsAssignableFrom(t) ? child.transform : child.AddComponent(t);
            if (part is Button) new GameObject("Label", typeof(Text)).transform.SetParent(child.transform, false);
            if (part is ScrollRect) ScrollContents(child);
            if (part != null && depth > 1) PublicParts(part, depth - 1);
            f.SetValue(c, (object)part ?? child);
        }
    }

    // Each scroll view under the object that has no content yet gets one, as the engine's scroll view comes.
    public static void ScrollContents(GameObject go)
    {
        foreach (var scroll in go.GetComponentsInChildren<ScrollRect>(true).Where(s => !s.content))
            (scroll.content = (RectTransform)new GameObject("Content", typeof(RectTransform)).transform).SetParent(scroll.transform, false);
    }

    // Opens the window as the game does, from its prefab, and waits until it is on its layer.
    public static GameObject Open(UiViewEnum view, GameObject prefab, object data = null, WindowLayer layer = WindowLayer.Screen)
    {
        var manager = CODWindowManager.Instance;
        manager.PreloadFiles[view.ToString()] = prefab;
        manager.Open(view, data, layer);
        StartFixture.Frames(() => manager.CheckOpenWindow(view.ToString()));
        // Its first refresh, and its rows', run in the late updates after it opens.
        for (int i = 0; i < 3; i++) HostProgram.Step();
        return manager.GetWindowByName(view.ToString());
    }
}
