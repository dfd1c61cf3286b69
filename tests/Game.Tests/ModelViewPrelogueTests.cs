/*
 * Runs the PVE prologue steps as tasks of one level behaviour tree, stepped one frame at a time.
 * The steps run in order: players are ordered to move, enemies are sent to their spots, the tree
 * waits until every enemy is in position and then dead, and finally the players are removed. Each
 * player and enemy is a bare GameObject with its own tree. The steps write that tree's shared
 * variables, and the test reads them or sets "In Position" on it. A second test has an enemy step
 * fail when enemies and destinations differ in number.
 */
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps;
using BehaviorDesigner.Runtime;
using TaskStatus = BehaviorDesigner.Runtime.Tasks.TaskStatus;
using Opsive.ThirdPersonController;
using UnityEngine;
using Xunit;
using Tree = BehaviorDesigner.Runtime.BehaviorTree;

namespace Game.Tests;

[Collection("Engine")]
public class ModelViewPrelogueTests
{
    static void Frame() => EngineLoop.Step(1f / 60);

    static GameObject Actor(string name, Vector3 position)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        // The steps give orders by writing variables on this tree, so every player and enemy needs
        // one.
        go.AddComponent<Tree>();
        return go;
    }

    [Fact]
    public void PrelogueStepsRunInOrderUntilTheEnemiesAreDeadAndThePlayersLeave()
    {
        var players = new List<GameObject> { Actor("player1", Vector3.zero), Actor("player2", Vector3.one) };
        var enemies = new List<GameObject> { Actor("enemy1", new Vector3(20, 0, 0)), Actor("enemy2", new Vector3(25, 0, 0)) };
        var spots = new List<GameObject> { new GameObject("spot1"), new GameObject("spot2") };
        spots[0].transform.position = new Vector3(10, 0, 5);
        spots[1].transform.position = new Vector3(12, 0, 5);
        foreach (var enemy in enemies)
        {
            enemy.AddComponent<Health>();
            // "In Position" starts false, so the level waits until the test sets it.
            enemy.GetComponent<Tree>().SetVariableValue("In Position", false);
        }

        var level = new GameObject("level").AddComponent<Tree>();
        var followInput = new SharedBool();
        level.AddTask(new PvePrelogueStepMovePlayers { MovePlayers = players, DestinationPostion = new Vector3(5, 0, 5) });
        // Enemies and spots are paired by index, so enemies[1] is sent to spots[1].
        level.AddTask(new PvePrelogueStep3 { EnemyList = enemies, DestinationList = spots });
        level.AddTask(new PvePrelogueStep8 { PlayerFollowInput = followInput, EnemyGameObjects = enemies });
        level.AddTask(new PvePrelogueStepRemovePlayers { DisappearPlayers = players });

        Frame();
        // The players got their move order and the enemies theirs; the tree waits for the enemies.
        var playerTree = players[1].GetComponent<Tree>();
        Assert.True(((SharedBool)playerTree.GetVariable("IsMoveCmd")).Value);
        Assert.Equal(new Vector3(5, 0, 5), ((SharedVector3)playerTree.GetVariable("Destionation")).Value);
        var enemyTree = enemies[1].GetComponent<Tree>();
        Assert.True(((SharedBool)enemyTree.GetVariable("Start")).Value);
        Assert.Equal(spots[1].transform.position, ((SharedVector3)enemyTree.GetVariable("Destination")).Value);
        Assert.Equal(TaskStatus.Running, level.ExecutionStatus);
        Assert.False(followInput.Value);

        // One enemy in place is not enough.
        enemies[0].GetComponent<Tree>().SetVariableValue("In Position", true);
        Frame();
        // One enemy in place is not enough: input following stays off until every enemy is in
        // position.
        Assert.False(followInput.Value);

        enemies[1].GetComponent<Tree>().SetVariableValue("In Position", true);
        Frame();
        // With every enemy in place, input following is switched on; the tree keeps running while
        // it waits for the enemies to die.
        Assert.True(followInput.Value);
        Assert.Equal(TaskStatus.Running, level.ExecutionStatus);

        enemies[0].GetComponent<Health>().Damage(1000, Vector3.zero, Vector3.zero);
        Frame();
        // One dead enemy is not enough either; the tree keeps running until both are dead.
        Assert.Equal(TaskStatus.Running, level.ExecutionStatus);

        enemies[1].GetComponent<Health>().Damage(1000, Vector3.zero, Vector3.zero);
        Frame();
        Frame();
        Assert.Equal(TaskStatus.Success, level.ExecutionStatus);
        // Removal destroys the players, and destroyed objects compare equal to null. The enemies
        // are left in place.
        Assert.True(players.All(p => p == null));
        Assert.True(enemies.All(e => e != null));
    }

    [Fact]
    public void EnemyStepFailsWhenEnemiesAndDestinationsDoNotPair()
    {
        var level = new GameObject("level").AddComponent<Tree>();
        var enemies = new List<GameObject> { Actor("enemy", Vector3.zero) };
        // One enemy against no destinations: the counts differ, so the step fails.
        level.AddTask(new PvePrelogueStep3 { EnemyList = enemies, DestinationList = new List<GameObject>() });
        level.AddTask(new PvePrelogueStep8 { EnemyGameObjects = enemies });

        Frame();

        Assert.Equal(TaskStatus.Failure, level.ExecutionStatus);
        // The step gave no Start order to the enemy's tree, so it failed before sending any enemy
        // off.
        Assert.Null(enemies[0].GetComponent<Tree>().GetVariable("Start"));
    }
}
