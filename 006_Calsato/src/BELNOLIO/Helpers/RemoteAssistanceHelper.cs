/*
 * Fetches the remote-assistance client executable from a fixed address and starts it.
 * LaunchRemoteAssistanceApp downloads into the user's temp folder through Download and then runs
 * the saved file through a Process. Both methods log their error and throw again, so the caller
 * sees each failure.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using BELNOLIO.Logging;


namespace BELNOLIO.Helpers
{
    public class RemoteAssistanceHelper
    {
        public const string RACLIENTURL = "https://www.vendor.example/files/TeamViewerQS_sv.exe";

        /// <summary>
        /// Download TeamViewer and returns
        ///  full path to setup file
        /// </summary>
        /// <param name="workDir">Folder to download to</param>
        /// <returns>full path to setup file</returns>
        public static string Download(string workDir)
        {
            try
            {
                string localpath = workDir;
                // The local name is the last segment of the address, so each download overwrites
                // the same file in workDir.
                string filename = System.IO.Path.GetFileName(RemoteAssistanceHelper.RACLIENTURL);
                localpath = System.IO.Path.Combine(localpath, filename);
                using (WebClient client = new WebClient())
                    client.DownloadFile(new Uri(RemoteAssistanceHelper.RACLIENTURL), localpath);
                return localpath;
            }
            catch (Exception ex)
            {
                string msg = string.Format("TeamViewerController.Download(): {0}", ex.Message);
                LogController.Instance.ItemError(msg);
                // The new exception carries only the message text; the original exception type and
                // stack are not kept.
                throw (new Exception(msg));
            }
        }

        public static void LaunchRemoteAssistanceApp()
        {
            try
            {
                string filename = Download(Path.GetTempPath());
                //there is no parameter to control status of it.
                using (Process p = new Process())
                {
                    p.StartInfo = new ProcessStartInfo(filename);
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    p.Start();
                    //Logging
                    LogController.Instance.ItemDebug("Executed TeamViewer Client");
                }
            }
            catch (Exception ex)
            {
                LogController.Instance.ItemError(string.Format("LaunchRemoteAssistanceApp(): {0}", ex.Message));
                // A failure inside Download has already been logged there, so it is logged a
                // second time here before throw passes it on with its stack.
                throw;
            }
        }
    }
}
