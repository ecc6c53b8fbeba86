/*
 * Runs a throwaway vsftpd on loopback for a temporary local user, then sends a file with
 * SFTPHelper over plain FTP and fetches it back, once in passive mode and once in active mode. The
 * fixture builds the user, home and free port through LocalUserServer, writes its own config and
 * starts the server. The test then checks the upload, the fetch with removal, and the error for a
 * missing remote folder.
 */
using System;
using System.IO;
using RenraRa.UserControls.SFTP;
using Xunit;

namespace Calsato.Tests.Part002_003
{
    /// <summary>Debian's vsftpd (temp config) for the throwaway user.</summary>
    public sealed class VsftpdFixture : LocalUserServer
    {
        public const string User = "calsatoftp";
        public const string Password = "Calsato-Ftp-1";

        public VsftpdFixture() : base(User, Password, "calsato-ftp")
        {
            // The config's secure_chroot_dir points here, and the folder must exist before vsftpd
            // starts.
            Directory.CreateDirectory("/var/run/vsftpd/empty");
            string config = Path.Combine(Dir, "vsftpd.conf");
            File.WriteAllText(config, string.Join("\n",
                "listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", $"listen_port={Port}", "anonymous_enable=NO",
                "local_enable=YES", "write_enable=YES", "local_umask=022", "pasv_enable=YES", "port_enable=YES",
                "connect_from_port_20=NO", "seccomp_sandbox=NO", "pam_service_name=vsftpd", "secure_chroot_dir=/var/run/vsftpd/empty",
                $"userlist_enable=YES", $"userlist_deny=NO", $"userlist_file={Dir}/users", $"vsftpd_log_file={Dir}/vsftpd.log") + "\n");
            // Only the test user is listed, so it is the only login vsftpd accepts.
            File.WriteAllText(Path.Combine(Dir, "users"), User + "\n");
            // Start returns once the port accepts connections.
            Start("/usr/sbin/vsftpd", config);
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
    }

    /// <summary>
    /// Shares a collection with the SFTP tests, so the two never run at the same time.
    /// </summary>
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
            // Each theory case uses its own file name, so the passive and active runs never touch
            // each other's remote file.
            string name = (passive ? "pasv" : "port") + ".xml";
            string local = Path.Combine(ftp.Dir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(local);
            File.WriteAllText(Path.Combine(local, name), "<betalning/>");
            var config = ftp.Config(passive);

            // SendFile uploads into Folder (home/in) under the local file's own name.
            new SFTPHelper { Settings = config }.SendFile(Path.Combine(local, name));
            Assert.Equal("<betalning/>", File.ReadAllText(Path.Combine(ftp.Home, "in", name)));

            string fetched = Path.Combine(local, "fetched");
            Directory.CreateDirectory(fetched);
            // An exact name as mask plus RemoveFiles: the fetched file must disappear from the
            // server.
            config.FileMask = name;
            config.RemoveFiles = true;
            new SFTPHelper { Settings = config, LocalStorageFolder = fetched }.GetFiles();
            Assert.Equal("<betalning/>", File.ReadAllText(Path.Combine(fetched, name)));
            Assert.False(File.Exists(Path.Combine(ftp.Home, "in", name)));

            // A missing remote folder is an error, as over SFTP.
            config.Folder = ftp.Home + "/saknas";
            config.FileMask = "*.xml";
            Assert.Contains("saknas", Assert.ThrowsAny<Exception>(() => new SFTPHelper { Settings = config, LocalStorageFolder = fetched }.GetFiles()).Message);
        }
    }
}
