using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using BELNOLIO.Networking;
using Xunit;

namespace Calsato.Tests.Part006_Settings
{
    /// <summary>
    /// Two test hosts in network namespaces made here, joined by a veth pair: the probe's broadcasts
    /// stay between them. Each side's sockets are made on a thread that has entered its namespace.
    /// </summary>
    public class ServerProbeTests : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int setns(int fd, int nstype);
        const int CLONE_NEWNET = 0x40000000;
        static readonly string[] Hosts = { "calsato-probe", "calsato-server" };

        public ServerProbeTests()
        {
            foreach (var ns in Hosts)
                Ip($"netns add {ns}");
            Ip($"link add cv0 netns {Hosts[0]} type veth peer name cv1 netns {Hosts[1]}");
            for (int i = 0; i < 2; i++)
            {
                Ip($"-n {Hosts[i]} addr add 192.0.2.{i + 1}/24 dev cv{i}");
                Ip($"-n {Hosts[i]} link set lo up");
                Ip($"-n {Hosts[i]} link set cv{i} up");
                Ip($"-n {Hosts[i]} route add default dev cv{i}");
            }
        }

        static void Ip(string args)
        {
            using (var p = Process.Start(new ProcessStartInfo("ip", args) { UseShellExecute = false }))
                p.WaitForExit();
        }

        static void InHost(string ns, Action action)
        {
            Exception error = null;
            var t = new Thread(() =>
            {
                try
                {
                    if (setns(open("/var/run/netns/" + ns, 0), CLONE_NEWNET) != 0)
                        throw new Exception("setns failed: " + Marshal.GetLastWin32Error());
                    action();
                }
                catch (Exception ex) { error = ex; }
            });
            t.Start();
            t.Join();
            if (error != null)
                throw error;
        }

        [Fact]
        public void Probe_FindsTheBroadcasterOfItsApp()
        {
            const int port = 47123;
            ServerInfoBroadcaster server = null;
            InHost(Hosts[1], () =>
            {
                server = new ServerInfoBroadcaster(port) { AppId = "Calsato" };
                server.Init();
                server.StartBroadcasting();
            });
            // The broadcaster is left running: its Stop races the receive callback it ends.

            // The probe listens for answers only after sending, so a quick answer can come too
            // early; like a user, the test probes again (a stopped probe stays cancelled).
            ServerProbe probe = null;
            bool found = false;
            for (int attempt = 0; attempt < 5 && !found; attempt++)
            {
                var responded = new ManualResetEvent(false);
                InHost(Hosts[0], () =>
                {
                    probe = new ServerProbe(port) { AppId = "Calsato", ProbingTimeout = 5000 };
                    probe.OnServerResponded += (s, info) => responded.Set();
                    probe.StartProbing();
                });
                found = responded.WaitOne(1000);
                probe.Stop();
            }
            Assert.True(found);

            var answer = probe.Servers.First();
            Assert.Equal("Calsato", answer.AppId);
            Assert.Equal(Dns.GetHostName(), answer.Name);
        }

        public void Dispose()
        {
            foreach (var ns in Hosts)
                Ip($"netns del {ns}");
        }
    }
}
