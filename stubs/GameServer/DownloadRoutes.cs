// Stand-in for the game's server: the download list (download/fileList), the report of a finished
// download (download/userUpdate) and the files themselves. The files are those under the
// repository's data/Resources/download folder (or DownloadFolder), served by plain GET on a second
// loopback listener, since the game fetches them without the "p"/"h" form of its API requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        HttpListener fileListener;

        /// <summary>The folder whose files the download list names and the file host serves.</summary>
        public string DownloadFolder { get; set; } = FindDownloadFolder();

        /// <summary>Version of the download list; every file carries it as its file_version.</summary>
        public int DownloadVersion { get; set; } = 1;

        /// <summary>The download version each user reported (download/userUpdate), by user id.</summary>
        public readonly Dictionary<string, int> UserDownloadVersions = new Dictionary<string, int>();

        /// <summary>The paths of the files fetched from the file host.</summary>
        public readonly List<string> FilesServed = new List<string>();

        // download/fileList (ResourceDownloader.RequestFileList): where the files are and which.
        [Route("download/fileList")]
        object FileList(Dictionary<string, string> args)
        {
            int port = StartFileHost();
            var list = new List<object>();
            if (Directory.Exists(DownloadFolder))
                foreach (string file in Directory.GetFiles(DownloadFolder, "*", SearchOption.AllDirectories))
                    // The story voices are fetched with their story (StoryRoutes.VoiceDownload), not here.
                    if (!DownloadPath(file).StartsWith(VoiceFolder)) list.Add(DownloadEntry(file));
            return new Dictionary<string, object>
            {
                ["url"] = "http://127.0.0.1:" + port + "/",
                ["downloadVersion"] = DownloadVersion,
                ["downloadList"] = list,
            };
        }

        string DownloadPath(string file) => Path.GetRelativePath(DownloadFolder, file).Replace('\\', '/');

        Dictionary<string, object> DownloadEntry(string file) => new Dictionary<string, object>
        {
            ["path"] = DownloadPath(file),
            ["file_version"] = DownloadVersion,
            ["size"] = new FileInfo(file).Length,
        };

        // download/userUpdate (ResourceDownloader.ReportUserUpdate): the user has this download version.
        [Route("download/userUpdate")]
        object UserUpdate(Dictionary<string, string> args)
        {
            int version;
            int.TryParse(Arg(args, "downloadVersion"), out version);
            UserDownloadVersions[Arg(args, "userID")] = version;
            return new Dictionary<string, object>();
        }

        int StartFileHost()
        {
            if (fileListener != null) return filePort;
            filePort = FreePort();
            fileListener = new HttpListener();
            fileListener.Prefixes.Add("http://127.0.0.1:" + filePort + "/");
            fileListener.Start();
            new Thread(ServeFiles) { IsBackground = true, Name = "GameServerFiles" }.Start();
            // The file host ends with the server.
            new Thread(() => { while (listener.IsListening) Thread.Sleep(200); fileListener.Close(); }) { IsBackground = true }.Start();
            return filePort;
        }

        int filePort;

        void ServeFiles()
        {
            while (fileListener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = fileListener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.TrimStart('/'));
                string file = Path.GetFullPath(Path.Combine(DownloadFolder, path));
                if (!file.StartsWith(Path.GetFullPath(DownloadFolder)) || !File.Exists(file))
                {
                    Reply(ctx, 404, "text/plain", "no file " + path);
                    continue;
                }
                lock (gate) FilesServed.Add(path);
                byte[] bytes = File.ReadAllBytes(file);
                ctx.Response.StatusCode = 200;
                ctx.Response.ContentType = "application/octet-stream";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        // data/Resources/download of the repository, found above the program's folder.
        static string FindDownloadFolder()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "data", "Resources", "download");
                if (Directory.Exists(path)) return path;
            }
            return null;
        }
    }
}
