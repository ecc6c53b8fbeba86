/*
 * Builds the path of the current user's log file from the local application data folder and the
 * program's name.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace BELNOLIO.Utils
{
    public static class EnvironmentHelper
    {
        /// <summary>
        /// The user's log file of this program, e.g.
        /// %LOCALAPPDATA%\Calsato\Logs\Calsato.log for Calsato.exe.
        /// </summary>
        public static string GetDefaultLogFilename()
        {
            string name = Process.GetCurrentProcess().ProcessName;
            // The entry assembly's name is preferred; GetEntryAssembly returns null when the
            // process was started from unmanaged code, and then the process name stays.
            var entry = System.Reflection.Assembly.GetEntryAssembly();
            if (entry != null)
                name = entry.GetName().Name;
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name, "Logs", name + ".log");
        }
    }
}
