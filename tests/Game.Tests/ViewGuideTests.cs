using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.View.Ui.MessageBox;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests;

[Collection("Game")]
public class ViewGuideTests(StartFixture start)
{
    [Fact]
    public void TheGuideShowsItsFirstStepAndTheServerKeepsTheGroupsDone()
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
    }
}
