using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using RenraRa.UserControls.SFTP;
using Xunit;

namespace Calsato.Tests.Part002_003
{
    /// <summary>Debian's vsftpd on 127.0.0.1 (free port, temp config) with a throwaway local user.</summary>
    public sealed class VsftpdFixture : IDisposable
    {
        public const string User = "calsatoftp";
        public const string Password = "Calsato-Ftp-1";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "calsato-ftp-" + Guid.NewGuid().ToString("N"));
        public readonly string Home;
        public readonly int Port;
        readonly Process vsftpd;

        public VsftpdFixture()
        {
            Home = Path.Combine(Dir, "home");
            Directory.CreateDirectory(Path.Combine(Home, "in"));
            Directory.CreateDirectory("/var/run/vsftpd/empty");
            if (Run("id", User) != 0)
                Run("useradd", $"-M -d {Home} -s /bin/sh {User}");
            else
                Run("usermod", $"-d {Home} {User}");
            Run("sh", $"-c \"echo '{User}:{Password}' | chpasswd\"");
            Run("chown", $"-R {User} {Home}");

            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string config = Path.Combine(Dir, "vsftpd.conf");
            File.WriteAllText(config, string.Join("\n",
                "listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", $"listen_port={Port}", "anonymous_enable=NO",
                "local_enable=YES", "write_enable=YES", "local_umask=022", "pasv_enable=YES", "port_enable=YES",
                "connect_from_port_20=NO", "seccomp_sandbox=NO", "pam_service_name=vsftpd", "secure_chroot_dir=/var/run/vsftpd/empty",
                $"userlist_enable=YES", $"userlist_deny=NO", $"userlist_file={Dir}/users", $"vsftpd_log_file={Dir}/vsftpd.log") + "\n");
            File.WriteAllText(Path.Combine(Dir, "users"), User + "\n");
            vsftpd = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", config) { UseShellExecute = false });
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); return; }
                }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("vsftpd did not start");
        }

        public FtpConfig Config(bool passive) => new FtpConfig
        {
            Protocol = WinSCP.Protocol.Ftp,
            Hostname = "127.0.0.1",
            Port = Port,
            Username = User,
            Password = Password,
            PassiveMode = passive,
            Folder = Home + "/in",
        };

        static int Run(string file, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        public void Dispose()
        {
            try { vsftpd.Kill(); vsftpd.WaitForExit(5000); } catch { }
            Run("userdel", User);
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    [Collection("Part002_003 WinForms and LogController")]
    public class FtpTests : IClassFixture<VsftpdFixture>
    {
        readonly VsftpdFixture ftp;
        public FtpTests(VsftpdFixture ftp) { this.ftp = ftp; }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SendFileThenGetFiles_OverFtpInPassiveAndActiveMode(bool passive)
        {
            string name = (passive ? "pasv" : "port") + ".xml";
            string local = Path.Combine(ftp.Dir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(local);
            File.WriteAllText(Path.Combine(local, name), "<betalning/>");
            var config = ftp.Config(passive);

            new SFTPHelper { Settings = config }.SendFile(Path.Combine(local, name));
            Assert.Equal("<betalning/>", File.ReadAllText(Path.Combine(ftp.Home, "in", name)));

            string fetched = Path.Combine(local, "fetched");
            Directory.CreateDirectory(fetched);
            config.FileMask = name;
            config.RemoveFiles = true;
            new SFTPHelper { Settings = config, LocalStorageFolder = fetched }.GetFiles();
            Assert.Equal("<betalning/>", File.ReadAllText(Path.Combine(fetched, name)));
            Assert.False(File.Exists(Path.Combine(ftp.Home, "in", name)));
        }
    }
}
