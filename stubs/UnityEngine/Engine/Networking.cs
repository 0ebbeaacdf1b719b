// Stand-in for UnityEngine.Networking: UnityWebRequest handed on to HttpClient (offline here, so requests end in a connection error); the operation completes on a frame.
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
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private bool aborted;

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
        private Dictionary<string, string> responseHeaders;

        public string GetResponseHeader(string name) => responseHeaders != null && responseHeaders.TryGetValue(name, out string value) ? value : null;
        public Dictionary<string, string> GetResponseHeaders() => responseHeaders;

        /// <summary>
        /// Nothing stops a second call on the same request, which just sends it again; Unity throws
        /// an InvalidOperationException when a request is sent twice.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            if (timeout > 0) cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            Task<Action> send = Send();
            // Polled by the frame loop like a coroutine that never resumes, so the answer lands on the main thread.
            var poll = new Coroutine { phase = Coroutine.Phase.Update };
            poll.ready = () =>
            {
                if (!send.IsCompleted) return false;
                poll.done = true;
                Engine.coroutines.Remove(poll);
                send.Result();
                op.Step();
                return false;
            };
            Engine.coroutines.Add(poll);
            return op;
        }

        private async Task<Action> Send()
        {
            try
            {
                using var response = await client.SendAsync(new HttpRequestMessage(new HttpMethod(method), url), cancel.Token);
                byte[] body = await response.Content.ReadAsByteArrayAsync(cancel.Token);
                long code = (long)response.StatusCode;
                string status = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var header in response.Headers.Concat(response.Content.Headers)) headers[header.Key] = string.Join(", ", header.Value);
                return () =>
                {
                    responseCode = code;
                    responseHeaders = headers;
                    if (downloadHandler != null) downloadHandler.data = body;
                    result = code >= 400 ? Result.ProtocolError : Result.Success;
                    error = code >= 400 ? status : null;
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
            cancel.Cancel();
        }
    }
}
