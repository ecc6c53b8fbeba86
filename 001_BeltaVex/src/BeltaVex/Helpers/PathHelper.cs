/*
 * Checks Windows paths: whether a path's drive is a network drive and whether the path is already
 * UNC. It also turns a network drive path into its UNC provider path through WMI.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;

namespace BeltaVex.Helpers
{
    public class PathHelper
    {
        /// <summary>
        /// The path root is upper-cased and compared with each drive's name, e.g. "s:\data" gives
        /// "S:\" and matches drive "S:\"; only a network drive gives true. An unknown root or any
        /// exception, including one from a null path, returns false.
        /// </summary>
        public static bool GetIsMappedDrive(string companypath)
        {
            try
            {
                var drives = DriveInfo.GetDrives();
                var upperroot = Path.GetPathRoot(companypath).ToUpper();
                var founddrive = drives.FirstOrDefault(w => (w.Name ?? string.Empty).ToUpper() == upperroot);
                if (founddrive == null) { 
                    return false;
                }
                if (founddrive.DriveType == DriveType.Network) { 
                    return true;
                }
            }
            catch { }
            return false;        
        }        

        public static bool IsUNC(string path)
        {
            // A null path counts as empty and is not UNC.
            return (path ?? string.Empty).StartsWith(@"\\");
        }
        /// <summary>
        /// A path already starting with two backslashes is returned unchanged; path must not be
        /// null.
        /// </summary>
        public static string GetUNCPath(string path)
        {
            if (path.StartsWith(@"\\"))
            {
                return path;
            }
            try
            {
                using (ManagementObject mo = new ManagementObject())
                {
                    // The whole path text is used as the Win32_LogicalDisk key. A network drive
                    // returns its ProviderName and any other drive type returns the path
                    // unchanged. Any failure, such as a path that is not a logical disk, is
                    // rethrown as a new exception whose message names the path and includes the
                    // original message.
                    mo.Path = new ManagementPath(string.Format("Win32_LogicalDisk='{0}'", path));

                    //DriveType 4 = network drive
                    if (Convert.ToUInt32(mo["DriveType"]) == 4)
                        return Convert.ToString(mo["ProviderName"]);
                    else
                        return path;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fel när UNC-sökväg skulle tas fram från " + path + " som inte verkar vara någon logisk disk i windows. Prova att använda UNC-sökväg (\\\\<servernamn>\\...) istället. Fel: " + ex.Message);
            }
        }
    }
}
