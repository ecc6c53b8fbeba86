/*
 * Downloads files from a remote server into local folders, uploads single local files to it, and
 * checks that a connection can be opened, all through WinSCP sessions. GetFiles and TestConnection
 * build their session options from Settings in the same way: plain FTP gets active or passive
 * mode, and any other protocol gets the host key fingerprint. SendFile does the same but also
 * supplies a private key path. Settings must be assigned before any call. Each call opens and
 * disposes its own session, so nothing carries over between calls except the static logger.
 * Failures go to both LogController and log4net.
 */
using BELNOLIO.Logging;
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using WinSCP;
using log4net;

namespace RenraRa.UserControls.SFTP
{
    public class SFTPHelper
    {
        /// <summary>
        /// One log4net logger per class, named after the declaring type and shared by every
        /// instance.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Download target only for the non-list mode of GetFiles; list mode writes to
        /// Settings.LocalDestFolder instead.
        /// </summary>
        public string LocalStorageFolder { get; set; }

        /// <summary>
        /// Connection, folder, mask and transfer options read by every operation; it is not checked
        /// for null, so a missing value fails inside the connect try and surfaces as a connection
        /// failure.
        /// </summary>
        public FtpConfig Settings { get; set; }

        /// <summary>
        /// Connection errors are wrapped and thrown before any logging here, while errors after
        /// connecting are logged and rethrown. Individual file failures are only logged, and the
        /// method then returns normally.
        /// </summary>
        public void GetFiles()
        {
            LogController.Instance.ItemInfo($"Hämtar filer");

            using (Session session = new Session())
            {
                // Connect
                try
                {
                    SessionOptions sessionOptions = new SessionOptions
                    {
                        Protocol = Settings.Protocol,
                        HostName = Settings.Hostname,
                        UserName = Settings.Username,
                        Password = Settings.Password,
                        PortNumber = Settings.Port
                    };

                    // Only plain FTP uses the passive/active switch; every other protocol relies
                    // on the host key fingerprint instead.
                    if (sessionOptions.Protocol == Protocol.Ftp)
                    {
                        if (Settings.PassiveMode)
                        {
                            sessionOptions.FtpMode = FtpMode.Passive;
                        }
                        else
                        {
                            sessionOptions.FtpMode = FtpMode.Active;
                        }
                    }
                    else
                    {
                        sessionOptions.SshHostKeyFingerprint = Settings.ServerFingerPrint;
                    }

                    // Opening is inside the same try as building the options, so an option error
                    // and a refused connection both come out as the same wrapped exception.
                    session.Open(sessionOptions);
                }
                catch (Exception ex)
                {
                    throw new Exception($"Misslyckades att ansluta", ex);
                }

                try
                {
                    // Two modes: a single wildcard transfer of the folder, or a listing filtered
                    // by a regular expression and fetched file by file.
                    string searchFolder = Settings.Folder;
                    if (!Settings.UseList)
                    {
                        if (!string.IsNullOrWhiteSpace(Settings.FileMask))
                        {
                            searchFolder = $"{Settings.Folder}/{Settings.FileMask}";
                        }

                        // The trailing backslash makes the local path a target directory, so files
                        // keep their remote names. A null RemoveFiles counts as false, which keeps
                        // the remote copies.
                        TransferOperationResult transferResult = session.GetFiles(searchFolder, LocalStorageFolder + @"\", Settings.RemoveFiles.GetValueOrDefault(false), null);

                        if (!transferResult.IsSuccess)
                        {
                            // Only the first failure is reported: with its inner exception's
                            // message when it carries one, otherwise with its own message.
                            if (transferResult.Failures.Count() > 0)
                            {
                                if (transferResult.Failures.First().InnerException != null)
                                {
                                    LogController.Instance.ItemError($"Misslyckades att hämta fil: {transferResult.Failures.First().InnerException.Message}");
                                    logger.Error($"{transferResult.Failures.First().InnerException.Message}");
                                }
                                else
                                {
                                    LogController.Instance.ItemError($"Misslyckades att hämta fil: {transferResult.Failures.First().Message}");
                                    logger.Error($"{transferResult.Failures.First().Message}");
                                }
                            }
                        }
                    }
                    else
                    {
                        // In list mode FileMask is a regular expression, not a wildcard.
                        RemoteDirectoryInfo remoteDirectory = session.ListDirectory(Settings.Folder);

                        Regex filemask = null;
                        if (!string.IsNullOrWhiteSpace(Settings.FileMask))
                        {
                            // "*.*" is treated like an empty mask, so no filter is set and every
                            // file passes.
                            if (Settings.FileMask != "*.*")
                            {
                                filemask = new Regex(Settings.FileMask);
                            }
                        }

                        // An empty listing returns early; disposing the session still closes the
                        // connection.
                        if (remoteDirectory.Files.Count() == 0)
                        {
                            LogController.Instance.ItemInfo($"Inga filer att hämta.");
                            return;
                        }
                        
                        // The logged count covers every entry in the listing, directories and
                        // later mask-rejected files included, because filtering happens inside the
                        // loop.
                        LogController.Instance.ItemInfo($"Hämtar {remoteDirectory.Files.Count()} filer");
                        for (int i = 0; i < remoteDirectory.Files.Count(); i++)
                        {
                            RemoteFileInfo fileInfo = remoteDirectory.Files[i];
                            if (!fileInfo.IsDirectory)
                            {
                                string filenameToFetch = fileInfo.FullName;
                                if (filemask != null)
                                {
                                    // A match anywhere in the name is enough, e.g. mask "xml"
                                    // accepts both "a.xml" and "xml_old.txt".
                                    if (filemask.Matches(fileInfo.Name).Count == 0)
                                    {
                                        // No match => Next file in loop 
                                        continue;
                                    }
                                }

                                // Each file gets its own transfer, so one failed file is logged
                                // and the loop moves on to the next.
                                TransferOperationResult transferResult = session.GetFiles(filenameToFetch, Settings.LocalDestFolder, Settings.RemoveFiles.GetValueOrDefault(false), null);

                                if (transferResult.Failures.Count() > 0)
                                {
                                    LogController.Instance.ItemError($"Misslyckades att hämta fil: {transferResult.Failures.First().Message}");
                                    logger.Error($"{transferResult.Failures.First().Message}");
                                    Console.WriteLine(transferResult.Failures.First().Message);
                                    if (transferResult.Failures.First().InnerException != null)
                                    {
                                        Console.WriteLine(transferResult.Failures.First().InnerException.Message);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Connection failures never reach this catch; only listing or transfer
                    // exceptions are logged here before being rethrown unchanged.
                    LogController.Instance.ItemError($"Misslyckades hämta filer");
                    Console.WriteLine("Error transfering : " + ex.Message);
                    logger.Error($"Misslyckades hämta filer", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Uploads one local file under its own name into Settings.Folder. It throws on any
        /// failure, including connection failure, after logging it once in the outer catch.
        /// </summary>
        public void SendFile(string filename)
        {
            try
            {
                #region Session

                SessionOptions sessionOptions = new SessionOptions
                {
                    Protocol = Settings.Protocol,
                    HostName = Settings.Hostname,
                    UserName = Settings.Username,
                    Password = Settings.Password,
                    PortNumber = Settings.Port
                };

                if (sessionOptions.Protocol == Protocol.Ftp)
                {
                    if (Settings.PassiveMode)
                    {
                        sessionOptions.FtpMode = FtpMode.Passive;
                    }
                    else
                    {
                        sessionOptions.FtpMode = FtpMode.Active;
                    }
                }
                else
                {
                    // Uploads over SSH also pass a private key path, unlike the other two
                    // operations.
                    sessionOptions.SshPrivateKeyPath = Settings.PrivateKeyPath;
                    sessionOptions.SshHostKeyFingerprint = Settings.ServerFingerPrint;
                }

                #endregion

                using (Session session = new Session())
                {
                    // Connect
                    try
                    {
                        session.Open(sessionOptions);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Connection failed", ex);
                    }

                    try
                    {
                        // Relies on filename being a local path whose last segment becomes the
                        // remote name.
                        string remoteSend = GetRemoteFilename(Settings, filename);

                        TransferOptions transferOptions = new TransferOptions();

                        // The false argument keeps the local file after upload.
                        TransferOperationResult transferResult = session.PutFiles(filename, remoteSend, false, transferOptions);

                        // When the first failure has an inner exception, only that inner message
                        // is thrown; otherwise a generic transfer-failed message is thrown.
                        if (!transferResult.IsSuccess)
                        {
                            if (transferResult.Failures.Count() > 0)
                            {
                                if (transferResult.Failures.First().InnerException != null)
                                {
                                    throw new Exception(transferResult.Failures.First().InnerException.Message);
                                }
                            }

                            // Something went wrong
                            throw new Exception("Misslyckades med överföring av fil");
                        }

                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error($"Misslyckades att överföra fil", ex);
             
                throw;
            }
        }

        /// <summary>
        /// Builds the remote target by joining the folder and the local file name with "/", e.g.
        /// "C:\out\a.txt" with Folder "/in" gives "/in/a.txt". A null, empty or blank folder gives
        /// just "a.txt".
        /// </summary>
        private static string GetRemoteFilename(FtpConfig config, string localFile)
        {
            string result;
            string filename = Path.GetFileName(localFile);
            if (string.IsNullOrWhiteSpace(config.Folder))
            {
                result = filename;
            }
            else
            {
                result = config.Folder + "/" + filename;
            }

            return result;
        }

        /// <summary>
        /// Reports the result through LogController. On failure it logs the message and throws a
        /// new exception with the same message, wrapping the original.
        /// </summary>
        public void Test()
        {
            try
            {
                TestConnection();
                LogController.Instance.NewMessage("Anslutningen lyckades");
            }
            catch (Exception e)
            {
                LogController.Instance.ItemError("Ett fel uppstod: " + e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Only opens and then disposes a session; no files are listed or transferred, so it proves
        /// login and host key but not folder access.
        /// </summary>
        private void TestConnection()
        {
            LogController.Instance.ItemInfo($"Testar anslutning");

            using (Session session = new Session())
            {
                // Connect
                try
                {
                    SessionOptions sessionOptions = new SessionOptions
                    {
                        Protocol = Settings.Protocol,
                        HostName = Settings.Hostname,
                        UserName = Settings.Username,
                        Password = Settings.Password,
                        PortNumber = Settings.Port
                    };

                    if (sessionOptions.Protocol == Protocol.Ftp)
                    {
                        if (Settings.PassiveMode)
                        {
                            sessionOptions.FtpMode = FtpMode.Passive;
                        }
                        else
                        {
                            sessionOptions.FtpMode = FtpMode.Active;
                        }
                    }
                    else
                    {
                        sessionOptions.SshHostKeyFingerprint = Settings.ServerFingerPrint;
                    }

                    session.Open(sessionOptions);
                }
                catch (Exception ex)
                {
                    throw new Exception($"Misslyckades att ansluta", ex);
                }
            }
        }
    }
}
