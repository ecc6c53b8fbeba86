using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belnolio.BackOffice.Client.Token;
using Belnolio.BackOffice.Client.Updater;
using Belnolio.BackOffice.Client.Updater.Helpers;
using Belnolio.BackOffice.Shared.Models;
using Xunit;

namespace Calsato.Tests.Part004_005
{
    /// <summary>The back-office stand-in on a free loopback port, holding one installer (a shell script) for Calsato 3.1.0.0.</summary>
    public sealed class BackOfficeFixture : IDisposable
    {
        /// <summary>
        /// The registered organisation; tests that expect a rejection pair it with a fresh Guid
        /// instead of Secret.
        /// </summary>
        public const string OrgNr = "5560001234";
        /// <summary>
        /// Random for each run yet static, so the fixture and the tests read the same value.
        /// </summary>
        public static readonly Guid Secret = Guid.NewGuid();
        public readonly BackOffice.BackOfficeServer Server;
        public readonly string Root = Path.Combine(Path.GetTempPath(), "calsato-bo-" + Guid.NewGuid().ToString("N"));
        public readonly string Installer;
        public string BaseUrl => Server.Prefix;

        public BackOfficeFixture()
        {
            // The folder name matches the application name sent in requests, and the file name
            // carries the version.
            var dir = Directory.CreateDirectory(Path.Combine(Root, "installers", "Calsato")).FullName;
            Installer = Path.Combine(dir, "Calsato_setup_3.1.0.0.sh");
            // When run, the script writes installed.txt into its own folder, which is how the
            // fetch test sees that the installer was started.
            File.WriteAllText(Installer, "#!/bin/sh\necho installed > \"$(dirname \"$0\")/installed.txt\"\n");
            // The port is free when FreePort picks it, but the server only binds it when Start
            // runs.
            Server = new BackOffice.BackOfficeServer("http://127.0.0.1:" + LicenceServerFixture.FreePort() + "/",
                Path.Combine(Root, "installers"), Path.Combine(Root, "data"));
            // Registering the pair is what lets the token and version-report calls authenticate
            // with OrgNr and Secret.
            Server.AddClient(OrgNr, Secret);
            Server.Start();
        }

        public void Dispose()
        {
            Server.Dispose();
            Directory.Delete(Root, true);
        }
    }

    public class BackOfficeTests : IClassFixture<BackOfficeFixture>
    {
        readonly BackOfficeFixture fx;

        public BackOfficeTests(BackOfficeFixture fx) { this.fx = fx; }

        /// <summary>
        /// Builds a request for the given major.minor.patch; the application name defaults to the
        /// one whose installer the fixture holds.
        /// </summary>
        static LatestClientVersionRequest Request(int major, int minor, int patch, string app = "Calsato")
            => new LatestClientVersionRequest { ApplicationName = app, Version = new Belnolio.BackOffice.Shared.Models.Version { Major = major, Minor = minor, Patch = patch } };

        [Fact]
        public async Task Token_IsIssuedForAKnownOrganisationAndSecretOnly()
        {
            // A known pair yields a non-empty token, while a wrong secret makes the service return
            // null instead of throwing.
            Assert.False(string.IsNullOrEmpty(await new TokenService().GetTokenFromBackOfficeAsync(BackOfficeFixture.OrgNr, BackOfficeFixture.Secret, fx.BaseUrl)));
            Assert.Null(await new TokenService().GetTokenFromBackOfficeAsync(BackOfficeFixture.OrgNr, Guid.NewGuid(), fx.BaseUrl));
        }

        [Fact]
        public async Task SearchForUpdate_IsTrueForANewerVersionOnly()
        {
            var uc = new UpdateController();
            // Compared with 3.1.0, versions 3.0.9 and 2.9.0 are older, so an update is found; an
            // equal 3.1.0 and a newer 3.2.0 give false.
            Assert.True(await uc.SearchForUpdate(Request(3, 0, 9), fx.BaseUrl));
            Assert.True(await uc.SearchForUpdate(Request(2, 9, 0), fx.BaseUrl));
            Assert.False(await uc.SearchForUpdate(Request(3, 1, 0), fx.BaseUrl));
            Assert.False(await uc.SearchForUpdate(Request(3, 2, 0), fx.BaseUrl));
            // An application with no installer on the server makes the search throw a plain
            // Exception with this message.
            var ex = await Assert.ThrowsAsync<Exception>(() => uc.SearchForUpdate(Request(1, 0, 0, "Okänd"), fx.BaseUrl));
            Assert.Equal("Could not fetch latest version", ex.Message);
        }

        [Fact]
        public async Task UpdateClientVersionInBackOffice_RecordsTheVersion_AndNeedsAValidSecret()
        {
            // The server appends one tab-separated line per report, ending in organisation number,
            // application name and version.
            await new UpdateController().UpdateClientVersionInBackOffice(Request(3, 0, 7), BackOfficeFixture.OrgNr, BackOfficeFixture.Secret, fx.BaseUrl);
            Assert.Contains(File.ReadAllLines(fx.Server.ReportedVersionsFile), l => l.EndsWith("\t5560001234\tCalsato\t3.0.7"));
            // A wrong secret makes the report throw, and nothing for 3.0.8 reaches the file.
            await Assert.ThrowsAsync<Exception>(() => new UpdateController().UpdateClientVersionInBackOffice(Request(3, 0, 8), BackOfficeFixture.OrgNr, Guid.NewGuid(), fx.BaseUrl));
            Assert.DoesNotContain(File.ReadAllLines(fx.Server.ReportedVersionsFile), l => l.EndsWith("3.0.8"));
        }

        [Fact]
        public async Task FetchUpdate_DownloadsToTheWorkFolder_AndInstallNewVersionStartsIt()
        {
            var uc = new UpdateController();
            // FetchUpdate is given no version, so it relies on what this search leaves on the same
            // controller.
            Assert.True(await uc.SearchForUpdate(Request(3, 0, 0), fx.BaseUrl));
            var work = uc.GetWorkFolder("calsato-upd-" + Guid.NewGuid().ToString("N"), true);
            try
            {
                await uc.FetchUpdate(work);
                var downloaded = Path.Combine(work, "Calsato_setup_3.1.0.0.sh");
                // FoundFiles holds exactly the downloaded installer, named as on the server, and
                // its bytes equal the source file.
                Assert.Equal(new[] { downloaded }, uc.FoundFiles);
                Assert.Equal(File.ReadAllBytes(fx.Installer), File.ReadAllBytes(downloaded));

                Process.Start("chmod", "+x \"" + downloaded + "\"").WaitForExit(); // a Windows installer needs no such bit
                // InstallNewVersion starts the installer and returns without waiting for it.
                new InstallerHelper().InstallNewVersion(downloaded);
                var marker = Path.Combine(work, "installed.txt");
                // Polls up to 100 times at 100 ms, about ten seconds, for the marker the script
                // writes.
                for (int i = 0; i < 100 && !File.Exists(marker); i++) Thread.Sleep(100);
                Assert.True(File.Exists(marker));
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void UnpackerHelper_SavesDefaultInstructionsWhereItLoadsThem()
        {
            // Each unpacker test uses its own folder under the fixture root, so instructions saved
            // by one test are never loaded by another.
            var work = Directory.CreateDirectory(Path.Combine(fx.Root, "unpack-" + Guid.NewGuid().ToString("N"))).FullName;
            var first = new BELNOLIO.WebUpdating.UnpackerHelper { WorkFolder = work };
            // With no Instructions.xml present, LoadInstructions falls back to defaults and saves
            // them under {tmp} in the work folder, where the text edit below finds them.
            first.LoadInstructions();
            Assert.Equal(new[] { @"{app}\texter.cds", @"{app}\texter.cds" }, first.Instructions.NeverOverwrites);

            // Replacing the empty AlwaysBackup element in the saved text shows that the second
            // load reads the file instead of rebuilding the defaults.
            File.WriteAllText(Path.Combine(work, "{tmp}", "Instructions.xml"), File.ReadAllText(Path.Combine(work, "{tmp}", "Instructions.xml"))
                .Replace("<AlwaysBackup />", "<AlwaysBackup><string>{app}\\Calsato.db</string></AlwaysBackup>"));
            var second = new BELNOLIO.WebUpdating.UnpackerHelper { WorkFolder = work };
            second.LoadInstructions();
            // Untouched parts survive the round trip, and the edited backup list comes back with
            // its one entry.
            Assert.Equal(first.Instructions.NeverOverwrites, second.Instructions.NeverOverwrites);
            Assert.Equal(new[] { @"{app}\Calsato.db" }, second.Instructions.AlwaysBackup);
        }

        [Fact]
        public void UnpackerHelper005_SavesDefaultInstructionsWhereItLoadsThem()
        {
            var work = Directory.CreateDirectory(Path.Combine(fx.Root, "unpack-" + Guid.NewGuid().ToString("N"))).FullName;
            // Same check for the UnpackerHelper from Updater.Helpers: the first load must create
            // the file, and a second instance loads the same defaults from it.
            var first = new UnpackerHelper { WorkFolder = work };
            first.LoadInstructions();
            Assert.True(File.Exists(Path.Combine(work, "{tmp}", "Instructions.xml")));
            var second = new UnpackerHelper { WorkFolder = work };
            second.LoadInstructions();
            Assert.Equal(new[] { @"{app}\texter.cds", @"{app}\texter.cds" }, second.Instructions.NeverOverwrites);
        }
    }
}
