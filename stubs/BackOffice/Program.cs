// Starts the back-office stand-in (BackOfficeServer.cs) until Enter or Ctrl+C.
// Usage: BackOffice.exe [prefix] [installers folder] [data folder] [orgnr=secret-guid ...]
using System;
using System.IO;
using System.Threading;

namespace BackOffice
{
    static class Program
    {
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8732/";
            if (!prefix.EndsWith("/")) prefix += "/";
            string installers = Path.GetFullPath(args.Length > 1 ? args[1] : "installers");
            string data = Path.GetFullPath(args.Length > 2 ? args[2] : "backoffice-data");
            using (var server = new BackOfficeServer(prefix, installers, data))
            {
                for (int i = 3; i < args.Length; i++)
                {
                    var pair = args[i].Split('=');
                    server.AddClient(pair[0], Guid.Parse(pair[1]));
                }
                server.Start();
                Console.WriteLine("Back-office stand-in at " + prefix + " (installers: " + installers + ", data: " + data + ")");
                if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
                Console.ReadLine();
            }
        }
    }
}
