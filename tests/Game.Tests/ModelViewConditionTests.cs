/*
 * Checks which star conditions of PVE scene 1 are met. It posts the game's completion, hero-death
 * and server-update events and then asks ConditionManager. The constructor resets BattleData to
 * scene 1 with two heroes. It creates the ConditionManager and PveSceneManager singletons, posts
 * the tables-loaded event, and calls SetData. Dispose destroys both singletons' objects and steps
 * one frame so they are gone before the next test builds them again.
 */
using System.Reflection;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree;
using Assets.CustomAssets.Scripts.ModelView.Hero;
using Assets.CustomAssets.Scripts.ModelView.LoadingItems;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests;

// Scene 1's star conditions in data/gds: finish it (1), lose no hero (2), within 300 seconds (3).
[Collection("Engine")]
public class ModelViewConditionTests : IDisposable
{
    const int Finish = 1, NoLoss = 2, InTime = 3;
    readonly List<GameObject> _objects = new();

    public ModelViewConditionTests()
    {
        // Reading Manager loads the tables when they are not loaded yet.
        _ = ModelTables.Manager;

        var battle = BattleData.Instance;
        // The mission data is cleared before being set up again, so conditions from an earlier
        // test do not carry over.
        battle.MainMissionData.Clear();
        battle.InitMissionInfo();
        battle.SceneId = 1;
        battle.IsPass = false;
        battle.HeroData.Clear();
        battle.HeroData.Add(1, new ProtoHero());
        battle.HeroData.Add(2, new ProtoHero());

        _objects.Add(Singleton<ConditionManager>.Instance.gameObject);
        Utility.SafePostEvent(LoadingGdsLoadingItem.GdsLoadingFinished);
        var scene = Singleton<PveSceneManager>.Instance;
        _objects.Add(scene.gameObject);
        scene.SetData();
    }

    public void Dispose()
    {
        foreach (var go in _objects) UnityEngine.Object.Destroy(go);
        // Destroy takes effect only at the end of a frame, so one frame is stepped.
        EngineLoop.Step(1f / 60);
    }

    static bool Met(int sceneId, int conditionId) => Singleton<ConditionManager>.Instance.GetTargetInfoIsFinish(sceneId, conditionId);

    [Fact]
    public void AQuickFlawlessWinMeetsEveryCondition()
    {
        // 45 s is inside the 300-second limit.
        BattleData.Instance.BattleTotalTime = 45;

        // The arguments are scene 1 and a win.
        Utility.SafePostEvent(PveCompleteAction.PveCompleteEvent, 1, true);

        Assert.True(Met(1, Finish));
        Assert.True(Met(1, NoLoss));
        Assert.True(Met(1, InTime));
        // Scene 0 stands for scene 1; unknown scenes and conditions are simply not met.
        Assert.True(Met(0, InTime));
        Assert.False(Met(1, 999));
        Assert.False(Met(7, Finish));
    }

    [Fact]
    public void ASlowWinWithALossMeetsOnlyTheFinishCondition()
    {
        BattleData.Instance.BattleTotalTime = 400;

        // While the battle is on, a hero's death fails nothing yet but counts against the result.
        Utility.SafePostEvent(HeroModelView.HeroDeathAction, (HeroModelView)null);
        Assert.False(Met(1, Finish));
        Utility.SafePostEvent(PveCompleteAction.PveCompleteEvent, 1, true);

        Assert.True(Met(1, Finish));
        Assert.False(Met(1, NoLoss));
        Assert.False(Met(1, InTime));
        // Completing the battle also ends the fight.
        Assert.False(Singleton<PveSceneManager>.Instance.IsFighting);
    }

    [Fact]
    public void ALostBattleFailsAllButTheServerKeepsWhatWasMetBefore()
    {
        Utility.SafePostEvent(PveCompleteAction.PveCompleteEvent, 1, false);
        Assert.False(Met(1, Finish));

        // The server's list marks NoLoss as met even after a lost battle. The unknown id 999 is
        // ignored.
        var fromServer = new RepeatedField<ProtoPve> { new ProtoPve { Id = 1, ConditionTypes = { NoLoss, 999 } } };
        Utility.SafePostEvent(PlayerData.PveDataUpdateAction, fromServer);

        Assert.True(Met(1, NoLoss));
        Assert.False(Met(1, Finish));
        Assert.False(Met(1, 999));
    }
}
