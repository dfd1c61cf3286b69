/*
 * Opens the mission checklist over a mission screen in the running game. It checks that there is
 * one filled row for each condition of mission 1, and that closing the checklist makes the screen
 * below current and active again.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests;

[Collection("Game")]
public class ViewGameScreenTests(StartFixture start)
{
    [Fact]
    public void TheMissionChecklistOpensOverAScreenWithARowPerConditionAndClosesBackToIt()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var manager = CODWindowManager.Instance;
        // No component types are given, so this screen only stands as the one the checklist
        // covers.
        var below = Screens.Open(UiViewEnum.PveMissionView, Screens.Prefab("PveMissionView"));

        // As PveShootingUiView's map button opens it: the conditions of the mission, from the tables.
        var conditions = Singleton<ConditionManager>.Instance.GetTargetInfoDic(1);
        var prefab = Screens.Prefab("TaskScreenView", typeof(TaskScreenModelView), typeof(TaskScreenView));
        // TaskItem is set by name on the view, and the rows read back below are TaskItemView
        // children.
        HostProgram.Set(prefab.GetComponent<TaskScreenView>(), "TaskItem", Screens.Prefab("TaskItem", typeof(TaskItemModelView), typeof(TaskItemView)));
        var tasks = Screens.Open(UiViewEnum.TaskScreenView, prefab, conditions);
        Assert.Same(tasks, manager.GetCurrentScreen());
        Assert.False(below.activeSelf);

        // Every row refreshes, not only the last one of its type.
        var rows = tasks.GetComponentsInChildren<TaskItemView>();
        // Order matters here: the row texts must match the condition descriptions in the
        // dictionary's enumeration order.
        Assert.Equal(conditions.Values.Select(c => c.Description()), rows.Select(r => HostProgram.Get<Text>(r, "TaskText").text));
        Assert.DoesNotContain("", rows.Select(r => HostProgram.Get<Text>(r, "TaskText").text));

        HostProgram.Get<Button>(tasks.GetComponent<TaskScreenView>(), "CloseButton").onClick.Invoke();
        // A destroyed Unity object compares as false, so this wait ends once the checklist is
        // gone.
        StartFixture.Frames(() => !tasks);
        Assert.Same(below, manager.GetCurrentScreen());
        Assert.True(below.activeSelf);
        // The screen below is closed and one step runs, so the other tests sharing the Game
        // collection start without it.
        manager.CloseWindow(UiViewEnum.PveMissionView);
        HostProgram.Step();
    }
}
