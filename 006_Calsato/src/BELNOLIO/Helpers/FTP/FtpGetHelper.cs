/*
 * Downloads files from an FTP directory described by Settings into a local folder. GetFiles lists
 * the remote directory filtered by the wildcard in Settings.Filter. It downloads each entry
 * through a temporary file and, when DeleteFile is set, removes the entry from the server
 * afterwards. Every request builds its URI through GetNiceHost and uses the same credentials,
 * passive mode and non-kept-alive connection. An error on one file is logged inside that file's
 * log category and the loop moves on to the next file, while an error while listing propagates to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using BELNOLIO.Logging;
using BELNOLIO.Utils;
using System.Text.RegularExpressions;

namespace BELNOLIO.Helpers.FTP
{
    public class FtpGetHelper
    {
        /// <summary>
        /// Each request reads Settings when it is built, so changes take effect on the next call.
        /// </summary>
        public FtpGetSettings Settings { get; set; }

        public FtpGetHelper()
        {
            this.Settings = new FtpGetSettings();
        }

        public void GetFiles(string destfolder)
        {
            LogController.Instance.NewMessage("Listar filer på FTP");
            // Hämta fil-namn
            List<string> files = GetFileList();
            LogController.Instance.NewMessage(string.Format("Listan innehöll {0} träffar.", files.Count));
            // Ladda ner filer
            foreach (string f in files)
            {
                // A listing entry can carry a path, e.g. "in/a.xml"; only "a.xml" is kept, and
                // later it is appended to the configured remote path.
                string justFilename = f;
                int p = f.LastIndexOf("/");
                if (-1 != p)
                {
                    justFilename = f.Substring(p + 1);
                }
                try
            	{
                    // Paired with CategoryClose in the finally block, so every file's category is
                    // closed even when the download throws.
                    LogController.Instance.CategoryOpen(justFilename);
                    GetFile(justFilename, destfolder);
                    // Radera fil
                    if (Settings.DeleteFile)
                    {
                        try
                        {
                            LogController.Instance.NewMessage("Tar bort fil från FTP");
                            // Deletion runs only after GetFile returned without throwing, so a
                            // file that failed to download stays on the server.
                            if (!DeleteFileFromFTP(justFilename))
                                LogController.Instance.ItemError("Misslyckades att ta bort fil från FTP:n " + justFilename);
                        }
                        catch (Exception ex)
                        {
                            LogController.Instance.ItemError("Misslyckades att ta bort fil från FTP:n" + justFilename + " " + ex.Message);
                        }
                    }
                }
				catch (Exception ex)
				{
                    LogController.Instance.ItemError("Misslyckades att hämta fil: " + justFilename + " " + ex.Message);
				}
            	finally
				{
                    LogController.Instance.CategoryClose(justFilename);
                }
            }
        }

        /// <summary>
        /// Reports failure through the return value instead of throwing; the caller logs a false
        /// result as an item error.
        /// </summary>
        private bool DeleteFileFromFTP(string filename)
        {
            try
            {
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(CreateFileURI(filename));
                ftpRequest.Credentials = new NetworkCredential(Settings.Username, Settings.Password);

                ftpRequest.Method = WebRequestMethods.Ftp.DeleteFile;
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = this.Settings.PassiveMode;
                ftpRequest.KeepAlive = false;

                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    LogController.Instance.NewMessage(string.Format("Response: {0}", response.StatusCode));
                }
            }
            catch (Exception ex)
            {
                LogController.Instance.NewMessage("Kunde inte ta bort fil: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Streams the download into temp.Filename and only afterwards replaces localname, so if
        /// the transfer throws, an existing local file keeps its old content.
        /// </summary>
        private string GetFile(string filename, string folder)
        {
            string localname = GetLocalFilename(filename, folder);
            // Skapa ftp-request
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(CreateFileURI(filename));
            ftpRequest.Credentials = new NetworkCredential(Settings.Username, Settings.Password);

            ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            ftpRequest.UseBinary = true;
            ftpRequest.UsePassive = this.Settings.PassiveMode;
            ftpRequest.KeepAlive = false;

            using (FileResource temp = new FileResource())
            {
                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                using (BinaryReader reader = new BinaryReader(responseStream))
                using (BinaryWriter writer = new BinaryWriter(new FileStream(temp.Filename, FileMode.OpenOrCreate, FileAccess.ReadWrite)))
                {
                    // Ladda ner och spara filen
                    byte[] buffer = new byte[4096];
                    int read;
                    // Loopa igenom resultatet och skriv till fil
                    while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        writer.Write(buffer, 0, read);
                    }
                }
                // Ta bort ev. gammal fil
                if (File.Exists(localname))
                    File.Delete(localname);
                // Vi har nu en temporär fil
                File.Move(temp.Filename, localname);
            }
            return localname;
        }

        private string CreateFileURI(string filename)
        {
            string hostname = GetNiceHost();

            // Sammanfoga
            StringBuilder sb = new StringBuilder(hostname);
            if (!hostname.EndsWith("/"))
                sb.Append("/");
            sb.Append(filename);
            return sb.ToString();
        }

        private static string GetLocalFilename(string filename, string folder)
        {
            // Only the name part of what the server lists, so the file stays in the folder.
            return folder + "\\" + Path.GetFileName(filename);
        }

        /// <summary>
        /// Only lists and logs the count, without downloading anything; errors are logged here and
        /// not thrown.
        /// </summary>
        public void Test()
        {
            try
            {
                LogController.Instance.NewMessage("Hämtar filer");
                List<string> files = GetFileList();
                LogController.Instance.NewMessage(string.Format("Hittade {0:d} filer", files.Count));
            }
            catch (Exception ex)
            {
                LogController.Instance.NewMessage("Ett fel uppstod: " + ex.Message);
            }
        }

        /// <summary>
        /// ListDirectory returns one name per line; each line is kept or dropped by the filter
        /// below.
        /// </summary>
        List<string> GetFileList()
        {
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(GetNiceHost());
            ftpRequest.Credentials = new NetworkCredential(Settings.Username, Settings.Password);

            ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
            ftpRequest.UsePassive = this.Settings.PassiveMode;
            ftpRequest.KeepAlive = false;

            // Listan som kommer att innehålla filnamn
            using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
            {
                List<string> result = new List<string>();

                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // Läs in filnamn
                    Regex regex = null;
                    // A blank or all-space filter means no regex, and every listed line is kept.
                    if (Settings.Filter.Trim() != string.Empty)
                        regex = new Regex("^" + Regex.Escape(Settings.Filter.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase); // Filter is a wildcard, e.g. *.xml

                    string fileName = reader.ReadLine();
                    while (fileName != null)
                    {
                        if (regex != null)
                        {
                            if (regex.Match(fileName).Success)
                            {
                                result.Add(fileName);
                            }
                        }
                        else
                        {
                            result.Add(fileName);
                        }
                        fileName = reader.ReadLine();
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Because the port is appended right after Hostname, Hostname must hold only a host, with
        /// or without the ftp: scheme, and no port or path of its own.
        /// </summary>
        private string GetNiceHost()
        {
            string hostname = string.Empty;

            // Låt användaren slippa mata in ftp:
            if (!Settings.Hostname.StartsWith("ftp:"))
                hostname = string.Format("ftp://{0:s}", Settings.Hostname);
            else
                hostname = Settings.Hostname;

            // Lägg till portnummer
            hostname = hostname + ":" + Settings.Port.ToString();

            // Se till att vi har ett '/'
            if (!hostname.EndsWith("/"))
                hostname += "/";

            // Lägg till sökvägen
            return hostname + this.Settings.Path;
        }
    }
}
