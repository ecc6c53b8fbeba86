using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace BELNOLIO.Utils
{
    public static class FilePrivileges
    {
        /// <summary>
        /// Gives the machine's Users group full control of a file or folder (inherited by what a
        /// folder holds), so settings written by one user can be changed by the others. Windows ACLs
        /// only: elsewhere the file system's own permissions stay as they are.
        /// </summary>
        public static void EnsureUserAccess(string path)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            var users = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            if (Directory.Exists(path))
            {
                var security = Directory.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(users, FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                Directory.SetAccessControl(path, security);
            }
            else
            {
                var security = File.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(users, FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(path, security);
            }
        }
    }
}
