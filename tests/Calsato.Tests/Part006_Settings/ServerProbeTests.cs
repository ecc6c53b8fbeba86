using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BELNOLIO.Networking;
using Calsato.Tests.Part002_003;
using Xunit;

namespace Calsato.Tests.Part006_Settings
{
    /// <summary>
    /// Two test hosts in network namespaces made here, joined by a veth pair, so the probe's
    /// broadcasts stay between them. Each side runs the program's classes in a process of its own
    /// (Mono's C# shell over Calsato.exe) started inside its namespace.
    /// </summary>
    public class ServerProbeTests : IDisposable
    {
        static readonly string[] Hosts = { "calsato-probe", "calsato-server" };
        static readonly string Program = typeof(ServerProbe).Assembly.Location;
        readonly string scripts = Path.Combine(Path.GetTempPath(), "calsato-probe-" + Guid.NewGuid().ToString("N"));

        public ServerProbeTests()
        {
            Directory.CreateDirectory(scripts);
            foreach (var ns in Hosts)
                LocalUserServer.Run("ip", $"netns add {ns}");
            LocalUserServer.Run("ip", $"link add cv0 netns {Hosts[0]} type veth peer name cv1 netns {Hosts[1]}");
            for (int i = 0; i < 2; i++)
            {
                LocalUserServer.Run("ip", $"-n {Hosts[i]} addr add 192.0.2.{i + 1}/24 dev cv{i}");
                LocalUserServer.Run("ip", $"-n {Hosts[i]} link set lo up");
                LocalUserServer.Run("ip", $"-n {Hosts[i]} link set cv{i} up");
                LocalUserServer.Run("ip", $"-n {Hosts[i]} route add default dev cv{i}");
            }
        }

        Process InHost(string ns, string code)
        {
            var script = Path.Combine(scripts, Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(script, "using BELNOLIO.Networking; using System.Threading;\n" + code);
            return Process.Start(new ProcessStartInfo("ip", $"netns exec {ns} csharp -r:{Program} {script}") { UseShellExecute = false, RedirectStandardOutput = true });
        }

        [Fact]
        public void Probe_FindsTheBroadcasterOfItsApp()
        {
            using (var server = InHost(Hosts[1],
                "var b = new ServerInfoBroadcaster(47123) { AppId = \"Calsato\" }; b.Init(); b.StartBroadcasting(); Thread.Sleep(20000);"))
            {
                // The probe listens for answers only after sending, so a quick answer can come too
                // early; like a user, the test probes again.
                string found = "";
                for (int attempt = 0; attempt < 5 && found == ""; attempt++)
                {
                    var probe = InHost(Hosts[0], "var p = new ServerProbe(47123) { AppId = \"Calsato\", ProbingTimeout = 1000 };"
                        + " p.StartProbing(); Thread.Sleep(1500); foreach (var s in p.Servers) System.Console.WriteLine(s);");
                    found = probe.StandardOutput.ReadToEnd().Trim();
                    probe.WaitForExit();
                }
                server.Kill();

                var answer = new ServerInfo(found.Split('\n').First());
                Assert.Equal("Calsato", answer.AppId);
                Assert.Equal(System.Net.Dns.GetHostName(), answer.Name);
            }
        }

        public void Dispose()
        {
            foreach (var ns in Hosts)
                LocalUserServer.Run("ip", $"netns del {ns}");
            Directory.Delete(scripts, true);
        }
    }
}
