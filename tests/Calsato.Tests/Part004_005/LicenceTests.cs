/*
 * Runs the licence client against a LicenceServer that refuses licences, inside a separate
 * AppDomain. LicenceServerFixture creates that domain from this domain's setup and executes
 * LicenceServer.exe in it once, so that exe is the domain's entry assembly. Before each body, Run
 * writes licenseservers.txt and stores the server URL as domain data. The test bodies run in the
 * licence domain as CrossAppDomainDelegates, so they capture nothing and read the expected URL
 * through GetData. The trace test instead runs in the default domain and reads the request and
 * response logs that TraceExtension writes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using BELNOLIO.License;
using BELNOLIO.License.net.belnolio.external;
using EvdeVel;
using Xunit;

namespace Calsato.Tests.Part004_005
{
    /// <summary>
    /// Starts the refusing licence server stand-in and points licenseservers.txt at it. BELNOLIOLicence
    /// reads that file beside the entry exe, and the test host has none: the licence code runs in an
    /// AppDomain whose entry exe is the stand-in's (run once with --help), with the file beside it.
    /// </summary>
    public sealed class LicenceServerFixture : IDisposable
    {
        public readonly LicenceServer.LicenceServer Server;
        public readonly AppDomain Domain;
        readonly string serversFile;

        public LicenceServerFixture()
        {
            // The port is chosen free here and only bound by the server when Start runs.
            Server = new LicenceServer.LicenceServer("http://127.0.0.1:" + FreePort() + "/");
            Server.Start();
            // LicenceServer.exe is looked for in the test output folder, which is also where
            // licenseservers.txt is written.
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicenceServer.exe");
            serversFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "licenseservers.txt");
            // Copying this domain's setup gives the new domain the same base directory, so it sees
            // the same licenseservers.txt.
            Domain = AppDomain.CreateDomain("licence", null, AppDomain.CurrentDomain.SetupInformation);
            // The run with --help has to return for the constructor to finish; afterwards the exe
            // stays the domain's entry assembly.
            Domain.ExecuteAssembly(exe, new[] { "--help" });
        }

        /// <summary>Runs a test body in the licence domain with licenseservers.txt naming <paramref name="url"/> (default: the stand-in).</summary>
        public void Run(CrossAppDomainDelegate body, string url = null)
        {
            // The file holds a single URL line; a test may pass an unreachable URL instead of the
            // server's.
            File.WriteAllText(serversFile, (url ?? Server.ServiceUrl) + Environment.NewLine);
            // The server's URL is passed even when the file names another, so bodies always have
            // it to compare against.
            Domain.SetData("url", Server.ServiceUrl);
            Domain.DoCallBack(body);
        }

        /// <summary>
        /// Binding port 0 makes the OS choose an unused loopback port; stopping the listener frees
        /// it for the caller to bind.
        /// </summary>
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            AppDomain.Unload(Domain);
            File.Delete(serversFile);
            Server.Dispose();
        }
    }

    public class LicenceTests : IClassFixture<LicenceServerFixture>
    {
        readonly LicenceServerFixture fx;

        public LicenceTests(LicenceServerFixture fx) { this.fx = fx; }

        /// <summary>
        /// Each call names license.xml inside a fresh GUID folder that is not created here, so
        /// File.Exists shows whether the licence code saved anything.
        /// </summary>
        static string LicenceFile() => Path.Combine(Path.GetTempPath(), "calsato-lic-" + Guid.NewGuid().ToString("N"), "license.xml");

        /// <summary>
        /// Fills in the application and organisation fields a validation request needs; the caller
        /// chooses the file path.
        /// </summary>
        static BELNOLIOLicence NewLicence(string file)
        {
            var lic = new BELNOLIOLicence(file);
            lic.App.appname = "Profina";
            lic.App.users = "1";
            lic.App.version = "3.0";
            lic.Auth.orgnr = "5560001234";
            return lic;
        }

        [Fact]
        public void Validate_IsRefusedByTheServer_AndStoresNoLicence() => fx.Run(() =>
        {
            var file = LicenceFile();
            var lic = NewLicence(file);
            // GetLicenseServers returns the one URL that Run wrote into the file beside the
            // domain's entry exe.
            Assert.Equal(new[] { (string)AppDomain.CurrentDomain.GetData("url") }, lic.GetLicenseServers());
            // A refusal comes back as false from Validate rather than as an exception, and no
            // licence file is written.
            Assert.False(lic.Validate());
            Assert.False(File.Exists(file));
            // Features: nothing was granted, so every lookup gives the empty answer.
            Assert.Equal("", lic.GetFeature("EXPORT"));
            Assert.False(lic.HasFeature("export"));
            Assert.False(lic.GetFeatureAsBool("export"));
            // GetFeatureAsLong returns the supplied default, here 7, for a feature that was never
            // granted.
            Assert.Equal(7L, lic.GetFeatureAsLong("export", 7L));
        });

        [Fact]
        public void RegisterSoftware_FailsWithTheServersText() => fx.Run(() =>
        {
            var file = LicenceFile();
            var lic = NewLicence(file);
            var validated = false;
            lic.OnValidLicense += (s, e) => validated = true;
            // A refusal here surfaces as a plain Exception whose message joins a fixed prefix with
            // the server's text naming the app and organisation number; OnValidLicense never fires
            // and no file is written.
            var ex = Assert.Throws<Exception>(() => lic.RegisterSoftware(false));
            Assert.StartsWith("Det gick inte att registrera produkten", ex.Message);
            Assert.Contains("Ingen licens finns för Profina på organisationsnummer 5560001234.", ex.Message);
            Assert.False(validated);
            Assert.False(File.Exists(file));
        });

        [Fact]
        public void Validate_WithNoServerReachable_ThrowsTheCodesError() => fx.Run(() =>
        {
            // The servers file names a free port with nothing listening, so the connection failure
            // comes out of Validate as an Exception with this prefix, unlike the false returned on
            // a refusal.
            var ex = Assert.Throws<Exception>(() => NewLicence(LicenceFile()).Validate());
            Assert.StartsWith("Det gick inte att kontrollera licensen p.g.a. följande fel", ex.Message);
        }, "http://127.0.0.1:" + LicenceServerFixture.FreePort() + "/licens/service/service.php");

        [Fact]
        public void GlobalsValidateLicense_IsRefused() => fx.Run(() =>
        {
            // ValidateLicense turns a refused licence into an Exception with this message, and
            // GetLicense gives the licence object it checks.
            Assert.Equal("Invalid license", Assert.Throws<Exception>(() => Globals.ValidateLicense()).Message);
            Assert.False(Globals.GetLicense().Validate()); // a refusal, not an error on the way
        });

        [Fact]
        public void Validate_WithoutAppName_Throws() => fx.Run(() =>
        {
            var lic = new BELNOLIOLicence(LicenceFile());
            lic.App.appname = string.Empty;
            // An empty application name makes Validate throw instead of returning false.
            Assert.Equal("Unnamed application", Assert.Throws<Exception>(() => lic.Validate()).Message);
        });

        [Fact]
        public void TraceExtension_WritesTheSoapMessagesOfATracedMethod()
        {
            // TraceExtension writes to fixed paths, so the test creates their folder first and
            // deletes it afterwards.
            var dir = Path.GetDirectoryName(TraceExtension.LogFile_Out);
            Directory.CreateDirectory(dir);
            try
            {
                // The server's answer deserialises to a null return element here.
                using (var client = new TracedLicensService(fx.Server.ServiceUrl))
                    Assert.Null(client.validateApplication(new TAuth { orgnr = "5560001234" }, new TApp { appname = "Profina" }, new TExtraInfo[0]));
                var sent = File.ReadAllText(TraceExtension.LogFile_Out);
                // The outgoing log holds the target URL and the serialised request body.
                Assert.Contains(fx.Server.ServiceUrl, sent);
                Assert.Contains("<appname>Profina</appname>", sent);
                var received = File.ReadAllText(TraceExtension.LogFile_In);
                // The incoming log carries a SOAP data header followed by the response element.
                Assert.Contains("--- SOAP Data ---", received);
                Assert.Contains("validateApplicationResponse", received);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The licence client's validateApplication with the trace attribute put on it, as TraceExtensionAttribute is meant to be used.</summary>
        [System.Web.Services.WebServiceBinding(Namespace = "net.belnolio.licens")]
        class TracedLicensService : SoapHttpClientProtocol
        {
            /// <summary>
            /// Posts to the URL given; the binding namespace and the action below must match what
            /// the licence service accepts.
            /// </summary>
            public TracedLicensService(string url) { Url = url; }

            /// <summary>
            /// These attributes reproduce the service's document-style call, and TraceExtension
            /// hooks the SOAP stream of this method alone.
            /// </summary>
            [SoapDocumentMethod("net.belnolio.licens#validateApplication", RequestNamespace = "net.belnolio.licens", ResponseNamespace = "net.belnolio.licens")]
            [return: XmlElement("return", IsNullable = true)]
            [TraceExtension]
            public TValidationResponse validateApplication(TAuth auth, TApp app, [XmlArrayItem("item")] TExtraInfo[] extras)
                => (TValidationResponse)Invoke("validateApplication", new object[] { auth, app, extras })[0];
        }
    }
}
