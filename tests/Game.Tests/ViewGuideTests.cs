using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.Ui.MessageBox;
using Assets.CustomAssets.Scripts.View.UiManager;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests;

[Collection("Game")]
public class ViewGuideTests(StartFixture start)
{
    [Fact]
    public void TheGuideShowsItsFirstStepTheServerKeepsTheGroupsDoneAndTheDebugMenusSkipEndsItBeforeALevel()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var view = UnityEngine.Object.FindObjectOfType<GuideView>();
        StartFixture.Frames(() => view.GetData()?.Id == 101 && HostProgram.Get<GameObject>(view, "Box").activeSelf);
        // A tap anywhere: the whole screen covered, no hole to tap through.
        Assert.Equal("Welcome, Commander! Tap anywhere to begin.", HostProgram.Get<Text>(view, "ContentTxt").text);
        Assert.False(HostProgram.Get<BlackHole>(view, "ClickHole").gameObject.activeSelf);

        // A tap ends the first group; the next group's step waits for its button.
        HostProgram.Get<Button>(view, "ClickBtn").onClick.Invoke();
        StartFixture.Frames(() => view.GetData()?.Id == 201);

        // The connection lost, the reconnect box's confirm logs in again: the server gives back the group done.
        PomeloClient.Instance.Disconnect();
        var box = UnityEngine.Object.FindObjectOfType<MessageBoxView>();
        StartFixture.Frames(() => HostProgram.Get<GameObject>(box, "BoxView").activeSelf);
        HostProgram.Get<Button>(box, "ConfirmButton").onClick.Invoke();
        StartFixture.Frames(() => NoObjSingleton<PlayerData>.Instance.GuideId == 1 && PomeloClient.Instance.ProtocolState == ProtocolState.Working);

        // The debug menu's Skip ends the guide and loads the world map alone; a level still begins, and its pause menu's
        // quit comes back to the world map.
        var menu = UnityEngine.Object.Instantiate(Screens.Prefab("DebugMenu", typeof(DebugMenuController))).GetComponent<DebugMenuController>();
        HostProgram.Get<Button>(menu, "BtnSkip").onClick.Invoke();
        StartFixture.Frames(() => HostProgram.WorldMapLoaded && !SceneManager.GetSceneByName(HostProgram.SplashSceneName).isLoaded);
        Assert.False(view.gameObject.activeSelf);
        HostProgram.Get<Button>(menu, "CloseButton").onClick.Invoke();
        ModelViewPveMissionTests.BeginMission();
        var pause = Screens.Open(UiViewEnum.BattleSettingView, Screens.Prefab("BattleSettingView", typeof(BattleSettingModelView), typeof(BattleSettingView)));
        HostProgram.Get<Button>(pause.GetComponent<BattleSettingView>(), "QuitBtn").onClick.Invoke();
        StartFixture.Frames(() => HostProgram.WorldMapLoaded && !HostProgram.Get<GameObject>(SceneLoadManager.Instance, "SceneLoad").activeSelf);
    }
}
