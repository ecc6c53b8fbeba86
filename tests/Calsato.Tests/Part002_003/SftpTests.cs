/*
 * Runs a throwaway OpenSSH server on loopback with a fresh host key, and tests SFTPHelper against
 * it. The tests cover wildcard downloads with removal, regex list downloads that keep the files,
 * uploads, and connection tests. Errors and messages are caught by hooking the shared
 * LogController events only while an action runs. The fixture is shared by every test in the
 * class, so each test uses its own file names in the one remote folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using BELNOLIO.Logging;
using RenraRa.UserControls.SFTP;
using Xunit;

namespace Calsato.Tests.Part002_003
{
    /// <summary>
    /// A Debian openssh-server (temp host key and config) for the throwaway user.
    /// </summary>
    public sealed class SshdFixture : LocalUserServer
    {
        public const string User = "calsatotest";
        public const string Password = "Calsato-Test-1";
        public readonly string Fingerprint;

        public SshdFixture() : base(User, Password, "calsato-sshd")
        {
            // sshd expects this run folder to exist before it starts.
            Directory.CreateDirectory("/run/sshd");
            string key = Path.Combine(Dir, "host_ed25519");
            // The host key has an empty passphrase so sshd can load it unattended.
            Run("ssh-keygen", $"-q -t ed25519 -N \"\" -f {key}");
            // The .pub line is "type base64 comment". Its second field is the key blob, whose
            // SHA-256 in base64 without '=' padding makes the fingerprint given to the client.
            byte[] blob = Convert.FromBase64String(File.ReadAllText(key + ".pub").Split(' ')[1]);
            using (var sha = SHA256.Create())
                Fingerprint = "ssh-ed25519 255 " + Convert.ToBase64String(sha.ComputeHash(blob)).TrimEnd('=');

            string config = Path.Combine(Dir, "sshd_config");
            // Allows password logins only, for the test user only, and serves SFTP in-process.
            // StrictModes is off so the temp folders' permissions are not checked.
            File.WriteAllText(config, string.Join("\n",
                $"Port {Port}", "ListenAddress 127.0.0.1", $"HostKey {key}", $"PidFile {Dir}/sshd.pid",
                "UsePAM no", "PasswordAuthentication yes", "KbdInteractiveAuthentication no", "PubkeyAuthentication no",
                "StrictModes no", $"AllowUsers {User}", "Subsystem sftp internal-sftp", "LogLevel ERROR") + "\n");
            // -D keeps sshd in the foreground, so the started process is the server itself that
            // Dispose kills; -e sends its log to stderr.
            Start("/usr/sbin/sshd", $"-D -e -f {config}");
        }

        /// <summary>
        /// The password can be overridden to test a failed login.
        /// </summary>
        public FtpConfig Config(string password = Password) => new FtpConfig
        {
            Protocol = WinSCP.Protocol.Sftp,
            Hostname = "127.0.0.1",
            Port = Port,
            Username = User,
            Password = password,
            ServerFingerPrint = Fingerprint,
            Folder = Home + "/in",
        };
    }

    [Collection("Part002_003 WinForms and LogController")]
    public class SftpTests : IClassFixture<SshdFixture>
    {
        readonly SshdFixture sshd;
        public SftpTests(SshdFixture sshd) { this.sshd = sshd; }

        static string[] Names(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        /// <summary>
        /// The handler is attached only while the action runs and is removed in finally, even if
        /// the action throws.
        /// </summary>
        static System.Collections.Generic.List<string> ErrorsOf(Action action)
        {
            var errors = new System.Collections.Generic.List<string>();
            EventHandler<BELNOLIO.Logging.EventLog.ItemErrorEventArgs> onError = (s, e) => errors.Add(e.ErrorMessage);
            LogController.Instance.OnItemError += onError;
            try { action(); }
            finally { LogController.Instance.OnItemError -= onError; }
            return errors;
        }

        [Fact]
        public void GetFiles_WildcardMode_FetchesMatchingFilesAndRemovesThem()
        {
            sshd.PutRemote("w1.xml", "w2.xml", "w3.txt");
            string local = sshd.NewLocalFolder();
            var config = sshd.Config();
            // The mask matches w1.xml and w2.xml but not w3.txt; RemoveFiles deletes what was
            // fetched.
            config.FileMask = "w*.xml";
            config.RemoveFiles = true;

            new SFTPHelper { Settings = config, LocalStorageFolder = local }.GetFiles();

            Assert.Equal(new[] { "w1.xml", "w2.xml" }, Names(local));
            Assert.Equal("content of w1.xml", File.ReadAllText(Path.Combine(local, "w1.xml")));
            Assert.False(File.Exists(Path.Combine(sshd.Home, "in", "w1.xml")));
            Assert.True(File.Exists(Path.Combine(sshd.Home, "in", "w3.txt")));

            // A configured file that is not on the server is a failed download, and is logged.
            config.FileMask = "w4.xml";
            Assert.Contains(ErrorsOf(() => new SFTPHelper { Settings = config, LocalStorageFolder = local }.GetFiles()), e => e.Contains("w4.xml"));
        }

        [Fact]
        public void GetFiles_ListMode_FetchesRegexMatchesFromTheFolderAndKeepsThem()
        {
            sshd.PutRemote("l1.xml", "l2.xml.bak", "l3.txt");
            string local = sshd.NewLocalFolder();
            var config = sshd.Config();
            // In list mode FileMask is a regex. It is not anchored at the end, so l2.xml.bak
            // matches too, and without RemoveFiles the remote files stay.
            config.UseList = true;
            config.FileMask = @"^l\d\.xml";
            config.LocalDestFolder = local;

            new SFTPHelper { Settings = config, LocalStorageFolder = local }.GetFiles();

            Assert.Equal(new[] { "l1.xml", "l2.xml.bak" }, Names(local));
            Assert.True(File.Exists(Path.Combine(sshd.Home, "in", "l1.xml")));

            // A file the login may not read fails to download, and is logged.
            SshdFixture.Run("chmod", "000 " + Path.Combine(sshd.Home, "in", "l1.xml"));
            config.LocalDestFolder = sshd.NewLocalFolder();
            Assert.Contains(ErrorsOf(() => new SFTPHelper { Settings = config, LocalStorageFolder = local }.GetFiles()), e => e.Contains("l1.xml"));
        }

        [Fact]
        public void SendFile_UploadsIntoTheFolderUnderItsOwnName()
        {
            string local = Path.Combine(sshd.NewLocalFolder(), "svar.xml");
            File.WriteAllText(local, "<svar/>");

            new SFTPHelper { Settings = sshd.Config() }.SendFile(local);

            Assert.Equal("<svar/>", File.ReadAllText(Path.Combine(sshd.Home, "in", "svar.xml")));
            // Uploading leaves the local file in place.
            Assert.True(File.Exists(local));
        }

        [Fact]
        public void Test_ReportsSuccessAndLogsAndThrowsOnWrongPasswordOrHostKey()
        {
            var messages = new System.Collections.Generic.List<string>();
            var errors = new System.Collections.Generic.List<string>();
            EventHandler<BELNOLIO.Logging.EventLog.NewMessageEventArgs> onMessage = (s, e) => messages.Add(e.Message);
            EventHandler<BELNOLIO.Logging.EventLog.ItemErrorEventArgs> onError = (s, e) => errors.Add(e.ErrorMessage);
            LogController.Instance.OnNewMessage += onMessage;
            LogController.Instance.OnItemError += onError;
            try
            {
                new SFTPHelper { Settings = sshd.Config() }.Test();
                Assert.Contains("Anslutningen lyckades", messages);

                // A wrong password both throws and logs the same text with the "Ett fel uppstod: "
                // prefix.
                var ex = Assert.Throws<Exception>(() => new SFTPHelper { Settings = sshd.Config("wrong") }.Test());
                Assert.Equal("Misslyckades att ansluta", ex.Message);
                Assert.Contains("Ett fel uppstod: Misslyckades att ansluta", errors);

                var otherKey = sshd.Config();
                // A fingerprint that differs from the real one makes the host-key check fail; the
                // mismatch message sits two exceptions deep.
                otherKey.ServerFingerPrint = "ssh-ed25519 255 AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA";
                ex = Assert.Throws<Exception>(() => new SFTPHelper { Settings = otherKey }.Test());
                Assert.Contains("does not match", ex.InnerException.InnerException.Message);
            }
            finally
            {
                LogController.Instance.OnNewMessage -= onMessage;
                LogController.Instance.OnItemError -= onError;
            }
        }
    }
}
