// Stand-in for the game's server: the HTTP side, the account platform's resource reply (GmPlatform) and the download files (DownLoadAssetBundle, ResourceUpdate, GdsUpdate).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace GameServer
{
    /// <summary>
    /// POST /services/v1/resource/get/&lt;game&gt; (the form GmPlatform posts, signed): {code, message, body{hashCode, url, ...}}, where
    /// url is http://127.0.0.1:&lt;port&gt;/res and hashCode the MD5 of the resource list of files/android/&lt;appVersion&gt;.
    /// GET /res/&lt;platform&gt;/&lt;version&gt;/ServerResourceList.txt__MD5__&lt;md5&gt;: that list, one "name:md5:NecessaryAssetbundles:size:0" line for each
    /// file of the folder (an empty list when there is none: nothing to download).
    /// GET /res/&lt;platform&gt;/&lt;version&gt;/&lt;name&gt;__MD5__&lt;md5&gt;[.bytes]: the file gzipped (the client unzips it and checks the MD5 of the result);
    /// GET /res/gds/&lt;version&gt;/gds.zip__MD5__&lt;md5&gt;: the zip as it is. A name whose MD5 is not the file's is not found.
    /// </summary>
    public sealed class HttpServer
    {
        private const string ListName = "ServerResourceList.txt", Marker = "__MD5__";
        private readonly Settings _s;
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Packed> _packed = new Dictionary<string, Packed>();

        private sealed class Packed
        {
            public DateTime Written;
            public string Md5;
            public byte[] Gzip;
        }

        public HttpServer(Settings settings)
        {
            _s = settings;
            _listener.Prefixes.Add("http://127.0.0.1:" + settings.HttpPort + "/");
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    var context = _listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Serve(context));
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(HttpListenerContext context)
        {
            var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            int status = 200;
            byte[] body;
            try
            {
                if (path.StartsWith("/services/v1/resource/get/", StringComparison.Ordinal))
                    body = Encoding.UTF8.GetBytes(Platform(context.Request));
                else
                    body = path.StartsWith("/res/", StringComparison.Ordinal) ? Download(path.Substring(5)) : null;
                if (body == null)
                {
                    status = 404;
                    body = Encoding.UTF8.GetBytes("not found");
                }
            }
            catch (Exception e)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes(e.Message);
            }
            Console.WriteLine("http " + context.Request.HttpMethod + " " + path + " -> " + status + " (" + body.Length + " bytes)");
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (HttpListenerException)
            {
            }
        }

        /// <summary>Checks the signature: MD5 of the fields but sig in ordinal key order as "k=v&amp;...&amp;key=AppKey".</summary>
        private string Platform(HttpListenerRequest request)
        {
            string text;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                text = reader.ReadToEnd();
            var form = System.Web.HttpUtility.ParseQueryString(text.Length > 0 ? text : request.Url.Query.TrimStart('?'));
            var keys = form.AllKeys.Where(k => k != null && k != "sig").OrderBy(k => k, StringComparer.Ordinal);
            string signed = string.Concat(keys.Select(k => k + "=" + form[k] + "&")) + "key=" + _s.AppKey;
            if (form["sig"] != Md5(Encoding.UTF8.GetBytes(signed)))
                return JsonConvert.SerializeObject(new { code = 1001, message = "signature mismatch" });
            string version = form["appVersion"] ?? string.Empty;
            if (version.Length == 0 || version.Contains("..") || version.IndexOfAny(new[] { '/', '\\' }) >= 0)
                return JsonConvert.SerializeObject(new { code = 1002, message = "bad appVersion" });
            string baseUrl = "http://127.0.0.1:" + _s.HttpPort + "/res";
            string folder = "android/" + version;
            var files = Listed(folder);
            string list = List(files);
            return JsonConvert.SerializeObject(new
            {
                code = 0, message = "ok",
                body = new
                {
                    hashCode = Md5(Encoding.UTF8.GetBytes(list)), length = Encoding.UTF8.GetByteCount(list), zipHashCode = string.Empty, zipLength = 0, url = baseUrl,
                    res = files.Select(f => new { name = f.Key, url = baseUrl + "/" + folder + "/" + f.Key + Marker + f.Value.Md5 + ".bytes", hashcode = f.Value.Md5, length = (int)new FileInfo(Local(folder + "/" + f.Key)).Length, zipHashCode = Md5(f.Value.Gzip), zipLength = f.Value.Gzip.Length }),
                },
            });
        }

        private byte[] Download(string relative)
        {
            int marker = relative.LastIndexOf(Marker, StringComparison.Ordinal);
            string name = marker < 0 ? relative : relative.Substring(0, marker);
            string md5 = marker < 0 ? null : relative.Substring(marker + Marker.Length);
            if (md5 != null && md5.EndsWith(".bytes", StringComparison.Ordinal))
                md5 = md5.Substring(0, md5.Length - 6);
            if (Path.GetFileName(name) == ListName)
            {
                string list = List(Listed(Path.GetDirectoryName(name)));
                var bytes = Encoding.UTF8.GetBytes(list);
                return md5 == null || md5 == Md5(bytes) ? bytes : null;
            }
            string file = Local(name);
            if (file == null || !File.Exists(file))
                return null;
            if (md5 == null || name.StartsWith("gds/", StringComparison.Ordinal))
            {
                var raw = File.ReadAllBytes(file);
                return md5 == null || md5 == Md5(raw) ? raw : null;
            }
            var packed = Pack(file);
            return md5 == packed.Md5 ? packed.Gzip : null;
        }

        /// <summary>The files of a download folder (not its sub-folders: the client keys them by file name), packed.</summary>
        private SortedDictionary<string, Packed> Listed(string folder)
        {
            var result = new SortedDictionary<string, Packed>(StringComparer.Ordinal);
            string dir = Local(folder);
            if (dir != null && Directory.Exists(dir))
                foreach (var file in Directory.GetFiles(dir).Where(f => Path.GetFileName(f) != ListName))
                    result[Path.GetFileName(file)] = Pack(file);
            return result;
        }

        /// <summary>The size is the gzipped one: the client counts the bytes it downloads against it.</summary>
        private static string List(SortedDictionary<string, Packed> files)
        {
            return string.Concat(files.Select(f => f.Key + ":" + f.Value.Md5 + ":NecessaryAssetbundles:" + f.Value.Gzip.Length + ":0\n"));
        }

        private Packed Pack(string file)
        {
            lock (_packed)
            {
                var written = File.GetLastWriteTimeUtc(file);
                if (_packed.TryGetValue(file, out var packed) && packed.Written == written)
                    return packed;
                var raw = File.ReadAllBytes(file);
                var output = new MemoryStream();
                using (var gzip = new GZipStream(output, CompressionLevel.Optimal, true))
                    gzip.Write(raw, 0, raw.Length);
                return _packed[file] = new Packed { Written = written, Md5 = Md5(raw), Gzip = output.ToArray() };
            }
        }

        /// <summary>The path inside the download folder, or null for one that leaves it.</summary>
        private string Local(string relative)
        {
            string root = Path.GetFullPath(_s.FilesDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, relative ?? string.Empty));
            return full.StartsWith(root, StringComparison.Ordinal) || full + Path.DirectorySeparatorChar == root ? full : null;
        }

        private static string Md5(byte[] data)
        {
            return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
        }
    }
}
