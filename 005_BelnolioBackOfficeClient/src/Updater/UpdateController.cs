/*
 * Drives the client update. SearchForUpdate fetches the latest version of an application, stores
 * its download URL and compares versions; FetchUpdate then saves that URL's file into a folder, so
 * it must run after a successful search on the same instance. GetWorkFolder prepares a
 * per-application folder under the system temp path, and UpdateClientVersionInBackOffice forwards
 * a version report to the back office.
 */
using Belnolio.BackOffice.Client.Updater.Client;
using Belnolio.BackOffice.Client.Updater.Helpers;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Belnolio.BackOffice.Shared.Models;

namespace Belnolio.BackOffice.Client.Updater
{
    public class UpdateController
    {
        private static UpdateController _instance;

        /// <summary>
        /// Set by SearchForUpdate and read by FetchUpdate.
        /// </summary>
        private string DownloadUri { get; set; }

        public string AppFolder { get; set; }

        public string AppDataFolder { get; set; }

        public string[] FoundFiles { get; set; }

        /// <summary>
        /// Created on first read and reused afterwards; the null check takes no lock.
        /// </summary>
        public static UpdateController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UpdateController();
                }
                return _instance;
            }
        }

        public UpdateController()
        {
            AppFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public async Task<bool> SearchForUpdate(LatestClientVersionRequest latestClientVersionRequest,
            string baseUrl = "https://external.example")
        {
            var currentVersion = latestClientVersionRequest.Version;
            var clientUpdaterHttpClient = new ClientUpdaterHttpClient();
            var latestClientVersionResponse = await clientUpdaterHttpClient.GetLatestClientVersion(latestClientVersionRequest.ApplicationName, baseUrl).ConfigureAwait(false);
            // A null reply means no update, while a failed HTTP status has already thrown in
            // GetLatestClientVersion.
            if (latestClientVersionResponse == null)
            {
                return false;
            }

            DownloadUri = latestClientVersionResponse.DownloadUrl;

            var regex = new System.Text.RegularExpressions.Regex("\\.");
            Shared.Models.Version currentOnlineVersion;
            if (!VersionHelper.TryParse(regex.Split(latestClientVersionResponse.Version), out currentOnlineVersion))
            {
                throw new Exception("Version number is invalid and could not be parsed");
            }

            // Major, then minor, then patch are compared, and true is returned only for a strictly
            // newer online version: current 3.1.4 against online 3.2.0 returns true at the minor
            // step, and equal versions reach the final false.
            if (currentVersion.Major > currentOnlineVersion.Major)
            {
                return false;
            }
            if (currentVersion.Major < currentOnlineVersion.Major)
            {
                return true;
            }
            if (currentVersion.Minor > currentOnlineVersion.Minor)
            {
                return false;
            }
            if (currentVersion.Minor < currentOnlineVersion.Minor)
            {
                return true;
            }
            if (currentVersion.Patch < currentOnlineVersion.Patch)
            {
                return true;
            }

            return false;
        }

        public async Task UpdateClientVersionInBackOffice(
            LatestClientVersionRequest latestClientVersionRequest,
            string organizationNumber,
            Guid secret,
            string baseUrl = "https://external.example")
        {
            var clientUpdaterHttpClient = new ClientUpdaterHttpClient();
            await clientUpdaterHttpClient.UpdateClientVersionInBackOffice(latestClientVersionRequest, organizationNumber,
                 secret, baseUrl).ConfigureAwait(false);
        }

        public async Task FetchUpdate(string tempfolder)
        {
            // The local name is the last segment of the download URL, so a URL ending in setup.exe
            // becomes tempfolder\setup.exe, recorded in FoundFiles before the download starts.
            var filename = Path.GetFileName(DownloadUri);
            filename = Path.Combine(tempfolder, filename);
            FoundFiles = new[] { filename };
            var localFilename = Path.GetFileName(DownloadUri);
            localFilename = Path.Combine(tempfolder, localFilename);

            try
            {
                var clientUpdaterHttpClient = new ClientUpdaterHttpClient();
                var stream = await clientUpdaterHttpClient.DownloadFile(DownloadUri).ConfigureAwait(false);
                if (stream == null)
                {
                    throw new Exception("Could not download the new versions executable");
                }
                using (var source = stream)
                using (var localStream = File.Create(localFilename))
                {
                    // File.Create overwrites an existing file of that name, and both streams are
                    // disposed once the copy ends.
                    await source.CopyToAsync(localStream);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public string GetWorkFolder(string appId, bool ensureEmpty)
        {
            var path = Path.GetTempPath();
            path = Path.Combine(path, appId);
            // With ensureEmpty the folder is deleted with its contents; a failed delete is
            // ignored, so leftover files may remain in the reused folder.
            if (ensureEmpty && Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                }
                catch (Exception)
                {
                }
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
