/*
 * Base for the local server fixtures. The constructor creates the user or points an existing one
 * at a fresh temp home, sets its password and picks a free loopback port. A derived fixture then
 * writes its config under Dir and calls Start, which waits until the port accepts connections.
 * PutRemote and NewLocalFolder give tests files in the user's "in" folder and private local
 * folders. Dispose stops the server, deletes the user and removes Dir.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Calsato.Tests.Part002_003
{
    /// <summary>
    /// A Debian server on 127.0.0.1 and a free port for a throwaway local user logging in by
    /// password; the user's home is a temp folder holding "in/".
    /// </summary>
    public abstract class LocalUserServer : IDisposable
    {
        /// <summary>
        /// Root folder for home, configs, logs and local folders; Dispose deletes all of it.
        /// </summary>
        public readonly string Dir;
        public readonly string Home;
        public readonly int Port;
        readonly string user;
        Process server;

        protected LocalUserServer(string user, string password, string name)
        {
            this.user = user;
            Dir = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
            Home = Path.Combine(Dir, "home");
            Directory.CreateDirectory(Path.Combine(Home, "in"));
            // id exits non-zero for an unknown user. useradd uses -M because the home folder
            // already exists; a known user just gets its home moved here.
            if (Run("id", user) != 0)
                Run("useradd", $"-M -d {Home} -s /bin/sh {user}");
            else
                Run("usermod", $"-d {Home} {user}");
            // chpasswd reads "user:password" from stdin, so the command goes through sh to use the
            // pipe.
            Run("sh", $"-c \"echo '{user}:{password}' | chpasswd\"");
            // The folders were made by the test process, so ownership moves to the user so it can
            // write into "in".
            Run("chown", $"-R {user} {Home}");

            // Port 0 lets the OS pick a free port; the listener is stopped so the server can bind
            // to it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
        }

        protected void Start(string file, string args)
        {
            server = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false });
            // Up to 50 tries 100 ms apart, about 5 seconds, returning on the first successful
            // connect.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); return; }
                }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception(file + " did not start");
        }

        public void PutRemote(params string[] names)
        {
            foreach (var name in names)
                File.WriteAllText(Path.Combine(Home, "in", name), "content of " + name);
            // New files belong to the test process, so ownership is handed to the user again.
            Run("chown", $"-R {user} {Home}");
        }

        public string NewLocalFolder()
        {
            string dir = Path.Combine(Dir, "local-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Both streams are read to the end before WaitForExit so the child cannot stall on a full
        /// pipe. The exit code is returned, not thrown.
        /// </summary>
        public static int Run(string file, string args)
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
            // Kill and folder errors are ignored so that userdel still runs.
            try { server.Kill(); server.WaitForExit(5000); } catch { }
            Run("userdel", user);
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
