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
            // The server host first probes as another client would, so its probes reach the
            // probe's listening socket, then broadcasts.
            using (var server = InHost(Hosts[1], "var q = new ServerProbe(47123) { AppId = \"Calsato\" };"
                + " for (int i = 0; i < 10; i++) { q.StartProbing(); Thread.Sleep(300); q.Stop(); }"
                + " var b = new ServerInfoBroadcaster(47123) { AppId = \"Calsato\" }; b.Init(); b.StartBroadcasting(); Thread.Sleep(20000);"))
            {
                // The probe listens for answers only after sending, so a quick answer can come too
                // early; like a user, the test probes again with the same probe, the first time
                // after a probe it stopped before its time-out.
                var probe = InHost(Hosts[0], "var p = new ServerProbe(47123) { AppId = \"Calsato\", ProbingTimeout = 500 }; int ended = 0, timedOut = 0;"
                    + " p.OnProbingEnded += (s, e) => ended++; p.OnTimedOut += (s, e) => timedOut++;"
                    + " p.StartProbing(); p.Stop(); Thread.Sleep(1000); System.Console.WriteLine(\"ended \" + ended + \" \" + timedOut);"
                    + " for (int i = 0; i < 20 && p.Servers.Length == 0; i++) { p.StartProbing(); Thread.Sleep(600); }"
                    + " foreach (var s in p.Servers) System.Console.WriteLine(s);");
                var lines = probe.StandardOutput.ReadToEnd().Trim().Split('\n');
                probe.WaitForExit();
                server.Kill();

                // The probe stopped before its time-out ended once and did not time out.
                Assert.Equal("ended 1 0", lines.First());
                var answer = new ServerInfo(lines.Last());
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
