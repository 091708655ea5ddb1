/*
 * Sends HTTP POSTs on thread-pool tasks and passes the results to the main thread through two
 * concurrent queues. SendMessage creates the shared client on first use and starts Post. Post
 * enqueues either the response body tagged with its request type or an error code with a message.
 * The main thread calls HasBufferedMessage, which first drains the errors into ErrorCode and the
 * error handler, then reports whether replies are waiting. GetBufferedMessage then takes the
 * replies out one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// Http通信: 后台线程POST, 回包缓存到队列, 由主线程(MessageManager.Update)取出
    /// </summary>
    public static class NetworkManager
    {
        // 请求失败(超时/网络错误/非2xx), 在主线程下次查询队列时调用
        public static Action errorHandlerAction;
        // 上次失败的http状态码(服务器拒绝), 0为超时或网络错误
        public static int ErrorCode;

        private static HttpClient _client;
        private static readonly ConcurrentQueue<Message> _messages = new ConcurrentQueue<Message>();
        private static readonly ConcurrentQueue<(int code, string text)> _errors = new ConcurrentQueue<(int code, string text)>();

        public static void Init()
        {
            if (_client == null)
            {
                // The client itself never times out; each request's limit comes from the token
                // source in Post instead.
                _client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
            }
        }

        public static void SendMessage(string url, string type, byte[] body, int timeoutMs)
        {
            Init();
            // Fire and forget: the task is not awaited, and Post catches its own exceptions into
            // _errors.
            Task.Run(() => Post(url, type, body, timeoutMs));
        }

        private static async Task Post(string url, string type, byte[] body, int timeoutMs)
        {
            try
            {
                // One token bounds both the send and the body read, so a 5000 ms timeout covers
                // the whole exchange.
                using (CancellationTokenSource cts = new CancellationTokenSource(timeoutMs))
                using (ByteArrayContent content = new ByteArrayContent(body))
                {
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/json") { CharSet = "utf-8" };
                    using (HttpResponseMessage response = await _client.PostAsync(url, content, cts.Token).ConfigureAwait(false))
                    {
                        // A non-2xx status throws HttpRequestException carrying that status, which
                        // the catch records as the error code.
                        response.EnsureSuccessStatusCode();
                        _messages.Enqueue(new Message(type, await response.Content.ReadAsByteArrayAsync(cts.Token).ConfigureAwait(false)));
                    }
                }
            }
            catch (Exception e)
            {
                // Timeouts and network errors carry no status and are recorded as 0; a 404 reply
                // is recorded as 404.
                _errors.Enqueue(((int)((e as HttpRequestException)?.StatusCode ?? 0), type + " " + e.Message));
            }
        }

        public static bool HasBufferedMessage()
        {
            (int code, string text) error;
            // Each pending error overwrites ErrorCode and invokes the handler once, and this
            // happens before any reply is reported.
            while (_errors.TryDequeue(out error))
            {
                ErrorCode = error.code;
                Debug.LogWarning("http failed: " + error.text);
                errorHandlerAction?.Invoke();
            }
            return !_messages.IsEmpty;
        }

        public static Message GetBufferedMessage()
        {
            Message msg;
            return _messages.TryDequeue(out msg) ? msg : null;
        }

        // 设备唯一ID, 首次生成后存在PlayerPrefs
        public static string GetUDID()
        {
            string udid = PlayerPrefs.GetString("UDID", "");
            // An empty stored value means there is no ID yet, so a new GUID is generated as 32 hex
            // digits without dashes and saved.
            if (udid.Length == 0)
            {
                udid = Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString("UDID", udid);
            }
            return udid;
        }
    }
}
