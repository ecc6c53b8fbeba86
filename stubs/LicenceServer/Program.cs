// Starts the licence server stand-in (LicenceServer.cs) until Enter or Ctrl+C.
// Usage: LicenceServer.exe [prefix]  (--help prints the usage and returns)
using System;
using System.Threading;

namespace LicenceServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 0 && (args[0] == "--help" || args[0] == "-h"))
            {
                Console.WriteLine("Usage: LicenceServer.exe [prefix, default http://127.0.0.1:8731/]");
                return;
            }
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8731/";
            if (!prefix.EndsWith("/")) prefix += "/";
            using (var server = new LicenceServer(prefix))
            {
                server.Start();
                Console.WriteLine("Licence server stand-in (always refuses) at " + server.ServiceUrl);
                Console.WriteLine("Put that address in licenseservers.txt beside Calsato.exe.");
                if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
                Console.ReadLine();
            }
        }
    }
}
