/*
 * Tests FTP upload and download against the local vsftpd server from VsftpdFixture, which the
 * class's tests share. Settings fills the connection fields both helpers share and aims them at
 * the server's "in" folder. In gives that folder as a local path, so the tests can check server
 * files directly. Messages collects the log messages a call writes, to check what Test reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using BELNOLIO.Helpers.FTP;
using BELNOLIO.Logging;
using BELNOLIO.Logging.EventLog;
using Calsato.Tests.Part002_003;
using Xunit;

namespace Calsato.Tests.Part006_Settings
{
    [Collection("Part006_Settings")]
    public class FtpTests : IClassFixture<VsftpdFixture>
    {
        private readonly VsftpdFixture ftp;
        private string In => Path.Combine(ftp.Home, "in");

        public FtpTests(VsftpdFixture ftp)
        {
            this.ftp = ftp;
        }

        private T Settings<T>(T s) where T : FtpBaseSettings
        {
            s.Hostname = "127.0.0.1";
            s.Port = ftp.Port;
            s.Path = "in";
            s.Username = VsftpdFixture.User;
            s.Password = VsftpdFixture.Password;
            s.PassiveMode = true;
            return s;
        }

        private static List<string> Messages(Action job)
        {
            var messages = new List<string>();
            EventHandler<NewMessageEventArgs> h = (o, e) => messages.Add(e.Message);
            LogController.Instance.OnNewMessage += h;
            // The handler is removed in finally so the singleton logger does not keep adding to
            // the list of a finished test.
            try { job(); } finally { LogController.Instance.OnNewMessage -= h; }
            return messages;
        }

        [Fact]
        public void PutFile_UploadsTheWholeFile()
        {
            var local = Path.Combine(ftp.Dir, "faktura1.xml");
            // The file is 20 000 characters plus an end marker, so a file cut short on upload
            // would fail the equality check.
            var content = new string('x', 20000) + "slut";
            File.WriteAllText(local, content);
            var put = new FtpPutHelper { Settings = Settings(new FtpPutSettings()) };
            Assert.Contains("Anslutning OK", Messages(put.Test));
            Assert.True(put.PutFile(local));
            Assert.Equal(content, File.ReadAllText(Path.Combine(In, "faktura1.xml")));
            Assert.True(put.CheckPath());
            // A server that cannot be reached is an error for the caller, not a folder found.
            put.Settings.Port = 1;
            Assert.Throws<WebException>(() => put.CheckPath());
        }

        [Fact]
        public void GetFiles_FetchesWhatTheWildcardMatches_AndDeletes()
        {
            File.WriteAllText(Path.Combine(In, "bet1.xml"), "<a/>");
            File.WriteAllText(Path.Combine(In, "BET2.XML"), "<b/>");
            File.WriteAllText(Path.Combine(In, "bet3.txt"), "c");
            var dest = Path.Combine(ftp.Dir, "hamtat");
            Directory.CreateDirectory(dest);
            var get = new FtpGetHelper { Settings = Settings(new FtpGetSettings { DeleteFile = true }) };
            // The default filter "*.xml" also matches "BET2.XML", so two files are found and
            // bet3.txt is left.
            Assert.Equal("*.xml", get.Settings.Filter);
            Assert.Contains("Hittade 2 filer", Messages(get.Test));
            get.GetFiles(dest);
            Assert.Equal("<a/>", File.ReadAllText(Path.Combine(dest, "bet1.xml")));
            Assert.Equal("<b/>", File.ReadAllText(Path.Combine(dest, "BET2.XML")));
            Assert.False(File.Exists(Path.Combine(dest, "bet3.txt")));
            // DeleteFile removes each fetched file from the server; the unmatched bet3.txt stays.
            Assert.False(File.Exists(Path.Combine(In, "bet1.xml")));
            Assert.True(File.Exists(Path.Combine(In, "bet3.txt")));
        }
    }
}
