/*
 * Sends files to an FTP server and manages the remote directory through FtpWebRequest, with one
 * request per call. Every request targets a URI built by CreateFileURI from GetNiceHost, so all
 * files land in the directory named by Settings.Path, and Settings must be assigned first.
 * CheckPath and CreatePath let a caller test for that directory and make it before uploading with
 * PutFile, and RenameFile can rename a file afterwards. Upload and rename log a failure and return
 * false, while Test only writes progress messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Authentication;
using System.Text;
using BELNOLIO.Logging;

namespace BELNOLIO.Helpers.FTP
{
    public class FtpPutHelper
    {
        /// <summary>
        /// Read on every call; a null value or an empty Hostname makes URI building fail.
        /// </summary>
        public FtpPutSettings Settings { get; set; }


        /// <summary>
        /// Both arguments are reduced to bare file names, so the rename happens inside the
        /// Settings.Path directory; any exception, including a missing hostname, is logged and
        /// gives false.
        /// </summary>
        public bool RenameFile(string sourcefile, string destfilename)
        {
            try
            {
                // filnamn
                string filekey = Path.GetFileName(sourcefile);
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(this.CreateFileURI(filekey));
                request.Credentials = new NetworkCredential(this.Settings.Username, this.Settings.Password);
                request.Method = WebRequestMethods.Ftp.Rename;
                request.RenameTo = Path.GetFileName(destfilename);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    // {1:d} prints the status code enum as its number, for example "(250) ...".
                    LogController.Log.Debug(string.Format("Response status: ({1:d}) {0:s}",
                        response.StatusDescription, response.StatusCode));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogController.Instance.FileError("Failed to rename item: " + ex.Message);
                return false;
            }
        }


        public bool CheckPath()
        {
            // Created outside the try, so a missing hostname throws to the caller instead of being
            // caught.
            FtpWebRequest request = (FtpWebRequest) WebRequest.Create(this.CreateFileURI(string.Empty));
            request.Credentials = new NetworkCredential(this.Settings.Username, this.Settings.Password);
            // Asking for the working directory of the Settings.Path URI succeeds only if the
            // server can enter that directory.
            request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
            try
            {
                using (FtpWebResponse response = (FtpWebResponse) request.GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                FtpWebResponse response = (FtpWebResponse) ex.Response;
                // Only a "file unavailable" answer (550) returns false; any other error, with or
                // without an answer (no connection, failed login), reaches the caller.
                if (response != null && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    return false;
                throw;
            }
            return true;
        }

        public bool CreatePath()
        {
            // The URI ends in "/" after Settings.Path, so MakeDirectory creates that directory
            // itself.
            FtpWebRequest request = (FtpWebRequest) WebRequest.Create(this.CreateFileURI(string.Empty));
            request.Credentials = new NetworkCredential(this.Settings.Username, this.Settings.Password);
            request.Method = WebRequestMethods.Ftp.MakeDirectory;
            try
            {
                using (FtpWebResponse response = (FtpWebResponse) request.GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                FtpWebResponse response = (FtpWebResponse) ex.Response;
                // Any WebException, including one for a directory that already exists, is logged
                // at debug level and reported as false; exceptions of other types propagate.
                LogController.Instance.AddEventDebug("FTP.CreatePath", ex.Message);
                return false;
            }
            return true;
        }

        private static void SetMethodRequiresCWD()
        {
            Type type = typeof(FtpWebRequest).GetField("m_MethodInfo", BindingFlags.Instance | BindingFlags.NonPublic)
                .FieldType;
            Array values = (Array) type.GetField("KnownMethodInfo", BindingFlags.Static | BindingFlags.NonPublic)
                .GetValue(null);
            FieldInfo fieldInfo = type.GetField("Flags", BindingFlags.Instance | BindingFlags.NonPublic);
            int requiresCwdFlag = 256;
            foreach (object obj in values)
            {
                int flags = (int) fieldInfo.GetValue(obj);
                int newFlags = flags | requiresCwdFlag;
                fieldInfo.SetValue(obj, newFlags);
            }
        }

        /// <summary>Sänder fil till FTP.</summary>
        /// <param name="filename">Filnamn på fil som ska sändas. (I dagsläget krävs fullständigt filnamn.)</param>
        /// <returns>True om allt gick bra.</returns>
        public bool PutFile(string filename)
        {
            try
            {
                // Only the name part goes to the server; the local file is still opened by its
                // full path.
                string filekey = Path.GetFileName(filename);
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(this.CreateFileURI(filekey));
                request.Credentials = new NetworkCredential(this.Settings.Username, this.Settings.Password);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                // Passive mode is taken from settings only here; the other requests keep the
                // FtpWebRequest default.
                request.UsePassive = this.Settings.PassiveMode;
                // Binary transfer keeps the bytes unchanged, and ContentLength below tells the
                // server the exact size.
                request.UseBinary = true;
                FileInfo fileInfo = new FileInfo(filename);
                request.ContentLength = fileInfo.Length;
                request.KeepAlive = true;
                // A null proxy makes the request connect directly instead of through the system
                // default proxy.
                request.Proxy = null;
                        using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(filename)))
                        {
                            try
                            {
                                using (BinaryWriter bw = new BinaryWriter(request.GetRequestStream()))
                                {
                                    try
                                    {
                                        // The loop copies until Read returns 0; the last chunk may
                                        // be shorter, so only the bytes actually read are written.
                                        byte[] buffer = new byte[8096];
                                        int read;
                                        while ((read = binaryReader.Read(buffer, 0, buffer.Length)) > 0)
                                            bw.Write(buffer, 0, read);
                                    }
                                    finally
                                    {
                                        bw.Close();
                                    }
                                }
                            }
                            finally
                            {
                                binaryReader.Close();
                            }
                        }
                // The answer is asked for only after the file is written: GetResponse ends the upload.
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }
                return true;
            }
            catch (Exception ex)
            {
                // The full exception with its stack goes to the debug log, while FileError gets
                // only the message.
                LogController.Log.Debug(ex.Message, ex);
                LogController.Instance.FileError("Failed to put item: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reports each stage as a user message; a failure is logged as a message and never thrown
        /// or returned.
        /// </summary>
        public void Test()
        {
            try
            {
                LogController.Instance.NewMessage("Ansluter FTP");
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(this.CreateFileURI(string.Empty));
                request.Credentials = new NetworkCredential(this.Settings.Username, this.Settings.Password);
                request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    try
                    {
                        // WelcomeMessage is the banner the server sent at login.
                        LogController.Instance.NewMessage("Ansluten: " + response.WelcomeMessage);
                    }
                    finally
                    {
                        response.Close();
                    }
                }
                LogController.Instance.NewMessage("Anslutning OK");
            }
            catch (Exception ex)
            {
                LogController.Instance.NewMessage("Ett fel uppstod: " + ex.Message);
            }
        }

        private static string GetLocalFilename(string filename, string folder)
        {
            return folder + "\\" + filename;
        }

        /// <summary>Skapar en URI från inställt hostnamn och filnamnet.</summary>
        /// <param name="filename">Filnamnet som skickas med.</param>
        /// <returns>En sträng med hela URI:en.</returns>
        private string CreateFileURI(string filename)
        {
            string fileuri = this.GetNiceHost();
            StringBuilder uri = new StringBuilder(fileuri);
            if (!fileuri.EndsWith("/"))
                uri.Append("/");
            uri.Append(filename);
            return uri.ToString();
        }

        private string CreateRemotePath(string filename)
        {
            return this.Settings.Path + "/" + filename;
        }

        private string GetNiceHost()
        {
            string fileuri = string.Empty;
            // Thrown as a plain Exception, which RenameFile, PutFile and Test catch but CheckPath
            // and CreatePath pass on.
            if (string.IsNullOrEmpty(this.Settings.Hostname))
                throw new Exception("Inga inställningar har gjorts för FTP");
            // A hostname already starting with "ftp:" is kept as given; otherwise the scheme is
            // prefixed.
            if (!this.Settings.Hostname.StartsWith("ftp:"))
                fileuri = string.Format("ftp://{0:s}", this.Settings.Hostname);
            else
                fileuri = this.Settings.Hostname;
            // The port is always appended, even when it is the FTP default.
            fileuri = fileuri + ":" + this.Settings.Port.ToString();
            if (!fileuri.EndsWith("/"))
                fileuri += "/";
            return fileuri + this.Settings.Path;
        }
    }
}
