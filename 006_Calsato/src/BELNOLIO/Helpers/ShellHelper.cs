/*
 * Starts programs or documents through the operating-system shell. ShellExec returns as soon as
 * the process has started, and ExecuteDownloadedFile waits at most one millisecond.
 */
using System;
using System.Diagnostics;

namespace BELNOLIO.Helpers
{
    public static class ShellHelper
	{

		/// <summary>
		/// Executes a shell command synchronously.
		/// </summary>
		/// <param name="command">string command</param>	
		public static void ShellExec(string command)
		{
			if (command == null)
				throw new ArgumentNullException("String must not be null");

			using (Process proc = new Process())
			{
				proc.StartInfo.FileName = command;
				// With the shell in use, command may also be a document, which opens in the
				// program associated with its type.
				proc.StartInfo.UseShellExecute = true;
				proc.Start();
			}
		}

        public static void ExecuteDownloadedFile(string docname)
        {
            using (Process p = new Process())
            {
                p.StartInfo = new ProcessStartInfo();
                // "/Temp" has no drive letter, so it resolves against the root of the current
                // drive.
                p.StartInfo.WorkingDirectory = "/Temp";
                p.StartInfo.FileName = docname;
                p.StartInfo.UseShellExecute = true;
                p.Start();
                p.WaitForExit(1);
            }
        }
	}
}
