using System.Reflection;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.ModelView.Ui.PveResultModelView;
using Assets.CustomAssets.Scripts.View.BehaviorTree;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.Ui.PveResultView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Card = Assets.CustomAssets.Scripts.View.Ui.HeroCard;
using TaskStatus = BehaviorDesigner.Runtime.Tasks.TaskStatus;
using Tree = BehaviorDesigner.Runtime.BehaviorTree;

namespace Game.Tests;

[Collection("Game")]
public class ModelViewPveMissionTests(StartFixture start)
{
    // A window or cell as its prefab holds it: Screens.Prefab's fields, and its public references too.
    static GameObject Prefab(string name, params Type[] components)
    {
        var go = Screens.Prefab(name, components);
        foreach (var c in go.GetComponents<MonoBehaviour>()) Screens.PublicParts(c, 2);
        return go;
    }

    static GameObject MissionScreen()
    {
        var prefab = Prefab("PveMissionView", typeof(PveMissionModelView), typeof(PveMissionView));
        var view = prefab.GetComponent<PveMissionView>();
        view.MissionCardPrefab = Prefab("MissionCard", typeof(MissionCard));
        view.ChallengeItemPrefab = Screens.Prefab("ChallengeItem", typeof(Text));
        foreach (var star in new[] { "Star", "Star_Empty" }) new GameObject(star).transform.SetParent(view.ChallengeItemPrefab.transform, false);
        view.RewardItemPrefab = Screens.Prefab("RewardItem", typeof(Image), typeof(Text));
        return Screens.Open(UiViewEnum.PveMissionView, prefab);
    }

    // A mission begun as a player begins it: Fight on the mission screen (on the mission it docks on), then on the hero
    // screen, whose team holds the mission's main hero; its level's scene loaded.
    internal static void BeginMission()
    {
        var manager = CODWindowManager.Instance;
        var battle = NoObjSingleton<BattleData>.Instance;
        var heroes = Prefab("PveHeroSelectView", typeof(PveHeroSelectModelView), typeof(PveHeroSelectView)).GetComponent<PveHeroSelectView>();
        heroes.HeroCardPrefab = Prefab("HeroCard", typeof(Card));
        heroes.HeroSlots = Enumerable.Range(0, 4).Select(_ => new GameObject("Slot", typeof(Image)).GetComponent<Image>()).ToArray();
        foreach (var slot in heroes.HeroSlots) slot.transform.SetParent(heroes.transform, false);
        heroes.CardCountPerRow = 4;
        manager.PreloadFiles[UiViewEnum.PveHeroSelectView.ToString()] = heroes.gameObject;
        // The world map scene's camera focus, which a mission's start resets.
        var focus = new GameObject("BuildingFocus");
        focus.SetActive(false);
        focus.AddComponent<BuildingFocus>().Camera = new GameObject("WorldCamera").AddComponent<Camera>();
        focus.SetActive(true);

        MissionScreen().GetComponent<PveMissionView>().FightButton.EnableButton.onClick.Invoke();
        StartFixture.Frames(() => manager.CheckOpenWindow(UiViewEnum.PveHeroSelectView.ToString()));
        HostProgram.Step();
        manager.GetWindowByName(UiViewEnum.PveHeroSelectView.ToString()).GetComponent<PveHeroSelectView>().FightButton.EnableButton.onClick.Invoke();
        var scenes = Singleton<GdsManager>.Instance.GetGds<GdsPveScene>();
        StartFixture.Frames(() => battle.PveBeginDataReady && SceneManager.GetSceneByName(scenes.GetItemById(battle.SceneId)?.SceneName ?? "").isLoaded
            && !HostProgram.Get<GameObject>(SceneLoadManager.Instance, "SceneLoad").activeSelf);
    }

    [Fact]
    public void AMissionBegunFromTheMissionAndHeroScreensEndsWithItsRewardsAndStars()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var manager = CODWindowManager.Instance;
        var player = NoObjSingleton<PlayerData>.Instance;
        var battle = NoObjSingleton<BattleData>.Instance;
        long can = player.Can, steel = player.Steel;
        BeginMission();
        Assert.Equal(1, battle.SceneId);
        Assert.Single(battle.HeroData);

        // The level prefab loads as a blank placeholder; its tree, as the prefab holds it: a pass, the result screen,
        // whose quit goes back to the world map.
        manager.PreloadFiles[UiViewEnum.PveResultView.ToString()] = Screens.Prefab("PveResultView", typeof(PveResultModelView), typeof(PveResultView));
        var level = new GameObject("PveLevel1").AddComponent<Tree>();
        level.AddTask(new PveCompleteAction());
        level.AddTask(new ShowPveResultViewAction());
        level.AddTask(new BackToMainSceneAction());
        // The reply opens the result screen; the resources come in the push after it.
        StartFixture.Frames(() => manager.CheckOpenWindow(UiViewEnum.PveResultView.ToString()) && player.Steel != steel);
        Assert.Equal((can + 1, steel + 2), (player.Can, player.Steel));
        var record = player.PveData.Single(p => p.Id == 1);
        Assert.True(record.Status);
        Assert.Equal(new[] { 1, 2, 3 }, record.ConditionTypes.Order());
        var result = manager.GetWindowByName(UiViewEnum.PveResultView.ToString());
        HostProgram.Get<Button>(result.GetComponent<PveResultView>(), "QuitButton").onClick.Invoke();
        StartFixture.Frames(() => HostProgram.WorldMapLoaded && !result);

        // The mission screen again: the first mission cleared, and it docks on the next one.
        var missions = MissionScreen().GetComponent<PveMissionView>();
        Assert.True(missions.GetComponentsInChildren<MissionCard>()[0].ClearImg.activeSelf);
        StartFixture.Frames(() => missions.MissionDetail.text == "Push on and take the bridge.");
        manager.CloseWindow(UiViewEnum.PveMissionView);
        HostProgram.Step();
    }

    [Fact]
    public void ATreeGoesOnOnceTheSceneItChangesToHasLoaded()
    {
        Assert.True(start.Reached, "the world map was not reached");
        // The formation scene entered over the world map and left again, each by a scene change task.
        var tree = new GameObject("SceneChanges").AddComponent<Tree>();
        foreach (var state in new[] { SceneStateEnum.PvpFormationEnter, SceneStateEnum.PvpFormationComplete })
        {
            var change = new ChangeSceneAction();
            HostProgram.Set(change, "SceneStateEnum", state);
            tree.AddTask(change);
        }
        StartFixture.Frames(() => tree.ExecutionStatus == TaskStatus.Success);
        Assert.False(SceneManager.GetSceneByName("FormationScene").isLoaded);
        UnityEngine.Object.Destroy(tree.gameObject);
        HostProgram.Step();
    }

    [Fact]
    public void AHerosResultBarFillsPastALevelUpToItsExperienceOnTheNewLevel()
    {
        Assert.True(start.Reached, "the world map was not reached");
        // Level 1 with 200 of the 250 that leave it, 75 gained: level 2 with 25 of the 500 that leave that.
        var cell = UnityEngine.Object.Instantiate(Prefab("HeroCell", typeof(PveResultHeroCell))).GetComponent<PveResultHeroCell>();
        cell.SetCellInfo(new Com.Albetro.Cod.Protocol.ProtoHero { TypeId = 101, Level = 1, Exp = 200 },
            new Com.Albetro.Cod.Protocol.ProtoHero { TypeId = 101, Level = 2, Exp = 25 });
        var bar = HostProgram.Get<Image>(cell, "ExpProgress").GetComponent<RectTransform>();
        StartFixture.Frames(() => Math.Abs(bar.sizeDelta.x - 264f * 25 / 500) < 0.01f);
        Assert.Equal(264f * 25 / 500, bar.sizeDelta.x, 0.01f);
        UnityEngine.Object.Destroy(cell.gameObject);
    }
}
