// Stand-in for the game's server (the real one is not here): a small HTTP server on 127.0.0.1 that
// reads requests as Server.cs sends them and answers the routes that the game's start calls, with
// the envelope that Api.cs reads (code, maintenance, serverTime, masterVersion, result). The
// answers are built from the request and the in-memory state below, not from canned files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    public sealed partial class StandInServer : IDisposable
    {
        // The salts the game's Server.cs uses: hashSalt for the "h" pair inside "p", formHashSalt
        // for the form field "h".
        const string ParamSalt = "YOUR_HASH_SALT";
        const string FormSalt = "";

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Func<Dictionary<string, string>, object>> routes;
        readonly object gate = new object();
        Thread loop;

        /// <summary>The review status that common/checkInReview answers (1: in review).</summary>
        public uint InReviewStatus { get; set; }

        /// <summary>Version of the master data, sent in every envelope.</summary>
        public uint MasterVersion { get; set; } = 1;

        /// <summary>The app versions and users that asked for their review status.</summary>
        public readonly Dictionary<string, uint> ReviewChecks = new Dictionary<string, uint>();

        public int Port { get; }

        public StandInServer(int port)
        {
            Port = port;
            routes = new Dictionary<string, Func<Dictionary<string, string>, object>>
            {
                ["common/checkInReview"] = CheckInReview,
            };
            // The routes of the other jobs: methods marked [Route("...")] in the other files of this class.
            foreach (var method in typeof(StandInServer).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
                foreach (RouteAttribute route in method.GetCustomAttributes(typeof(RouteAttribute), false))
                    routes[route.Path] = (Func<Dictionary<string, string>, object>)method.CreateDelegate(typeof(Func<Dictionary<string, string>, object>), this);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            loop = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
            loop.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        /// <summary>A free loopback port, for tests and the host.</summary>
        public static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                try { Answer(ctx); }
                catch (Exception e)
                {
                    // The listener may be stopped while a request is answered; then the reply has nowhere to go.
                    try { Reply(ctx, 500, "text/plain", e.Message); }
                    catch (Exception) { }
                }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string route = ctx.Request.Url.AbsolutePath.Trim('/');
            Func<Dictionary<string, string>, object> handler;
            if (!routes.TryGetValue(route, out handler))
            {
                Reply(ctx, 404, "text/plain", "no route " + route);
                return;
            }
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            Dictionary<string, string> form = ParseQuery(body);
            string error;
            Dictionary<string, string> args = ReadParameters(form, out error);
            if (args == null)
            {
                Console.WriteLine("[server] " + route + " refused: " + error);
                Reply(ctx, 400, "text/plain", error);
                return;
            }
            object result;
            int code = 0;
            lock (gate)
            {
                try { result = handler(args); }
                catch (ApiError e)
                {
                    // Api reads an error's popup (title, message, button) from the result's popupData.
                    code = e.Code;
                    result = new Dictionary<string, object> { ["popupData"] = new Dictionary<string, object> { ["title"] = e.Title, ["message"] = e.Message, ["rightBtnName"] = "OK" } };
                }
            }
            var envelope = new Dictionary<string, object>
            {
                ["code"] = code,
                ["maintenance"] = 0,
                ["serverTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                ["masterVersion"] = MasterVersion,
                ["result"] = result,
            };
            string json = JsonSerializer.Serialize(envelope);
            Console.WriteLine("[server] " + route + " -> " + json);
            Reply(ctx, 200, "application/json", json);
        }

        /// <summary>
        /// The request's parameters: "p" is Base64 of "k=v&amp;k=v&amp;h=hash", where hash is the MD5 of
        /// the values in order plus the parameter salt; the form field "h" is the MD5 of the same
        /// values plus the form salt. Null (and the reason) when either hash does not match.
        /// </summary>
        public static Dictionary<string, string> ReadParameters(Dictionary<string, string> form, out string error)
        {
            error = null;
            string p;
            if (!form.TryGetValue("p", out p)) { error = "no p field"; return null; }
            string text;
            try { text = Encoding.UTF8.GetString(Convert.FromBase64String(p)); }
            catch (FormatException) { error = "p is not Base64"; return null; }
            var args = new Dictionary<string, string>();
            var values = new StringBuilder();
            string hash = null;
            foreach (string pair in text.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq < 0) continue;
                string key = pair.Substring(0, eq), value = pair.Substring(eq + 1);
                if (key == "h") { hash = value; continue; }
                args[key] = value;
                values.Append(value);
            }
            if (hash != Md5(values + ParamSalt)) { error = "bad hash in p"; return null; }
            string formHash;
            if (!form.TryGetValue("h", out formHash) || formHash != Md5(values + FormSalt)) { error = "bad h field"; return null; }
            return args;
        }

        static Dictionary<string, string> ParseQuery(string body)
        {
            var fields = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                fields[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return fields;
        }

        static string Md5(string text)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(text));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        static void Reply(HttpListenerContext ctx, int status, string type, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type + "; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>A request the server refuses with an error code (non-zero) and the message the game shows.</summary>
        public sealed class ApiError : Exception
        {
            public readonly int Code;
            public readonly string Title;
            public ApiError(int code, string title, string message) : base(message) { Code = code; Title = title; }
        }

        // common/checkInReview (Startup, Boot): is this app version in the store's review?
        object CheckInReview(Dictionary<string, string> args)
        {
            string appVersion;
            args.TryGetValue("appVersion", out appVersion);
            ReviewChecks[appVersion ?? ""] = InReviewStatus;
            return new Dictionary<string, object> { ["in_review_status"] = InReviewStatus };
        }
    }
}
