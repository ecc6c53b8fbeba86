using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BELNOLIO.Helpers.FTP;
using BELNOLIO.Logging;
using BELNOLIO.Logging.EventLog;
using Xunit;

namespace Calsato.Tests.Part006_Settings
{
    /// <summary>
    /// vsftpd (Debian) on 127.0.0.1 and a free port, as the launching user, anonymous with write
    /// rights; the folder "in" under its root is where the tests put and get.
    /// </summary>
    public class FtpServerFixture : IDisposable
    {
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "calsato006ftp-" + Guid.NewGuid().ToString("N"));
        public string In => Path.Combine(Root, "root", "in");
        public int Port { get; }
        private readonly Process server;

        public FtpServerFixture()
        {
            Directory.CreateDirectory(In);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var conf = Path.Combine(Root, "vsftpd.conf");
            File.WriteAllText(conf, string.Join("\n",
                "listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", "listen_port=" + Port, "background=NO",
                "run_as_launching_user=YES", "anonymous_enable=YES", "local_enable=NO", "no_anon_password=YES",
                "anon_root=" + Path.Combine(Root, "root"), "write_enable=YES", "anon_upload_enable=YES",
                "anon_mkdir_write_enable=YES", "anon_other_write_enable=YES", "anon_world_readable_only=NO",
                "pasv_enable=YES", "pasv_address=127.0.0.1", "seccomp_sandbox=NO", "xferlog_enable=NO", ""));
            server = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", conf) { UseShellExecute = false });
            for (int i = 0; i < 50; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("vsftpd did not start");
        }

        public void Dispose()
        {
            try { server.Kill(); server.WaitForExit(5000); } catch { }
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    [Collection("Part006_Settings")]
    public class FtpTests : IClassFixture<FtpServerFixture>
    {
        private readonly FtpServerFixture ftp;

        public FtpTests(FtpServerFixture ftp)
        {
            this.ftp = ftp;
        }

        private T Settings<T>(T s) where T : FtpBaseSettings
        {
            s.Hostname = "127.0.0.1";
            s.Port = ftp.Port;
            s.Path = "in";
            s.Username = "anonymous";
            s.Password = "calsato@example.org";
            s.PassiveMode = true;
            return s;
        }

        private static List<string> Messages(Action job)
        {
            var messages = new List<string>();
            EventHandler<NewMessageEventArgs> h = (o, e) => messages.Add(e.Message);
            LogController.Instance.OnNewMessage += h;
            try { job(); } finally { LogController.Instance.OnNewMessage -= h; }
            return messages;
        }

        [Fact]
        public void PutFile_UploadsTheWholeFile()
        {
            var local = Path.Combine(ftp.Root, "faktura1.xml");
            var content = new string('x', 20000) + "slut";
            File.WriteAllText(local, content);
            var put = new FtpPutHelper { Settings = Settings(new FtpPutSettings()) };
            Assert.Contains("Anslutning OK", Messages(put.Test));
            Assert.True(put.PutFile(local));
            Assert.Equal(content, File.ReadAllText(Path.Combine(ftp.In, "faktura1.xml")));
        }

        [Fact]
        public void GetFiles_FetchesWhatTheWildcardMatches_AndDeletes()
        {
            File.WriteAllText(Path.Combine(ftp.In, "bet1.xml"), "<a/>");
            File.WriteAllText(Path.Combine(ftp.In, "BET2.XML"), "<b/>");
            File.WriteAllText(Path.Combine(ftp.In, "bet3.txt"), "c");
            var dest = Path.Combine(ftp.Root, "hamtat");
            Directory.CreateDirectory(dest);
            var get = new FtpGetHelper { Settings = Settings(new FtpGetSettings { DeleteFile = true }) };
            Assert.Equal("*.xml", get.Settings.Filter);
            Assert.Contains("Hittade 2 filer", Messages(get.Test));
            get.GetFiles(dest);
            Assert.Equal("<a/>", File.ReadAllText(Path.Combine(dest, "bet1.xml")));
            Assert.Equal("<b/>", File.ReadAllText(Path.Combine(dest, "BET2.XML")));
            Assert.False(File.Exists(Path.Combine(dest, "bet3.txt")));
            Assert.False(File.Exists(Path.Combine(ftp.In, "bet1.xml")));
            Assert.True(File.Exists(Path.Combine(ftp.In, "bet3.txt")));
        }
    }
}
