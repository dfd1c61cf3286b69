using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Event;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Events;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.NetHelper;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.View.Ui.MessageBox;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using FrameworkGame = Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Game;

namespace Game.Tests;

// The host's start, in this process, against the game server stand-in started here on free ports with its own
// folder. The game keeps much in statics, so it starts once for the tests of the "Game" collection and is taken down after them.
public sealed class StartFixture : IDisposable
{
    public readonly GameServer.Settings Server;
    public readonly bool Reached;
    // What the login brought into PlayerData, taken as the world map is reached (the other tests then spend and build).
    public readonly (long Can, long Steel, long GameCurrency, int[] Buildings) Login;
    readonly Action<NetWorkState> _networkListeners = PomeloClient.NetWorkStateChangedEvent;
    readonly string _root = Path.Combine(Path.GetTempPath(), "game-tests-start-" + Guid.NewGuid().ToString("N"));

    public StartFixture()
    {
        Server = GameServer.Settings.Read(new[] { FreePort().ToString(), FreePort().ToString(), Path.Combine(_root, "downloads") });
        Server.DataDir = GdsTables.FindDataDir();
        Clear();
        GameServer.Program.Start(Server);
        var host = new HostSettings { ServerPort = Server.Port, HttpPort = Server.HttpPort, Root = Path.Combine(_root, "client"), UntilWorldMap = true, Seconds = 60 };
        HostProgram.Start(host);
        Reached = HostProgram.Run(host);
        var player = NoObjSingleton<PlayerData>.Instance;
        if (Reached) Login = (player.Can, player.Steel, player.GameCurrency, player.BuildData.Select(b => b.BuildingId).Order().ToArray());
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public static void Frames(Func<bool> until, double seconds = 10)
    {
        var deadline = DateTime.UtcNow.AddSeconds(seconds);
        while (!until() && DateTime.UtcNow < deadline)
        {
            Thread.Sleep(10);
            HostProgram.Step();
        }
        Assert.True(until(), "not within " + seconds + " s");
    }

    // The game quits (it disconnects, unheard) and what it left goes, so that the other tests find none of it.
    public void Dispose()
    {
        PomeloClient.NetWorkStateChangedEvent = _networkListeners;
        foreach (var downloads in UnityEngine.Object.FindObjectsOfType<DownLoadAssetBundle>())
            foreach (var (id, handler) in new[] { (EventId.DownloadSuccess, "OnDownloadSuccess"), (EventId.DownloadUpdate, "OnDownloadUpdate"), (EventId.DownloadFailure, "OnDownloadFailure") })
                FrameworkGame.Event.UnregisterHandler(id, (EventHandler<GameEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<GameEventArgs>), downloads, handler));
        Application.Quit();
        Clear();
        Directory.Delete(_root, true);
    }

    // What earlier tests or the start left: the actions queued for LateUpdate run, then, as the game's RestartStrategy
    // does, its restart callbacks run and every root object goes; the world map, the tables' mission data and the
    // loading weights go too.
    static void Clear()
    {
        _ = Utility.Instance;
        EngineLoop.Step(1f / 60);
        var restart = (List<Action>)typeof(RestartStrategy).GetField("_restartCallbackActions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NoObjSingleton<RestartStrategy>.Instance);
        restart.ForEach(callback => callback());
        restart.Clear();
        Utility.DestroyAllInScene();
        if (SceneManager.GetSceneByName(HostProgram.WorldMapSceneName).isLoaded) SceneManager.UnloadSceneAsync(HostProgram.WorldMapSceneName);
        EngineLoop.Step(1f / 60);
        NoObjSingleton<BattleData>.Instance.MainMissionData.Clear();
        LoadingItemsManagerBase.AllRate = 0;
    }
}

[Collection("Game")]
public class StartTests(StartFixture start)
{
    [Fact]
    public void TheStartReachesTheWorldMapLoggedInWithThePlayersDataFromTheServer()
    {
        Assert.True(start.Reached, "the world map was not reached");
        Assert.True(SceneManager.GetSceneByName(HostProgram.WorldMapSceneName).isLoaded);
        Assert.All(HostProgram.Current.Items, item => Assert.Equal(LoadingItemBase.EStatus.Completed, item.Status));
        Assert.Equal(NetWorkState.Connected, PomeloClient.Instance.NetWorkState);
        Assert.Equal(ProtocolState.Working, PomeloClient.Instance.ProtocolState);

        // What the server gives a new player (its start.json), as the login reply brought it into PlayerData.
        var player = NoObjSingleton<PlayerData>.Instance;
        using var owned = JsonDocument.Parse(File.ReadAllText(start.Server.StartFile));
        Assert.True(player.Id > 0);
        Assert.False(string.IsNullOrEmpty(player.Name));
        Assert.Equal(owned.RootElement.GetProperty("resources").GetProperty("Can").GetInt32(), start.Login.Can);
        Assert.Equal(owned.RootElement.GetProperty("resources").GetProperty("Steel").GetInt32(), start.Login.Steel);
        Assert.Equal(owned.RootElement.GetProperty("resources").GetProperty("GameCurrency").GetInt32(), start.Login.GameCurrency);
        Assert.Equal(owned.RootElement.GetProperty("buildings").EnumerateArray().Select(b => b.GetInt32()).Order(), start.Login.Buildings);
        Assert.Equal((250, 250), (player.Coord.X, player.Coord.Z));
    }

    [Fact]
    public void ALostConnectionBringsUpTheReconnectBoxAndItsConfirmLogsInAgain()
    {
        Assert.True(start.Reached, "the world map was not reached");
        int logins = 0;
        Action onLogin = () => logins++;
        NetHelper.LoginSuccessEvent += onLogin;
        try
        {
            // First a refusal: its box has no action, so it hides both buttons.
            var box = UnityEngine.Object.FindObjectOfType<MessageBoxView>();
            var boxView = HostProgram.Get<GameObject>(box, "BoxView");
            var confirm = HostProgram.Get<Button>(box, "ConfirmButton");
            NoObjSingleton<PlayerData>.Instance.UpgradeBuilding(-1);
            StartFixture.Frames(() => boxView.activeSelf);
            Assert.Equal("Building not found", HostProgram.Get<Text>(box, "MessageContentText").text);
            Assert.False(confirm.gameObject.activeSelf);

            // Another login to the server drops the game's connection (the server keeps one connection).
            using var other = new TcpClient("127.0.0.1", start.Server.Port);
            SocketFrames.Write(other.GetStream(), new CmdWrapper { CmdType = CmdWrapper.Types.CmdType.ReqLogin, CmdNumber = 1, CmdData = new ReqLogin { DeviceId = "other" }.ToByteString() });

            StartFixture.Frames(() => PomeloClient.Instance.NetWorkState == NetWorkState.Disconnected);
            HostProgram.Step();
            Assert.Equal("Network error", HostProgram.Get<Text>(box, "MessageTitleText").text);
            Assert.True(confirm.gameObject.activeSelf);

            // Confirm: the game connects and logs in again.
            confirm.onClick.Invoke();
            StartFixture.Frames(() => logins == 1 && PomeloClient.Instance.ProtocolState == ProtocolState.Working);
            Assert.False(boxView.activeSelf);
            Assert.Equal(NetWorkState.Connected, PomeloClient.Instance.NetWorkState);
            Assert.True(NoObjSingleton<PlayerData>.Instance.Id > 0);
        }
        finally
        {
            NetHelper.LoginSuccessEvent -= onLogin;
        }
    }
}
