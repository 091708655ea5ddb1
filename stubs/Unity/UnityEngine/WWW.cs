// Stand-in for UnityEngine.WWW (Unity's engine is not available here): a real HTTP GET (or POST
// of a WWWForm) through HttpClient, finished off the main thread; a coroutine waits on it.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient s_Client = new HttpClient();
        private volatile bool m_IsDone;

        public byte[] bytes { get; private set; }
        public string error { get; private set; }

        public string text
        {
            get { return null == bytes ? string.Empty : Encoding.UTF8.GetString(bytes); }
        }

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public override bool keepWaiting
        {
            get { return !m_IsDone; }
        }

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage response = await (null == form ? s_Client.GetAsync(url) : s_Client.PostAsync(url, form.Content)).ConfigureAwait(false);
                    bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                m_IsDone = true;
            });
        }
    }
}
