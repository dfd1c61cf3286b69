using System.Reflection;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildArea;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui.Home;
using Assets.CustomAssets.Scripts.View.Ui.BuildArea;
using Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView;
using Assets.CustomAssets.Scripts.View.Ui.Home;
using Assets.CustomAssets.Scripts.View.Ui.World;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using Com.Albetro.Cod.Protocol;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using TileCoordinate = Com.Albetro.Cod.Protocol.TileCoordinate;
using UpgradeParams = Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView.BuildUpgradeModelView.BuildingUpgradeParams;

namespace Game.Tests;

[Collection("Game")]
public class CityTests(StartFixture start)
{
    static PlayerData Player => NoObjSingleton<PlayerData>.Instance;

    static BuildingMsg Building(int typeId) => Player.BuildData.First(b => b.BuildingId / 100 == typeId);

    // The building screen as a lot or a building of the city opens it: its item templates and scroll contents inside.
    static GameObject BuildingScreen(UpgradeParams param)
    {
        var prefab = Screens.Prefab("BuildUpgradeView", typeof(BuildUpgradeModelView));
        var view = prefab.AddComponent<BuildUpgradeView>();
        foreach (var (item, type) in new[] { ("EffectItem", typeof(BuildEffectItemView)), ("ReqItem", typeof(BuildRequireItemView)), ("ResourceItem", typeof(BuildResourceItemView)), ("RewardItem", typeof(BuildRewardItemView)) })
            HostProgram.Set(view, item, Screens.Prefab(item, type).GetComponent(type));
        HostProgram.Fill(view, 1);
        foreach (var content in new[] { "EffectScrollContent", "ReqScrollContent", "ResourceScrollContent", "RewardScrollContent" }) HostProgram.Get<GameObject>(view, content).AddComponent<RectTransform>();
        foreach (var guide in prefab.GetComponentsInChildren<GuideSetBtn>(true)) HostProgram.Fill(guide, 1);
        return Screens.Open(UiViewEnum.BuildUpgradeView, prefab, param);
    }

    static void Tap(Component view, string button) => HostProgram.Get<Button>(view, button).onClick.Invoke();

    [Fact]
    public void HomeShowsTheResourcesAndARowPerBuildQueueWithTheBuildTextThatGoesWhenDiamondsFinishIt()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var prefab = Screens.Prefab("Home", typeof(HomeUiModelView), typeof(HomeUiView));
        Screens.Prefab("ResourceUi", typeof(ResourceUiModelView), typeof(ResourceUiView)).transform.SetParent(prefab.transform, false);
        foreach (var bar in prefab.GetComponentsInChildren<ResourceBarItem>(true)) HostProgram.Fill(bar, 1);
        HostProgram.Set(prefab.GetComponent<HomeUiView>(), "BuildQueuePrefab", Screens.Prefab("BuildQueue", typeof(BuildQueue)));
        var home = Screens.Open(UiViewEnum.Home, prefab);
        var view = home.GetComponent<HomeUiView>();
        var resources = home.GetComponentInChildren<ResourceUiView>();
        string Bar(string item) => HostProgram.Get<Text>(HostProgram.Get<ResourceBarItem>(resources, item), "ValueText").text;
        var count = HostProgram.Get<Text>(view, "QueueCountText");
        Assert.Equal(CODUtil.ResourceCountToString(Player.Can) + "/" + CODUtil.ResourceCountToString(Player.CanMax), Bar("CanResourceBarItem"));
        string before = count.text;

        // A second farm: while it is built, its row reads the build text.
        Player.BuildBuilding(1, 20101);
        StartFixture.Frames(() => Player.BuildData.Any(b => b.BuildingId == 20100));
        var farm = Player.BuildData.Single(b => b.BuildingId == 20100);
        var content = HostProgram.Get<Transform>(view, "BuildQueueContent");
        StartFixture.Frames(() => content.GetComponentsInChildren<BuildQueue>().Any(r => r.CurrentQueue.ItemId == farm.Bid.ToString()));
        HostProgram.Step();
        var row = content.GetComponentsInChildren<BuildQueue>().Single(r => r.CurrentQueue.ItemId == farm.Bid.ToString());
        Assert.Equal(LangUtil.GetString("UI_Queue_Text_Build", LangUtil.GetString("IDS_Building_201"), "1"), HostProgram.Get<Text>(row, "ContentText").text);
        Assert.Equal(int.Parse(before) + 1, int.Parse(count.text));

        // Its cell in the build area shows the countdown, which the city's timer ticks.
        var timer = ClientTimer.Instance;
        var cellPrefab = Screens.Prefab("BuildCell", typeof(BuildCellView));
        HostProgram.Fill(cellPrefab.GetComponentInChildren<GuideSetBtn>(true), 1);
        var cell = UnityEngine.Object.Instantiate(cellPrefab).GetComponent<BuildCellView>();
        cell.SetCellInfo(1, 201, farm, 201);
        var countdown = HostProgram.Get<GameObject>(cell, "QueueGameObject");
        Assert.True(countdown.activeSelf);

        // Diamonds finish it, as the row's speed-up confirms: the row goes, the count and the currency bar follow, the cell's
        // countdown goes at its next tick.
        Player.InstantBuilding(1, farm.BuildingId, farm.Bid);
        StartFixture.Frames(() => !row && count.text == before);
        StartFixture.Frames(() => !countdown.activeSelf);
        UnityEngine.Object.Destroy(cell.gameObject);
        UnityEngine.Object.Destroy(timer.gameObject);
        Assert.Equal(20101, Player.GetBuildDataByUid(farm.Bid).BuildingId);
        Assert.Equal(CODUtil.ResourceCountToString(Player.RechargeCurrency), Bar("RechargeCurrencyResourceBarItem"));
        CODWindowManager.Instance.CloseWindow(UiViewEnum.Home);
        HostProgram.Step();
    }

    [Fact]
    public void TheBuildingScreenBuildsAtLevelZeroAndUpgradesThroughTheServerAndBack()
    {
        Assert.True(start.Reached, "the world map was not reached");

        // An empty lot for barracks 302, as its cell opens it: build, then the countdown of a level-0 building.
        var screen = BuildingScreen(new UpgradeParams { TypeId = 302, RegionId = 1, LimitId = 302, BuildingId = 30201 });
        var view = screen.GetComponent<BuildUpgradeView>();
        var model = screen.GetComponent<BuildUpgradeModelView>();
        Tap(view, "BtnNormal");
        StartFixture.Frames(() => model.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Upgrading);
        HostProgram.Step();
        Assert.Equal((0, 30201), (model.BuildingCurLevelInfo.Level, model.BuildingNextLevelInfo.Id));
        Assert.True(HostProgram.Get<GameObject>(view, "GameObjUpgrading").activeSelf);
        Assert.Equal(LangUtil.GetString("UI_Build_Titel_Buildingnow", LangUtil.GetString("IDS_Building_302")), HostProgram.Get<Text>(view, "UpgradingTitleText").text);
        // Under five minutes left, the countdown's button finishes it for free.
        Tap(view, "BtnSpeedUp");
        StartFixture.Frames(() => Player.GetBuildDataByUid(model.UpgradeParams.BuildingUid).BuildingId == 30201);
        CODWindowManager.Instance.CloseWindow(UiViewEnum.BuildUpgradeView);
        HostProgram.Step();

        // The headquarters: its screen draws with its function button, and upgrades.
        var hq = Building(101);
        screen = BuildingScreen(new UpgradeParams { TypeId = 101, RegionId = 1, LimitId = 101, BuildingId = hq.BuildingId, BuildingUid = hq.Bid });
        view = screen.GetComponent<BuildUpgradeView>();
        model = screen.GetComponent<BuildUpgradeModelView>();
        var function = HostProgram.Get<Button>(view, "BtnFunction");
        Assert.True(function.gameObject.activeSelf);
        Assert.Equal(LangUtil.GetString("IDS_Event_ResourceFieldList"), function.GetComponentInChildren<Text>().text);
        Tap(view, "BtnNormal");
        StartFixture.Frames(() => model.UpgradeType == BuildUpgradeModelView.BuildingUpgradeType.Upgrading);
        HostProgram.Step();
        Tap(view, "BtnSpeedUp");
        StartFixture.Frames(() => Player.GetBuildDataByUid(hq.Bid).BuildingId == 10102);
        CODWindowManager.Instance.CloseWindow(UiViewEnum.BuildUpgradeView);
        HostProgram.Step();
    }

    [Fact]
    public void AHeldFieldIsListedFromTheHeadquartersWithItsTileRowAndItsCollectBringsItsHarvest()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var manager = CODWindowManager.Instance;
        // A gold field next to the city, as the world grid holds it: the server's point stands on that tile.
        var grid = Singleton<WorldMapOrgData>.Instance;
        var fields = Singleton<GdsManager>.Instance.GetGds<GdsResourceField>();
        var at = (from x in Enumerable.Range(Player.Coord.X - 5, 11) from z in Enumerable.Range(Player.Coord.Z - 5, 11)
                  where fields.GetItemById(grid.GetTileTypeId(x, z))?.ResourceType == ResourceTypeEnumMsg.Gold
                  select new TileCoordinate { X = x, Z = z }).First();

        // Taken by the attack that its menu on the world map sends, each hero leading all the soldiers of its arms that its rank's
        // Troops allow (Cost a soldier), as the hero screen gives them (the battles of other tests may have cost them many).
        var gds = Singleton<GdsManager>.Instance;
        var troops = Player.HeroData.ToDictionary(h => h.Id, h => Math.Min(h.ArmsNum + (Player.GetArmsDataById(h.ArmsId)?.Count ?? 0),
            gds.GetGds<GdsRank>().GetItemById(h.Rank).Troops / gds.GetGds<GdsArmsData>().GetItemById(h.ArmsId).Cost));
        foreach (var hero in Player.HeroData.ToList()) Player.SaveHeroSoldier(hero.Id, hero.ArmsId, troops[hero.Id]);
        StartFixture.Frames(() => Player.HeroData.All(h => h.ArmsNum == troops[h.Id]));
        var points = WorldBattleTests.Map().ViewportArea.PointsData;
        var tile = new Assets.CustomAssets.Scripts.Model.World.TileCoordinate(at);
        StartFixture.Frames(() => points.ContainsKey(tile));
        Tap(WorldBattleTests.Formation(WorldBattleTests.Menu<ResourceMenu>(UiViewEnum.ResourceMenu, points[tile]).AttackBtn), "FightBtn");
        StartFixture.Frames(() => Player.ResFiledList.ContainsKey(at) && WorldMapHelper.IsPlayer(points[tile]));

        // Held with no troops on it, its menu offers collect and garrison; collect sends the formation, which brings its harvest home.
        WorldBattleTests.Home();
        var menu = WorldBattleTests.Menu<ResourceMenu>(UiViewEnum.ResourceMenu, points[tile]);
        Assert.Equal(("Collect", "Garrison"), (menu.CollectBtn.GetComponentInChildren<Text>().text, menu.GarrisonBtn.GetComponentInChildren<Text>().text));
        var (can, steel, oil) = (Player.Can, Player.Steel, Player.Oil);
        Tap(WorldBattleTests.Formation(menu.CollectBtn), "CollectBtn");
        StartFixture.Frames(() => Player.Can > can && Player.Steel > steel && Player.Oil > oil, 20);
        WorldBattleTests.Home();

        // The headquarters' function button opens the list (from the world map, whose camera holder is there).
        var focus = new GameObject("BuildingFocus");
        focus.SetActive(false);
        HostProgram.Set(focus.AddComponent<BuildingFocus>(), "Camera", focus.AddComponent<Camera>());
        focus.SetActive(true);
        var prefab = Screens.Prefab("ResFieldList", typeof(ResFieldListModelView), typeof(ResFieldList));
        var list = prefab.GetComponent<ResFieldList>();
        list.ResFieldCellPrefab = Screens.Prefab("ResFieldCell", typeof(ResFieldCell)).GetComponent<ResFieldCell>();
        Screens.PublicParts(list.ResFieldCellPrefab, 1);
        Screens.PublicParts(list, 1);
        manager.PreloadFiles["ResFieldList"] = prefab;
        var hq = Building(101);
        Tap(BuildingScreen(new UpgradeParams { TypeId = 101, RegionId = 1, LimitId = 101, BuildingId = hq.BuildingId, BuildingUid = hq.Bid }).GetComponent<BuildUpgradeView>(), "BtnFunction");
        StartFixture.Frames(() => manager.CheckOpenWindow("ResFieldList"));
        for (int i = 0; i < 3; i++) HostProgram.Step();
        var window = manager.GetWindowByName("ResFieldList");
        ResFieldCell Row() => window.GetComponentsInChildren<ResFieldCell>().Single(r => r.Data.Coord.Equals(at));
        Assert.Equal(Player.ResFiledList.Count, window.GetComponentsInChildren<ResFieldCell>().Length);
        Assert.Same(fields.GetItemById(grid.GetTileTypeId(at.X, at.Z)), Row().BaseData);

        // After a second of output its row's collect brings gold's harvest (can, steel and oil), and the list redraws once.
        var since = DateTime.UtcNow;
        StartFixture.Frames(() => DateTime.UtcNow - since > TimeSpan.FromSeconds(1.2));
        (can, steel, oil) = (Player.Can, Player.Steel, Player.Oil);
        Row().Collect.onClick.Invoke();
        StartFixture.Frames(() => Player.Can > can && Player.Steel > steel && Player.Oil > oil);
        HostProgram.Step();
        HostProgram.Step();
        Assert.Same(Player.ResFiledList[at], Row().Data);
        Assert.Equal(Player.ResFiledList.Count, window.GetComponentsInChildren<ResFieldCell>().Length);

        // Withdrawn, as the field's menu does: its row goes.
        NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.NotifyWithdraw, new NotifyWithdraw { Coord = at });
        StartFixture.Frames(() => !window.GetComponentsInChildren<ResFieldCell>().Any(r => r.Data.Coord.Equals(at)));
        Tap(window.GetComponent<ResFieldList>(), "BackBtn");
        StartFixture.Frames(() => !window);
        UnityEngine.Object.Destroy(focus);
        // The march comes home (its queue would stand for a building of uid 0 on other screens).
        StartFixture.Frames(() => NoObjSingleton<QueueManager>.Instance.GetAllMyQueue().All(q => q.Type != QueueType.March));
    }
}
