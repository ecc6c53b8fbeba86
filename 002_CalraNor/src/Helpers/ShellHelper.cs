/*
 * Opens a file, folder or URL through the Windows shell, so the program registered for it handles
 * the item. ShellExec starts the item and returns at once. ExecuteDownloadedFile also sets "/Temp"
 * as the working directory and waits at most one millisecond before disposing the Process object.
 */
using System.Diagnostics;

namespace CalraNor.Helpers
{
    public static class ShellHelper
    {
        public static void ShellExec(string str)
        {
            if (str == null)
            {
                throw new System.ArgumentNullException("String must not be null");
            }
            using Process process = new Process
            {
                StartInfo = { FileName = str, UseShellExecute = true }
            };
            process.Start();
        }

        public static void ExecuteDownloadedFile(string docname)
        {
            using (Process process = new Process())
            {

                process.StartInfo = new ProcessStartInfo();
                process.StartInfo.WorkingDirectory = "/Temp";
                process.StartInfo.FileName = docname;
                process.StartInfo.UseShellExecute = true;
                process.Start();
                process.WaitForExit(1);
            }
        }
    }
}
