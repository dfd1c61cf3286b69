/*
 * Runs the downloader and the resource and table updaters against a local HttpListener while
 * stepping engine frames by hand. Serve picks a free port and answers requests on a background
 * task. FramesUntil steps frames so the per-frame download work and event dispatch actually run.
 * Handlers and update callbacks are registered before any work starts and removed in finally
 * blocks, because the Foundation collection shares the framework singletons across tests.
 */
using System.Net;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Event;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Events;
using Assets.CustomAssets.Scripts.Foundation.Res;
using UnityEngine;
using Xunit;
using FrameworkGame = Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Game;

namespace Game.Tests;

[Collection("Foundation")]
public class FoundationDownloadTests
{
    // An HTTP server on a free local port, answering each request as given; url ends without a slash.
    static HttpListener Serve(out string url, Func<HttpListenerContext, Task> answer)
    {
        var port = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        port.Start();
        // Binding port 0 lets the OS pick a free port. The TCP listener is stopped at once so
        // HttpListener can claim that port under its own prefix.
        url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}";
        port.Stop();
        var http = new HttpListener();
        http.Prefixes.Add(url + "/");
        http.Start();
        // Requests are handled one at a time. Closing each response after the answer ends the
        // body, so the client sees either the full bytes or the status code that was set.
        _ = Task.Run(async () =>
        {
            while (http.IsListening)
            {
                var context = await http.GetContextAsync();
                await answer(context);
                context.Response.Close();
            }
        });
        return http;
    }

    // Steps engine frames until done, for at most 10 seconds.
    static void FramesUntil(Func<bool> done)
    {
        var deadline = DateTime.UtcNow.AddSeconds(10);
        // There is no assert here: on timeout, the caller's own assertions report what did not
        // arrive.
        while (!done() && DateTime.UtcNow < deadline)
        {
            EngineLoop.Step(0.02f);
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void DownloadsAreWrittenAndReportedAndAMissingFileFails()
    {
        // 200,000 bytes cycling through 0 to 255, so a truncated or reordered write changes the
        // file and fails the byte comparison.
        var content = Enumerable.Range(0, 200_000).Select(i => (byte)i).ToArray();
        using var http = Serve(out var url, async context =>
        {
            if (context.Request.Url.AbsolutePath == "/gds.zip")
                await context.Response.OutputStream.WriteAsync(content);
            else
                context.Response.StatusCode = 404;
        });
        var prefix = url + "/";

        // A fresh folder for each run. The gds subfolder in the first target path does not exist
        // beforehand, so a success means the downloader created it.
        var folder = Path.Combine(Path.GetTempPath(), "foundation-download-" + Guid.NewGuid().ToString("N"));
        var successes = new List<DownloadSuccessEventArgs>();
        var failures = new List<DownloadFailureEventArgs>();
        long lastLength = 0;
        EventHandler<GameEventArgs> onSuccess = (s, e) => successes.Add((DownloadSuccessEventArgs)e);
        EventHandler<GameEventArgs> onFailure = (s, e) => failures.Add((DownloadFailureEventArgs)e);
        // Keeps the largest length reported, so progress events arriving in any order still end at
        // the full 200,000.
        EventHandler<GameEventArgs> onUpdate = (s, e) => lastLength = Math.Max(lastLength, ((DownloadUpdateEventArgs)e).CurrentLength);
        FrameworkGame.Event.RegisterHandler(EventId.DownloadSuccess, onSuccess);
        FrameworkGame.Event.RegisterHandler(EventId.DownloadFailure, onFailure);
        FrameworkGame.Event.RegisterHandler(EventId.DownloadUpdate, onUpdate);
        try
        {
            int free = FrameworkGame.Download.FreeAgentCount;
            int ok = FrameworkGame.Download.AddDownload(Path.Combine(folder, "gds", "gds.zip"), prefix + "gds.zip", ResourceUpdateType.Gds);
            int missing = FrameworkGame.Download.AddDownload(Path.Combine(folder, "none.bin"), prefix + "none.bin", ResourceUpdateType.BackgroundAssetbundles);
            // One frame hands both queued downloads to agents, taking two from the free count.
            EngineLoop.Step(0.02f);
            Assert.Equal(free - 2, FrameworkGame.Download.FreeAgentCount);

            FramesUntil(() => successes.Count + failures.Count >= 2);

            var success = Assert.Single(successes);
            Assert.Equal(ok, success.SerialId);
            // UserData carries back the ResourceUpdateType passed as AddDownload's third argument.
            Assert.Equal(ResourceUpdateType.Gds, (ResourceUpdateType)success.UserData);
            Assert.Equal(content, File.ReadAllBytes(success.DownloadPath));
            Assert.Equal(content.Length, lastLength);
            var failure = Assert.Single(failures);
            Assert.Equal(missing, failure.SerialId);
            Assert.Contains("404", failure.ErrorMessage);
            // A failed download leaves no file behind at its target path.
            Assert.False(File.Exists(failure.DownloadPath));

            // A further frame releases the agents of both finished downloads.
            EngineLoop.Step(0.02f);
            Assert.Equal(free, FrameworkGame.Download.FreeAgentCount);
        }
        finally
        {
            FrameworkGame.Event.UnregisterHandler(EventId.DownloadSuccess, onSuccess);
            FrameworkGame.Event.UnregisterHandler(EventId.DownloadFailure, onFailure);
            FrameworkGame.Event.UnregisterHandler(EventId.DownloadUpdate, onUpdate);
            http.Stop();
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void AnUpdateEndsWhenABundleFailsEveryTryOrTheTablesArchiveComesCorrupted()
    {
        int bundleTries = 0;
        using var http = Serve(out var url, async context =>
        {
            // Any path under /gds/ gets three bytes, far too short to be a zip archive. Every
            // other path is a 404 that counts as one bundle try. Interlocked is used because the
            // server runs on a pool thread while the test reads the count.
            if (context.Request.Url.AbsolutePath.Contains("/gds/"))
                await context.Response.OutputStream.WriteAsync(new byte[] { 1, 2, 3 });
            else
            {
                Interlocked.Increment(ref bundleTries);
                context.Response.StatusCode = 404;
            }
        });
        // The server's bundle list, as a check that needs no new list reads it.
        Directory.CreateDirectory(ResourceUpdateConsts.ResourceListPath);
        // A single bundle entry, so every 404 counted above is a try for that one bundle.
        File.WriteAllText(Path.Combine(ResourceUpdateConsts.ResourceListPath, "ServerResourceList.txt"), "missing.ab:abc:bundles:1024\n");
        bool resourcesDone = false, tablesDone = false;
        Action onResources = () => resourcesDone = true, onTables = () => tablesDone = true;
        ResourceUpdate.AllResUpdateOk += onResources;
        GdsUpdate.AllGdsUpdateOk += onTables;
        try
        {
            var resources = ResourceUpdate.Instance;
            var tables = GdsUpdate.Instance;
            EngineLoop.Step(0.02f);
            resources.CheckDownLoadResourceList(string.Empty, url);
            resources.DownloadResources();
            // The given checksum is not that of the three served bytes, so the tables update meets
            // a corrupt archive and must still finish.
            tables.CheckDownloadGdsZip("not-the-archives-md5", url);

            FramesUntil(() => resourcesDone && tablesDone);
            Assert.True(resourcesDone);
            // Four requests for the one bundle. The test expects the updater to stop after that
            // many failed tries and still raise AllResUpdateOk.
            Assert.Equal(4, bundleTries);
            Assert.True(tablesDone);
        }
        finally
        {
            ResourceUpdate.AllResUpdateOk -= onResources;
            GdsUpdate.AllGdsUpdateOk -= onTables;
            http.Stop();
            // The list folder is removed so later runs start with no server list on disk.
            Directory.Delete(ResourceUpdateConsts.ResourceListPath, true);
        }
    }
}
