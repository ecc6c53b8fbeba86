/*
 * Resolves the AdkNet4Wrapper assembly for the application domain by probing a list of folders,
 * and records each assembly the domain loads. Init must run first. It stores the three candidate
 * folders, creates the cache and hooks the AssemblyLoad and AssemblyResolve events. The load
 * handler fills the cache, keyed by full name. When the runtime cannot find an assembly, the
 * resolve handler returns a cached one whose full name matches the request exactly. Failing that,
 * it probes the folders in order, but only for the wrapper DLL.
 */
using BELNOLIO.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CalraNor.Helpers
{
    public static class AssemblyLocator
    {
        /// <summary>
        /// Filled by CurrentDomain_AssemblyLoad and read by CurrentDomain_AssemblyResolve; each
        /// Init call replaces it with a new, empty dictionary.
        /// </summary>
        static ConcurrentDictionary<string, Assembly> assemblies;
        private static string _adkDllPath;
        private static string _programPath;
        private static string _vismaInstallationPath;

        public static void Init(string adkDllPath, string programPath, string vismaInstallationPath)
        {
            assemblies = new ConcurrentDictionary<string, Assembly>();
            _adkDllPath = adkDllPath;
            _programPath = programPath;
            _vismaInstallationPath = vismaInstallationPath;
            // Each Init call adds the handlers again, so after two calls every load and resolve
            // event runs them twice.
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assm;
            // The lookup uses args.Name as given, so it only hits when that string equals the
            // FullName of an assembly loaded since Init.
            if (!assemblies.TryGetValue(args.Name, out assm))
            {
                // Any other unresolved name falls through to return assm, which is null after a
                // failed TryGetValue, leaving the request to other resolvers.
                if (args.Name.Contains("AdkNet4Wrapper,"))
                {
                    return TryLoadAdminDLL("AdkNet4Wrapper.dll");
                }
            }
            return assm;
        }

        private static Assembly TryLoadAdminDLL(string dllfile)
        {
            try
            {
                // Order sets priority: the ADK folder, then the program folder, then the
                // installation folder; the first one holding the file wins, and null or empty
                // entries are skipped.
                string[] locations = new string[] { _adkDllPath, _programPath, _vismaInstallationPath };
                foreach (var folder in locations)
                {
                    if (string.IsNullOrEmpty(folder))
                        continue;
                    var location = Path.Combine(folder, dllfile);
                    if (File.Exists(location))
                    {
                        LogController.Log.Debug(location);
                        // Loads by the assembly name read from the file rather than by path; an
                        // exception here or in GetAssemblyName ends the whole search and the
                        // method returns null.
                        return Assembly.Load(AssemblyName.GetAssemblyName(location));
                    }
                }
            }
            catch (Exception)
            {
                // nothing -- let other assembly resolvers do their thing.
            }
            return null;
        }

        private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            Assembly assm = args.LoadedAssembly;
            assemblies[assm.FullName] = assm;
        }
    }
}
