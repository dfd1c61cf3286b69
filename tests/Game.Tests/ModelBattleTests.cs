/*
 * Fights battles through a BattleService loaded from the game's tables. One PVP battle is pushed
 * over a loopback socket and must end with its losses uploaded. The built-in test battle is run
 * alone. Other tests call the damage formula, target selection and a timed buff directly. Each
 * battle is a PushPvpStart built from ArmsData and HeroList rows and started with InitWithProtobuf
 * plus one LateUpdate. The socket test moves the client through connecting and logging in by
 * stepping the engine loop while it polls the client's state.
 */
using System.Net;
using System.Net.Sockets;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.World;
using BattleLogic;
using BattleLogic.AIComponents;
using BattleLogic.Entities;
using BattleLogic.Model;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using UnityEngine;
using Xunit;
using static Com.Albetro.Cod.Protocol.CmdWrapper.Types;

namespace Game.Tests;

[Collection("Engine")]
public class ModelBattleTests
{
    /// <summary>
    /// The upload's WinId and LoseId are checked against these two player uids.
    /// </summary>
    const long RedUid = 1001, BlueUid = 2002;

    // A troop as the server builds it from the tables: an ArmsData row led by a HeroList hero.
    static ProtoArmy Troop(int armsId, int heroId, int size)
    {
        var arms = ModelTables.Manager.GetGds<GdsArmsData>().GetItemById(armsId);
        var hero = ModelTables.Manager.GetGds<GdsHeroList>().GetItemById(heroId);
        // Combat fields are copied from the arms row; Brave and Command come from the hero's base
        // values, truncated to int.
        var troop = new ProtoArmy
        {
            Id = arms.Id, Name = arms.Name, Arm = arms.Type, AT = arms.AttackType, Size = size,
            AtkToGround = arms.GroundAttack, AtkToAir = arms.AirAttack, HpPerUnit = arms.HP, ECount = arms.Bear,
            Def = arms.Defen, Speed = arms.MoveSpeed, Cd = arms.AttackSpeed, Range = arms.AttackDistance,
            FormationId = arms.Formation, PSpeed = arms.TrajectorySpeed, DamageType = arms.DamageType,
            ArmorType = arms.ArmorType, Hit = arms.Hit, Dodge = arms.Dodge, CritRate = arms.CritRate,
            AntiCritRate = arms.AntiCritRate, HeroId = heroId, Brave = (int)hero.BaseHeroic, Command = (int)hero.BaseCommand,
        };
        // The hero's PVP skill is the troop's only skill; the buff test depends on hero 102's
        // skill.
        troop.HeroSkill.Add(hero.PVPSkillId);
        return troop;
    }

    // Army ids 1.. are red, 11.. blue; each stands at its own entrance (x, z).
    static PushPvpStart Battle(params (long id, ProtoArmy troop, float x, float z)[] armies)
    {
        var push = new PushPvpStart
        {
            BattleId = "battle-1",
            Red = new PvpPlayerConfig { Uid = RedUid, PlayerName = "red", Level = 1 },
            Blue = new PvpPlayerConfig { Uid = BlueUid, PlayerName = "blue", Level = 1 },
        };
        foreach (var (id, troop, x, z) in armies)
        {
            var input = new ProtoInputArmy { Uid = id, EntranceId = id, ArmyConfigId = id };
            (id < 10 ? push.Reds : push.Blues).Add(input);
            push.ProtoArmys[id] = troop;
            push.ProtoTransforms[id] = new ProtoTransform { PosX = x, PosZ = z };
        }
        return push;
    }

    static BattleService Start(PushPvpStart push)
    {
        var service = new BattleService(ModelTables.Manager);
        service.InitWithProtobuf(push);
        service.BattleManager.LateUpdate(); // sorts the neighbour lists by distance
        return service;
    }

    /// <summary>
    /// AliveTroops is keyed by the id's string form, for example "11".
    /// </summary>
    static ArmyEntity Army(BattleService service, long id) => service.BattleManager.AliveTroops[id.ToString()];

    [Fact]
    public void APushedPvpBattleIsFoughtAndItsLossesUploaded()
    {
        var push = Battle((1, Troop(10001, 101, 30), 100, 100), (11, Troop(20001, 102, 5), 200, 100));
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var client = NoObjSingleton<PomeloClient>.Instance;
        client.InitClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        using var server = listener.AcceptTcpClient();
        listener.Stop();
        var stream = server.GetStream();
        // A blocking read fails after 10 s instead of hanging the run.
        stream.ReadTimeout = 10000;
        Until(() => client.NetWorkState == NetWorkState.Connected);

        client.Login(CmdType.ReqLogin, new ReqLogin(), _ => { });
        var login = SocketFrames.Read(stream);
        Assert.Equal(CmdType.ReqLogin, login.CmdType);
        // The reply carries the request's CmdNumber, so the client can pair it with its login
        // call.
        SocketFrames.Write(stream, new CmdWrapper { CmdType = CmdType.ResLogin, CmdNumber = login.CmdNumber, CmdData = new ResLogin().ToByteString() });
        Until(() => client.ProtocolState == ProtocolState.Working);

        var resolver = Singleton<PvpBattleResolver>.Instance;
        // One frame must pass before the push is sent: in it the resolver's Start subscribes to
        // PushPvpStart, and without that the push would go unheard.
        Frames(1); // Start: the resolver listens for PushPvpStart
        SocketFrames.Write(stream, new CmdWrapper { CmdType = CmdType.PushPvpStart, CmdData = push.ToByteString() });
        // The client writes nothing more until the resolver has fought the whole battle and
        // uploads the result.
        Until(() => stream.DataAvailable);

        var upload = SocketFrames.Read(stream);
        Assert.Equal(CmdType.NotifyPvpInfoUpload, upload.CmdType);
        var result = NotifyPvpInfoUpload.Parser.ParseFrom(upload.CmdData);
        Assert.Equal("battle-1", result.BattleId);
        // The result must name both players, as winner and loser in either order.
        Assert.Equal(new[] { RedUid, BlueUid }, new[] { result.WinId, result.LoseId }.OrderBy(u => u));
        var (winner, loser) = result.WinId == RedUid ? (1L, 11L) : (11L, 1L);
        Assert.Equal(winner, Assert.Single(result.WinerLoss).ArmyId);
        var lost = Assert.Single(result.LoserLoss);
        Assert.Equal(loser, lost.ArmyId);
        // The losing troop has lost its whole total, while the winner keeps at least one unit
        // (loss ≤ total − 1).
        Assert.Equal(lost.Total, lost.Loss); // the losing troop is wiped out
        Assert.InRange(result.WinerLoss[0].Loss, 0, result.WinerLoss[0].Total - 1);
        // A resolved battle leaves no pending request behind.
        Assert.Empty(resolver.AllBattleRequests);
        client.Disconnect();
        Frames(1); // its Disconnected reaches the listeners now, not in a later test
    }

    [Fact]
    public void TheBuiltInTestBattleIsFoughtToAnEnd()
    {
        var service = new BattleService(ModelTables.Manager);
        service.RunStandalone(mock: true);
        Assert.Contains(service.BattleState, new[] { BattleState.Win, BattleState.Lose });
        // There is one loss entry for each army on either side, five in all.
        Assert.Equal(5, service.ResultData.WinerLoss.Count + service.ResultData.LoserLoss.Count);
    }

    [Fact]
    public void DamageFollowsTheFormulaAndTheRestraintTableAndKillsWholeUnits()
    {
        // Rifles (damage type 1) on a tank (armor type 2): restraint 12 is 80 %.
        var service = Start(Battle((1, Troop(10001, 101, 12), 100, 100), (11, Troop(20001, 102, 5), 400, 100)));
        var red = Army(service, 1);
        var blue = Army(service, 11);
        // Atk 10, Size 12, target defence 40: 10·10·12/(10+40) = 24, and 24 × 0.8 = 19.2.
        var attack = new AttackData { Atk = 10, Size = 12, Hit = 100, Heroic = blue.RtData.Command, DamageType = 1, Source = red, Target = blue };
        // A*A*n/(A+D) = 10*10*12/(10+40) = 24, times 0.8
        Assert.Equal(19.2f, BattleHelper.CalculateDamage(attack), 3);

        // 5 units × 350 = 1750 hp; 1750 − 400 = 1350, and 1350/350 ≈ 3.86 counts as 4 units, since
        // a partly damaged unit still stands.
        blue.TakeDamage(400); // 1750 hp, 350 a unit: 1350 left is 4 units
        Assert.Equal(4, blue.RtData.Size);

        // The damage is only recorded for the frame: hp stays at 1350, but the death and the hit
        // target are already set.
        BattleHelper.ApplyDamage(1350, red, blue); // queued for the frame, the death foreseen
        Assert.True(blue.FrameState.IsDead);
        Assert.Same(blue, red.FrameState.HitTarget);
        Assert.Equal(1350, blue.RtData.Hp);
        // LateUpdate applies the damage. The tank drops to size 0 and moves to DeadTroops, and
        // with no blue left the battle is a Win.
        service.LateUpdate();
        Assert.Equal(0, blue.RtData.Size);
        Assert.Same(blue, service.BattleManager.DeadTroops["11"]);
        Assert.Equal(BattleState.Win, service.BattleState);
    }

    [Fact]
    public void TargetsInRangeAreAttackedAndTheFrontRuleChasesOnlyAheadOfTheTroop()
    {
        // Rifles (range 35) at x 100: tank 12 ahead at x 200, tank 13 nearer but 60 to the side.
        var service = Start(Battle((1, Troop(10001, 101, 10), 100, 100), (12, Troop(20001, 102, 5), 200, 100),
            (13, Troop(20001, 102, 5), 130, 160)));
        var selector = new TargetSelector(Army(service, 1));

        // Both tanks are out of range. Tank 13 is √(30²+60²) ≈ 67 away and tank 12 is 100 away, so
        // the nearest one is chased.
        var free = selector.Select(TargetRule.Free);
        Assert.Equal((TargetHint.Chase, "13"), (free.Hint, free.Target.ArmyId.ToString()));
        // The front rule passes over 13, which stands to the side, and chases 12 straight ahead.
        var front = selector.Select(TargetRule.Front);
        Assert.Equal((TargetHint.Chase, "12"), (front.Hint, front.Target.ArmyId.ToString()));

        // At x 120 the tank is 20 away, inside range 35. LateUpdate re-sorts the neighbour lists
        // after the move, or the selector would still see the old order.
        Army(service, 12).Position = new BattleLogic.MathUtil.Vector3(120, 0, 100);
        service.BattleManager.LateUpdate();
        var near = selector.Select(TargetRule.Front);
        Assert.Equal((TargetHint.Attack, "12"), (near.Hint, near.Target.ArmyId.ToString()));
    }

    [Fact]
    public void ABattleStartSkillGivesABuffThatRaisesDefenceEachSecondUntilItExpires()
    {
        // Hero 102's skill 2002 adds buff 3001 to its own troop: +50 % defence every 1 s for 10 s.
        var service = Start(Battle((1, Troop(10001, 101, 10), 100, 100), (11, Troop(20001, 102, 5), 500, 100)));
        var tank = Army(service, 11);
        // The first step casts the battle-start skill, which adds the buff.
        service.RunOneStep(0.06f);
        var buff = Assert.Single(tank.BuffList);
        Assert.Equal(3001, buff.Data.Id);

        var raised = new List<float>();
        for (var i = 0; i < 200; i++)
        {
            service.RunOneStep(0.06f);
            // Defence is 40 on every step except those where the buff ticks, when it is 60 (+50
            // %). Each raise therefore shows for a single step only.
            if (tank.RtData.Def == 60) raised.Add(service.BattleManager.Timestamp);
            else Assert.Equal(40, tank.RtData.Def);
        }
        // At 1.02 s, 2.04 s ... 9.18 s (a second rounded up to whole 0.06 s steps); gone at 10.08 s.
        Assert.Equal(9, raised.Count);
        // Successive ticks are 17 steps apart, 17 × 0.06 = 1.02 s, so every gap must lie within
        // 0.99–1.09 s.
        Assert.All(raised.Zip(raised.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 0.99f, 1.09f));
        Assert.Empty(tank.BuffList);
    }

    static void Frames(int n)
    {
        for (var i = 0; i < n; i++) EngineLoop.Step(1f / 60);
    }

    static void Until(Func<bool> done)
    {
        // Polls at most 500 times. Each poll steps one frame and sleeps 10 ms so the socket
        // threads can advance; the final assert fails if the condition was never met.
        for (var i = 0; i < 500 && !done(); i++)
        {
            Frames(1);
            Thread.Sleep(10);
        }
        Assert.True(done());
    }
}
