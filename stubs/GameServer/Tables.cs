// Stand-in for the game's server: the game's data tables as it reads them, data/gds/<name>.json, the JSON form of UFramework.<Name>_ARRAY.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Protobuf;

namespace GameServer
{
    public sealed class Tables
    {
        private readonly Dictionary<Type, IList> _rows = new Dictionary<Type, IList>();
        private readonly Dictionary<Type, Dictionary<int, object>> _byId = new Dictionary<Type, Dictionary<int, object>>();

        /// <summary>Reads every table file of the folder; a missing folder gives no tables.</summary>
        public static Tables Load(string dir)
        {
            var t = new Tables();
            if (dir == null || !Directory.Exists(dir))
            {
                Console.WriteLine("data tables: none (no folder " + dir + ")");
                return t;
            }
            var arrays = typeof(UFramework.ArmsData).Assembly.GetTypes()
                .Where(x => x.Namespace == "UFramework" && x.Name.EndsWith("_ARRAY") && typeof(IMessage).IsAssignableFrom(x))
                .ToDictionary(x => x.Name.Substring(0, x.Name.Length - 6).ToLowerInvariant());
            foreach (var file in Directory.GetFiles(dir, "*.json"))
            {
                if (!arrays.TryGetValue(Path.GetFileNameWithoutExtension(file).ToLowerInvariant(), out var type))
                    continue;
                var parser = (MessageParser)type.GetProperty("Parser").GetValue(null);
                var items = (IList)type.GetProperty("Items").GetValue(parser.ParseJson(File.ReadAllText(file)));
                if (items.Count == 0)
                    continue;
                var rowType = items[0].GetType();
                t._rows[rowType] = items;
                var id = rowType.GetProperty("Id");
                if (id != null && id.PropertyType == typeof(int))
                {
                    var map = new Dictionary<int, object>();
                    foreach (var row in items)
                        map[(int)id.GetValue(row)] = row;
                    t._byId[rowType] = map;
                }
            }
            Console.WriteLine("data tables: " + t._rows.Count + " from " + dir);
            return t;
        }

        public IEnumerable<T> All<T>()
        {
            return _rows.TryGetValue(typeof(T), out var list) ? list.Cast<T>() : Enumerable.Empty<T>();
        }

        /// <summary>The row of that id, or null.</summary>
        public T Get<T>(int id) where T : class
        {
            return _byId.TryGetValue(typeof(T), out var map) && map.TryGetValue(id, out var row) ? (T)row : null;
        }
    }
}
