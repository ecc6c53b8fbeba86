/*
 * Launches the installer at the given path in a normal window and returns without waiting;
 * disposing the Process does not stop the started program.
 */
using System.Diagnostics;

namespace Belnolio.BackOffice.Client.Updater.Helpers
{
    public class InstallerHelper
    {
        public void InstallNewVersion(string path)
        {
            using (Process process = new Process())
            {
                process.StartInfo = new ProcessStartInfo(path)
                {
                    WindowStyle = ProcessWindowStyle.Normal
                };
                process.Start();
            }
        }
    }
}
