using System.Reflection;
using System.Text.Json;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;
using Xunit;

namespace Game.Tests;

// The game's tables, loaded once a run the way the host loads them: data/gds -> TextAssets -> GdsManager.
static class ModelTables
{
    static GdsManager manager;
    public static GdsManager Manager => manager ? manager : manager = Load(); // a new one when the start's clean-up destroyed it

    static GdsManager Load()
    {
        var gds = Singleton<GdsManager>.Instance;
        SetAssets(gds, GdsTables.Load());
        gds.LoadAllGds();
        return gds;
    }

    public static void SetAssets(GdsManager gds, List<TextAsset> assets) =>
        typeof(GdsManager).GetField("GdsTextAssets", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gds, assets);
}

[Collection("Engine")]
public class ModelGdsTests
{
    [Fact]
    public void EveryTableOfDataGdsLoadsThroughGdsManager()
    {
        IDataSource source = ModelTables.Manager;
        var getGds = typeof(IDataSource).GetMethod(nameof(IDataSource.GetGds));
        var files = Directory.GetFiles(GdsTables.FindDataDir(), "*.json");
        Assert.Equal(36, files.Length);
        foreach (var file in files)
        {
            var type = typeof(GdsManager).Assembly.GetTypes().Single(t => t.BaseType == typeof(BaseGds) &&
                t.Name.Equals("Gds" + Path.GetFileNameWithoutExtension(file), StringComparison.OrdinalIgnoreCase));
            var table = getGds.MakeGenericMethod(type).Invoke(source, null);
            var rows = (System.Collections.ICollection)type.GetMethod("GetAllItem").Invoke(table, null);
            using var json = JsonDocument.Parse(File.ReadAllText(file));
            Assert.Equal(json.RootElement.GetProperty("items").GetArrayLength(), rows.Count);
        }

        // Loading set up PVE scene 1's star conditions, and texts come from the language table.
        Assert.Equal(new[] { 1, 2, 3 }, NoObjSingleton<BattleData>.Instance.MainMissionData.Keys.OrderBy(k => k));
        Assert.Equal("Finish within 300 seconds", TargetInfo.GetDescription(3));
    }

    [Fact]
    public void ATableIsReadByItsWholeNameNotByAPrefixOfAnother()
    {
        var manager = ModelTables.Manager;
        // "formationlist" ahead of "formation": a prefix match would read the list's two rows.
        ModelTables.SetAssets(manager, GdsTables.Load().OrderByDescending(a => a.name, StringComparer.Ordinal).ToList());
        var formation = new GdsFormation();
        formation.LoadData();
        ModelTables.SetAssets(manager, null);
        Assert.Equal(new[] { 1, 2, 3 }, formation.GetAllItem().Keys);
    }
}
