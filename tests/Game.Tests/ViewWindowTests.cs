/*
 * Drives the window manager and the scene loader directly through the engine loop, without the
 * game's start. Each test builds the objects it needs, steps frames of 1/60 s, and checks which
 * windows or scenes are open, current and active. The window tests build a root whose layer nodes
 * are written into WinManager's private fields by reflection. They also register inactive prefabs
 * in PreloadFiles before opening them. The scene test walks SceneLoadManager from the world map
 * into formation and back.
 */
using System.Reflection;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests;

[Collection("Engine")]
public class ViewWindowTests
{
    /// <summary>
    /// Each step advances the engine by 1/60 s, and the default of three frames is what the checks
    /// wait after an open or close.
    /// </summary>
    static void Frames(int n = 3)
    {
        for (int i = 0; i < n; i++) EngineLoop.Step(1f / 60);
    }

    // The window root of the scene: the manager and one node a layer, the mask among the screens.
    static (CODWindowManager manager, GameObject screen, GameObject popup, GameObject mask) Root()
    {
        var root = new GameObject("WindowRoot", typeof(RectTransform));
        var manager = root.AddComponent<CODWindowManager>();
        GameObject Layer(string name, GameObject parent)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            // The node goes into the WinManager field of the same name. If a name matches no
            // private instance field, this line throws a NullReferenceException.
            typeof(WinManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(manager, go);
            return go;
        }
        var screen = Layer("Screen", root);
        // The mask is placed under the screen layer, not the root. Its activeSelf follows whether
        // any screen is open.
        var mask = Layer("MaskLayer", screen);
        foreach (var name in new[] { "SinglePVEUI", "Overlay", "Guide", "Tip", "Error", "MaskUiLayer" }) Layer(name, root);
        var popup = Layer("Popup", root);
        // One frame lets the new manager start before any window is opened.
        Frames(1);
        return (manager, screen, popup, mask);
    }

    // A window prefab as the preload list holds it: a UI object named after its UiViewEnum.
    static void Preload(CODWindowManager manager, UiViewEnum view, params Type[] components)
    {
        // RectTransform comes first, then the given components. The prefab is kept inactive so
        // that its own components do not wake.
        var prefab = new GameObject(view.ToString(), new[] { typeof(RectTransform) }.Concat(components).ToArray());
        prefab.SetActive(false);
        manager.PreloadFiles[view.ToString()] = prefab;
    }

    [Fact]
    public void ScreensStackOnTheScreenLayerAndClosingShowsTheOneBelow()
    {
        var (manager, screen, _, mask) = Root();
        Preload(manager, UiViewEnum.Home);

        manager.Open(UiViewEnum.Home);
        Frames();
        var home = manager.GetCurrentScreen();
        Assert.Equal("Home", home.name);
        Assert.Same(screen.transform, home.transform.parent);
        Assert.True(mask.activeSelf);

        // BackPackView's prefab is not there: the engine's blank placeholder stands for it.
        manager.Open(UiViewEnum.BackPackView);
        Frames();
        var backPack = manager.GetCurrentScreen();
        Assert.Equal("BackPackView", backPack.name);
        Assert.False(home.activeSelf);
        Assert.True(manager.CheckOpenWindow("BackPackView"));

        // Opening an open screen again brings it to the top without a second copy.
        manager.Open(UiViewEnum.Home);
        Frames();
        Assert.Same(home, manager.GetCurrentScreen());
        // There are three children: the mask layer, Home and BackPackView. A second copy of Home
        // would make four.
        Assert.Equal(3, screen.transform.childCount);

        manager.CloseWindow(UiViewEnum.Home);
        Frames();
        // Home was destroyed, not only hidden, since a destroyed object is false.
        Assert.False(home);
        Assert.Same(backPack, manager.GetCurrentScreen());
        Assert.True(backPack.activeSelf);

        manager.CloseAll();
        Frames();
        Assert.Null(manager.GetCurrentScreen());
        Assert.False(mask.activeSelf);
    }

    [Fact]
    public void PvpStartTipsOpensAsAPopupOverTheScreenAndClosesItself()
    {
        var (manager, _, popup, _) = Root();
        Preload(manager, UiViewEnum.PvpHudView);
        Preload(manager, UiViewEnum.PvpStartTipsView, typeof(PvpStartTipsModelView), typeof(PvpStartTipsView));

        manager.Open(UiViewEnum.PvpHudView);
        // WindowLayer.Popup places the tips under the popup node, so PvpHudView stays the current
        // screen.
        manager.Open(UiViewEnum.PvpStartTipsView, null, WindowLayer.Popup);
        Frames();
        var tips = manager.GetPopupScreen();
        Assert.NotNull(tips.GetComponent<PvpStartTipsView>());
        Assert.Same(popup.transform, tips.transform.parent);
        Assert.Equal("PvpHudView", manager.GetCurrentScreen().name);

        // 150 frames at 1/60 s are 2.5 s of engine time, by which the tips have closed themselves.
        Frames(150);
        Assert.Null(manager.GetPopupScreen());
        Assert.False(tips);
        Assert.Equal("PvpHudView", manager.GetCurrentScreen().name);
        manager.CloseAll();
        Frames();
    }
}

[Collection("Engine")]
public class ViewSceneLoadTests
{
    static void Frames(int n) { for (int i = 0; i < n; i++) EngineLoop.Step(1f / 60); }

    [Fact]
    public void SceneStatesLeaveAndOpenTheirScenesAndFormationReturnsToTheLoadedWorldMap()
    {
        var go = new GameObject("SceneLoadManager");
        var loader = go.AddComponent<SceneLoadManager>();
        var cover = new GameObject("SceneLoad");
        // The cover is written into the loader's private SceneLoad field, so its activeSelf shows
        // whether a load is under way.
        typeof(SceneLoadManager).GetField("SceneLoad", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(loader, cover);
        var completed = new List<string>();
        Action<string> listener = completed.Add;
        SceneLoadManager.LoadSceneCompleteAction += listener;
        try
        {
            string done = null;
            loader.LoadScene(SceneStateEnum.LoadWorldMap, name => done = name, string.Empty);
            Frames(2);
            // After two frames the load has begun and the cover shows. Twenty more frames let the
            // load finish and hide the cover.
            Assert.True(cover.activeSelf);
            Frames(20);
            Assert.Equal("WorldMapScene", done);
            Assert.Equal("WorldMapScene", SceneManager.GetActiveScene().name);
            Assert.False(cover.activeSelf);

            // Formation opens over the world map, which stays loaded.
            loader.LoadScene(SceneStateEnum.PvpFormationEnter);
            Frames(20);
            Assert.Equal("FormationScene", SceneManager.GetActiveScene().name);
            Assert.True(SceneManager.GetSceneByName("WorldMapScene").isLoaded);

            loader.LoadScene(SceneStateEnum.PvpFormationComplete);
            Frames(20);
            Assert.False(SceneManager.GetSceneByName("FormationScene").isLoaded);
            Assert.Equal("WorldMapScene", SceneManager.GetActiveScene().name);
            // The static event fires once per load, in order. Leaving formation reports the world
            // map again.
            Assert.Equal(new[] { "WorldMapScene", "FormationScene", "WorldMapScene" }, completed);
        }
        finally
        {
            // Cleanup runs in finally, so a failed assertion still leaves no listener or loaded
            // world map for the other Engine tests.
            SceneLoadManager.LoadSceneCompleteAction -= listener;
            loader.UnLoadSceneAsync("WorldMapScene");
            Frames(2);
            UnityEngine.Object.Destroy(go);
            UnityEngine.Object.Destroy(cover);
            Frames(1);
        }
    }
}
