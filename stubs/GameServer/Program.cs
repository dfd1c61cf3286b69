// Stand-in for the game's server (the real one can't be had): one player kept in memory, the client's socket protocol on 127.0.0.1, and over HTTP the account platform's reply and the download files.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Settings: an argument, else an environment variable, else the default.
    /// args[0] / GAMESERVER_PORT: socket port (4100); args[1] / GAMESERVER_HTTP_PORT: HTTP port (8100);
    /// args[2] / GAMESERVER_FILES: download folder (./downloads); GAMESERVER_DATA: data tables (data/gds above
    /// the program or the current folder); GAMESERVER_APP_KEY: the key the account platform's signature is made with
    /// (the client's GmPlatform.AppKey); GAMESERVER_MARCH_SECONDS: march time per map tile (1); GAMESERVER_START: what a new player
    /// owns (start.json beside the program).
    /// </summary>
    public sealed class Settings
    {
        public int Port, HttpPort, MarchSecondsPerTile;
        public string FilesDir, DataDir, AppKey, StartFile;

        public static Settings Read(string[] args)
        {
            return new Settings
            {
                Port = int.Parse(Get(args, 0, "GAMESERVER_PORT", "4100")),
                HttpPort = int.Parse(Get(args, 1, "GAMESERVER_HTTP_PORT", "8100")),
                FilesDir = Path.GetFullPath(Get(args, 2, "GAMESERVER_FILES", "downloads")),
                DataDir = Get(args, -1, "GAMESERVER_DATA", null) ?? FindData(AppContext.BaseDirectory) ?? FindData(Environment.CurrentDirectory),
                AppKey = Get(args, -1, "GAMESERVER_APP_KEY", "YOUR_APP_KEY"),
                MarchSecondsPerTile = int.Parse(Get(args, -1, "GAMESERVER_MARCH_SECONDS", "1")),
                StartFile = Get(args, -1, "GAMESERVER_START", Path.Combine(AppContext.BaseDirectory, "start.json")),
            };
        }

        private static string Get(string[] args, int index, string env, string fallback)
        {
            if (index >= 0 && args.Length > index)
                return args[index];
            var value = Environment.GetEnvironmentVariable(env);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        private static string FindData(string from)
        {
            for (var d = new DirectoryInfo(from); d != null; d = d.Parent)
            {
                var gds = Path.Combine(d.FullName, "data", "gds");
                if (Directory.Exists(gds))
                    return gds;
            }
            return null;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(Settings.Read(args));
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts the socket and HTTP sides and the clock on background threads (the tests start it in their process).</summary>
        public static void Start(Settings settings)
        {
            var game = new Game(Tables.Load(settings.DataDir), settings);
            new HttpServer(settings).Start();
            new SocketServer(game, settings.Port).Start();
            Console.WriteLine("game server: socket 127.0.0.1:" + settings.Port + ", http://127.0.0.1:" + settings.HttpPort + "/, files " + settings.FilesDir);
            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(500);
                    game.Tick();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
