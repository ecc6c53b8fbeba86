// Stands in for the maker's back-office web API (used by 005 TokenService and
// ClientUpdaterHttpClient) and its log-upload API (003 SendLogsForm), on loopback:
//   POST .../api/v1/auth/token                              {OrganizationNumber, Secret} -> {Token}
//   GET  .../api/v1/application/{app}/latest-version        -> {Version, DownloadUrl}
//   POST .../api/v1/customer-application/update-client-version (Bearer token)
//        {ApplicationName, Version {Major, Minor, Patch}}   -> recorded in reported-versions.txt
//   GET  .../download/{app}/{file}                          -> the installer's bytes
//   POST .../api/log?fileName=...&message=...               (zip body) -> stored under logs/
// Installers are the files in {installers}/{app}/ whose names hold a version a.b.c.d; the
// highest is the latest. Organisations and their secrets are given to AddClient.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackOffice
{
    public class BackOfficeServer : IDisposable
    {
        static readonly Regex VersionInName = new Regex(@"(\d+)\.(\d+)\.(\d+)\.(\d+)");

        readonly HttpListener listener = new HttpListener();
        readonly ConcurrentDictionary<string, Guid> clients = new ConcurrentDictionary<string, Guid>();
        readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
        readonly object fileLock = new object();
        Thread thread;

        /// <param name="prefix">e.g. http://127.0.0.1:8732/</param>
        /// <param name="installersFolder">holds {app}/{installer with a.b.c.d in its name}</param>
        /// <param name="dataFolder">reported-versions.txt and logs/ are written here</param>
        public BackOfficeServer(string prefix, string installersFolder, string dataFolder)
        {
            Prefix = prefix;
            InstallersFolder = installersFolder;
            DataFolder = dataFolder;
            listener.Prefixes.Add(prefix);
        }

        public string Prefix { get; }
        public string InstallersFolder { get; }
        public string DataFolder { get; }
        public string ReportedVersionsFile => Path.Combine(DataFolder, "reported-versions.txt");
        public string LogsFolder => Path.Combine(DataFolder, "logs");

        public void AddClient(string organizationNumber, Guid secret)
        {
            clients[organizationNumber] = secret;
        }

        public void Start()
        {
            Directory.CreateDirectory(DataFolder);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch { }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var path = req.Url.AbsolutePath;
            Console.WriteLine("{0} {1} {2}", DateTime.Now, req.HttpMethod, req.Url);
            try
            {
                Match m;
                if (req.HttpMethod == "POST" && path.EndsWith("/api/v1/auth/token"))
                    IssueToken(ctx);
                else if (req.HttpMethod == "GET" && (m = Regex.Match(path, @"/api/v1/application/([^/]+)/latest-version$")).Success)
                    LatestVersion(ctx, Uri.UnescapeDataString(m.Groups[1].Value));
                else if (req.HttpMethod == "POST" && path.EndsWith("/api/v1/customer-application/update-client-version"))
                    RecordVersion(ctx);
                else if (req.HttpMethod == "GET" && (m = Regex.Match(path, @"/download/([^/]+)/([^/]+)$")).Success)
                    Download(ctx, Uri.UnescapeDataString(m.Groups[1].Value), Uri.UnescapeDataString(m.Groups[2].Value));
                else if (req.HttpMethod == "POST" && path.EndsWith("/api/log"))
                    StoreLog(ctx);
                else
                    Reply(ctx, 404, new { error = "Not found: " + req.HttpMethod + " " + path });
            }
            catch (JsonException e)
            {
                Reply(ctx, 400, new { error = e.Message });
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                Reply(ctx, 500, new { error = e.Message });
            }
        }

        void IssueToken(HttpListenerContext ctx)
        {
            var body = JObject.Parse(ReadBody(ctx));
            var orgnr = (string)body["OrganizationNumber"];
            Guid secret;
            if (orgnr == null || !Guid.TryParse((string)body["Secret"], out secret)
                || !clients.TryGetValue(orgnr, out var known) || known != secret)
            {
                Reply(ctx, 401, new { error = "Unknown organisation number or secret" });
                return;
            }
            var bytes = new byte[32];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            var token = Convert.ToBase64String(bytes);
            tokens[token] = orgnr;
            Reply(ctx, 200, new { Token = token });
        }

        void LatestVersion(HttpListenerContext ctx, string app)
        {
            var latest = Installers(app)
                .OrderByDescending(i => i.Version)
                .FirstOrDefault();
            if (latest == null)
            {
                Reply(ctx, 404, new { error = "No installer for " + app });
                return;
            }
            var baseUri = new Uri(ctx.Request.Url.GetLeftPart(UriPartial.Authority) + new Uri(Prefix).AbsolutePath);
            var url = new Uri(baseUri, "download/" + Uri.EscapeDataString(app) + "/" + Uri.EscapeDataString(Path.GetFileName(latest.Path)));
            Reply(ctx, 200, new { Version = latest.Version.ToString(), DownloadUrl = url.ToString() });
        }

        void RecordVersion(HttpListenerContext ctx)
        {
            var auth = ctx.Request.Headers["Authorization"] ?? "";
            string orgnr;
            if (!auth.StartsWith("Bearer ") || !tokens.TryGetValue(auth.Substring(7).Trim(), out orgnr))
            {
                Reply(ctx, 401, new { error = "Missing or unknown token" });
                return;
            }
            var body = JObject.Parse(ReadBody(ctx));
            var app = (string)body["ApplicationName"];
            var v = body["Version"] as JObject;
            if (string.IsNullOrEmpty(app) || v == null)
            {
                Reply(ctx, 400, new { error = "ApplicationName and Version are required" });
                return;
            }
            var line = string.Join("\t", DateTime.Now.ToString("s"), orgnr, app,
                string.Format("{0}.{1}.{2}", (int)v["Major"], (int)v["Minor"], (int)v["Patch"]));
            lock (fileLock) File.AppendAllText(ReportedVersionsFile, line + Environment.NewLine);
            Reply(ctx, 200, new { });
        }

        void Download(HttpListenerContext ctx, string app, string file)
        {
            var installer = Installers(app).FirstOrDefault(i => Path.GetFileName(i.Path) == file);
            if (installer == null)
            {
                Reply(ctx, 404, new { error = "No such installer" });
                return;
            }
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/octet-stream";
            using (var fs = File.OpenRead(installer.Path))
            {
                ctx.Response.ContentLength64 = fs.Length;
                fs.CopyTo(ctx.Response.OutputStream);
            }
            ctx.Response.Close();
        }

        void StoreLog(HttpListenerContext ctx)
        {
            var name = Path.GetFileName(ctx.Request.QueryString["fileName"] ?? "");
            if (name.Length == 0)
            {
                Reply(ctx, 400, new { error = "fileName is required" });
                return;
            }
            Directory.CreateDirectory(LogsFolder);
            var stored = Path.Combine(LogsFolder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + name);
            using (var fs = File.Create(stored))
                ctx.Request.InputStream.CopyTo(fs);
            var message = ctx.Request.QueryString["message"];
            if (!string.IsNullOrEmpty(message))
                File.WriteAllText(stored + ".message.txt", message);
            Reply(ctx, 200, new { stored = Path.GetFileName(stored) });
        }

        class Installer
        {
            public string Path;
            public System.Version Version;
        }

        Installer[] Installers(string app)
        {
            var dir = Path.Combine(InstallersFolder, app);
            if (app.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !Directory.Exists(dir))
                return new Installer[0];
            return Directory.GetFiles(dir)
                .Select(f => new { f, m = VersionInName.Match(Path.GetFileName(f)) })
                .Where(x => x.m.Success)
                .Select(x => new Installer { Path = x.f, Version = new System.Version(x.m.Value) })
                .ToArray();
        }

        static string ReadBody(HttpListenerContext ctx)
        {
            using (var rd = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                return rd.ReadToEnd();
        }

        static void Reply(HttpListenerContext ctx, int status, object json)
        {
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(json));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
