// Stand-in for the Unity engine: WWW, WWWForm and UnityWebRequest doing real HTTP through HttpClient.
// The code's server hosts are placeholders under ".example": the setting GAME_SERVER (e.g. http://127.0.0.1:5080)
// points every such host at that address, keeping path and query; without it they fail as an unknown host does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
    }

    // One HTTP exchange run on the thread pool; its state is read from the game's frames.
    internal sealed class HttpExchange
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        volatile bool m_Done;
        public bool isDone => m_Done;
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public float uploadProgress { get; private set; }
        public float downloadProgress { get; private set; }

        internal static string Redirect(string url)
        {
            var server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out var uri) || !uri.Host.EndsWith(".example", StringComparison.OrdinalIgnoreCase)) return url;
            return server.TrimEnd('/') + uri.PathAndQuery;
        }

        public HttpExchange(string url, HttpContent body)
        {
            var req = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, Redirect(url)) { Content = body };
            Task.Run(async () =>
            {
                try
                {
                    using (var resp = await s_Client.SendAsync(req))
                    {
                        uploadProgress = 1f;
                        bytes = await resp.Content.ReadAsByteArrayAsync();
                        if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e) { error = e is TaskCanceledException ? "Request timeout" : (e.InnerException ?? e).Message; }
                downloadProgress = 1f; uploadProgress = 1f;
                m_Done = true;
            });
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly HttpExchange m_Exchange;
        Texture2D m_Texture;
        readonly string m_Url;
        public WWW(string url) { m_Url = url; m_Exchange = new HttpExchange(url, null); }
        public WWW(string url, WWWForm form) { m_Url = url; m_Exchange = new HttpExchange(url, new FormUrlEncodedContent(form.m_Fields)); }
        public bool isDone => m_Exchange.isDone;
        /// <summary>
        /// Stays at 0 until the whole response has arrived and then jumps to 1, while Unity reports
        /// download progress as data comes in.
        /// </summary>
        public float progress => m_Exchange.downloadProgress;
        public float uploadProgress => m_Exchange.uploadProgress;
        public string error => isDone ? m_Exchange.error : null;
        public byte[] bytes => isDone ? m_Exchange.bytes : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null) { m_Texture = new Texture2D(); m_Texture.LoadImage(bytes); m_Texture.name = m_Url; }
                return m_Texture;
            }
        }
        public override bool keepWaiting => !isDone;
        /// <summary>
        /// Does nothing in this stub, so the request keeps running; Unity's Dispose aborts an
        /// unfinished request and frees it.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        HttpExchange m_Exchange;
        readonly string m_Url;
        public UnityWebRequest(string url) { m_Url = url; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);
        public AsyncOperation Send()
        {
            m_Exchange = new HttpExchange(m_Url, null);
            var exchange = m_Exchange;
            return new AsyncOperation { m_Poll = () => exchange.isDone };
        }
        public bool isDone => m_Exchange != null && m_Exchange.isDone;
        public string error => isDone ? m_Exchange.error : null;
        public float downloadProgress => m_Exchange?.downloadProgress ?? 0f;
        public float uploadProgress => m_Exchange?.uploadProgress ?? 0f;
        public void Dispose() { }
    }
}
