// Turns the data tables of data/gds into the TextAssets that GdsManager reads (its GdsTextAssets list), and data/orgdata.json into WorldMapOrgData's grid.
// Each file <name>.json holds the JSON form (Google.Protobuf JsonFormatter) of the table's
// UFramework.<Name>_ARRAY message; its TextAsset is named <name> and holds that message's bytes, which
// the table's LoadData parses with <Name>_ARRAY.Parser.ParseFrom(GdsManager.ReadDataConfig("<name>")).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Assets.CustomAssets.Scripts.Model.World;
using Google.Protobuf;
using UnityEngine;

public static class GdsTables
{
    public static List<TextAsset> Load(string dir = null)
    {
        dir = dir ?? FindDataDir();
        var arrays = typeof(Assets.CustomAssets.Scripts.Model.Gds.GdsManager).Assembly.GetTypes()
            .Where(t => t.Namespace == "UFramework" && t.Name.EndsWith("_ARRAY") && typeof(IMessage).IsAssignableFrom(t))
            .ToDictionary(t => t.Name.Substring(0, t.Name.Length - "_ARRAY".Length).ToLowerInvariant());
        var assets = new List<TextAsset>();
        foreach (var file in Directory.GetFiles(dir, "*.json").OrderBy(f => f, StringComparer.Ordinal))
        {
            var name = Path.GetFileNameWithoutExtension(file);
            if (!arrays.TryGetValue(name, out var type))
                throw new InvalidDataException("no table message UFramework.*_ARRAY for " + file);
            var parser = (MessageParser)type.GetProperty("Parser").GetValue(null);
            var message = parser.ParseJson(File.ReadAllText(file));
            assets.Add(new TextAsset(message.ToByteArray()) { name = name });
        }
        return assets;
    }

    /// <summary>WorldMapOrgData's OrgData: data/orgdata.json lists the grid's non-zero tiles as [x, z, tile id]; the
    /// asset holds the whole grid, one byte a tile, row by row (index z * Width + x), the rest 0.</summary>
    public static TextAsset OrgData(string dir = null)
    {
        var grid = new byte[WorldMapOrgData.Width * WorldMapOrgData.Height];
        foreach (var tile in JsonSerializer.Deserialize<int[][]>(File.ReadAllText(Path.Combine(dir ?? FindDataDir(), "..", "orgdata.json"))))
            grid[tile[1] * WorldMapOrgData.Width + tile[0]] = (byte)tile[2];
        return new TextAsset(grid) { name = "OrgData" };
    }

    /// <summary>The checkout's data/gds folder, found upwards from the program's folder or else from this
    /// source file's folder (for builds whose output lies outside the checkout).</summary>
    public static string FindDataDir([CallerFilePath] string source = "")
    {
        foreach (var start in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(source) })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                var gds = Path.Combine(d.FullName, "data", "gds");
                if (Directory.Exists(gds)) return gds;
            }
        throw new DirectoryNotFoundException("data/gds not found above " + AppContext.BaseDirectory);
    }
}
