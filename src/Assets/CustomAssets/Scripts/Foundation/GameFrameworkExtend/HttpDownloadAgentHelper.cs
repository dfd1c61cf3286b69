/*
 * A new request gets the generation number current at its start, and every outcome it produces
 * goes into a concurrent queue tagged with that number. Update compares each tag with the current
 * generation and drops the items that do not match. A cancelled request may still have items in
 * flight, and they are discarded no matter when they arrive. The body is streamed in 64 KB chunks,
 * and each chunk becomes one update event.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Download;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend
{
    /// <summary>
    /// Download agent helper over HTTP: the request runs on a worker thread and its events are
    /// raised from Update on the main thread. Reset drops whatever an earlier request still sends.
    /// </summary>
    public class HttpDownloadAgentHelper : MonoBehaviour, IDownloadAgentHelper
    {
        private const int BufferSize = 64 * 1024;
        /// <summary>
        /// Shared by every helper and request. Each request passes its own cancellation token, so
        /// cancelling one download leaves the others running.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();
        private readonly ConcurrentQueue<PendingEvent> _pending = new ConcurrentQueue<PendingEvent>();
        private CancellationTokenSource _cancel;
        /// <summary>
        /// Increased by each Reset. The worker sees only the copy taken in StartRequest, and Update
        /// compares queued items against the live value.
        /// </summary>
        private int _generation;

        private struct PendingEvent
        {
            public int Generation;
            public EventArgs Args;
        }

        public event EventHandler<DownloadAgentHelperUpdateEventArgs> DownloadAgentHelperUpdate;
        public event EventHandler<DownloadAgentHelperCompleteEventArgs> DownloadAgentHelperComplete;
        public event EventHandler<DownloadAgentHelperErrorEventArgs> DownloadAgentHelperError;

        public void Download(string uri)
        {
            // A value of -1 means no range. Fetch sends a Range header only when fromPosition is 0
            // or more.
            StartRequest(uri, -1, -1);
        }

        public void Download(string uri, int fromPosition)
        {
            StartRequest(uri, fromPosition, -1);
        }

        /// <summary>
        /// Both ends are inclusive byte offsets as in HTTP ranges: 0 and 99 ask for the first 100
        /// bytes.
        /// </summary>
        public void Download(string uri, int fromPosition, int toPosition)
        {
            StartRequest(uri, fromPosition, toPosition);
        }

        public void Reset()
        {
            // The increment comes first, so items the old request has already queued stop matching
            // before its token is cancelled.
            Interlocked.Increment(ref _generation);
            if (_cancel != null) _cancel.Cancel();
            _cancel = null;
        }

        private void StartRequest(string uri, long fromPosition, long toPosition)
        {
            Reset();
            // The token source is kept in a local, so the worker holds its own token even after a
            // later Reset replaces the field.
            var cancel = _cancel = new CancellationTokenSource();
            int generation = _generation;
            Task.Run(() => Fetch(uri, fromPosition, toPosition, generation, cancel.Token));
        }

        private async Task Fetch(string uri, long fromPosition, long toPosition, int generation, CancellationToken token)
        {
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, uri))
                {
                    if (fromPosition >= 0)
                        request.Headers.Range = new RangeHeaderValue(fromPosition, toPosition >= 0 ? toPosition : (long?)null);
                    // ResponseHeadersRead returns once the headers arrive, so the body is read
                    // chunk by chunk below instead of being buffered whole.
                    using (var response = await Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            Post(generation, new DownloadAgentHelperErrorEventArgs("HTTP " + (int)response.StatusCode + " " + response.ReasonPhrase));
                            return;
                        }
                        using (var stream = await response.Content.ReadAsStreamAsync(token))
                        {
                            while (true)
                            {
                                // Each chunk needs a new buffer because the posted args hold on to
                                // it until Update runs. Reusing one buffer would let the next read
                                // overwrite data not yet handed out.
                                var buffer = new byte[BufferSize];
                                int read = await stream.ReadAsync(buffer, 0, buffer.Length, token);
                                // A read of 0 marks the end of the stream. The complete event is
                                // queued after the last chunk, so it is raised after it.
                                if (read <= 0) break;
                                Post(generation, new DownloadAgentHelperUpdateEventArgs(buffer, read));
                            }
                            Post(generation, new DownloadAgentHelperCompleteEventArgs());
                        }
                    }
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
            }
            catch (Exception e)
            {
                // Any other failure becomes an error event carrying the exception message. This
                // includes an HttpClient timeout, whose cancellation does not come from this
                // token.
                Post(generation, new DownloadAgentHelperErrorEventArgs(e.Message));
            }
        }

        private void Post(int generation, EventArgs args)
        {
            _pending.Enqueue(new PendingEvent { Generation = generation, Args = args });
        }

        private void Update()
        {
            PendingEvent item;
            while (_pending.TryDequeue(out item))
            {
                if (item.Generation != _generation) continue;
                var update = item.Args as DownloadAgentHelperUpdateEventArgs;
                if (update != null)
                {
                    if (DownloadAgentHelperUpdate != null) DownloadAgentHelperUpdate(this, update);
                    continue;
                }
                var complete = item.Args as DownloadAgentHelperCompleteEventArgs;
                if (complete != null)
                {
                    if (DownloadAgentHelperComplete != null) DownloadAgentHelperComplete(this, complete);
                    continue;
                }
                // Post is only given update, complete and error args, so whatever is left here is
                // an error.
                if (DownloadAgentHelperError != null) DownloadAgentHelperError(this, (DownloadAgentHelperErrorEventArgs)item.Args);
            }
        }
    }
}
