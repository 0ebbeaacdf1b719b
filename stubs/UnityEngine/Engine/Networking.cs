// Stand-in for UnityEngine.Networking.UnityWebRequest: requests handed on to HttpClient (with no network here they end in a connection error, as on an offline phone); the operation completes on a frame of the engine loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private CancellationTokenSource cancel;
        private bool aborted;
        private Dictionary<string, string> headers = new Dictionary<string, string>();

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandler() };

        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public Result result { get; private set; }
        public bool isDone => result != Result.InProgress;
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public string GetResponseHeader(string name) => headers.TryGetValue(name, out string value) ? value : null;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            Task<Action> send = Send(cancel.Token);
            // Polled by the frame loop, like a coroutine that never resumes: the answer is applied on the main thread.
            var poll = new Coroutine { phase = Coroutine.Phase.Update };
            poll.ready = () =>
            {
                if (!send.IsCompleted) return false;
                send.Result();
                poll.done = true;
                Engine.coroutines.Remove(poll);
                op.Step();
                return false;
            };
            Engine.coroutines.Add(poll);
            return op;
        }

        private async Task<Action> Send(CancellationToken token)
        {
            try
            {
                using var request = new HttpRequestMessage(new HttpMethod(method), url);
                using HttpResponseMessage response = await client.SendAsync(request, token);
                byte[] body = await response.Content.ReadAsByteArrayAsync(token);
                long code = (long)response.StatusCode;
                string reason = response.ReasonPhrase;
                var received = response.Headers.Concat(response.Content.Headers)
                    .ToDictionary(h => h.Key, h => string.Join(", ", h.Value), StringComparer.OrdinalIgnoreCase);
                return () =>
                {
                    responseCode = code;
                    headers = received;
                    if (downloadHandler != null) downloadHandler.data = body;
                    result = code >= 400 ? Result.ProtocolError : Result.Success;
                    if (code >= 400) error = "HTTP/1.1 " + code + " " + reason;
                };
            }
            catch (OperationCanceledException)
            {
                return () => Fail(aborted ? "Request aborted" : "Request timeout");
            }
            catch (HttpRequestException e) when (e.HttpRequestError == HttpRequestError.NameResolutionError)
            {
                return () => Fail("Cannot resolve destination host");
            }
            catch (Exception)
            {
                return () => Fail("Cannot connect to destination host");
            }
        }

        private void Fail(string message)
        {
            result = Result.ConnectionError;
            error = message;
        }

        public void Dispose()
        {
            aborted = true;
            cancel?.Cancel();
        }
    }
}
