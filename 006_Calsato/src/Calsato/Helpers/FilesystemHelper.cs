using System.IO;

namespace Calsato.Helpers
{
    /// <summary>
    /// The folders the program works in: a profile's own folder under the data folder, and the
    /// import folders under the work folder set by SetWorkFolder.
    /// </summary>
    public static class FilesystemHelper
    {
        public enum ImportWorkFolders
        {
            /// <summary>Fetched files not yet imported.</summary>
            Obehandlade,
            /// <summary>Files already imported.</summary>
            Behandlade
        }

        private static string workfolder;

        public static void SetWorkFolder(string folder)
        {
            workfolder = folder;
        }

        /// <summary>
        /// The work folder's subfolder of that name, e.g. {work}\Obehandlade, created when missing.
        /// </summary>
        public static string GetImportFolder(ImportWorkFolders folder)
        {
            var path = Path.Combine(workfolder, folder.ToString());
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// {data folder}\{profile name}.
        /// </summary>
        public static string GetProfileFolder(string name)
        {
            return Path.Combine(Globals.GetProfileFolder(), name);
        }
    }
}
