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
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public byte[] data => Encoding.UTF8.GetBytes(new FormUrlEncodedContent(m_Fields).ReadAsStringAsync().Result);
    }

    // One HTTP exchange run on the thread pool; its state is read from the game's frames.
    internal sealed class HttpExchange
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        volatile bool m_Done;
        public bool isDone => m_Done;
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public long responseCode { get; private set; }
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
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
                        responseCode = (long)resp.StatusCode;
                        foreach (var h in resp.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        foreach (var h in resp.Content.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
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
        public WWW(string url) { this.url = url; m_Exchange = new HttpExchange(url, null); }
        public WWW(string url, WWWForm form) { this.url = url; m_Exchange = new HttpExchange(url, new FormUrlEncodedContent(form.m_Fields)); }
        public WWW(string url, byte[] postData) { this.url = url; m_Exchange = new HttpExchange(url, postData == null ? null : new ByteArrayContent(postData)); }
        public string url { get; }
        public bool isDone => m_Exchange.isDone;
        public float progress => m_Exchange.downloadProgress;
        public float uploadProgress => m_Exchange.uploadProgress;
        public string error => isDone ? m_Exchange.error : null;
        public byte[] bytes => isDone ? m_Exchange.bytes : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Dictionary<string, string> responseHeaders => m_Exchange.responseHeaders;
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null) { m_Texture = new Texture2D(); m_Texture.LoadImage(bytes); m_Texture.name = url; }
                return m_Texture;
            }
        }
        public override bool keepWaiting => !isDone;
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        readonly Func<byte[]> m_Bytes;
        internal DownloadHandler(Func<byte[]> bytes) { m_Bytes = bytes; }
        public byte[] data => m_Bytes();
        public string text => Encoding.UTF8.GetString(m_Bytes());
    }

    public class UnityWebRequest : IDisposable
    {
        HttpExchange m_Exchange;
        public UnityWebRequest(string url) { this.url = url; downloadHandler = new DownloadHandler(() => m_Exchange != null && m_Exchange.isDone ? m_Exchange.bytes : new byte[0]); }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);
        public string url { get; }
        public DownloadHandler downloadHandler { get; }
        public AsyncOperation Send()
        {
            m_Exchange = new HttpExchange(url, null);
            var exchange = m_Exchange;
            return new AsyncOperation { m_Poll = () => exchange.isDone };
        }
        public bool isDone => m_Exchange != null && m_Exchange.isDone;
        public string error => isDone ? m_Exchange.error : null;
        public bool isError => error != null;
        public long responseCode => isDone ? m_Exchange.responseCode : 0;
        public float downloadProgress => m_Exchange?.downloadProgress ?? 0f;
        public float uploadProgress => m_Exchange?.uploadProgress ?? 0f;
        public void Dispose() { }
    }
}
