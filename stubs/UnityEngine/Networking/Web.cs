// Stand-in for the Unity engine: WWW, WWWForm and UnityWebRequest over real HTTP (System.Net.Http); results are polled by the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Http
    {
        /// <summary>
        /// Requests give up after 100 seconds and report "Request timeout"; Unity's UnityWebRequest
        /// has no timeout unless one is set.
        /// </summary>
        internal static readonly HttpClient Client = new() { Timeout = TimeSpan.FromSeconds(100) };
        internal sealed class Result { public byte[] data; public string error; public long code; public Dictionary<string, string> headers = new(); public bool networkError; }
        internal static async Task<Result> Send(string method, string url, byte[] body, Dictionary<string, string> headers)
        {
            var r = new Result();
            try
            {
                using var req = new HttpRequestMessage(new HttpMethod(method), url);
                if (body != null) req.Content = new ByteArrayContent(body);
                foreach (var h in headers ?? new())
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value)) { req.Content ??= new ByteArrayContent(Array.Empty<byte>()); req.Content.Headers.Remove(h.Key); req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
                using var resp = await Client.SendAsync(req).ConfigureAwait(false);
                r.code = (long)resp.StatusCode;
                r.data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                foreach (var h in resp.Headers.Concat(resp.Content.Headers)) r.headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                if (!resp.IsSuccessStatusCode) r.error = $"HTTP/1.1 {r.code} {resp.ReasonPhrase}";
            }
            catch (Exception e) { r.error = e is TaskCanceledException ? "Request timeout" : e.InnerException?.Message ?? e.Message; r.networkError = true; r.data = Array.Empty<byte>(); }
            return r;
        }
    }

    public class WWWForm
    {
        // Only text fields are added, so the form goes url-encoded.
        readonly List<(string name, string value)> fields = new();
        public void AddField(string fieldName, string value) => fields.Add((fieldName, value ?? ""));
        public Dictionary<string, string> headers => new() { ["Content-Type"] = "application/x-www-form-urlencoded" };
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.name) + "=" + Uri.EscapeDataString(f.value))));
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Task<Http.Result> task;
        Http.Result R => task.IsCompleted ? task.Result : null;
        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            task = url.StartsWith("file://") ? Task.Run(() => ReadFile(url)) : Http.Send(postData == null ? "GET" : "POST", url, postData, headers);
        }
        static Http.Result ReadFile(string url)
        {
            var path = Uri.UnescapeDataString(url.Substring(7));
            return System.IO.File.Exists(path) ? new Http.Result { data = System.IO.File.ReadAllBytes(path), code = 200 } : new Http.Result { error = "Cannot open file " + path, data = Array.Empty<byte>(), networkError = true };
        }
        /// <summary>
        /// The version and crc are ignored and nothing is cached, so this just starts a fresh
        /// request, unlike Unity, which stores the bundle under its version and reuses it.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc = 0) => new WWW(url);
        public string url { get; }
        public bool isDone => task.IsCompleted;
        public override bool keepWaiting => !isDone;
        public string error => R?.error;
        public byte[] bytes => R?.data ?? Array.Empty<byte>();
        public AssetBundle assetBundle => isDone && error == null ? AssetBundle.FromBytes(System.IO.Path.GetFileName(new Uri(url).AbsolutePath), bytes) : null;
        /// <summary>
        /// Does nothing here, so a running download carries on; Unity's WWW aborts it.
        /// </summary>
        public void Dispose() { }
    }

    public static class Caching
    {
        /// <summary>
        /// Always true in this stub; Unity's Caching.ready can be false while the cache is still
        /// starting.
        /// </summary>
        public static bool ready => true;
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? null : Encoding.UTF8.GetString(bytes);
        public void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }
    public class UploadHandler : IDisposable { internal byte[] payload; public string contentType { get; set; } public void Dispose() { } }
    public sealed class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) => payload = data; }
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        readonly Dictionary<string, string> headers = new();
        Http.Result result;
        UnityWebRequestAsyncOperation op;
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) { this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }
        public string url { get; set; }
        public string method { get; set; } = "GET";
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isNetworkError => result?.networkError ?? false;
        public bool isError => isNetworkError;
        public string error => result?.error;
        public long responseCode => result?.code ?? 0;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call returns the same operation here, where Unity throws because the
            // request was already sent.
            if (op != null) return op;
            op = new UnityWebRequestAsyncOperation();
            if (uploadHandler?.contentType != null && !headers.ContainsKey("Content-Type")) headers["Content-Type"] = uploadHandler.contentType;
            var task = Http.Send(method, url, uploadHandler?.payload, headers);
            void Poll()
            {
                if (!task.IsCompleted) { EngineLoop.AtEndOfFrame(Poll); return; }
                result = task.Result;
                if (downloadHandler != null) { downloadHandler.bytes = result.data; }
                op.isDone = true;
            }
            EngineLoop.AtEndOfFrame(Poll);
            return op;
        }
        public AsyncOperation Send() => SendWebRequest();
        /// <summary>
        /// Does nothing and lets a running request finish; Unity's Dispose aborts it and frees its
        /// resources.
        /// </summary>
        public void Dispose() { }

        static UnityWebRequest With(string url, string method, byte[] body, string contentType)
            => new UnityWebRequest(url, method, new DownloadHandlerBuffer(), body == null ? null : new UploadHandlerRaw(body) { contentType = contentType });
        public static UnityWebRequest Get(string uri) => With(uri, "GET", null, null);
        public static UnityWebRequest Post(string uri, string postData) => With(uri, "POST", Encoding.UTF8.GetBytes(Uri.EscapeDataString(postData ?? "")), "application/x-www-form-urlencoded");
        public static UnityWebRequest Post(string uri, WWWForm formData) => With(uri, "POST", formData.data, formData.headers["Content-Type"]);
        public static UnityWebRequest Put(string uri, string bodyData) => With(uri, "PUT", Encoding.UTF8.GetBytes(bodyData ?? ""), "application/octet-stream");
    }
}
