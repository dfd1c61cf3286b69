using System.Reflection;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Mail;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.ModelView.Ui.Home;
using Assets.CustomAssets.Scripts.ModelView.Ui.Mail;
using Assets.CustomAssets.Scripts.ModelView.Ui.World;
using Assets.CustomAssets.Scripts.ModelView.World;
using Assets.CustomAssets.Scripts.View.Formation;
using Assets.CustomAssets.Scripts.View.PvpBattle;
using Assets.CustomAssets.Scripts.View.PvpBattle.Entities;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.Ui.Home;
using Assets.CustomAssets.Scripts.View.Ui.Mail;
using Assets.CustomAssets.Scripts.View.Ui.World;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using Com.Albetro.Cod.Protocol;
using Host;
using PathologicalGames;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using BuildingMenuModelView = Assets.CustomAssets.Scripts.ModelView.Ui.World.BuildingMenuModelView;
using UiBuildingMenuModelView = Assets.CustomAssets.Scripts.ModelView.Ui.BuildingMenuModelView;
using CmdType = Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType;
using Object = UnityEngine.Object;
using TileCoordinate = Assets.CustomAssets.Scripts.Model.World.TileCoordinate;
using WorldPoint = Assets.CustomAssets.Scripts.Model.World.WorldPoint;

namespace Game.Tests;

// A march on a world-map monster, the monster's info, the battle the client fights, its mail and its replay, and the line-up Home's Embattle saves, against the server stand-in.
[Collection("Game")]
public class WorldBattleTests : IDisposable
{
    readonly StartFixture start;
    readonly int _marchSeconds;

    // Marches take the shortest time while these tests run.
    public WorldBattleTests(StartFixture start)
    {
        this.start = start;
        _marchSeconds = start.Server.MarchSecondsPerTile;
        start.Server.MarchSecondsPerTile = 0;
    }

    public void Dispose() => start.Server.MarchSecondsPerTile = _marchSeconds;

    // As Screens.Prefab, the last component's given fields set before it is filled; public inspector fields get their
    // widgets too, and each scroll view a content.
    static GameObject Prefab(string name, Type[] components, params (string field, object value)[] fields)
    {
        var go = Screens.Prefab(name);
        foreach (var type in components)
        {
            var c = go.AddComponent(type);
            if (type == components[^1]) foreach (var (field, value) in fields) HostProgram.Set(c, field, value);
            HostProgram.Fill(c, 1);
            Screens.PublicParts(c, 1);
        }
        Screens.ScrollContents(go);
        return go;
    }

    // A scene as the game loads it, once it is the active scene: its camera, its follow-UI layer and the given object.
    static GameObject InScene(string scene, GameObject prefab)
    {
        StartFixture.Frames(() => SceneManager.GetActiveScene().name == scene);
        var camera = Screens.Prefab("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        Object.Instantiate(camera);
        Object.Instantiate(Screens.Prefab("SceneUI", typeof(SceneUIManager)));
        return Object.Instantiate(prefab);
    }

    // WorldMapScene's map model, kept as the scene keeps it, moved to the player's city as the map view moves it.
    static WorldMapModelView _map;

    internal static WorldMapModelView Map()
    {
        if (!_map)
        {
            _map = Object.Instantiate(Prefab("WorldMap", new[] { typeof(ViewportArea), typeof(WorldMapModelView) })).GetComponent<WorldMapModelView>();
            HostProgram.Step();
            _map.UpdateAreaDataWithCenter(NoObjSingleton<PlayerData>.Instance.Coord);
        }
        return _map;
    }

    static (WorldMapModelView, TileCoordinate) NearestMonster()
    {
        TileCoordinate monster = default;
        StartFixture.Frames(() => Map().ViewportArea.GetNearestMonster(1, out monster));
        return (_map, monster);
    }

    // The tapped point's menu, as WorldMapView.SelectTile opens it.
    internal static T Menu<T>(UiViewEnum view, WorldPoint point) where T : BuildingMenu
    {
        NoObjSingleton<WorldMapData>.Instance.SelectedCoord = point.Coord;
        var prefab = Prefab(view.ToString(), new[] { typeof(BuildingMenuModelView), typeof(T) }, ("MenuTran", Screens.Prefab("Menu").transform));
        return Screens.Open(view, prefab, new BuildingMenuModelView.BuildingMenuParam { mp = point }, WindowLayer.SinglePVEUI).GetComponent<T>();
    }

    // The formation scene that a button loads, its grid and its screen as the scene holds them, once the screen is open.
    internal static PvpFormationView Formation(Button button)
    {
        var manager = CODWindowManager.Instance;
        manager.PreloadFiles[UiViewEnum.PvpFormationView.ToString()] = Prefab("PvpFormationView", new[] { typeof(PvpFormationModelView), typeof(PvpFormationView) },
            ("Item", Screens.Prefab("HeroCard", typeof(FormationRect)).GetComponent<FormationRect>()));
        var info = Resources.Load<GameObject>("FormationHeroInfo");
        if (!info.GetComponent<FormationHeroInfo>()) HostProgram.Fill(info.AddComponent<FormationHeroInfo>(), 1);
        var cell = Screens.Prefab("Hexagon", typeof(FormationHexagonRect)).GetComponent<FormationHexagonRect>();
        HostProgram.Get<GameObject>(cell, "ColorPic").AddComponent<MeshRenderer>();
        var troop = Screens.Prefab("Troop", typeof(FormationDragRect)).GetComponent<FormationDragRect>();
        var grid = Prefab("FormationSceneMain", new[] { typeof(FormationSceneMain) }, ("Rect", cell), ("Item", troop));
        button.onClick.Invoke();
        InScene("FormationScene", grid);
        StartFixture.Frames(() => manager.CheckOpenWindow(UiViewEnum.PvpFormationView.ToString()));
        HostProgram.Step();
        return manager.GetWindowByName(UiViewEnum.PvpFormationView.ToString()).GetComponent<PvpFormationView>();
    }

    static ProtoMailInfo NextBattleMail(Action march)
    {
        int before = NoObjSingleton<MailManager>.Instance.GetBattleMailList().Count;
        march();
        StartFixture.Frames(() => NoObjSingleton<MailManager>.Instance.GetBattleMailList().Count > before, 20);
        return NoObjSingleton<MailManager>.Instance.GetBattleMailList()[0];
    }

    static BattleMailList OpenMails()
    {
        var prefab = Prefab("BattleMailList", new[] { typeof(BattleMailListModelView), typeof(BattleMailList) });
        HostProgram.Fill(HostProgram.Get<BattleMailReport>(prefab.GetComponent<BattleMailList>(), "Report"), 2);
        return Screens.Open(UiViewEnum.BattleMailList, prefab).GetComponent<BattleMailList>();
    }

    // The march comes home and the server's clock (a tick each half second) ends it, so the next test finds the heroes free.
    internal static void Home()
    {
        StartFixture.Frames(() => NoObjSingleton<QueueManager>.Instance.GetAllQueue().All(q => q.Type != QueueType.March), 20);
        var ended = DateTime.UtcNow.AddSeconds(1);
        StartFixture.Frames(() => DateTime.UtcNow > ended);
        CODWindowManager.Instance.CloseWindow(UiViewEnum.BattleMailList);
        HostProgram.Step();
    }

    // The soldiers the mail says one side kept.
    static int Left(ProtoMailInfo mail, bool ours) =>
        mail.BattleContent.players.Where(p => p.id == NoObjSingleton<PlayerData>.Instance.Id == ours).Sum(p => p.armys.Sum(a => a.total - a.loss));

    [Fact]
    public void AMarchOnAMonsterFromItsMenuAndTheFormationIsFoughtAndItsMailReportsItAndTheLosses()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var manager = CODWindowManager.Instance;
        var player = NoObjSingleton<PlayerData>.Instance;
        var (map, at) = NearestMonster();

        // The tapped monster's menu: the monster's enemy set names it.
        var point = map.ViewportArea.PointsData[at];
        var menu = Menu<MonsterMenu>(UiViewEnum.MonsterMenu, point);
        Assert.Equal(Singleton<GdsManager>.Instance.GetGds<GdsEnemySet>().GetItemById(point.MonsterData.MonsterId).Name, menu.UserName.text);

        // Attack: the formation scene opens its screen with the default line-up, each hero's troop in its formation's places.
        var view = Formation(menu.AttackBtn);
        var troops = Object.FindObjectsOfType<FormationDragRect>().Where(t => t.gameObject.activeInHierarchy && t.GetData() != null).ToList();
        Assert.NotEmpty(troops);
        var places = Singleton<GdsManager>.Instance.GetGds<GdsFormationList>();
        Assert.All(troops, t => Assert.Equal(places.GetItemById(t.GetArmsData().Formation).Count, t.transform.childCount));

        // Fight: the march reaches the monster, the client fights the battle it is sent, the server takes the losses and mails the result.
        var soldiers = player.HeroData.ToDictionary(h => h.ArmsId, h => h.ArmsNum);
        var mail = NextBattleMail(() => HostProgram.Get<Button>(view, "FightBtn").onClick.Invoke());
        var ours = mail.BattleContent.players.Single(p => p.id == player.Id);
        Assert.Equal((at.X, at.Z), (mail.TileCoordinate.X, mail.TileCoordinate.Z));
        Assert.Equal(ours.armys.Select(a => a.loss), ours.armys.Select(a => soldiers[a.id] - player.HeroData.Single(h => h.ArmsId == a.id).ArmsNum));
        Assert.Equal(ours.win, Left(mail, false) == 0);

        var report = HostProgram.Get<BattleMailReport>(OpenMails(), "Report");
        Assert.Equal(ours.win ? "Attack succeeded" : "Attack failed", HostProgram.Get<Text>(report, "WarResult").text);
        Assert.Equal("Position X:" + at.X + " Z:" + at.Z, HostProgram.Get<Text>(report, "WarPos").text);
        Home();
    }

    [Fact]
    public void TheMonstersInfoFromItsMenuShowsItsNameAndItsDrops()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var manager = CODWindowManager.Instance;
        var (map, at) = NearestMonster();
        var point = map.ViewportArea.PointsData[at];
        var menu = Menu<MonsterMenu>(UiViewEnum.MonsterMenu, point);
        manager.PreloadFiles[UiViewEnum.MonsterInfo.ToString()] = Prefab("MonsterInfo", new[] { typeof(MonsterInfoModelView), typeof(MonsterInfoView) },
            ("ItemPrefab", Screens.Prefab("Drop", typeof(MonsterDropItem)).GetComponent<MonsterDropItem>()));
        menu.InfoBtn.onClick.Invoke();
        StartFixture.Frames(() => manager.CheckOpenWindow(UiViewEnum.MonsterInfo.ToString()));
        HostProgram.Step();
        var info = manager.GetWindowByName(UiViewEnum.MonsterInfo.ToString()).GetComponent<MonsterInfoView>();

        // The enemy set's name, and a drop for each item its DropShow names.
        var row = Singleton<GdsManager>.Instance.GetGds<GdsEnemySet>().GetItemById(point.MonsterData.MonsterId);
        var items = Singleton<GdsManager>.Instance.GetGds<GdsItem>();
        Assert.Equal(LangUtil.GetString(row.Name), info.Name.text);
        Assert.Equal(row.DropShow.Split(';').Select(id => items.GetItemById(int.Parse(id))),
            info.Scroll.content.GetComponentsInChildren<MonsterDropItem>().Select(d => HostProgram.Get<UFramework.Item>(d, "_conf")));

        // Opened again while it shows, it lists each drop once.
        menu.InfoBtn.onClick.Invoke();
        for (int i = 0; i < 3; i++) HostProgram.Step();
        Assert.Equal(row.DropShow.Split(';').Length, info.Scroll.content.GetComponentsInChildren<MonsterDropItem>().Length);

        // A monster that drops nothing: its name, and no drops.
        var dropShow = row.DropShow;
        row.DropShow = "";
        info.Name.text = "";
        menu.InfoBtn.onClick.Invoke();
        for (int i = 0; i < 3; i++) HostProgram.Step();
        row.DropShow = dropShow;
        Assert.Equal(LangUtil.GetString(row.Name), info.Name.text);
        Assert.Empty(info.Scroll.content.GetComponentsInChildren<MonsterDropItem>());
        info.BackBtn.onClick.Invoke();
        manager.CloseWindow(UiViewEnum.MonsterMenu);
        HostProgram.Step();
    }

    [Fact]
    public void AWorldMapDestroyedWithItsSceneTakesNoMoreViewportPushes()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var old = Map();
        int oldReady = 0, ready = 0;
        old.AreaDataReady += () => oldReady++;
        Object.Destroy(old.gameObject);
        HostProgram.Step();

        // The next map asks for its viewport; only it takes the points.
        Map().AreaDataReady += () => ready++;
        StartFixture.Frames(() => ready > 0);
        Assert.Equal(0, oldReady);
    }

    [Fact]
    public void ABuildingMenuOffersInfoAndDetectAsItsPointsTypeAllows()
    {
        var menu = new GameObject("BuildingMenu").AddComponent<UiBuildingMenuModelView>();
        void Show(WorldPointType type) => menu.SetData(new UiBuildingMenuModelView.BuildingMenuParam { mp = new WorldPoint { Type = type } });

        Show(WorldPointType.Npc);
        Assert.True(menu.ButtonHints[BMBtnId.Info] && menu.ButtonHints[BMBtnId.Attack] && menu.ButtonHints[BMBtnId.Detect]);
        Show(WorldPointType.Resource);
        Assert.True(menu.ButtonHints[BMBtnId.Info]);
        Assert.False(menu.ButtonHints[BMBtnId.Attack] || menu.ButtonHints[BMBtnId.Detect] || menu.ButtonHints[BMBtnId.Sign]);
        Object.Destroy(menu.gameObject);
    }

    [Fact]
    public void HomesEmbattleSavesAChangedLineUpThatTheClientAndTheServerHold()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var player = NoObjSingleton<PlayerData>.Instance;
        if (!player.HeroData.Any(h => h.ArmsNum > 0))
            player.SaveHeroSoldier(player.HeroData[0].Id, player.HeroData[0].ArmsId, 10);
        StartFixture.Frames(() => player.HeroData.Any(h => h.ArmsNum > 0));
        var home = Screens.Open(UiViewEnum.Home, Screens.Prefab("Home", typeof(HomeUiModelView), typeof(HomeUiView)));
        var view = Formation(HostProgram.Get<Button>(home.GetComponent<HomeUiView>(), "EmbattleButton"));
        var save = HostProgram.Get<Button>(view, "SaveBtn");
        Assert.False(save.interactable);

        // The heroes move to other cells, as the screen's ChangeFormation places them (the grid's drag needs a raycast, which
        // the engine stand-in never hits): Save is enabled and keeps the new line-up on the client and on the server.
        var moved = FormationSceneMain.Instance.GetListData().Select((r, i) => new RectInfo(r) { BlockId = (i + 1) + "/3" }).ToList();
        PvpFormationView.ChangeFormation(new RectInfoList { Type = 1, RectInfos = { moved } });
        Assert.True(save.interactable);
        save.onClick.Invoke();
        ResFormationInfo server = null;
        PomeloClient.Instance.Request(CmdType.ReqFormationInfo, new ReqFormationInfo(), data => server = ResFormationInfo.Parser.ParseFrom(data));
        StartFixture.Frames(() => server != null);
        static IEnumerable<(int, string)> Cells(IEnumerable<RectInfo> line) => line.Select(r => (r.HeroId, r.BlockId));
        Assert.Equal(Cells(moved), Cells(player.GetFormationByIdAndType(0, 1).RectInfos));
        Assert.Equal(Cells(moved), Cells(server.RectInfoList.Single(l => l.Type == 1 && l.Index == 0).RectInfos));

        HostProgram.Get<Button>(view, "BackBtn").onClick.Invoke();
        StartFixture.Frames(() => !SceneManager.GetSceneByName("FormationScene").isLoaded && SceneManager.GetActiveScene().name == HostProgram.WorldMapSceneName);
    }

    [Fact]
    public void TheBattleMailsPlayButtonReplaysTheStoredBattleToItsEndResult()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var manager = CODWindowManager.Instance;
        var player = NoObjSingleton<PlayerData>.Instance;
        var (_, at) = NearestMonster();
        // A battle to replay: the heroes with soldiers march on the monster, as the formation screen's Fight sends them.
        NextBattleMail(() => PomeloClient.Instance.Request(CmdType.ReqMarchStart, new ReqMarchStart
        {
            To = at.ToProto(), MarchType = MarchType.Attack,
            RectInfos = { player.HeroData.Where(h => h.ArmsNum > 0).Select(h => new RectInfo { HeroId = h.Id, ArmsId = h.ArmsId, ArmyQuantity = h.ArmsNum }) },
        }));
        // The earliest battle mail is replayed: its two sides met at full strength, the closest fight.
        var list = OpenMails();
        HostProgram.Get<ScrollRect>(list, "Scroll").content.GetComponentsInChildren<Toggle>()[^1].isOn = true;
        var mail = NoObjSingleton<MailManager>.Instance.GetBattleMailList()[^1];

        // The replay's screens, the units' models and PVPScene's battle field.
        manager.PreloadFiles[UiViewEnum.PvpHudView.ToString()] = Prefab("PvpHudView", new[] { typeof(PvpHudModelView), typeof(PvpHudView) });
        manager.PreloadFiles[UiViewEnum.PvpStartTipsView.ToString()] = Prefab("PvpStartTipsView", new[] { typeof(PvpStartTipsModelView), typeof(PvpStartTipsView) });
        var end = Prefab("PvpEndResultView", new[] { typeof(PvpEndResultModelView), typeof(PvpEndResultView) });
        foreach (var side in end.GetComponentsInChildren<BattleMailPlayer>(true)) HostProgram.Fill(side, 1);
        manager.PreloadFiles[UiViewEnum.PvpEndResultView.ToString()] = end;
        foreach (var arms in Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetAllItem().Values)
        {
            var unit = (GameObject)Resources.Load("Prefabs/PvpBattle/Units/" + arms.ModelName);
            unit.AddComponent<Animator>();
            unit.AddComponent<NavMeshAgent>();
            var launcher = unit.AddComponent<ProjectileLauncher>();
            launcher.LaunchPt = new GameObject("LaunchPt", typeof(AudioSource)).transform;
            launcher.LaunchPt.SetParent(unit.transform, false);
            launcher.ProjectilePrefab = Screens.Prefab("Bullet", typeof(SimpleBullet));
            HostProgram.Fill(unit.AddComponent<BattleUnit>(), 1);
        }
        var field = Prefab("BattleField", new[] { typeof(SpawnPool), typeof(BattleFieldView) }, ("ArmyNodePrefab", Screens.Prefab("ArmyNode", typeof(ArmyNode))));

        // Play: the battle is fought again from the stored start, in the longest frames the engine makes (Time.maximumDeltaTime).
        HostProgram.Get<Button>(HostProgram.Get<BattleMailReport>(list, "Report"), "PlayButton").onClick.Invoke();
        var battle = InScene("PVPScene", field).GetComponent<BattleFieldView>();
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!manager.CheckOpenWindow(UiViewEnum.PvpEndResultView.ToString()) && clock.Elapsed.TotalSeconds < 20) EngineLoop.Step(Time.maximumDeltaTime);
        HostProgram.Step(); // its refresh
        var result = manager.GetWindowByName(UiViewEnum.PvpEndResultView.ToString());
        Assert.NotNull(result);
        var ours = mail.BattleContent.players.Single(p => p.id == player.Id);
        Assert.Equal(ours.win ? "Attack succeeded" : "Attack failed", HostProgram.Get<Text>(result.GetComponent<PvpEndResultView>(), "ResultText").text);
        // The HUD's bars came to what the stored battle left of each side.
        var bars = manager.GetWindowByName(UiViewEnum.PvpHudView.ToString()).GetComponent<PvpHudView>();
        Assert.Equal((Left(mail, true), Left(mail, false)),
            ((int)HostProgram.Get<Slider>(bars, "TeamBar").value, (int)HostProgram.Get<Slider>(bars, "EnemyBar").value));
        // The units walked with their armies.
        foreach (var node in battle.GetComponentsInChildren<ArmyNode>().Where(n => !n.Army.IsDead))
            Assert.All(node.Units, u => Assert.InRange(Vector3.Distance(u.transform.position, node.transform.position), 0, 12));

        HostProgram.Get<Button>(result.GetComponent<PvpEndResultView>(), "ExitBtn").onClick.Invoke();
        StartFixture.Frames(() => !SceneManager.GetSceneByName("PVPScene").isLoaded && SceneManager.GetActiveScene().name == HostProgram.WorldMapSceneName);
        Home();
    }
}
